/*
 * Destroys the stickman and barrel objects recorded by the trigger script; if either one is not
 * set, it destroys this object instead.
 */
using UnityEngine;

public class SS_ParentExplosive : MonoBehaviour
{
    public GameObject Stickman;
    public GameObject Barrels;

    public void Explode()
    {
        if (Stickman != null)
        {
            Destroy(Stickman);
        }
        else { Destroy(gameObject); }
        if (Barrels != null)
        {
            Destroy(Barrels);
            Debug.Log("+++++++++++++++++++++++++++++");
        }
        else { Destroy(gameObject); }
    }
}
