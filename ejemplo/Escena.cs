/*
 * Builds the game's whole scene in code under one root object that stays inactive while it is
 * built, so every component's fields are filled in before any Awake runs. Activating the root at
 * the end then wakes every active object at once. Construir creates, in order, the ship with both
 * inputs, the trigger zones, a canvas with the dialogue and sign texts, the console panel, the two
 * storms, the script object, and the prefabs under an inactive holder. The returned Escena keeps
 * references to these pieces, so a host such as Program can drive them and read their state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as Unity's player would load it. Values are set while the scene is
/// inactive, as Inspector values are; art and sounds are blank placeholders.
/// </summary>
public class Escena
{
    public ControlNave nave;
    public InputTeclas teclas;
    public InputBinario binario;
    public Consola consola;
    public Guion guion;
    public TextoEnEscena texto;
    public Text cartel;
    public SensorBinario sensor;
    public GameObject tormenta1, tormenta2;
    public Transmisor transmisor;
    public Sonidos sonidos;
    /// <summary>
    /// Trigger zones by name, each holding the transform of its collider's object; the names come
    /// from the table in Construir, and a repeated name would overwrite the earlier entry.
    /// </summary>
    public readonly Dictionary<string, Transform> zonas = new Dictionary<string, Transform>();

    public static Escena Construir()
    {
        var e = new Escena();
        var raiz = new GameObject("Escena");
        // Components added below get no Awake while the root is inactive, so the values assigned
        // afterwards are already in place when the root is activated at the end.
        raiz.SetActive(false);
        // Parents each new object under the root unless another parent is given, and then sets the
        // world position with z fixed at 0; the parent is set first, so x and y are world
        // coordinates.
        GameObject Nuevo(string nombre, Transform padre = null, float x = 0, float y = 0)
        {
            var g = new GameObject(nombre);
            g.transform.parent = padre ?? raiz.transform;
            g.transform.position = new Vector3(x, y, 0);
            return g;
        }

        var nave = Nuevo("Nave");
        e.nave = nave.AddComponent<ControlNave>();
        e.nave.velocidades = new[] { 0f, 0.1f, 0.2f, 0.3f };
        e.teclas = nave.AddComponent<InputTeclas>();
        e.teclas.teclas = new[] { "q", "a", "d", "e", "w", "s" };
        e.teclas.angulos = new[] { 15f, 45f };
        e.binario = nave.AddComponent<InputBinario>();
        // InputBinario checks a code before it drops the oldest of five bits: codes of five bits
        // are still found in a longer run.
        e.binario.acelerar = "11000";
        e.binario.frenar = "10000";
        e.binario.girarIzquierdaMin = "10100";
        e.binario.girarIzquierdaMax = "10110";
        e.binario.girarDerechaMin = "10010";
        e.binario.girarDerechaMax = "10011";
        // These are the same two angles given to teclas.angulos, so both inputs share the pair 15
        // and 45.
        e.binario.timonMenor = 15;
        e.binario.timonMayor = 45;
        // The ship's collider is solid while every zone is a trigger. The ship starts at (0, 0),
        // which is Ishtar's centre, so the two overlap from the first frame: distance 0 is less
        // than 0.1 plus the zone's default radius.
        nave.AddComponent<CircleCollider2D>().radius = 0.1f;

        // Name with world x and y for each zone; every zone keeps the collider's default radius.
        foreach (var (nombre, x, y) in new[] { ("Ishtar", 0f, 0f), ("PrimerIncidente", -3.25f, -0.34f), ("Fourier", -6.5f, -0.67f),
            ("SegundoIncidente", -5.25f, 1.67f), ("Tesla", -4f, 4f), ("Clausius", 3f, 3f) })
        {
            var zona = Nuevo(nombre, null, x, y).AddComponent<CircleCollider2D>();
            zona.isTrigger = true;
            e.zonas[nombre] = zona.transform;
        }

        var canvas = Nuevo("Canvas");
        canvas.AddComponent<CurrentCanvas>();
        var dialogo = Nuevo("Dialogo", canvas.transform);
        dialogo.AddComponent<Text>();
        e.texto = dialogo.AddComponent<TextoEnEscena>();
        e.cartel = Nuevo("Cartel", canvas.transform).AddComponent<Text>();
        // The sign is one Text shared by the scene and InputBinario, so whatever InputBinario
        // writes there is the text Program prints after "cartel:".
        e.binario.cartel = e.cartel;

        e.consola = Nuevo("Consola").AddComponent<Consola>();
        // The console's five children are empty transforms. Program infers the mode from whether
        // radarTeclas or radarSolo is active, and with neither active it prints "inicial".
        var panel = e.consola.transform;
        e.consola.radarSolo = Nuevo("radarSolo", panel).transform;
        e.consola.radarTeclas = Nuevo("radarTeclas", panel).transform;
        e.consola.macheteBinario = Nuevo("macheteBinario", panel).transform;
        e.consola.botoneraTeclas = Nuevo("botoneraTeclas", panel).transform;
        e.consola.indicadorBinario = Nuevo("indicadorBinario", panel).transform;
        e.consola.iTeclas = e.teclas;
        e.consola.iBinario = e.binario;
        // The sensor sits on the indicadorBinario object, with its needle as a child Image, and
        // reads the same InputBinario as the console.
        e.sensor = e.consola.indicadorBinario.gameObject.AddComponent<SensorBinario>();
        e.sensor.aguja = Nuevo("aguja", e.consola.indicadorBinario).AddComponent<Image>();
        e.sensor.input = e.binario;

        e.tormenta1 = Nuevo("tormenta1");
        e.tormenta1.AddComponent<tormentas>().Nave_ = nave;
        e.tormenta1.AddComponent<CircleCollider2D>().isTrigger = true;
        e.tormenta1.AddComponent<SpriteRenderer>();
        e.tormenta1.AddComponent<Flickerer>();
        // The storm gets no Start or Update until something activates it; the guion holds a
        // reference to both storms. Only tormenta1 has a collider and a tormentas component tied
        // to the ship.
        e.tormenta1.SetActive(false);
        e.tormenta2 = Nuevo("tormenta2");
        e.tormenta2.AddComponent<SpriteRenderer>();
        e.tormenta2.AddComponent<Flickerer>();
        e.tormenta2.SetActive(false);

        e.guion = Nuevo("Guion").AddComponent<Guion>();
        e.guion.consola = e.consola;
        e.guion.texto = e.texto;
        e.guion.tormenta1 = e.tormenta1;
        e.guion.tormenta2 = e.tormenta2;

        // Prefabs stay dormant under an inactive holder while their copies run.
        var prefabs = Nuevo("Prefabs");
        prefabs.SetActive(false);
        var onda = Nuevo("Transmision", prefabs.transform);
        var sprite = onda.AddComponent<SpriteRenderer>();
        sprite.size = new Vector2(4, 4);
        var transmision = onda.AddComponent<Transmision>();
        transmision.onda = sprite;
        transmision.velocidad = 2.5f;
        e.transmisor = Nuevo("Transmisor").AddComponent<Transmisor>();
        // The transmitter holds the Transmision component of the dormant prefab, and Instantiate
        // on that component copies its whole object.
        e.transmisor.prefabTransmision = transmision;

        var audio = Nuevo("Audio", prefabs.transform);
        // Every copy of the audio prefab carries a SelfDestruct set to one second.
        audio.AddComponent<SelfDestruct>().secondsLeft = 1;
        e.sonidos = Nuevo("Sonidos").AddComponent<Sonidos>();
        e.sonidos.prefabAudio = audio.AddComponent<AudioSource>();
        e.sonidos.teclas = new[] { new AudioClip { name = "clic1" }, new AudioClip { name = "clic2" }, new AudioClip { name = "clic3" } };

        // Wakes the root and its active descendants; the storms and the prefab holder stay
        // inactive and get no Awake.
        raiz.SetActive(true);
        return e;
    }
}
