// Stand-ins for the engine's UI, scene, analytics and ads modules and for the cross-promotion ad
// manager: the services print what they were asked.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { }
    /// <summary>
    /// A single handler that assignment replaces, unlike the engine's Button.onClick, an event that
    /// listeners are added to with AddListener.
    /// </summary>
    public class Button : Behaviour { public System.Action onClick; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; public int buildIndex; }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Host.scene;
        public static void LoadScene(int sceneBuildIndex) => LoadScene(Host.build[sceneBuildIndex].name);

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            int index = Host.build.FindIndex(s => s.name == sceneName);
            if (index < 0)
            {
                Debug.Log("Scene " + sceneName + " is not in the build list");
            }
            else
            {
                Host.next = index;
            }
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics { public static void CustomEvent(string customEventName) => Debug.Log("Analytics.CustomEvent: " + customEventName); }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) => Debug.Log("Advertisement.Initialize: " + gameId + ", test mode " + testMode);
        public static void Show() => Debug.Log("Advertisement.Show");
    }
}

public class GamePromoManager : UnityEngine.MonoBehaviour
{
    public static GamePromoManager _GamePromoManager;
    void Awake() => _GamePromoManager = this;
    public void ShowPromoAdvertisement() => UnityEngine.Debug.Log("GamePromoManager: promo shown");
}
