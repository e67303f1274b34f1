/*
 * Each frame projects the fixed screen point (0, 24) onto myRectT's plane through the main camera,
 * then logs whether it hit and the resulting world point.
 */
using UnityEngine;

public class SS_Inputsc : MonoBehaviour
{
    public Camera MainCam;
    public RectTransform myRectT;
    void Start()
    {
        MainCam = Camera.main;
    }

    // Update is called once per frame

    Vector3 result;
    void Update()
    {
        Vector2 anchoredPos = new Vector2(0, 24);
        Debug.Log(RectTransformUtility.ScreenPointToWorldPointInRectangle(myRectT, anchoredPos, MainCam, out result));
        Debug.Log(result);
    }

}
