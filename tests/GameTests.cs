/*
 * Each test gets a fresh instance, whose constructor sends Console output to a StringWriter and
 * restarts the run on the hub, so every Debug.Log line and printed message lands in log. Tests
 * drive the game with Main's commands, or call SceneManager.LoadScene and set fields directly.
 * They then check active objects, PlayerPrefs, Time and counts of logged lines. Host, PlayerPrefs
 * and Time are static, so Game.Begin is what keeps one test's state out of the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test starts a run on the hub and drives it with the start's commands.
public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Redirected before Begin so that the hub's first load is logged too.
        System.Console.SetOut(log);
        Game.Begin();
    }

    /// <summary>
    /// Command's result is dropped; a test that needs it calls Game.Command itself.
    /// </summary>
    static void Run(params string[] commands) => commands.ToList().ForEach(c => Game.Command(c));
    static GameObject Find(string name) => GameObject.Find(name);
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    static bool Locked(string level) => Find(level).transform.GetChild(1).gameObject.activeSelf;
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Splits on the whole text, so n occurrences leave n + 1 pieces; two Advertisement.Show lines
    /// count 2.
    /// </summary>
    int Count(string line) => log.ToString().Split(line).Length - 1;

    /// <summary>
    /// LoadScene only sets Host.next, so wait 0.05 runs three frames: the scene changes at the end
    /// of the first, and the other two run the new scene's Start and Update.
    /// </summary>
    static void Play(string level)
    {
        SceneManager.LoadScene(level);
        Run("wait 0.05");
    }

    [Fact]
    public void HubBouncesPlayAndTitleIntoPlaceAndStartsAds()
    {
        // Seeded with 1 so the last check can tell a reset from the 0 that GetInt gives for a
        // missing key.
        PlayerPrefs.SetInt("Fail", 1);
        Run("click Mainmenu");
        Assert.Equal(-500, Find("Play").transform.position.y);
        Run("wait 1.1");
        Assert.Equal(-100, Find("Play").transform.position.y);
        Assert.Equal(300, Find("Title").transform.position.y);
        Assert.Equal(2, Count("Advertisement.Initialize"));
        Assert.Equal(0, PlayerPrefs.GetInt("Fail"));
    }

    [Theory]
    [InlineData("Game1", "SD2_LevelMenu")]
    [InlineData("Game2", "SS_MainMenu")]
    [InlineData("Game3", "SD5_LevelMenu")]
    [InlineData("Modes", "Modes")]
    public void HubButtonsLoadTheirScenes(string button, string scene)
    {
        Run("click " + button);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void ShooterMenuOpensOnLevelSelectionAndAsksBeforeExit()
    {
        PlayerPrefs.SetInt("Restart", 2);
        Run("click Game2");
        Assert.Equal(0, PlayerPrefs.GetInt("Restart"));
        Assert.NotNull(Find("LevelSelection"));
        // GameObject.Find skips inactive objects, so Null means hidden or gone, not only gone.
        Assert.Null(Find("Loading"));
        Assert.Null(Find("ExitPanel"));
        Run("key Escape");
        Assert.Null(Find("LevelSelection"));
        Assert.NotNull(Find("ExitPanel"));
        Assert.Equal(1, Count("promo shown"));
        Run("click No", "click Exit", "click Play");
        Assert.NotNull(Find("LevelSelection"));
        // Command returns false only when Host.quit was set during it, here by the Yes press.
        Assert.False(Game.Command("click Yes"));
        Run("click Back");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void LevelButtonsStayLockedUntilTheLevelBeforeIsCleared()
    {
        Run("click Game2");
        Assert.Equal("Level2", Find("Level2").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Null(Find("Level1").GetComponent<SS_LevelUnlock>());
        Assert.True(Locked("Level2"));
        Run("click Level2");
        Assert.NotNull(Find("LevelSelection"));
        PlayerPrefs.SetInt("Level1", 1);
        // wait 0.02 is two frames: the reloaded menu's scripts Start in the first and Update in
        // both before the locks are read.
        Run("click Back", "click Game2", "wait 0.02");
        Assert.False(Locked("Level2"));
        Assert.True(Locked("Level3"));
    }

    [Fact]
    public void UnlockedLevelShowsLoadingThenLoads()
    {
        Run("click Game2", "click Level1");
        Assert.Equal("Level1", PlayerPrefs.GetString("LevelName"));
        Assert.Equal(1, Count("Analytics.CustomEvent: Level1"));
        Assert.Null(Find("LevelSelection"));
        Assert.NotNull(Find("Loading"));
        // 2.9 seconds of frames still leave the menu showing, and 0.2 more bring in Level1, so the
        // load falls between the two.
        Run("wait 2.9");
        Assert.Equal("SS_MainMenu", Scene);
        Run("wait 0.2");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void LevelStartsWithFreshUIShotsAndBackground()
    {
        Play("Level1");
        // Single, because Prefab took the originals out of the object list, leaving only this
        // scene's copy to find.
        Assert.Single(Object.FindObjectsOfType<SS_InGameUI>());
        Assert.Single(Object.FindObjectsOfType<SS_SoundController>());
        Assert.Equal("1", Text("LevelNo"));
        Assert.Equal("3", Text("ShotsLeft"));
        Assert.Equal(4, Host.Active().Single(g => g.name.StartsWith("Background")).transform.localScale.x);
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        Play("Level1");
        Run("click Pause");
        // timeScale 0 makes Time.deltaTime 0 as well, freezing anything driven by it.
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("PausePanel"));
        Run("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PausePanel"));
        Run("click Pause", "click Restart", "click Pause", "click Restart");
        Assert.Equal(0, Count("Advertisement.Show"));
        Run("click Pause", "click Restart");
        Assert.Equal(1, Count("Advertisement.Show"));
        Run("click Pause", "click Home");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void LevelPropsDoTheirJobs()
    {
        Play("Level2");
        SS_ParentExplosive barrel = Object.FindObjectOfType<SS_ParentExplosive>();
        Assert.Equal("Stickman", barrel.Stickman.name);
        Assert.Equal("Explosive", barrel.Barrels.name);
        Play("Level1");
        Assert.Equal(1, Find("DoorUp").transform.localScale.y);
        Object.FindObjectOfType<SS_OpenDoors>().OpenDoor = true;
        Run("wait 0.5");
        Assert.InRange(Find("DoorDown").transform.localScale.y, 0, 0.01f);
        Assert.Equal("(0.00, 2.00, 0.00) (10.00, 0.00, 0.00)", string.Join(" ", Find("Line").GetComponent<LineRenderer>().positions));
        // An x of -17.78 is screen x 0 under the level's camera of size 10: (0 - 960) * 10 / 540.
        Assert.Contains("(-17.78, -9.56, 0.00)", log.ToString());
        Play("Level3");
        float turned = Find("Gun").transform.eulerAngles.z;
        Run("wait 1");
        Assert.Equal(turned + 90, Find("Gun").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void ShootSpendsAShotAndDestroysTheEnemyOnTheLine()
    {
        Play("Level1");
        Run("click Shoot");
        Assert.Equal("2", Text("ShotsLeft"));
        // The destroy happens at the end of the click's frame, so Find already gives null.
        Assert.Null(Find("Enemy"));
    }

    [Fact]
    public void KillingTheLastEnemyCompletesTheLevelAndUnlocksTheNext()
    {
        Play("Level1");
        // With one shot left, this shot is the last. SS_Laser checks for game over only in a later
        // frame, by which time the enemy is gone, so the level completes instead.
        Object.FindObjectOfType<SS_GameManager>().currentShot = 1;
        GameObject shoot = Find("Shoot");
        Run("click Shoot", "wait 0.05");
        Assert.NotNull(Find("GameCompletePanel"));
        Assert.Null(Find("GameOverPanel"));
        Assert.Null(Find("HUD"));
        // Kept from before the shot because Find no longer sees the button once it is hidden.
        Assert.False(shoot.activeSelf);
        Run("click Home", "click Game2", "wait 0.02");
        Assert.False(Locked("Level2"));
    }

    [Fact]
    public void NextLoadsTheNextLevelAndEverySecondAdvanceShowsAnAd()
    {
        Play("Level1");
        Run("click Shoot", "wait 0.05", "click Next");
        Assert.Equal("Level2", Scene);
        Assert.Equal(0, Count("Advertisement.Show"));
        Play("Level1");
        Run("click Shoot", "wait 0.05", "click Next");
        Assert.Equal(1, Count("Advertisement.Show"));
    }

    [Fact]
    public void LastShotWithEnemiesLeftIsGameOverAndEverySecondFailShowsAnAd()
    {
        Play("Level2");
        GameObject shoot = Find("Shoot");
        // The first shot hits the barrel, and no shot can reach the Enemy at (0, 5). Once both
        // shots are spent, SS_Laser's next Update raises game over.
        Run("click Shoot", "click Shoot", "wait 0.05");
        Assert.NotNull(Find("GameOverPanel"));
        Assert.False(shoot.activeSelf);
        Assert.Equal(0, Count("Advertisement.Show"));
        Run("click Restart", "click Shoot", "click Shoot", "wait 0.05");
        Assert.Equal(1, Count("Advertisement.Show"));
    }

    [Fact]
    public void ShootingTheBarrelDestroysTheStickmanInRange()
    {
        Play("Level2");
        Run("click Shoot");
        Assert.Null(Find("Stickman"));
        // The Enemy at (0, 5) is 6.4 from the barrel, outside the trigger's reach of 2 + 0.5.
        Assert.NotNull(Find("Enemy"));
    }

    [Theory]
    [InlineData("SS_MainMenu", "click Link")]
    [InlineData("Level1", "click Link")]
    [InlineData("Level1", "click Shoot", "wait 0.05", "click Stickman2")]
    public void LinkButtonsOpenTheStorePage(string scene, params string[] commands)
    {
        Play(scene);
        Run(commands);
        Assert.Equal(1, Count("Application.OpenURL: https://play.google.com"));
    }
}
