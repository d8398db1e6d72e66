/*
 * Maps six configured keys to ship commands: two turn by angulos[1] and two by angulos[0] in each
 * direction, and the other two accelerate and brake. Each press plays a key sound, and a matching
 * key is sent as a wave through Transmisor.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputTeclas : MonoBehaviour


{
    public float[] angulos;
    public string[] teclas;
    Dictionary<string, System.Action> comandos;

    void Start()
    {
        // The ship reference is captured once, so every lambda reuses it.
        var n = nave;
        comandos = new Dictionary<string, System.Action>();
        comandos.Add(teclas[0], () => n.Girar(angulos[1]));
        comandos.Add(teclas[1], () => n.Girar(angulos[0]));
        comandos.Add(teclas[2], () => n.Girar(-angulos[0]));
        comandos.Add(teclas[3], () => n.Girar(-angulos[1]));
        comandos.Add(teclas[4], n.Acelerar);
        comandos.Add(teclas[5], n.Frenar);
    }

    public ControlNave nave { get { return ControlNave.instancia; } }

    void Update()
    {
        foreach (string tecla in teclas)
            if (Input.GetKeyDown(tecla))
            {
                Sonidos.Tecla();
                System.Action accion;
                if (comandos.TryGetValue(tecla, out accion))
                {
                    Transmisor.instancia.Enviar(accion);
                    // Only the first matching key in each frame is sent.
                    break;
                }
            }
    }
}
