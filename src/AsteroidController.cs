using UnityEngine;

/// <summary>
/// Pushes the asteroid away from the player on contact and plays a sound.
/// </summary>
public class AsteroidController : MonoBehaviour
{
    public float pushForce = 1f;
    public AudioSource BowlingPins;

    // Reference to Rigidbody2D of the asteroid
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Needs a Rigidbody2D on this object, since rb is read from it in Start.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) 
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Calculate the direction to apply the push force
            Vector2 pushDirection = (transform.position - collision.transform.position).normalized;

            // Impulse applies the full push at once; the direction is unit length, so pushForce
            // alone sets the strength.
            rb.AddForce(pushDirection * pushForce, ForceMode2D.Impulse);

            BowlingPins.Play();
        }
    }
}
