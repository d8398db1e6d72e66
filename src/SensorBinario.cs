/*
 * Moves a gauge needle toward an angle derived from the binary key state, closing 30% of the gap
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SensorBinario : MonoBehaviour
{
    public Image aguja;
    public float valor = 0, amplitud=80;
    public InputBinario input;
    private float currentRotation = 0;

    void Update()
    {
        apretado = input.apretado;
        // With the key held, valor is 80 and log2 is about 6.32, clamped to 4, so the target is
        // -90; released, log2(0) is negative infinity, clamped to 0, so the target is 90.
        float target = 90 - 45 * Mathf.Clamp(Mathf.Log(valor, 2), 0, 4);
        currentRotation += 0.3f * (target - currentRotation);
        aguja.transform.localEulerAngles = new Vector3(0, 0, currentRotation);
    }

    public bool apretado { set { valor = amplitud * (value ? 1 : 0); } }
}
