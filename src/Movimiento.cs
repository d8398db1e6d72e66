/*
 * Scrolls the content object up by a fixed step every frame and pins the camera to it without
 * rotation. Pressing Return applies a preset tilt from the input field's text: "1" tilts the ship
 * 15° and the content 50°, and "8" tilts them the other way; any other text does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Movimiento : MonoBehaviour
{
    public GameObject Nave;
    public GameObject content;
    public Input instruccion;
    public InputField coordenadas;
    float px = 0.0f;
    float py = 0.01f;
    public Camera Cam;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame and not scaled by Time.deltaTime, so scroll speed follows frame
        // rate.
        content.gameObject.transform.Translate(0f, py, 0f);
        Cam.transform.position = content.transform.position;
        Cam.transform.rotation = Quaternion.Euler(0, 0, 0);
        if (Input.GetKeyDown(KeyCode.Return))
        {
            Debug.Log("Entra");
            switch (coordenadas.text)
            {
                case "1":
                    Nave.transform.rotation = Quaternion.Euler(0, 0, 15);
                    content.transform.rotation = Quaternion.Euler(0, 0, 50);
                    break;
                case "8":
                    Nave.transform.rotation = Quaternion.Euler(0, 0, -15);
                    content.transform.rotation = Quaternion.Euler(0, 0, -50);
                    break;
                default:
                    break;
            }
        }
    }
}
