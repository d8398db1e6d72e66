/*
 * Turns holding and releasing a key into a bit string, sampling one bit every intervalo seconds
 * while input is active. Each new bit is shown on cartel, and the string is checked against six
 * command codes mapped to ship actions. A match is sent through Transmisor, so the ship acts when
 * the wave reaches it, and input stops until the key is pressed again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InputBinario : MonoBehaviour
{
    public bool apretado, ingresando;
    [Header("Comandos")]
    public string acelerar;
    public string frenar;
    public string girarIzquierdaMin;
    public string girarIzquierdaMax;
    public string girarDerechaMin;
    public string girarDerechaMax;
    [Header("Valores Timón")]
    public float timonMenor;
    public float timonMayor;
    [Space(10)]
    public string mensaje;
    public Text cartel;
    private Dictionary<string, System.Action> comandos;
    public string tecla = "space";

    public float intervalo = 0.8f; // 0.8 segundos
    public float tiempo = 0;

    void Start()
    {
        comandos = new Dictionary<string, System.Action>();
        // Dictionary.Add throws on a duplicate key, so the six codes set in the Inspector must all
        // differ.
        comandos.Add(frenar, nave.Frenar);
        comandos.Add(acelerar, nave.Acelerar);
        comandos.Add(girarIzquierdaMin, () => nave.Girar(timonMenor));
        comandos.Add(girarDerechaMin, () => nave.Girar(-timonMenor));
        comandos.Add(girarIzquierdaMax, () => nave.Girar(timonMayor));
        comandos.Add(girarDerechaMax, () => nave.Girar(-timonMayor));
    }

    public ControlNave nave { get { return ControlNave.instancia; } }


    void Update()
    {
        if (Input.GetKeyDown(tecla)) Apretar(); else if (Input.GetKeyUp(tecla)) Soltar();
        if (ingresando)
        {
            tiempo += Time.deltaTime;
            if (tiempo >= intervalo)
            {
                // Subtracting keeps the leftover time, so sampling stays on a fixed grid instead
                // of drifting with frame time.
                tiempo -= intervalo;
                mensaje += apretado ? "1" : "0";
                cartel.text = mensaje;
                // ¿matchea con un comando?
                System.Action accion;
                if (comandos.TryGetValue(mensaje, out accion))
                {
                    Transmisor.instancia.Enviar(accion);
                    mensaje = "";
                    ingresando = false;
                    StartCoroutine(BorrarMensaje());
                }
                else if (mensaje.Length > 4) mensaje = mensaje.Substring(1);
            }
        }
    }

    /// <summary>
    /// Blanks the display one second later, because mensaje was emptied on the match.
    /// </summary>
    IEnumerator BorrarMensaje()
    {
        yield return new WaitForSeconds(1);
        cartel.text = mensaje;
    }
    void Apretar()
    {
        if (ingresando == false)
        {
            ingresando = true;
            // A full interval makes this same Update sample at once, so the press itself becomes
            // the first "1".
            tiempo = intervalo;
        }
        apretado = true;
    }
    void Soltar() { apretado = false; }
}
