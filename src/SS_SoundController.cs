using UnityEngine;

/// <summary>
/// On the sound prefab, made afresh for each level.
/// </summary>
public class SS_SoundController : MonoBehaviour
{
}
