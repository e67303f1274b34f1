/*
 * Records, by name substring, the stickman and explosive objects that enter this trigger into the
 * parent's slots for Explode to destroy. Each slot holds only one object: a later entry overwrites
 * it and any exit clears it.
 */
using UnityEngine;

public class SS_inputExplosive : MonoBehaviour
{

    public SS_ParentExplosive parents;


    void OnTriggerEnter2D(Collider2D incoming)
    {
        Debug.Log(incoming.name);
        if (incoming.name.Contains("Stickman"))
        {
            parents.Stickman = incoming.gameObject;
        }
        if (incoming.name.Contains("Explosive"))
        {
            parents.Barrels = incoming.gameObject;
        }

    }
    void OnTriggerExit2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Stickman"))
        {
            parents.Stickman = null;
        }
        if (incoming.name.Contains("Explosive"))
        {
            parents.Barrels = null;
        }
    }
}
