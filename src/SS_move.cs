using UnityEngine;

public class SS_move : MonoBehaviour
{
    public Vector3 RotationSpeed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rotation speed is degrees per second on each axis, scaled by frame time.
        transform.Rotate(Time.deltaTime * RotationSpeed.x, Time.deltaTime * RotationSpeed.y, Time.deltaTime * RotationSpeed.z);

    }
}
