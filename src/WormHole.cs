using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slides the player to teleportTarget over transitionDuration seconds, hidden along the way.
/// </summary>
public class WormHole : MonoBehaviour
{
    public Transform teleportTarget;
    public float transitionDuration = 1f;

    private bool isTeleporting = false;
    private Vector3 initialPosition;
    private Renderer playerRenderer;

    public AudioSource Zoom;

    void Start()
    {
        // Initialize the playerRenderer field by finding the Renderer on the player GameObject
        playerRenderer = GameObject.FindGameObjectWithTag("Player").GetComponent<Renderer>();
        Zoom.Stop();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // isTeleporting stops repeat entries during the slide from restarting it.
        if (other.CompareTag("Player") && !isTeleporting)
        {
            isTeleporting = true;
            initialPosition = other.transform.position;
            StartCoroutine(TeleportPlayer(other.transform));

            Zoom.pitch = Random.Range(0.9f, 1.2f);
            Zoom.Play();
        }
    }

    IEnumerator TeleportPlayer(Transform playerTransform)
    {
        // Disable the player's renderer
        playerRenderer.enabled = false;

        // Move the player gradually towards the target position
        float t = 0f; // Interpolation parameter

        while (t < 1f)
        {
            // With duration 1 at 60 fps, t grows about 0.0167 per frame; t may pass 1, and Lerp
            // clamps it.
            t += Time.deltaTime / transitionDuration;
            playerTransform.position = Vector3.Lerp(initialPosition, teleportTarget.position, t);

            yield return null;
        }

        // Reset the teleport flag once the teleportation is complete
        isTeleporting = false;

        // Enable the player's renderer after the teleportation is complete
        playerRenderer.enabled = true;
    }
}
