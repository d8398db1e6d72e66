/*
 * Publishes this object's Canvas in a static field during Awake.
 */
using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class CurrentCanvas : MonoBehaviour
{

    public static Canvas instance;

    void Awake()
    {
        instance = GetComponent<Canvas>();
    }

}
