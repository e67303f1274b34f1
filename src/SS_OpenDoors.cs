using UnityEngine;

public class SS_OpenDoors : MonoBehaviour
{
    public GameObject DoorUp;
    public GameObject DoorDown;
    public bool OpenDoor;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        if (OpenDoor == true) 
        {
            // Each frame closes a share of the gap to zero, so the doors shrink fast then ease
            // off, e.g. about 17% per frame at 60 fps.
            DoorDown.transform.localScale = new Vector3(1, Mathf.Lerp(DoorDown.transform.localScale.y, 0, (Time.deltaTime * 10)), 1);
            DoorUp.transform.localScale = new Vector3(1, Mathf.Lerp(DoorUp.transform.localScale.y, 0, (Time.deltaTime * 10)), 1);

        }
    }
}
