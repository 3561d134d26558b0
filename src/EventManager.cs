using System;
using UnityEngine;

/// <summary>
/// Single shared instance raising the TriggerOne enter and exit events.
/// </summary>
public class EventManager : MonoBehaviour
{
    public static EventManager Instance { get; private set; }

    // Events

    public event Action TriggerOneEntered;
    public event Action TriggerOneExited;

    private void Awake()
    {
        // Implementing the Singleton pattern
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // Later copies destroy their whole GameObject, so keep nothing else on it.
            Destroy(gameObject);
        }
    }

    // Methods to invoke events (for one-time triggers, you can call these directly)

    public void TriggerOneEnter()
    {
        // With no subscribers, nothing happens.
        TriggerOneEntered?.Invoke();
    }

    public void TriggerOneExit()
    {
        TriggerOneExited?.Invoke();
    }
}
