/*
 * Passes player entry and exit of this trigger on to the shared EventManager, whose subscribers
 * react.
 */
using UnityEngine;

public class TriggerOne : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Every subscriber to the entered event runs.
            EventManager.Instance.TriggerOneEnter();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            EventManager.Instance.TriggerOneExit();
        }
    }
}
