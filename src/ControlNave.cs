/*
 * Moves a 2D ship along its local up axis at a speed chosen from a table, and eases its heading
 * toward a target angle every frame. Input and the script change only the target angle (rotFinal)
 * and the table index; Update does the motion. The storm flag switches to a fixed slow speed and a
 * spin that keeps growing. Other scripts reach the ship through the static instancia set in Awake.
 */
using UnityEngine;

public class ControlNave : MonoBehaviour
{
    public static ControlNave instancia;

    [HideInInspector] public InputTeclas teclas;
    [HideInInspector] public InputBinario binario;
    public float[] velocidades;
    private int indiceVelocidad;
    public float velocidad;
    public float rotacion = 0;
    private float rotFinal = 0;

    public bool tormenta = false;
    public float girosuma = 0;
    public Transform NaveEnTormenta;

    private void Awake()
    {
        instancia = this;
        teclas = GetComponent<InputTeclas>();
        binario = GetComponent<InputBinario>();
        // Goes through the property so that velocidad is loaded from velocidades[0].
        indiceVelocidadActual = 0;
    }

    // Update is called once per frame
    public void Update()
    {
        if (tormenta == false)
        {
            transform.Translate(0, velocidad * Time.deltaTime, 0);
            // A factor of 0.01 closes 1% of the remaining angle per frame, so the turning speed
            // depends on frame rate.
            rotacion = Mathf.LerpAngle(rotacion, rotFinal, 0.01f);
            transform.rotation = Quaternion.Euler(0, 0, rotacion);
        }
        else
        {
            // In a storm the spin grows one degree per frame and is applied directly, bypassing
            // the eased rotacion.
            girosuma = girosuma + 1;
            transform.Translate(0, 0.27f * Time.deltaTime, 0);
            rotacion = Mathf.LerpAngle(rotacion, rotFinal, 0.01f);
            rotFinal = girosuma + 90;
            transform.rotation = Quaternion.Euler(0, 0, girosuma);
        }
    }
    public void Acelerar() { indiceVelocidadActual++; }
    public void Frenar() { indiceVelocidadActual--; }

    public int indiceVelocidadActual
    {
        get { return indiceVelocidad; }
        // Out-of-range values are ignored, so the index stays within the table; with 3 speeds,
        // Acelerar at index 2 stays at 2, and Frenar at 0 stays at 0.
        set
        { 
            if (value < velocidades.Length && value >= 0)
            {
                indiceVelocidad = value;
                velocidad = velocidades[value];
            }
        }
    }

    public void Girar(float grados) { rotFinal += grados; }
    public void Enfilar(Vector3 destino)
    {
        var vectorAlDestino = destino - transform.position;
        // Atan2 measures from the +x axis, but the ship moves along local +y, so 90 is subtracted;
        // a target straight up at (0,1) gives 90 - 90 = 0.
        float anguloEnRadianes = Mathf.Atan2(vectorAlDestino.y,vectorAlDestino.x);
        float anguloEnGrados = Mathf.Rad2Deg * anguloEnRadianes;
        rotFinal = anguloEnGrados - 90;
    }
    public void Detener() {indiceVelocidadActual = 0; }

    // The ship is what touches the story's zones.
    void OnTriggerEnter2D(Collider2D col) { Guion.instancia.EntraEnColision(col); }

    public void IniciarVelocidadCrucero()
    {
        // Selects the last table entry; with three speeds that is index 2.
        indiceVelocidadActual = velocidades.Length - 1;
    }
}
