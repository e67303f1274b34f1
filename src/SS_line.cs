/*
 * Each frame draws the attached line from this object's position to the point (10, 0, 0).
 */
using UnityEngine;

public class SS_line : MonoBehaviour
{
    LineRenderer lineRenderer;
    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, new Vector3(10,0,0));
    }
}
