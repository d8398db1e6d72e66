using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new scene and reads what the game writes on standard output.</summary>
public abstract class Prueba : IDisposable
{
    const float Cuadro = 1 / 60f;
    readonly StringWriter salida = new StringWriter();
    readonly TextWriter consola = Console.Out;

    protected Prueba()
    {
        Host.NewScene();
        Marca.vivas = 0;
        Console.SetOut(salida);
    }

    public void Dispose() { Console.SetOut(consola); }

    protected string[] Lineas { get { return salida.ToString().Split(Environment.NewLine); } }

    /// <summary>The dialogues that Guion opened, in order.</summary>
    protected int[] Dialogos { get { return Lineas.Where(l => l.All(char.IsDigit) && l != "").Select(int.Parse).ToArray(); } }

    protected static void Correr(float segundos) { for (int i = 0; i < Math.Round(segundos / Cuadro); i++) Host.Frame(Cuadro); }

    protected static void Tocar(string tecla)
    {
        Host.Press(tecla);
        Host.Frame(Cuadro);
        Host.Release(tecla);
        Host.Frame(Cuadro);
    }

    /// <summary>Adds T to a new object, with its values set before Awake, as the Inspector's are.</summary>
    protected static T Nuevo<T>(string nombre, Action<T> valores = null) where T : Component
    {
        var go = new GameObject(nombre);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        valores?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    /// <summary>The scene of the start with the story held back, so that it steers nothing.</summary>
    protected static Escena SinGuion()
    {
        var e = Escena.Construir();
        e.guion.gameObject.SetActive(false);
        return e;
    }
}

/// <summary>Counts the live copies of an object that carries it.</summary>
public class Marca : MonoBehaviour
{
    public static int vivas;
    void Awake() { vivas++; }
    void OnDestroy() { vivas--; }
}
