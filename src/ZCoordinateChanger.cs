/*
 * Sets the z of another object when the player enters or leaves this trigger, which changes its
 * depth relative to the camera and to other sprites.
 */
using UnityEngine;

public class ZCoordinateChanger : MonoBehaviour
{
    public GameObject objectToChange;
    public float zCoordinateOnEnter;
    public float zCoordinateOnExit;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Only z changes, so x and y stay as they are.
            Vector3 newPosition = objectToChange.transform.position;
            newPosition.z = zCoordinateOnEnter;
            objectToChange.transform.position = newPosition;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Exit applies its own value, so the two depths need not match.
            Vector3 newPosition = objectToChange.transform.position;
            newPosition.z = zCoordinateOnExit;
            objectToChange.transform.position = newPosition;
        }
    }
}
