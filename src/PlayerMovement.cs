/*
 * Moves the player from the Horizontal and Vertical axes each frame and wraps it to the opposite
 * edge of a fixed rectangle.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 5f; // Speed factor

    Vector3 target;
    /// <summary>
    /// Unlike the asteroid wrap, a crossing lands on the other bound itself.
    /// </summary>
    private float xBoundLeft = -6.3f;
    private float xBoundRight = 6.3f;
    private float yBoundTop = 4.5f;
    private float yBoundBottom = -4.5f;
    private float currentPlayerX;
    private float currentPlayerY;
    float horizontalInput;
    float verticalInput;

    // Start is called before the first frame update
    void Start()
    {
        currentPlayerX = this.transform.position.x;
        currentPlayerY = this.transform.position.y;
        horizontalInput = Input.GetAxis("Horizontal");
        verticalInput = Input.GetAxis("Vertical");
    }

    // Update is called once per frame
    void Update()
    {
        // The position is captured before the move below, so the wrap checks test where the player
        // was at the start of this frame.
        currentPlayerX = this.transform.position.x;
        currentPlayerY = this.transform.position.y;
        horizontalInput = Input.GetAxis("Horizontal");
        verticalInput = Input.GetAxis("Vertical");

        // Translate moves in local space, so a rotated player would move along its own axes.
        transform.Translate(new Vector3(horizontalInput, verticalInput, 0) * speed * Time.deltaTime);

        if (currentPlayerY > yBoundTop)
        {
            // y 4.6 becomes -4.5, keeping x and setting z to 0.
            transform.position = new Vector3(currentPlayerX, yBoundBottom, 0);
            // Keeps the cached y in step with the move.
            currentPlayerY = yBoundBottom;
        }
        else if (currentPlayerY < yBoundBottom)
        {
            transform.position = new Vector3(currentPlayerX, yBoundTop, 0);
            currentPlayerY = yBoundTop;
        }

        // If both axes wrap in one frame, currentPlayerY already holds the vertical wrap.
        if (currentPlayerX < xBoundLeft)
        {
            // x -6.4 becomes 6.3.
            transform.position = new Vector3(xBoundRight, currentPlayerY, 0);
        }
        else if (currentPlayerX > xBoundRight)
        {
            transform.position = new Vector3(xBoundLeft, currentPlayerY, 0);
        }
    }
}
