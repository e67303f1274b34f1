using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds: MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The second argument enables test mode.
        Advertisement.Initialize("YOUR_GAME_ID", true);
        // Counters reset to zero every time this component starts.
        PlayerPrefs.SetInt("Complete", 0);
        PlayerPrefs.SetInt("Fail", 0);
        PlayerPrefs.SetInt("Restart", 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
