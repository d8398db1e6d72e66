/*
 * Tests each game component in a small scene built with the base class's helpers. Each test
 * advances time with Correr or with single Host.Frame calls, and checks transforms, component
 * fields, or the logged lines collected in Lineas.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Components on their own, each in the small scene it needs.</summary>
public class ComponentesTests : Prueba
{
    [Fact]
    public void Ship_moves_on_its_heading_within_its_speeds_turns_aims_stops_and_spins()
    {
        // The speeds are {0, 1, 2}. Braking at 0 stays at 0, and three Acelerar calls stop at 2,
        // the last entry. One second at speed 2 moves the ship about 2 along +y, so heading 0
        // points up.
        var nave = Nuevo<ControlNave>("Nave", n => n.velocidades = new[] { 0f, 1f, 2f });
        nave.Frenar();
        Assert.Equal(0, nave.velocidad);
        nave.Acelerar();
        nave.Acelerar();
        nave.Acelerar();
        Assert.Equal(2f, nave.velocidad);
        Correr(1);
        Assert.InRange(nave.transform.position.y, 1.99f, 2.01f);
        nave.Detener();
        nave.Girar(90);
        Correr(10);
        Assert.InRange(nave.rotacion, 89.5f, 90);
        // After Detener the ship stands near (0, 2), and the target (0, -8) lies straight below
        // it, so aiming turns it to about 180. Cruise speed then brings y back near 0 in one
        // second.
        nave.Enfilar(new Vector3(0, -8, 0));
        Correr(10);
        Assert.InRange(nave.rotacion, 179.5f, 180.5f);
        nave.IniciarVelocidadCrucero();
        Correr(1);
        Assert.InRange(nave.transform.position.y, -0.05f, 0.05f);
        // Starting from about 180 degrees, one second of tormenta leaves the angle at exactly 60,
        // to three places.
        nave.tormenta = true;
        Correr(1);
        Assert.Equal(60, nave.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void Messages_log_speaker_and_message()
    {
        Nuevo<ControlMensajes>("Mensajes", m =>
        {
            m.personajes = new[] { "Base", "Nave" };
            m.mensajes = new[] { "hola", "recibido" };
            m.remitentes = new[] { 0, 1 };
        });
        // Message 1 is "recibido"; remitentes[1] is 1, which picks personajes[1], "Nave".
        ControlMensajes.instancia.MostrarCartel(1);
        Assert.Equal("Nave: recibido", Lineas[0]);
    }

    [Fact]
    public void Contact_with_a_planet_logs_the_arrival()
    {
        // The planets sit at x = 5, 10 and 15 with radius 0.5, so the ship, placed on one planet
        // at a time, overlaps only that one. Each frame therefore begins a new contact.
        var planetas = new[] { "planeta 1", "planeta 2", "luna" }.Select((n, i) => Nuevo<SphereCollider>(n).gameObject).ToArray();
        for (int i = 0; i < 3; i++) planetas[i].transform.position = new Vector3(5 * (i + 1), 0, 0);
        var nave = Nuevo<CollisionManager>("Nave", m => m.Planetas = planetas);
        nave.gameObject.AddComponent<SphereCollider>();
        foreach (var p in planetas)
        {
            nave.transform.position = p.transform.position;
            Host.Frame(1 / 60f);
        }
        // Each contact logs two lines: "Nave", then the arrival line. For the third object,
        // "luna", the second line is empty.
        Assert.Equal(new[] { "Nave", "llegaste al planeta 1", "Nave", "llegaste al planeta 2", "Nave", "" }, Lineas);
    }

    [Fact]
    public void View_scrolls_the_camera_follows_upright_and_Return_tilts()
    {
        var nave = new GameObject("Nave");
        var content = new GameObject("content");
        var campo = Nuevo<InputField>("coordenadas");
        var m = Nuevo<Movimiento>("Movimiento", x =>
        {
            x.Nave = nave;
            x.content = content;
            x.coordenadas = campo;
            x.Cam = Nuevo<Camera>("Camara");
        });
        Correr(1);
        Assert.Equal(0.6f, content.transform.position.y, 3);
        campo.text = "1";
        Tocar("return");
        // Entering "8" gives 345 and 310. These are -15 and -50 kept in 0–360, so the turn has the
        // opposite sign of the one for "1".
        Assert.Equal((15f, 50f), (nave.transform.localEulerAngles.z, content.transform.localEulerAngles.z));
        campo.text = "8";
        Tocar("return");
        Assert.Equal((345f, 310f), (nave.transform.localEulerAngles.z, content.transform.localEulerAngles.z));
        Assert.Equal(content.transform.position, m.Cam.transform.position);
        Assert.Equal(0, m.Cam.transform.localEulerAngles.z);
    }

    [Fact]
    public void Contact_log_on_trigger_and_on_solid_contact()
    {
        var onda = Nuevo<Onda>("Onda");
        onda.gameObject.AddComponent<CircleCollider2D>();
        var otro = Nuevo<CircleCollider2D>("Otro", c => c.isTrigger = true);
        // Both objects sit at the origin. Frame one begins a contact with a trigger, so both get
        // OnTriggerEnter2D. Disabling the other object ends the contact. Re-enabling it, now
        // solid, begins a new contact that sends OnCollisionEnter2D, which accounts for the two
        // logs.
        Host.Frame(1 / 60f);
        otro.enabled = false;
        otro.isTrigger = false;
        Host.Frame(1 / 60f);
        otro.enabled = true;
        Host.Frame(1 / 60f);
        Assert.Equal(2, Lineas.Count(l => l == "asd"));
    }

    [Fact]
    public void Flicker_swings_alpha_around_origin_and_calls_back_on_destroy()
    {
        SpriteRenderer sprite = null;
        var f = Nuevo<Flickerer>("Tormenta", x =>
        {
            sprite = x.gameObject.AddComponent<SpriteRenderer>();
            sprite.material.color = new Color(0.2f, 0.4f, 0.6f, 1);
        });
        // Thirty frames cover half a second of alpha values, which range from 0.3 to 0.9, while
        // red, green and blue keep the material's colour.
        var alfas = Enumerable.Range(0, 30).Select(i => { Host.Frame(1 / 60f); return sprite.color.a; }).ToArray();
        Assert.Equal(0.9f, alfas.Max(), 2);
        Assert.Equal(0.3f, alfas.Min(), 2);
        Assert.Equal((0.2f, 0.4f, 0.6f), (sprite.color.r, sprite.color.g, sprite.color.b));
        bool llamado = false;
        f.callback = () => llamado = true;
        // Destroy acts only at the end of the next frame, which is when OnDestroy calls the
        // callback.
        Object.Destroy(f.gameObject);
        Host.Frame(1 / 60f);
        Assert.True(llamado);
    }

    [Fact]
    public void Self_destruct_after_secondsLeft()
    {
        Nuevo<SelfDestruct>("Efimero", s =>
        {
            s.secondsLeft = 2;
            s.gameObject.AddComponent<Marca>();
        });
        Correr(1.9f);
        // One Marca is still counted at 1.9 s and none at 2.1 s, so the object goes at about the
        // two seconds set.
        Assert.Equal(1, Marca.vivas);
        Correr(0.2f);
        Assert.Equal(0, Marca.vivas);
    }

    [Fact]
    public void Progress_bar_slider_label_and_current_canvas()
    {
        var barra = Nuevo<ProgressBar>("Barra", p => p.bar = Nuevo<Image>("Relleno"));
        barra.barValue = 1.5f;
        Assert.Equal(1, barra.barValue);
        barra.barValue = -1;
        Assert.Equal(0, barra.barValue);
        barra.barValue = 0.25f;
        Assert.Equal(new Vector3(0.25f, 1, 1), barra.bar.transform.localScale);
        barra.barColor = new Color(1, 0, 0, 1);
        Assert.Equal(new Color(1, 0, 0, 1), barra.bar.color);

        Text etiqueta = null;
        var slider = Nuevo<SliderWithLabels>("Slider", s =>
        {
            Nuevo<Text>("Titulo").transform.parent = s.transform;
            etiqueta = Nuevo<Text>("Valor");
            etiqueta.transform.parent = s.transform;
        });
        Assert.Equal("0", etiqueta.text);
        slider.value = 2.5f;
        Assert.Equal("2.5", etiqueta.text);
        slider.wholeNumbers = true;
        // The stub Slider stores 2.6 as given, so the rounding to "3" is done in SliderWithLabels.
        // The second Text child, "Valor", is the one that shows the value.
        slider.value = 2.6f;
        Assert.Equal("3", etiqueta.text);

        Nuevo<CurrentCanvas>("Canvas 1");
        var ultimo = Nuevo<CurrentCanvas>("Canvas 2");
        Assert.Same(ultimo.GetComponent<Canvas>(), CurrentCanvas.instance);
    }
}
