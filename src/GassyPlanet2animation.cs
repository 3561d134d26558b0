/*
 * Plays a gas effect while the player is inside this trigger. On entry it moves the planet to the
 * enter depth, starts the scene's particle system and a looping sound at a random pitch, and hides
 * a second sprite. On exit it reverses each step, plays a one-shot sound and puts the planet back
 * at a fixed spot.
 */
using UnityEngine;

public class GassyPlanet2animation : MonoBehaviour
{
    public GameObject GassyPlanet2;
    public AudioSource Fart;
    public AudioSource Relief;
    /// <summary>
    /// Depths applied on entry and exit; only z changes, so x and y stay put.
    /// </summary>
    public float zCoordinateOnEnter = -1f;
    public float zCoordinateOnExit = 1f;

    private ParticleSystem GassyPlanetParticleSystem;

    private void Start()
    {
        Fart.Stop();
        Relief.Stop();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Vector3 newPosition = GassyPlanet2.transform.position;
            newPosition.z = zCoordinateOnEnter;
            GassyPlanet2.transform.position = newPosition;

            // Looked up by name on every entry and kept in the field, because the exit handler
            // stops this same particle system.
            GassyPlanetParticleSystem = GameObject.Find("Gassy Planet Trigger").GetComponent<ParticleSystem>();
            GassyPlanetParticleSystem.Play();

            Fart.loop = true;
            // A new pitch from 0.6 to 1.2 is picked on each entry, so repeat visits sound
            // different.
            Fart.pitch = Random.Range(0.6f, 1.2f);
            Fart.Play();

            GameObject.Find("GassyPlanet").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Vector3 newPosition = GassyPlanet2.transform.position;
            newPosition.z = zCoordinateOnExit;
            GassyPlanet2.transform.position = newPosition;

            // Relies on an earlier entry having filled the field.
            GassyPlanetParticleSystem.Stop();

            Fart.Stop();
            Relief.pitch = Random.Range(0.6f, 1.2f);
            Relief.Play();

            // Puts the planet at (-2, 1, 1) regardless of where it was.
            GassyPlanet2.transform.position = new Vector3(-2f, 1f, 1f);

            GameObject.Find("GassyPlanet").GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
