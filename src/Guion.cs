/*
 * Drives the story as chains of dialogue and timed waits, where each step passes the next step as
 * a callback, so text display and coroutine delays set the pacing. Trigger zones the ship touches
 * are routed by collider name to actions registered in Awake, and flags guard each event so it
 * fires once. The incidentes counter orders the two storms, and the three destination flags gate
 * the final arrival at Ishtar. The ship and the console are driven only through their public
 * methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Guion : MonoBehaviour
{
    public static Guion instancia;
    public Collider2D[] colisionadores;
    public Dictionary<string, System.Action> acciones;
    public Consola consola;
    public bool[] llegoADestinos;
    public bool llegoAIshtar;
    public int incidentes = 0;
    public TextoEnEscena texto;
    public GameObject tormenta1, tormenta2;

    public void Awake()
    {
        instancia = this;
        // One flag per destination: index 0 is Fourier, 1 is Tesla and 2 is Clausius, matching the
        // actions registered below.
        llegoADestinos = new bool[3];
        acciones = new Dictionary<string, System.Action>();
        acciones.Add("PrimerIncidente", PrimerIncidente);
        acciones.Add("SegundoIncidente", SegundoIncidente);
        acciones.Add("Fourier", () => LlegaADestino(0));
        acciones.Add("Tesla", () => LlegaADestino(1));
        acciones.Add("Clausius", () => LlegaADestino(2));
        acciones.Add("Ishtar", LlegaAIshtar);
    }
    private void Start()
    {
        // The nesting reads: show dialogue 0, wait 3 s, show dialogue 1, wait 1 s, then aim at
        // Fourier and start cruising.
        AbrirDialogo(0, () => EsperarY(3, () => AbrirDialogo(1, () => EsperarY(1, IniciarCruceroAFourier))));
    }

    void AbrirDialogo(int indice, System.Action callback = null)
    {
        Debug.Log(indice);
        texto.CambiaTexto(indice, callback);
    }

    public void EntraEnColision(Collider2D col)
    {
        System.Action accion;
        // Colliders whose name has no registered action are ignored.
        if (acciones.TryGetValue(col.name, out accion)) accion();
    }

    void IniciarCruceroAFourier()
    {
        ControlNave.instancia.Enfilar(new Vector3(-6.5f, -0.67f, 0));
        // The ship turns toward Fourier first, and cruise speed starts 3 s later.
        EsperarY(3, ControlNave.instancia.IniciarVelocidadCrucero);
    }
    void DetenerNave() { ControlNave.instancia.Detener(); }

    public void PrimerIncidente()
    {
        // Runs only before any incident; setting incidentes to 1 is what unlocks SegundoIncidente.
        if (incidentes == 0)
        {
            Debug.Log("Primer incidente");
            ControlNave.instancia.indiceVelocidadActual = 1;
            MostrarPrimeraTormenta();
            AbrirDialogo(2, () => EsperarY(1, () => AbrirDialogo(3, () => EsperarY(5, TerminarPrimerIncidente))));
            incidentes = 1;
        }
    }

    void MostrarPrimeraTormenta()
    {
        tormenta1.transform.position = ControlNave.instancia.transform.position;
        tormenta1.gameObject.SetActive(true);
    }

    void TerminarPrimerIncidente()
    {
        DetenerNave();
        tormenta1.gameObject.SetActive(false);
        AbrirDialogo(4, () => EsperarY(1, () => AbrirDialogo(5, () => EsperarY(2, () => AbrirDialogo(6, () => EsperarY(1, () => AbrirDialogo(7, () => EsperarY(0.5f, () => AbrirDialogo(8,
            () => EsperarY(2, () =>
                {
                    // Key input is enabled only after the whole dialogue chain has played.
                    consola.IniciarModoTeclas();
                    EsperarY(1, () => AbrirDialogo(10));
                }))))))))));
    }

    public void SegundoIncidente()
    {
        if (incidentes == 1)
        {
            tormenta2.transform.position = ControlNave.instancia.transform.position;
            tormenta2.gameObject.SetActive(true);
            // Key input goes off first, and binary mode starts only after dialogue 11 and a 2 s
            // wait.
            consola.DesactivarModos();

            Debug.Log("Segundo incidente");
            incidentes = 2;
            DetenerNave();
            AbrirDialogo(11, () => EsperarY(2, () =>
            {
                DetenerNave();
                consola.IniciarModoBinario();
                tormenta2.gameObject.SetActive(false);
                EsperarY(1, () => AbrirDialogo(12));
            }));
        }
    }

    public void LlegaADestino(int indice)
    {
        if (llegoADestinos[indice] == false)
        {
            Debug.Log("llega a destino " + indice);
            DetenerNave();
            llegoADestinos[indice] = true;
            // Maps destination 0 to 2 onto arrival dialogues 14 to 16; after that comes dialogue
            // 18 if all three are visited, else 17.
            var indices = new int[] { 14, 15, 16 };
            AbrirDialogo(indices[indice], () => AbrirDialogo(todosLosPlanetasFueronVisitados ? 18 : 17));
        }
    }
    public bool todosLosPlanetasFueronVisitados
    {
        get { return llegoADestinos[0] && llegoADestinos[1] && llegoADestinos[2]; }
    }
    public void LlegaAIshtar()
    {
        // Arrival at Ishtar counts only after all three destinations have been visited, and only
        // once.
        if (todosLosPlanetasFueronVisitados && llegoAIshtar == false)
        {
            consola.DesactivarModos();
            DetenerNave();
            llegoAIshtar = true;
            AbrirDialogo(13);
        }
    }

    void EsperarY(float tiempo, System.Action accionPosterior)
    {
        StartCoroutine(Esperar(tiempo, accionPosterior));
    }
    IEnumerator Esperar(float tiempo, System.Action accionPosterior)
    {
        yield return new WaitForSeconds(tiempo);
        accionPosterior();
    }

}
