/*
 * Plays a greeting sound and hides the sprite named Sunfront1 while the player is inside, then
 * plays a goodbye sound and shows it again.
 */
using UnityEngine;

public class SunAnimated : MonoBehaviour
{
    public GameObject Sunfront1;
    public AudioSource Hi;
    public AudioSource Bye;


    void Start()
    {
        Hi.Stop();
        Bye.Stop();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // The pitch is randomized on each entry, from 0.9 to 1.1.
            Hi.pitch = Random.Range(0.9f, 1.1f);
            Hi.Play();
            // The sprite is looked up by name every time, not through the Sunfront1 field.
            GameObject.Find("Sunfront1").GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Hi.Stop();
            Bye.Play();
            GameObject.Find("Sunfront1").GetComponent<SpriteRenderer>().enabled = true;
        }
    }

}
