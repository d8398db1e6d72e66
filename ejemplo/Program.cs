using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the scene in frames of 1/60 s. Reads standard input, one step a line, in time order:
/// "&lt;seconds&gt; &lt;key&gt;" taps a key, "&lt;seconds&gt; down &lt;key&gt;" and "&lt;seconds&gt; up &lt;key&gt;" hold and
/// release it, "&lt;seconds&gt; ver" prints the screen. It runs until the last line's time, or until the
/// seconds given as its argument when that is later.
/// </summary>
public static class Program
{
    const float Cuadro = 1 / 60f;
    static int cuadros;

    static void Avanzar() { Host.Frame(Cuadro); cuadros++; }

    static void Hasta(double segundos) { while ((cuadros + 1) * Cuadro <= segundos + Cuadro / 2) Avanzar(); }

    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var escena = Escena.Construir();
        double fin = args.Length > 0 ? double.Parse(args[0]) : 0;
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length < 2) continue;
            Hasta(double.Parse(partes[0]));
            switch (partes[1])
            {
                case "ver": Console.WriteLine(Pantalla(escena)); break;
                case "down": Host.Press(partes[2]); break;
                case "up": Host.Release(partes[2]); break;
                default:
                    Host.Press(partes[1]);
                    Avanzar();
                    Host.Release(partes[1]);
                    break;
            }
        }
        Hasta(fin);
    }

    static string Pantalla(Escena e)
    {
        var nave = e.nave.transform;
        var modo = e.consola.radarTeclas.gameObject.activeSelf ? "teclas" : e.consola.radarSolo.gameObject.activeSelf ? "binario" : "inicial";
        return string.Format("[{0:0.00} s] nave ({1:0.00}, {2:0.00}) rumbo {3:0} velocidad {4} | modo {5} | {6} | cartel: {7}",
            cuadros * Cuadro, nave.position.x, nave.position.y, nave.localEulerAngles.z, e.nave.velocidad, modo,
            e.texto.txt.text.Replace("\n", " "), e.cartel.text);
    }
}
