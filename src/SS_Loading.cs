/*
 * After just over three seconds of updates, loads the scene stored under LevelName in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SS_Loading : MonoBehaviour
{

    float time;
    bool canUpdate;
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 3)
        {
            SceneManager.LoadScene(PlayerPrefs.GetString("LevelName"));
        }

    }
}
