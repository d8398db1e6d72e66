/*
 * Trigger zone that, when an object named Nave enters, sets the tormenta flag on Nave_'s
 * ControlNave and disables its own circle collider. After a random wait it clears the flag, then
 * re-enables the collider fifteen seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tormentas : MonoBehaviour
{
    public GameObject Nave_;
    private float tiempotormenta;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("entra: " + collision.name);
        if (collision.name == "Nave")
        {
            Nave_.GetComponent<ControlNave>().tormenta = true;
            this.GetComponent<CircleCollider2D>().enabled = false;
            // Integer Range excludes the max, so the storm lasts 8 to 14 whole seconds.
            tiempotormenta = Random.Range(8, 15);
            StartCoroutine(tiempoFrenarTormenta());
        }
        
    }
    IEnumerator tiempoFrenarTormenta()
    {
        yield return new WaitForSeconds(tiempotormenta);
        Nave_.GetComponent<ControlNave>().tormenta = false;
        yield return new WaitForSeconds(15);
        this.GetComponent<CircleCollider2D>().enabled = true;
    }
}
