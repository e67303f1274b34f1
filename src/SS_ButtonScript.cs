using System;
using UnityEngine;

/// <summary>
/// On each level button: a press raises buttonDown with the button's name as sender.
/// </summary>
public class SS_ButtonScript : MonoBehaviour
{
    public static EventHandler buttonDown;

    void OnMouseDown()
    {
        buttonDown?.Invoke(gameObject.name, EventArgs.Empty);
    }
}
