/*
 * Runs the Inspector-assigned UnityEvent whenever a collider tagged Player enters this object's 2D
 * trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventTriggerOnEnter : MonoBehaviour
{
    [Header("Custom Event")]
    public UnityEvent myEvents;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // A null event only logs a message, so entry is still detected.
            if (myEvents == null)
            {
                print("EventTriggerOnEnter was triggered but myEvents was null");
            }
            else
            {
                myEvents.Invoke();
            }
        }
    }
}
