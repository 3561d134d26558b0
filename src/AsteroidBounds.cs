/*
 * Wraps the asteroid to the opposite side of a rectangle each frame by negating the bound it
 * crossed, so with the defaults it stays inside x -7..7 and y -5..5.
 */
using UnityEngine;

public class AsteroidBounds : MonoBehaviour
{
    /// <summary>
    /// Horizontal and vertical limits in world units; the wrap lands at the negated value, so these
    /// act as mirror pairs.
    /// </summary>
    public float xBoundLeft = -7f;
    public float xBoundRight = 7f;
    public float yBoundTop = 5f;
    public float yBoundBottom = -5f;

    void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // Get current position of asteroid
            float currentPosX = this.transform.position.x;
            float currentPosY = this.transform.position.y;


            // Wrap-around for top and bottom
            if (currentPosY > yBoundTop)
            {
                // Crossing the top jumps to the negated top, e.g. y 5.2 becomes -5, and z is
                // forced to 0.
                transform.position = new Vector3(currentPosX, -yBoundTop, 0);
            }
            else if (currentPosY < yBoundBottom)
            {
                transform.position = new Vector3(currentPosX, -yBoundBottom, 0);
            }

            // Wrap-around for left and right
            if (currentPosX < xBoundLeft)
            {
                // Reads transform.position.y rather than currentPosY so a vertical wrap from this
                // frame is kept, e.g. x -7.1 becomes 7.
                transform.position = new Vector3(-xBoundLeft, transform.position.y, 0);
            }
            else if (currentPosX > xBoundRight)
            {
                transform.position = new Vector3(-xBoundRight, transform.position.y, 0);
            }
        }
}
