using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reacts to TriggerOne: shows text, spawns eight stars that circle one by one with a sound, then
/// blocks repeats for cooldownDuration seconds.
/// </summary>
public class PlayerActions : MonoBehaviour
{
    /// <summary>
    /// Counted in scaled seconds, so time spent paused does not count.
    /// </summary>
    public float cooldownDuration = 60f; // Adjust the cooldown duration as needed
    public AudioSource Wee;

    // Reference to the GameObject with the assigned sprite
    public GameObject text;

    // Prefab for the circles
    public GameObject circlePrefab;

    // List of circles currently in the trigger
    private List<GameObject> circles = new List<GameObject>();

    // Flag to track whether the cooldown is active
    private bool isCooldownActive = false;

    /// <summary>
    /// Needs an EventManager whose Awake already ran, or Instance is null here.
    /// </summary>
    void Start()
    {
        // Subscribe to the TriggerOneEntered and TriggerOneExited events
        EventManager.Instance.TriggerOneEntered += HandleTriggerOneEntered;
        EventManager.Instance.TriggerOneExited += HandleTriggerOneExited;

        Wee.Stop();
    }

    void OnDestroy()
    {
        // Unsubscribe from the events to avoid memory leaks
        EventManager.Instance.TriggerOneEntered -= HandleTriggerOneEntered;
        // During scene teardown the EventManager may already be gone, leaving Instance null.
        EventManager.Instance.TriggerOneExited -= HandleTriggerOneExited;
    }

    void HandleTriggerOneEntered()
    {
        Debug.Log("Trigger One Entered! Performing action...");

        // Check if the cooldown is not active
        if (!isCooldownActive)
        {
            // Activate the text GameObject
            text.SetActive(true);

            // Spawn circles at specified positions
            SpawnCirclesAtPositions();

            // Start circle movements after a delay
            StartCoroutine(StartCircleMovements());

            // Start the cooldown
            StartCoroutine(ActivateCooldown());
        }
        else
        {
            Debug.Log("Cooldown is active. Cannot perform action.");
        }
    }

    void HandleTriggerOneExited()
    {
        Debug.Log("Trigger One Exited! Despawning circles...");
    }

    /// <summary>
    /// Fixed world positions laid out in a ring; each spawned star is kept in circles.
    /// </summary>
    void SpawnCirclesAtPositions()
    {
        // Define the positions where circles should spawn
        Vector3[] spawnPositions = {
        new Vector3(3.554977f, 1.937355f, 0f),
        new Vector3(3.936894f, 2.11038f, 0f),
        new Vector3(4.466687f, 2.115731f, 0f),
        new Vector3(4.888485f, 1.806413f, 0f),
        new Vector3(4.951403f, 1.331679f, 0f),
        new Vector3(4.717041f, 0.8357041f, 0f),
        new Vector3(4.13642f, 0.7285988f, 0f),
        new Vector3(3.658579f, 0.9318186f, 0f)
    };

        // Instantiate circles at each spawn position
        circles = new List<GameObject>();
        for (int i = 0; i < spawnPositions.Length; i++)
        {
            if (circlePrefab != null)
            {
                GameObject spawnedCircle = Instantiate(circlePrefab, spawnPositions[i], Quaternion.identity);
                circles.Add(spawnedCircle);
            }
            else
            {
                Debug.LogError("circlePrefab is not assigned. Make sure to assign a GameObject in the Unity Editor.");
            }
        }
    }

    /// <summary>
    /// The orbits start one after another, 1.5 s apart, so eight stars take 10.5 s before the last
    /// begins.
    /// </summary>
    IEnumerator StartCircleMovements()
    {
        // Define the radius and speed of orbit
        float radius = 2f;
        float speed = 2f;

        // Iterate over each circle and start its movement
        foreach (GameObject circle in circles)
        {
            // Start the movement coroutine for the current circle
            StartCoroutine(FollowPath(circle, radius, speed));

            // Set the pitch to a random value between 0.7 and 1.3
            Wee.pitch = Random.Range(0.7f, 1.3f);

            // Play the sound
            Wee.Play();

            // Wait for a delay of 1.5 seconds
            yield return new WaitForSeconds(1.5f);
        }
    }

    /// <summary>
    /// Orbits around the circle's own spawn point, so the star jumps out by radius on the first
    /// frame.
    /// </summary>
    IEnumerator FollowPath(GameObject circle, float radius, float speed)
    {
        // Calculate the angle based on the initial position relative to the center
        Vector3 center = circle.transform.position;
        Vector3 initialPosition = center; // Assuming circle is initially at the center
        // center and initialPosition are equal, so the start angle is always 0 and each star
        // begins to the right of its spawn point.
        float angle = Mathf.Atan2(initialPosition.y - center.y, initialPosition.x - center.x);

        // Runs until the circle is destroyed; later frames then touch a destroyed object and
        // throw.
        while (true)
        {
            // Update angle based on time and speed
            angle += speed * Time.deltaTime;

            // Calculate new position using trigonometry
            float x = center.x + Mathf.Cos(angle) * radius;
            float y = center.y + Mathf.Sin(angle) * radius;
            Vector3 position = new Vector3(x, y, center.z);

            // Update circle position
            circle.transform.position = position;

            // Wait for the next frame
            yield return null;
        }
    }

    /// <summary>
    /// Turns the flag on now and off after cooldownDuration.
    /// </summary>
    IEnumerator ActivateCooldown()
    {
        // Set the cooldown flag to true
        isCooldownActive = true;

        // Wait for the cooldown duration
        yield return new WaitForSeconds(cooldownDuration);

        // Set the cooldown flag to false
        isCooldownActive = false;
    }
}
