/*
 * Plays a random key-click clip by spawning a copy of an AudioSource prefab, reached through a
 * static instance set in Awake.
 */
using UnityEngine;

public class Sonidos : MonoBehaviour
{
    public static Sonidos instancia;
    public AudioClip[] teclas;
    public AudioSource prefabAudio;

    private void Awake(){ instancia = this; }

    void Sonar(AudioClip audio)
    {
        // Each sound gets its own source, so overlapping clicks don't cut each other off.
        var aSource = Instantiate(instancia.prefabAudio);
        aSource.clip = audio;
        aSource.Play();
    }

    public static void Tecla() { instancia.Sonar(instancia.teclas.GetRandom()); }
}
