/*
 * Drives a sweat animation and shows three named sweat sprites while the player is inside this
 * trigger, and hides them again on exit.
 */
using UnityEngine;

public class Sweatanimated : MonoBehaviour
{
    public GameObject SweatDrop;

    private Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = SweatDrop.GetComponent<Animator>();

        // All three sprites start hidden, so they appear only once the player enters.
        GameObject.Find("SunSweat").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("SunSweat1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("SunSweat2").GetComponent<SpriteRenderer>().enabled = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // The animation starts together with the sprites being shown.
            animator.SetTrigger("Trigger");
            GameObject.Find("SunSweat").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("SunSweat1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("SunSweat2").GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // The enter trigger is cleared before the exit one is set, so a leftover enter can't
            // restart the sweat after the player leaves.
            animator.ResetTrigger("Trigger");
            animator.SetTrigger("TriggerExit");
            GameObject.Find("SunSweat").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("SunSweat1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("SunSweat2").GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
