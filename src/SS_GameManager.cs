/*
 * Sets up each level scene: it replaces the in-game UI and sound objects, reads the level's shot
 * budget, and spawns a randomly chosen background scaled to the camera. Every frame it counts
 * objects tagged Enemy, and when none remain it raises the game-complete event that the in-game UI
 * listens to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SS_GameManager : MonoBehaviour
{




    public GameObject SoundPrefab;
    public bool ShootLaser;
    public GameObject InGameUIPrefab;
    public GameObject[] Backgrounds;
    public bool hasStrongPower;

    public int StickManCount;
    public int totalshot = 5;
    public int currentShot;

    public Vector3 CursorPos;
    public bool HasPower;

    public SS_LevelData levelData;


    public Color enemycolor;
    void Awake()
    {
        // Any UI left from a previous scene is destroyed and a fresh one is instantiated, so the
        // scene gets a new instance either way.
        if (FindObjectOfType<SS_InGameUI>() == null)
        {

            Instantiate(InGameUIPrefab);
        }
        else
        {
            Destroy(FindObjectOfType<SS_InGameUI>().gameObject);
            Instantiate(InGameUIPrefab);
        }
        //sound
        if (FindObjectOfType<SS_SoundController>() == null)
        {

            Instantiate(SoundPrefab);
        }
        else
        {
            Destroy(FindObjectOfType<SS_SoundController>().gameObject);
            Instantiate(SoundPrefab);
        }

        transform.position = Vector3.zero;
        // The shot budget is looked up by build index, so bulletsc needs an entry at every index
        // up to this scene's.
        totalshot = levelData.bulletsc[SceneManager.GetActiveScene().buildIndex].BulletesForLevel;

    }


    void Start()
    {
        foreach (GameObject go in FindObjectsOfType<GameObject>())
        {

            if (go.name.Contains("Archer"))
            {
            }

        }
        // The UI shows currentShot every frame, so it starts at the full budget.
        currentShot = totalshot;

        //how many stickman in level
        StickManCount = GameObject.FindGameObjectsWithTag("Enemy").Length;


        // The z offset of 10 places the background behind objects at this manager's position.
        GameObject background = Instantiate(Backgrounds[Random.Range(0, Backgrounds.Length)], transform.position + new Vector3(0, 0, 10), Quaternion.identity);

        // An orthographic size of 5 gives 5 / 5 + 2 = 3, and a size of 10 gives 4.
        float scaleMultiplier = Camera.main.orthographicSize / 5 + 2;
        background.transform.localScale = new Vector3(scaleMultiplier, scaleMultiplier, scaleMultiplier);

    }

    void Update()
    {

        if (GameObject.FindGameObjectsWithTag("Enemy").Length <= 0)
        {
            // This runs on every frame while no enemies are left, so the event is raised again
            // each frame rather than once.
            SS_GameEvents.OnGameComplete(null, null);
            Debug.Log("okay");
        }

        Debug.Log(GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

}
