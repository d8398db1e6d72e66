/*
 * Sends a command as a wave by spawning a Transmision at this object's position that carries the
 * action; the ship receives it when the wave reaches it.
 */
using UnityEngine;

public class Transmisor : MonoBehaviour
{
    public static Transmisor instancia;
    public Transmision prefabTransmision;

    void Awake()
    {
        instancia = this;
    }

    public void Enviar(System.Action accion)
    {
        var t = Instantiate(prefabTransmision);
        t.transform.position = transform.position;
        t.accion = accion;
    }


}
