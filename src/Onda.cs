using UnityEngine;

public class Onda : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Logs only; handles both trigger and solid 2D contacts.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("asd");
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("asd");
    }
}
