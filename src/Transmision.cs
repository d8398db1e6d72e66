/*
 * Draws an expanding translucent ring that grows by velocidad per second and runs its action once,
 * when the ring's radius first reaches the ship; the object destroys itself once its scale passes
 * 5.
 */
using UnityEngine;

public class Transmision : MonoBehaviour
{
    public System.Action comando;
    public float escala = 0;
    public float velocidad;
    public SpriteRenderer onda;
    public bool activa = true;
    public System.Action accion;

    void Awake()
    {
        onda.transform.localScale = Vector3.zero;
    }

    void Update()
    {
        escala += velocidad * Time.deltaTime;
        if (escala > 5) Destroy(gameObject);
        onda.transform.localScale = new Vector3(escala, escala, escala);
        onda.color = new Color(0.3f, 9.0f, 1f, 0.1f / escala);
        if (activa)
        {
            var distanciaAlCuadrado = Vector2.SqrMagnitude((Vector2)ControlNave.instancia.transform.position - (Vector2)transform.position);
            // The radius is half the sprite width times the scale, and squared values are compared
            // to avoid a square root; width 2 at scale 3 gives radius 3, so a ship 2.9 away
            // triggers.
            var radioAlCuadrado = Mathf.Pow(onda.size.x * 0.5f * escala, 2);

            if (distanciaAlCuadrado < radioAlCuadrado)
            {
                // Cleared before the call so the action runs only once per wave.
                activa = false;
                accion();
            }
        }
    }
}
