/*
 * Logs a message when this object's 3D collider hits one of the objects listed in Planetas,
 * matching them by GameObject name instead of by reference.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour
{
    public GameObject[] Planetas = new GameObject[2];
#region Metodos
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log(this.name);
        for (int i = 0; i< (Planetas.Length); i++) 
        {
            // Because names are compared, two objects with the same name both count as that
            // planet.
            if (collision.gameObject.name == Planetas[i].name)
            {
            Mensajes(Planetas[i].name);
            }
        }
    }

    /// <summary>
    /// Only the exact names "planeta 1" and "planeta 2" produce a log; any other listed name falls
    /// through silently.
    /// </summary>
    void Mensajes (string nPlanet)
    {
            switch (nPlanet)
        {
            case "planeta 1":
                Debug.Log("llegaste al planeta 1");
                break;
            case "planeta 2":
                Debug.Log("llegaste al planeta 2");
                break;
            default:
                break;
        }
    }
#endregion
}
