/*
 * Controls the main menu panels. On load it resets the restart ad counter and shows level
 * selection. The exit panel replaces level selection either through the Exit button or when Escape
 * is pressed while the menu panel is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SS_MainMenu : MonoBehaviour
{


    //MainMenu UI
    [SerializeField]
    private GameObject MenuUI;

    // Levelselection UI
    [SerializeField]
    private GameObject LevelSelectionUI;

    // Loading
    [SerializeField]
    private GameObject LoadingUi;


    //Exit
    [SerializeField]
    private GameObject ExitUi;


    void Update()
    {

        //press excape key
        if (Input.GetKeyDown(KeyCode.Escape) && MenuUI.activeSelf)
        {
            ExitUi.SetActive(true);
            LevelSelectionUI.SetActive(false);

            // Escape also asks the promo manager instance to show its promotional ad.
            GamePromoManager._GamePromoManager.ShowPromoAdvertisement();
        }


    }
    //STICKMAN 2
    public void OpenLinks()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.sequelgame");
    }
    void Awake()
    {
        // Resetting this counter means the restart ad count starts over each time the menu loads.
        PlayerPrefs.SetInt("Restart",0);

        LevelSelectionUI.SetActive(true);
        LoadingUi.SetActive(false);
        ExitUi.SetActive(false);

    }
    public void PlayButton()
    {
        LevelSelectionUI.SetActive(true);
    }
    public void LevelSelectionBackButton()
    {
        // Back reloads the whole menu scene, so Awake runs again and the panels return to their
        // starting state.
        SceneManager.LoadScene("MainMenu");

    }
    public void ExitButton()
    {
        ExitUi.SetActive(true);
        LevelSelectionUI.SetActive(false);
    }
    public void ExitNo()
    {
        ExitUi.SetActive(false);
        LevelSelectionUI.SetActive(true);
    }
    public void ExitYes()
    {
        Application.Quit();
    }


  

}
