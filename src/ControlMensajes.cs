/*
 * Logs a message prefixed by its sender, reached through a static instance set in Awake.
 */
using UnityEngine;

public class ControlMensajes : MonoBehaviour
{
    public string[] personajes;
    public string[] mensajes;
    public int[] remitentes;
    public static ControlMensajes instancia;

    void Awake() { instancia = this; }
    public void MostrarCartel(int indice)
    {
        // remitentes maps a message index to a sender index; for example, remitentes[2] = 1 logs
        // personajes[1] followed by mensajes[2].
        Debug.Log(personajes[remitentes[indice]] + ": " + mensajes[indice]);
    }
}
