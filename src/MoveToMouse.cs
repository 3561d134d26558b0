using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the selected object toward where the left mouse button is held, flipping its sprite to
/// face the cursor and wrapping it at the bounds.
/// </summary>
public class MoveToMouse : MonoBehaviour
{
    public float speed = 1.2f;
    private Vector3 target;

    private bool selected;

    //Bounds
    public float xBoundLeft = -10f;
    public float xBoundRight = 10f;
    public float yBoundTop = 8f;
    public float yBoundBottom = -8f;

    private Rigidbody2D body;
    private SpriteRenderer spriteRenderer;
    private bool facingRight = false;

    /// <summary>
    /// Static and shared by every instance, so only one object is selected at a time; each instance
    /// is in it from its Start until it is destroyed.
    /// </summary>
    public static List<MoveToMouse> moveableObjects = new List<MoveToMouse>();

    // Start is called before the first frame update
    void Start()
    {
        moveableObjects.Add(this);
        target = transform.position;
        body = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnDestroy()
    {
        moveableObjects.Remove(this);
    }

    // Update is called once per frame
    void Update()
    {
        // Requires a camera tagged MainCamera; reading it with a Vector2 drops z.
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        //checks to see if the mouse is too the right or left of the position of the cannon so it can flip on the x axis
        if (mousePos.x < body.transform.position.x && facingRight == true)
        {
            spriteRenderer.flipX = true;
            facingRight = false;
        }
        else if (mousePos.x > body.transform.position.x && facingRight == false)
        {
            spriteRenderer.flipX = false;
            facingRight = true;
        }

        // Only the selected object gets a new target; others keep moving toward their last one.
        if (Input.GetMouseButton(0) && selected == true)
        {
            target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the current depth so MoveTowards works only in x and y.
            target.z = transform.position.z;
        }

        //move the object towards the target
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

        //keep the object within the screen bounds
        WrapAtBounds();
    }

    /// <summary>
    /// Wraps to the opposite bound: passing 8 at the top lands at -8.
    /// </summary>
    private void WrapAtBounds()
    {
        float currentPosX = transform.position.x;
        float currentPosY = transform.position.y;

        if (currentPosY > yBoundTop)
        {
            // The target is not changed, so the object then heads back toward it from the far
            // side.
            transform.position = new Vector3(currentPosX, -yBoundTop, 0);
        }
        else if (currentPosY < yBoundBottom)
        {
            transform.position = new Vector3(currentPosX, -yBoundBottom, 0);
        }

        if (currentPosX < xBoundLeft)
        {
            transform.position = new Vector3(-xBoundLeft, transform.position.y, 0);
        }
        else if (currentPosX > xBoundRight)
        {
            transform.position = new Vector3(-xBoundRight, transform.position.y, 0);
        }
    }

    /// <summary>
    /// Called by Unity when this object's collider is clicked.
    /// </summary>
    private void OnMouseDown()
    {
        selected = true;
        foreach (MoveToMouse script in moveableObjects)
        {
            if (script != this)
            {
                script.selected = false;
            }
        }
    }
}
