/*
 * Static input values shared across scripts: vertical axis, pointer position.
 */
using UnityEngine;

public class SS_InputController : MonoBehaviour
{
    public static float Vertical;
    public static Vector3 PointerPos;

}
