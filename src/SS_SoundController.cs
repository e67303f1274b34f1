using UnityEngine;

/// <summary>
/// Sits on the sound prefab; SS_GameManager makes a fresh one for each level.
/// </summary>
public class SS_SoundController : MonoBehaviour
{
}
