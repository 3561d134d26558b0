// A plain stand-in for the Unity engine, not Unity itself: cameras, sprites, physics, animation and
// sound as plain state; nothing is drawn and no sound is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // Orthographic, size 5, on a 1920x1080 screen: 108 pixels a world unit.
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 960f) / 108f, (position.y - 540f) / 108f, position.z);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Bounds bounds;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public bool flipX;
    }

    public enum ForceMode2D
    {
        Impulse = 1
    }

    // Its velocity moves the object each frame.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // An impulse adds force / mass to the velocity; the mass is 1.
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public class Rigidbody : Component
    {
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // Every collider is a circle in x and y.
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    // Keeps the triggers that are set and not reset; there are no animation clips to consume them.
    public class Animator : Behaviour
    {
        public readonly HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public float volume = 1f;
        bool playing;
        double startedAt;

        // Starts the clip over; it plays for its length divided by the pitch, in unscaled time.
        public void Play()
        {
            playing = clip;
            startedAt = Time.unscaledTime;
        }

        public void Stop() => playing = false;

        public bool isPlaying => playing && (loop || Time.unscaledTime - startedAt < clip.length / Math.Abs(pitch));
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
