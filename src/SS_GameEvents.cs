/*
 * Shared static events that UI scripts subscribe to for level completion and game over.
 */
using System;
using UnityEngine;

public class SS_GameEvents 
{
    public static EventHandler OnGameComplete;
    public static EventHandler OnGameOver;


}
