/*
 * Enables the button and hides its lock only when PlayerPrefs holds 1 under the previous level's
 * name, which the level-complete script writes.
 */
using UnityEngine;

public class SS_LevelUnlock : MonoBehaviour
{
    public GameObject PreviousLevel;
    public GameObject lockImage;
    void Start()
    {
        if (PlayerPrefs.GetInt(PreviousLevel.name) == 1)
        {

            GetComponent<SS_ButtonScript>().enabled = true;
            lockImage.SetActive(false);
        }
        else
        {
            GetComponent<SS_ButtonScript>().enabled = false;
            lockImage.SetActive(true);
        }
    }

}
