/*
 * Drives the scene that Escena.Construir builds, frame by frame through Prueba's helpers, and
 * checks the ship, console, transmitter, storm, dialogue and sound against timings in seconds. The
 * first two tests build the full scene; the rest use SinGuion, so the story object is inactive and
 * only the part under test acts. Time advances in 1/60 s frames, so a pair of Correr calls
 * brackets a timed event between two frame counts, and dialogue numbers and sound names are read
 * back from standard output.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the game, through the scene of the start.</summary>
public class EscenaTests : Prueba
{
    [Fact]
    public void Opening_dialogues_then_the_ship_turns_to_Fourier_and_cruises_3_s_later()
    {
        var e = Escena.Construir();
        // Correr rounds seconds to whole frames: 7.3 s is 438 frames and only dialogue 0 has
        // opened, while the next 18 frames bring dialogue 1, so it opens between frames 438 and
        // 456.
        Correr(7.3f);
        Assert.Equal(new[] { 0 }, Dialogos);
        Correr(0.3f);
        Assert.Equal(new[] { 0, 1 }, Dialogos);
        while (e.nave.rotacion == 0) Host.Frame(1 / 60f);
        // Counting from the first frame with a nonzero rotation, the ship is still stopped 2.9 s
        // later and holds the last entry of velocidades by 3.1 s, which places the cruise about 3
        // s after the turn starts.
        Correr(2.9f);
        Assert.Equal(0, e.nave.velocidad);
        Correr(0.2f);
        Assert.Equal(e.nave.velocidades.Last(), e.nave.velocidad);
        Correr(3);
        // Atan2(-0.67, -6.5) is about -174.1°, so the expected heading is about -264.1°, the same
        // as 95.9°; IEEERemainder folds the difference into ±180, so headings a whole turn apart
        // still pass within 3°.
        var haciaFourier = Math.Atan2(-0.67, -6.5) * 180 / Math.PI - 90;
        Assert.InRange(Math.Abs(Math.IEEERemainder(e.nave.rotacion - haciaFourier, 360)), 0, 3);
    }

    [Fact]
    public void Console_modes_show_their_panels_and_enable_their_input()
    {
        var e = Escena.Construir();
        var c = e.consola;
        // The order of this array is the order of the bools compared below.
        var paneles = new[] { c.radarSolo, c.radarTeclas, c.macheteBinario, c.botoneraTeclas, c.indicadorBinario };
        bool[] Visibles() { return paneles.Select(p => p.gameObject.activeSelf).ToArray(); }
        Assert.Equal(new[] { false, false, false, false, false }, Visibles());
        Assert.False(e.teclas.enabled || e.binario.enabled);
        c.IniciarModoTeclas();
        Assert.Equal(new[] { false, true, false, true, false }, Visibles());
        Assert.True(e.teclas.enabled && !e.binario.enabled);
        c.IniciarModoBinario();
        Assert.Equal(new[] { true, false, true, false, true }, Visibles());
        Assert.True(e.binario.enabled && !e.teclas.enabled);
    }

    [Fact]
    public void Keys_click_and_send_their_command_one_a_frame()
    {
        var e = SinGuion();
        e.consola.IniciarModoTeclas();
        Tocar("w");
        Assert.Equal(0.1f, e.nave.velocidad);
        // w and s go down in the same frame, yet speed rises by only one step and, by the click
        // count at the end, only one click sounds, so s held into the following frames sends
        // nothing.
        Host.Press("w");
        Host.Press("s");
        Tocar("w");
        Host.Release("s");
        Assert.Equal(0.2f, e.nave.velocidad);
        Tocar("s");
        Assert.Equal(0.1f, e.nave.velocidad);
        float rumbo = 0;
        // Turns add up, so the expected headings are 45, 60, 45 and then 0, each given 6 s to
        // settle within 2°.
        foreach (var (tecla, giro) in new[] { ("q", 45f), ("a", 15f), ("d", -15f), ("e", -45f) })
        {
            Tocar(tecla);
            Correr(6);
            rumbo += giro;
            Assert.InRange(e.nave.rotacion, rumbo - 2, rumbo + 2);
        }
        // Seven clicks: the first w, the frame with w and s down, the lone s and the four turn
        // keys.
        Assert.Equal(7, Lineas.Count(l => l.StartsWith("sound: clic")));
    }

    [Fact]
    public void Binary_code_builds_bit_by_bit_is_sent_and_the_cartel_clears()
    {
        var e = SinGuion();
        e.consola.IniciarModoBinario();
        // One frame of holding already shows the first 1, and 0.8 s more adds a second.
        Host.Press("space");
        Host.Frame(1 / 60f);
        Assert.Equal("1", e.cartel.text);
        Correr(0.8f);
        Host.Release("space");
        Assert.Equal("11", e.cartel.text);
        // After release the code fills up to five places with 0s, the command runs and speed rises
        // one step, then the cartel empties within the next second.
        Correr(2.5f);
        Assert.Equal(("11000", 0.1f), (e.cartel.text, e.nave.velocidad));
        Correr(1);
        Assert.Equal("", e.cartel.text);

        Host.Press("space");
        // Held for 4 s the cartel fills its five places with 1s, while mensaje holds four.
        Correr(4);
        Assert.Equal(("11111", "1111"), (e.cartel.text, e.binario.mensaje));
        Host.Release("space");
        Correr(2.5f);
        Assert.Equal(0.2f, e.nave.velocidad);
    }

    [Fact]
    public void Needle_stands_at_90_and_swings_to_minus_90_while_the_key_is_held()
    {
        var e = SinGuion();
        e.consola.IniciarModoBinario();
        Correr(1);
        Assert.InRange(e.sensor.aguja.transform.localEulerAngles.z, 89.9f, 90.1f);
        Host.Press("space");
        Correr(1);
        // 270 is how localEulerAngles, kept in 0 to 360, reports -90.
        Assert.InRange(e.sensor.aguja.transform.localEulerAngles.z, 269.9f, 270.1f);
    }

    [Fact]
    public void A_wave_runs_its_command_once_when_it_reaches_the_ship_and_goes_past_scale_5()
    {
        var e = SinGuion();
        // Copies made from the prefab carry Marca, so Marca.vivas counts the waves alive.
        e.transmisor.prefabTransmision.gameObject.AddComponent<Marca>();
        // (3, 4, 0) lies 5 units from the origin.
        e.nave.transform.position = new Vector3(3, 4, 0);
        int veces = 0;
        e.transmisor.Enviar(() => veces++);
        // The command has not run by 0.9 s, runs once by 1.1 s, and the wave stays alive until
        // between 1.9 s and 2.1 s.
        Correr(0.9f);
        Assert.Equal((0, 1), (veces, Marca.vivas));
        Correr(0.2f);
        Assert.Equal(1, veces);
        Correr(0.8f);
        Assert.Equal((1, 1), (veces, Marca.vivas));
        Correr(0.2f);
        Assert.Equal((1, 0), (veces, Marca.vivas));
    }

    [Fact]
    public void Storm_zone_spins_the_ship_8_to_14_s_and_comes_back_15_s_later()
    {
        var e = SinGuion();
        var zona = e.tormenta1.GetComponent<CircleCollider2D>();
        e.tormenta1.SetActive(true);
        Host.Frame(1 / 60f);
        Assert.True(e.nave.tormenta);
        Assert.False(zona.enabled);
        float t = 0;
        // Counts frames until the storm lets go of the ship.
        for (; e.nave.tormenta; t += 1 / 60f) Host.Frame(1 / 60f);
        Assert.InRange(t, 8, 14.1f);
        // Moving the ship away shows that the zone comes back on its own timer, between 14.9 s and
        // 15.1 s after it was switched off.
        e.nave.transform.position = new Vector3(5, 5, 0);
        Correr(14.9f);
        Assert.False(zona.enabled);
        Correr(0.2f);
        Assert.True(zona.enabled);
    }

    [Fact]
    public void Dialogue_types_a_character_at_a_time_holds_4_s_clears_and_calls_back()
    {
        var e = SinGuion();
        bool llamado = false;
        // By 0.1 s only "Errante" is typed, by 1 s the whole line; it stays past 4.5 s and by 5 s
        // is cleared and the callback has run.
        e.texto.CambiaTexto(17, () => llamado = true);
        Correr(0.1f);
        Assert.Equal("Errante", e.texto.txt.text);
        Correr(0.9f);
        Assert.EndsWith("Listos para seguir la misión.", e.texto.txt.text);
        Correr(3.5f);
        Assert.False(llamado || e.texto.txt.text == "");
        Correr(0.5f);
        Assert.True(llamado && e.texto.txt.text == "");
    }

    [Fact]
    public void A_click_plays_a_clip_of_teclas_on_a_new_copy_of_the_prefab()
    {
        var e = SinGuion();
        e.sonidos.prefabAudio.gameObject.AddComponent<Marca>();
        Sonidos.Tecla();
        Sonidos.Tecla();
        Assert.Equal(2, Marca.vivas);
        // The clip is set on each copy, so the prefab keeps none.
        Assert.Null(e.sonidos.prefabAudio.clip);
        Assert.All(Lineas.Where(l => l != ""), l => Assert.Contains(l, new[] { "sound: clic1", "sound: clic2", "sound: clic3" }));
    }
}
