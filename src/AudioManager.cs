using UnityEngine;

/// <summary>
/// Plays audioClips one after another and starts again from the first after the last.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioClip[] audioClips; // Drag your audio clips into this array in the Unity Inspector

    private AudioSource audioSource;
    private int currentClipIndex = 0;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        PlayNextClip();
    }
    // Update is called once per frame
    void Update()
    {
        // Check if the current clip has finished playing
        if (!audioSource.isPlaying)
        {
            // If not playing, move to the next clip
            PlayNextClip();
        }
    }
    /// <summary>
    /// Needs a non-empty array; with 3 clips the index goes 0, 1, 2, 0.
    /// </summary>
    private void PlayNextClip()
    {
        // Set the current clip to play
        audioSource.clip = audioClips[currentClipIndex];

        // Play the current clip
        audioSource.Play();

        // Move to the next clip (loop back to the first clip if at the end)
        currentClipIndex = (currentClipIndex + 1) % audioClips.Length;
    }
}
