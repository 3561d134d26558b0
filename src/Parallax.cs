using UnityEngine;

/// <summary>
/// Moves a sprite by a fraction of the camera's movement and leapfrogs it by two sprite lengths so
/// tiled copies keep covering the view.
/// </summary>
public class Parallax : MonoBehaviour
{
    //initial length and height of parallax object
    private float length, height;

    //initial x y position of gameobject
    private float startposx,startposy;

    //object to calculate parallax
    public GameObject cam;

    //multilier on how fast the object moves
    public float parallaxEffect;

    // Start is called before the first frame update
    void Start()
    {
        //gets x y starting position
        startposx = transform.position.x;
        startposy = transform.position.y;

        //sets the length and height of the sprite
        length = gameObject.GetComponent<SpriteRenderer>().bounds.size.x;
        height = gameObject.GetComponent<SpriteRenderer>().bounds.size.y;


    }

    // Update is called once per frame
    void Update()
    {


        //calc x position
        float relativeCameraX = (cam.transform.position.x * (1 - parallaxEffect));
        // parallaxEffect 0 keeps the sprite fixed in the world; 1 moves it with the camera.
        float distance = (cam.transform.position.x * parallaxEffect);

        //calc y position
        float distancevertical = (cam.transform.position.y * parallaxEffect);

        //moves parallax object
        transform.position = new Vector3(startposx + distance, startposy + distancevertical, transform.position.z);

        //if movement at left or right edge move sprite to opposite side
        if (relativeCameraX > startposx + length) 
        {
            // Jumps two lengths, which assumes two sibling copies sit side by side; for example
            // length 20 moves startposx from 0 to 40.
            startposx += length*2;
        }
        else if (relativeCameraX < startposx - length) 
        { 
            startposx -= length*2;
        }


    }
}
