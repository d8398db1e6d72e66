/*
 * Runs the whole scene with its story and checks which dialogues, storms, stops and input modes
 * follow when the ship enters the named zones. Abierta lets the opening play out before each test,
 * and Poner moves the ship into a zone with a frame away from every zone first, so an entry is
 * seen again even when the ship already sits there. Dialogues and story messages are read from
 * standard output through Prueba.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The story's events, run by the zones that the ship enters in the scene of the start.</summary>
public class HistoriaTests : Prueba
{
    /// <summary>The scene after its opening, with the ship at cruise speed.</summary>
    static Escena Abierta()
    {
        var e = Escena.Construir();
        // Nineteen seconds covers the opening dialogues, the turn and the 3 s wait that
        // EscenaTests measures.
        Correr(19);
        return e;
    }

    /// <summary>Takes the ship out of every zone, then into the one named.</summary>
    static void Poner(Escena e, string zona)
    {
        // Each position gets a frame of its own, so leaving and entering are both seen.
        e.nave.transform.position = new Vector3(20, 20, 0);
        Host.Frame(1 / 60f);
        e.nave.transform.position = e.zonas[zona].position;
        Host.Frame(1 / 60f);
    }

    [Fact]
    public void First_incident_storm_dialogues_then_key_mode_once()
    {
        var e = Abierta();
        Poner(e, "PrimerIncidente");
        // Entering the first zone sets the speed index to 1 and places the storm on the ship.
        Assert.Equal(1, e.nave.indiceVelocidadActual);
        Assert.True(e.tormenta1.activeSelf);
        Assert.Equal(e.nave.transform.position, e.tormenta1.transform.position);
        Correr(19.5f);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Dialogos);
        Assert.False(e.tormenta1.activeSelf);
        Assert.Equal(0, e.nave.velocidad);
        Assert.False(e.teclas.enabled);
        // After 38 s more the list passes from 8 to 10 and key mode is on.
        Correr(38);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10 }, Dialogos);
        Assert.True(e.teclas.enabled);
        // Entering again prints "Primer incidente" no second time.
        Poner(e, "PrimerIncidente");
        Correr(1);
        Assert.Single(Lineas, "Primer incidente");
    }

    [Fact]
    public void Second_incident_only_after_the_first_switches_to_binary_mode()
    {
        var e = Abierta();
        Poner(e, "SegundoIncidente");
        Correr(1);
        Assert.DoesNotContain("Segundo incidente", Lineas);
        Poner(e, "PrimerIncidente");
        // 64 s lets the first incident run to its end before the second zone is entered again.
        Correr(64);
        e.nave.Acelerar();
        Poner(e, "SegundoIncidente");
        Assert.True(e.tormenta2.activeSelf);
        Assert.False(e.teclas.enabled || e.binario.enabled);
        Assert.Equal(0, e.nave.velocidad);
        Correr(10);
        // The first incident leaves ten dialogue numbers, so Skip(10) keeps only the new ones.
        Assert.Equal(new[] { 11, 12 }, Dialogos.Skip(10));
        Assert.True(e.binario.enabled);
        Assert.False(e.tormenta2.activeSelf);
    }

    [Fact]
    public void Each_planet_counts_once_and_the_last_one_readies_the_return()
    {
        var e = Abierta();
        foreach (var planeta in new[] { "Fourier", "Tesla", "Clausius" })
        {
            Poner(e, planeta);
            Assert.Equal(0, e.nave.velocidad);
            Correr(10.5f);
            e.nave.Acelerar();
            // Fourier again after its first visit no longer stops the ship, so each planet acts
            // once.
            Poner(e, "Fourier");
            Assert.Equal(0.1f, e.nave.velocidad);
        }
        // Each planet adds its own dialogue followed by 17, except the last, which adds 18.
        Assert.Equal(new[] { 0, 1, 14, 17, 15, 17, 16, 18 }, Dialogos);
    }

    [Fact]
    public void Return_home_only_after_the_three_planets_and_once()
    {
        var e = Abierta();
        Poner(e, "Ishtar");
        foreach (var planeta in new[] { "Fourier", "Tesla", "Clausius" })
        {
            Poner(e, planeta);
            Correr(10.5f);
        }
        // Ishtar before the three planets opened nothing.
        Assert.DoesNotContain(13, Dialogos);
        e.consola.IniciarModoBinario();
        e.nave.Acelerar();
        // Ishtar stops the ship and turns binary mode off; the second entry brings dialogue 13,
        // and only once.
        Poner(e, "Ishtar");
        Assert.False(e.binario.enabled);
        Assert.Equal(0, e.nave.velocidad);
        Poner(e, "Ishtar");
        Correr(1);
        Assert.Equal(13, Dialogos.Last());
        Assert.Single(Dialogos, 13);
    }
}
