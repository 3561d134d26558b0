using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Connects a slider to this object's AudioSource volume.
/// </summary>
public class AudioSettingsUI : MonoBehaviour
{
    public Slider volumeSlider;

    public AudioSource audioSource;

    private void Start()
    {
        // Initialize audio settings and UI
        audioSource = GetComponent<AudioSource>();
        volumeSlider.onValueChanged.AddListener(delegate { SetVolume(); });

        // Set initial slider value based on current audio settings
        volumeSlider.value = audioSource.volume;
    }
    private void SetVolume()
    {
        if (audioSource != null)
        {
            // Adjust the volume based on the slider value
            audioSource.volume = volumeSlider.value;
        }
    }
}
