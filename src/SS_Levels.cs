/*
 * Renames the child buttons Level1, Level2 and so on in order and writes each name into the first
 * child's Text. It then links every button after the first to its predecessor for unlocking,
 * before any SS_LevelUnlock Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SS_Levels : MonoBehaviour
{
    public List<Transform> childs = new List<Transform>();
    void Awake()
    {
        foreach (Transform tr in transform)
        {
            childs.Add(tr);
        }

        for (int i = 0; i < childs.Count; i++)
        {
            childs[i].name = "Level" + (i + 1);
            childs[i].GetChild(0).GetComponent<Text>().text = childs[i].name;
        }
        for (int i = 1; i < childs.Count; i++)
        {
            childs[i].GetComponent<SS_LevelUnlock>().PreviousLevel = childs[i - 1].gameObject;

        }

    }


    void Update()
    {

    }
}
