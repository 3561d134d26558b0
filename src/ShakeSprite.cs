/*
 * Starts the shake animation on another object when the player enters this trigger and clears it
 * when the player leaves.
 */
using UnityEngine;

public class ShakeSprite : MonoBehaviour
{
    public GameObject GassyPlanet2;

    private Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = GassyPlanet2.GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            animator.SetTrigger("shake");
            }
        }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Clearing the trigger stops a shake that was set but not yet used from playing after
            // the player has gone.
            animator.ResetTrigger("shake");
        }
    }
}
