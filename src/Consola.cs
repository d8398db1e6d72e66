/*
 * Switches a console between three exclusive modes by setting three write-only properties in a
 * fixed pattern, one true and two false. Each setter enables or hides its input component together
 * with the UI transforms that belong to that mode. The public methods are the only way in, and
 * Awake starts in the initial mode with both input modes off.
 */
using UnityEngine;

public class Consola : MonoBehaviour
{
    public Transform radarSolo, radarTeclas, macheteBinario, botoneraTeclas, indicadorBinario;
    public InputTeclas iTeclas;
    public InputBinario iBinario;

    void Awake() { DesactivarModos(); }
    public void DesactivarModos()
    {
        modoInicial = true;
        modoTeclas = false;
        modoBinario = false;
    }
    public void IniciarModoTeclas()
    {
        modoInicial = false;
        modoTeclas = true;
        modoBinario = false;
    }
    public void IniciarModoBinario()
    {
        modoInicial = false;
        modoTeclas = false;
        modoBinario = true;
    }
    /// <summary>
    /// The setter does nothing; the initial mode has no visuals of its own and is simply the state
    /// where the other two are off.
    /// </summary>
    bool modoInicial
    {
        set { }
    }  
    bool modoTeclas
    {
        set
        {
            iTeclas.enabled = value;
            radarTeclas.gameObject.SetActive(value);
            botoneraTeclas.gameObject.SetActive(value);
        }
    }
    bool modoBinario
    {
        set
        {
            iBinario.enabled = value;
            radarSolo.gameObject.SetActive(value);
            macheteBinario.gameObject.SetActive(value);
            indicadorBinario.gameObject.SetActive(value);
        }
    }
}
