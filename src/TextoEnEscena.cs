/*
 * Holds the game's dialogue lines in a fixed array and types one into a UI Text character by
 * character, then clears it after a pause and fires a callback. Guion calls CambiaTexto with an
 * index and the next story step, so the callback is how dialogues chain. Only one callback is
 * stored: a new call replaces the pending one, and whichever coroutine finishes invokes whatever
 * is stored at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class TextoEnEscena : MonoBehaviour
{
    public Text txt;
    private string[] stories;

    public System.Action callback;



    void Awake()
    {
        txt = GetComponent<Text>();
        // Nineteen slots, indices 0 to 18, reaching the highest index Guion requests.
        stories = new string[19];
        //tutorial
        this.stories[0] = "Sistema Syclon, año 2139.";
        // The "\n" after the speaker's name puts the message on its own line.
        this.stories[1] = "Errante Sigma: \n" +
                          "Errante Sigma a Base Ishtar. Errante Sigma a Base Ishtar. Misión 139-Tango-Bravo a los planetas Fourier, Tesla y Clausius. Despegue exitoso. Nos dirigimos a Fourier. Iniciando velocidad crucero.";
        //tormenta 1
        this.stories[2] = "Base Ishtar: \n" +
                          "Base Ishtar a Errante Sigma. Hay una tormenta electromagnética en la ruta. Tome acción evasiva. Repito. Tome acción evasiva.";
        this.stories[3] = "Errante Sigma: \n" +
                          "Errante Sigma a Base Ishtar. La tormenta apareció de la nada. Perdemos el control de la nave.";
        this.stories[4] = "Errante Sigma: \n" +
                          "Errante Sigma a Ba...shtar. Est … odos vivos. Hay daños críti... ... temas de navegaci… … … poner en march… colo San Andr...";
        this.stories[5] = "Base Ishtar: \n" +
                          "Base Ishtar a Errante Sigma. Por favor, repitan. Hay interferencia en la señal. Repito: hay interferencia en la señal.";
        this.stories[6] = "Errante Sigma: \n" + ".....tocolo …  rés.";
        this.stories[7] = "Base Ishtar: \n" + "Base Ishtar a Errante Sigma. Repita. Hay interferencia.";
        //Guía
        this.stories[8] = "Técnico: \n" +
                          "Almirante, acaban de invocar el Protocolo San Andrés. Esto significa que no sólo se dañaron sus sistemas de navegación, sino que nuestras instrucciones no les llegan con claridad. Necesitan que los guiemos remotamente.";
        this.stories[9] = "Errante Sigma: \n" +
                          "Err… gma a… tar. Errante Si… … r. Solic … os ayud … ompletar la misi… y volve… a base.";
        this.stories[10] = "Almirante, acabo de activar en su consola el mando remoto del Errante Ishtar. La misión está en sus manos.";
        //tormenta 2
        this.stories[11] = "Almirante, hay más problemas en la transmisión. Sólo podemos usar mensajes binarios para que les lleguen nuestras instrucciones.";
        this.stories[12] = "Almirante, iniciamos un sistema rudimentario de señales binarias. Mantenga apretado para los unos, suéltelo para los ceros. Dejé una copia de los comandos en su pantalla.";
        //Finales
        this.stories[13] = "Aquí el almirante.Damas y caballeros, buen trabajo. Errante Sigma, bienvenidos a casa.";
        //Mensaje en cada planeta
        this.stories[14] = "Errante Sigma: \n" +
                           "Errante Sigma a Base Ishtar. Llegamos con éxito al planeta Fourier.";
        this.stories[15] = "Errante Sigma: \n" +
                           "Errante Sigma a Base Ishtar. Llegamos con éxito al planeta Tesla.";
        this.stories[16] = "Errante Sigma: \n" +
                           "Errante Sigma a Base Ishtar. Llegamos con éxito al planeta Clausius.";
        this.stories[17] = "Errante Sigma: \n" +
                           "Listos para seguir la misión.";
        this.stories[18] = "Errante Sigma: \n" +
                           "Listos para volver a la base.";







    }
    public void CambiaTexto (int indice, System.Action cb = null)
    {
        // Clearing first lets PlayText append onto an empty box.
        txt.text = "";
        callback = cb;
        StartCoroutine(PlayText(indice));
    }

    /// <summary>
    /// Each character waits 0.01 s, never less than one frame, so a 100-character line takes at
    /// least 1 s to type and then stays up 4 s before clearing.
    /// </summary>
    IEnumerator PlayText(int indice) 
    {
        string currentString = stories[indice];
        for(int i = 0; i < currentString.Length; i++)
        {
            txt.text += currentString[i];
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(4f);
        txt.text = "";
        // The callback field is read when the text ends, not captured at the start, so it is the
        // one from the latest CambiaTexto call.
        if (callback != null) callback();
    }
}
