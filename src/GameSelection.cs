/*
 * Animates a menu's play button and title into place when the active scene is "MainMenu", and
 * offers public methods that each load one fixed scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSelection : MonoBehaviour
{
    [Header("ForAnims")]
    public GameObject MenuPlayButton;
    public GameObject Title;

    private void Awake()
    {
        // Any other scene using this component skips the intro animation.
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            // MoveFrom starts each object at the given y and moves it back to where it was placed,
            // over one second.
            iTween.MoveFrom(MenuPlayButton, iTween.Hash("y", -500f, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
            iTween.MoveFrom(Title, iTween.Hash("y", 1000f, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Game1()
    {
        SceneManager.LoadScene("SD2_LevelMenu");
    }

    public void Game2()
    {
        SceneManager.LoadScene("SS_MainMenu");
    }

    public void Game3()
    {
        SceneManager.LoadScene("SD5_LevelMenu");
    }

    public void Modes()
    {
        SceneManager.LoadScene("Modes");
    }

    public void Mainmenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
