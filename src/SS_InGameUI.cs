/*
 * Drives the in-level UI. It starts with only the HUD visible and subscribes to the shared
 * complete and game-over events, which swap the HUD for the matching panel. Each frame it mirrors
 * the game manager's remaining shots. Buttons pause and resume through the time scale, reload or
 * leave the scene, and signal a shot through the game manager's ShootLaser flag, while restart and
 * next-level presses are counted in PlayerPrefs to space out ads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SS_InGameUI : MonoBehaviour
{

    [SerializeField]
    private Text LevelNo;




    /// <summary>
    /// This is found in Start, and Update reads it every frame, so the scene must contain a game
    /// manager.
    /// </summary>
    SS_GameManager gameManager;

    public GameObject HudUI;
    public GameObject PauseUi;
    public GameObject GameOverUi;
    public GameObject GameCompleteUI;


    public Text LaserCountText;

    int levelNumber;
    //link images
    public Image gameLickImage1, gamelinkimage2;
    public void LinkOpne()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.sequelgame");
    }
    void Awake()
    {
        HudUI.SetActive(true);
        PauseUi.SetActive(false);
        GameOverUi.SetActive(false);
        GameCompleteUI.SetActive(false);
    }
    void OnEnable()
    {

        // Logs a custom analytics event named after the scene each time this object is enabled.
        UnityEngine.Analytics.Analytics.CustomEvent(SceneManager.GetActiveScene().name);
        SS_GameEvents.OnGameComplete += OnGameComplete;
        SS_GameEvents.OnGameOver += OnGameOver;
    }
    void OnDisable()
    {
        // The events are static and outlive the scene, so unsubscribing keeps them from calling
        // handlers on a destroyed UI.
        SS_GameEvents.OnGameComplete -= OnGameComplete;
        SS_GameEvents.OnGameOver -= OnGameOver;

    }


	
    void Update()
    {
        LaserCountText.text = gameManager.currentShot.ToString();
	}
    
    // Start is called before the first frame update
    void Start()
    {
        //get gameManager //
        gameManager = FindObjectOfType<SS_GameManager>();

        //text level no
        levelNumber = SceneManager.GetActiveScene().buildIndex - 1;
        LevelNo.text = levelNumber.ToString();
    }

    //Shoot
    public void Shoot()
    {
        gameManager.ShootLaser = true;

    }

    //Pause button
    public void PauseButton()
    {
        // A time scale of zero freezes physics and time-based updates; Resume, Restart and Home
        // set it back to 1.
        Time.timeScale = 0;

        PauseUi.SetActive(true);

    }

    //Resume button
    public void ResumeButton()
    {
        Time.timeScale = 1;
        PauseUi.SetActive(false);

    }

    //Restart button
    public void Restart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		 // An ad is shown on every third restart and the count then resets; the main menu also
		 // zeroes this count when it loads.
		 PlayerPrefs.SetInt("Restart",PlayerPrefs.GetInt("Restart")+1);
        if (PlayerPrefs.GetInt("Restart")>=3)
        {
            UnityEngine.Advertisements.Advertisement.Show();
            PlayerPrefs.SetInt("Restart",0);
            Debug.Log("Show video");
        }

    }

    //Home button
    public void HomeButton()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }

    //Next level
    public void NextLevel()
    {
        // Loads the next scene in build order, and shows an ad on every second completion.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        PlayerPrefs.SetInt("Complete", PlayerPrefs.GetInt("Complete") + 1);
        if (PlayerPrefs.GetInt("Complete") >= 2)
        {
            UnityEngine.Advertisements.Advertisement.Show();
            PlayerPrefs.SetInt("Complete", 0);
        }
    }


    void OnGameComplete(object obj, System.EventArgs args)
    {
        GameCompleteUI.SetActive(true);
        HudUI.SetActive(false);
    }
    void OnGameOver(object obj, System.EventArgs args)
    {
        GameOverUi.SetActive(true);
        HudUI.SetActive(false);

    }
}
