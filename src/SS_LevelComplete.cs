/*
 * When the level-complete panel is enabled, it marks the current scene as cleared by storing 1
 * under the scene's name and hides the Shoot object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SS_LevelComplete : MonoBehaviour
{
    SS_GameManager gameManager;

    [SerializeField]
    private Text TotalShots;
    [SerializeField]
    private Text ShotsFired;

    int ThisLevelScore;
    string ThisLevelName;
    void OnEnable()
    {
        gameManager = FindObjectOfType<SS_GameManager>();
        // SS_LevelUnlock checks this key against a level button's name, so scene names must match
        // the button names for the next level to unlock.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);

        Debug.Log(SceneManager.GetActiveScene().name + " morgan " + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name));


        GameObject.Find("Shoot").SetActive(false);




    }
    void Start()
    {


    }

    //stickman 2
    public void Stickman2Link()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.sequelgame"); 
    }
    void Update()
    {



    }
}
