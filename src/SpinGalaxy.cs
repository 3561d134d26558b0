/*
 * Spins a galaxy animation and loops a sound while the player is inside this trigger, then plays
 * an exit animation and silences it.
 */
using UnityEngine;

public class SpinGalaxy : MonoBehaviour
{
    public GameObject SpinningGalaxy;
    public AudioSource Woosh;

    private Animator animator;
    
    void Start()
    {
        animator = SpinningGalaxy.GetComponent<Animator>();
        // Keeps the sound silent until the player first enters.
        Woosh.Stop();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            animator.SetTrigger("Trigger");

            // Looping makes the sound last as long as the player stays inside.
            Woosh.loop = true;
            Woosh.pitch = Random.Range(0.6f, 1.2f);
            Woosh.Play();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // The unused enter trigger is cleared first so it can't fire again after the exit
            // animation.
            animator.ResetTrigger("Trigger");
            animator.SetTrigger("TriggerExit");

            Woosh.Stop();
        }
    }
}
