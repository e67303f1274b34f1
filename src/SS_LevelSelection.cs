/*
 * Handles SS_ButtonScript presses. When the sender's text contains Level, it stores that text as
 * the scene to load, logs it to analytics, and swaps this panel for the loading screen, which then
 * loads the stored scene.
 */
using UnityEngine;

public class SS_LevelSelection : MonoBehaviour
{
    public GameObject Loading;
    void OnEnable()
    {
        SS_ButtonScript.buttonDown += buttonDown;
    }
    void OnDisable()
    {
        SS_ButtonScript.buttonDown -= buttonDown;

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void buttonDown(object obj, System.EventArgs args)
    {
        string buttonName = obj.ToString();
        if (buttonName.Contains("Level"))
        {
            PlayerPrefs.SetString("LevelName", buttonName);
            UnityEngine.Analytics.Analytics.CustomEvent(buttonName);

            LoadLevel();

        }
    }

    //button load level
    public void LoadLevel()
    {
        gameObject.SetActive(false);
        Loading.SetActive(true);
    }


}
