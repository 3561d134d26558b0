using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;


/// <summary>
/// A collectible star that fades out when touched and adds one to the on-screen count.
/// </summary>
public class CircleCollisionHandler : MonoBehaviour
{
    private TextMeshProUGUI counterText;
    private bool isFading = false;

    void Start()
    {
        // Find the TextMeshProUGUI component (assuming there is one in the scene)
        counterText = FindObjectOfType<TextMeshProUGUI>();
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // isFading stops a second touch during the fade from counting twice.
        if (collision.CompareTag("Player") && !isFading)
        {
            isFading = true;
            StartCoroutine(FadeOutAndDestroy());
            UpdateCounter();
        }
    }

    private IEnumerator FadeOutAndDestroy()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        Color originalColor = spriteRenderer.color;
        float fadeDuration = 1f; // Adjust the duration as needed

        float timer = 0f;
        while (timer < fadeDuration)
        {
            timer += Time.deltaTime;
            // Alpha drops from 1 to 0 over fadeDuration; after 0.5 s of 1 s it is 0.5.
            float alpha = Mathf.Lerp(1f, 0f, timer / fadeDuration);
            spriteRenderer.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
            yield return null;
        }

        Destroy(gameObject); // Destroy the entire circle GameObject
    }

    private void UpdateCounter()
    {
        if (counterText != null)
        {
            // Extract the numeric part from the text and increment it
            int currentCount = int.Parse(counterText.text.Split(':')[1].Trim());
            currentCount += 1;

            // Update the displayed count
            counterText.text = "Stars Collected: " + currentCount.ToString();

            // Check if the count is divisible by 8
            if (currentCount % 8 == 0)
            {
                // Find the GameObject named "Starcounter" and hide it
                GameObject starcounterObject = GameObject.Find("Starcounter");
                if (starcounterObject != null)
                {
                    starcounterObject.SetActive(false);
                }
            }
        }
        else
        {
            Debug.LogWarning("Counter TextMeshProUGUI not found!");
        }
    }
}
