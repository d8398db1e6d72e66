/*
 * Pulses a sprite's alpha as a sine wave around origin while keeping the starting color's RGB, and
 * invokes an optional callback when the object is destroyed.
 */
using UnityEngine;

public class Flickerer : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public Color originalColor;
    public float amplitude = 0.3f;
    public float frequency = 2f;
    public float origin = 0.6f;
    private float speed;
    private float phase = 0;
    public System.Action callback;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        originalColor = spriteRenderer.material.color;
        // Converts cycles per second to radians per second; frequency 2 gives about 12.57 rad/s,
        // so with the defaults alpha swings between 0.3 and 0.9 twice a second.
        speed = 360f * Mathf.Deg2Rad * frequency;
    }
    void Update()
    {
        phase += speed * Time.deltaTime;
        spriteRenderer.color = new Color(originalColor.r, originalColor.g, originalColor.b, origin + amplitude * Mathf.Sin(phase));
    }

    void OnDestroy()
    {
        if (callback != null) callback();
    }
}
