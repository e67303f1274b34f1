/*
 * When the game-over panel activates, it hides the Shoot object and counts failures in
 * PlayerPrefs, showing an ad and resetting the count on every second failure.
 */
using UnityEngine;

public class SS_GameOver : MonoBehaviour
{

    void OnEnable()
    {
        GameObject.Find("Shoot").SetActive(false);

        //advertisement//

        PlayerPrefs.SetInt("Fail", PlayerPrefs.GetInt("Fail") + 1);
        if (PlayerPrefs.GetInt("Fail") >= 2)
        {
            UnityEngine.Advertisements.Advertisement.Show();
            PlayerPrefs.SetInt("Fail", 0);

        }

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
