/*
 * Runs the game in a console on the engine imitation in Host. The static constructor registers a
 * builder for each scene of the build list and makes the shared prefabs once. Main then starts a
 * fresh run on scene 0 and hands each input line to Command until input ends, quit is typed or the
 * game quits. Command turns a line into presses, key downs and frames, with 60 frames per
 * simulated second. Each builder runs inside Host.Load while Host is not ready, so no Awake or
 * OnEnable fires until the whole scene exists.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: the build list, each scene's objects and prefabs wired as the editor would, and
// the typed commands that drive the frame loop.
public static class Game
{
    /// <summary>
    /// These are prefabs, which Host.Prefab took out of Host's object list, so no Find or frame
    /// sees them; a scene meets them only as copies made by Instantiate.
    /// </summary>
    static GameObject InGameUIPrefab, SoundPrefab;
    static GameObject[] Backgrounds;
    static SS_LevelData LevelData;

    static Game()
    {
        // List order gives the build index: MainMenu 0, SS_MainMenu 1, and Level1 to Level3 as 2
        // to 4, so Level1 takes the 3 at index 2 of the shots table below. The last three have no
        // builder, and Host.Load invokes it with ?., so loading one gives an empty scene with only
        // its name set.
        Host.build.AddRange(new (string, Action)[] { ("MainMenu", Hub), ("SS_MainMenu", ShooterMenu), ("Level1", () => Level(1)),
            ("Level2", () => Level(2)), ("Level3", () => Level(3)), ("SD2_LevelMenu", null), ("SD5_LevelMenu", null), ("Modes", null) });
        InGameUIPrefab = Host.Prefab(MakeInGameUI());
        SoundPrefab = Host.Prefab(Add<SS_SoundController>("Sound").gameObject);
        Backgrounds = new[] { Host.Prefab(Make("Background1")), Host.Prefab(Make("Background2")) };
        // Shots for each build index.
        LevelData = new SS_LevelData { bulletsc = new[] { 0, 0, 3, 2, 3, 0, 0, 0 }.Select(n => new SS_LevelBullets { BulletesForLevel = n }).ToArray() };
    }

    public static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    // Starts a run afresh on the hub, scene 0.
    public static void Begin()
    {
        // PlayerPrefs lives in memory for the whole process, so without this a second run, such as
        // the next test, would see the last run's values.
        PlayerPrefs.DeleteAll();
        // A run left paused has timeScale 0, which makes Time.deltaTime (timeScale / 60) 0 and
        // stops everything timed.
        Time.timeScale = 1;
        Host.quit = false;
        Host.Load(0);
    }

    // Runs one typed command; false once the run should end.
    public static bool Command(string line)
    {
        // At most two parts, so a name with spaces stays whole: "click Main Camera" gives "click"
        // and "Main Camera".
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        // A bad argument, such as an unknown key name or a wait that is not a number, throws, and
        // only its message is printed. So does an exception from a button handler, because Press
        // calls onClick directly rather than through MonoBehaviour.Send.
        try
        {
            switch (words[0])
            {
                case "click":
                    if (!Host.Press(arg))
                    {
                        Console.WriteLine("No active object named " + arg);
                    }
                    // The frame after each press lets Update react, lets destroys take effect and
                    // lets a scene load the press asked for happen before the next command.
                    Host.Frame();
                    break;
                case "key":
                    Host.keys.Add(Enum.Parse<KeyCode>(arg));
                    Host.Frame();
                    break;
                case "wait":
                    // Runs 60 frames a simulated second, with the bound worked out again on each
                    // pass: wait 0.02 gives 1.2, so frames 0 and 1 run, and any fraction rounds up
                    // to a whole frame.
                    for (int frame = 0; frame < float.Parse(arg) * 60; frame++)
                    {
                        Host.Frame();
                    }
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("Commands: click NAME, key NAME, wait SECONDS, show, quit");
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
        return !Host.quit;
    }

    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene " + scene.name + " (" + scene.buildIndex + ")");
        foreach (GameObject g in Host.Active())
        {
            Text text = g.GetComponent<Text>();
            LineRenderer line = g.GetComponent<LineRenderer>();
            Console.WriteLine($"  {g.name} position {g.transform.position} scale {g.transform.localScale} rotation {g.transform.eulerAngles}"
                + (text != null ? $" text \"{text.text}\"" : "") + (line != null ? $" line {line.positions[0]} {line.positions[1]}" : ""));
        }
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
        }
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new() => Make(name, parent, x, y).AddComponent<T>();
    /// <summary>
    /// Assignment replaces any earlier handler. The delegate is bound to the given instance, and
    /// when a prefab is copied, Host.Copy points it at the copied instance.
    /// </summary>
    static void Button(string name, GameObject parent, Action onClick) => Add<Button>(name, parent).onClick = onClick;

    // Sets fields by name, private serialized ones included, as the editor's inspector does.
    static void Wire(object target, params object[] pairs)
    {
        for (int i = 0; i < pairs.Length; i += 2)
        {
            target.GetType().GetField((string)pairs[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, pairs[i + 1]);
        }
    }

    static void Hub()
    {
        GameObject canvas = Make("Canvas");
        GameSelection selection = canvas.AddComponent<GameSelection>();
        selection.MenuPlayButton = Make("Play", canvas, 0, -100);
        selection.Title = Make("Title", canvas, 0, 300);
        Button("Game1", canvas, selection.Game1);
        Button("Game2", canvas, selection.Game2);
        Button("Game3", canvas, selection.Game3);
        Button("Modes", canvas, selection.Modes);
        Button("Mainmenu", canvas, selection.Mainmenu);
        Add<UnityAds>("UnityAds");
    }

    static void ShooterMenu()
    {
        GameObject canvas = Make("Canvas");
        SS_MainMenu mainMenu = canvas.AddComponent<SS_MainMenu>();
        GameObject menu = Make("Menu", canvas);
        Button("Play", menu, mainMenu.PlayButton);
        Button("Exit", menu, mainMenu.ExitButton);
        Button("Link", menu, mainMenu.OpenLinks);
        GameObject levelSelection = Make("LevelSelection", canvas);
        GameObject loading = Add<SS_Loading>("Loading", canvas).gameObject;
        levelSelection.AddComponent<SS_LevelSelection>().Loading = loading;
        Button("Back", levelSelection, mainMenu.LevelSelectionBackButton);
        GameObject levels = Add<SS_Levels>("Levels", levelSelection).gameObject;
        for (int i = 0; i < 3; i++)
        {
            GameObject button = Add<SS_ButtonScript>("LevelButton", levels).gameObject;
            // The label becomes the button's child 0 and the lock its child 1, the indexes the
            // tests read; the first button gets no lock or SS_LevelUnlock.
            Add<Text>("Label", button);
            if (i > 0)
            {
                button.AddComponent<SS_LevelUnlock>().lockImage = Add<Image>("Lock", button).gameObject;
            }
        }
        GameObject exit = Make("ExitPanel", canvas);
        Button("No", exit, mainMenu.ExitNo);
        Button("Yes", exit, mainMenu.ExitYes);
        Wire(mainMenu, "MenuUI", menu, "LevelSelectionUI", levelSelection, "LoadingUi", loading, "ExitUi", exit);
        Add<GamePromoManager>("GamePromoManager");
    }

    static GameObject MakeInGameUI()
    {
        GameObject root = Make("InGameUI");
        SS_InGameUI ui = root.AddComponent<SS_InGameUI>();
        GameObject hud = Make("HUD", root);
        Text levelNo = Add<Text>("LevelNo", hud);
        ui.LaserCountText = Add<Text>("ShotsLeft", hud);
        Button("Shoot", hud, ui.Shoot);
        Button("Pause", hud, ui.PauseButton);
        Button("Link", root, ui.LinkOpne);
        GameObject pause = Make("PausePanel", root);
        Button("Resume", pause, ui.ResumeButton);
        Button("Restart", pause, ui.Restart);
        Button("Home", pause, ui.HomeButton);
        GameObject gameOver = Add<SS_GameOver>("GameOverPanel", root).gameObject;
        // Restart and Home occur in more than one panel. A click by name goes to the first active
        // one in Host's object list, so while one panel is showing, the click reaches that panel's
        // button.
        Button("Restart", gameOver, ui.Restart);
        Button("Home", gameOver, ui.HomeButton);
        SS_LevelComplete complete = Add<SS_LevelComplete>("GameCompletePanel", root);
        Button("Next", complete.gameObject, ui.NextLevel);
        Button("Home", complete.gameObject, ui.HomeButton);
        Button("Stickman2", complete.gameObject, complete.Stickman2Link);
        Wire(ui, "LevelNo", levelNo, "HudUI", hud, "PauseUi", pause, "GameOverUi", gameOver, "GameCompleteUI", complete.gameObject);
        return root;
    }

    /// <summary>
    /// A circle collider of radius 0.5 that is not a trigger, so the gun's ray can hit it; SS_Laser
    /// destroys and counts objects by the Enemy tag.
    /// </summary>
    static void Enemy(string name, float x, float y) => Add<Collider2D>(name, null, x, y).gameObject.tag = "Enemy";

    static void Level(int level)
    {
        // With size 10, the screen-to-world conversion gives 10 / 540 units a pixel, so screen x 0
        // maps to (0 - 960) * 10 / 540 = -17.78. The MainCamera tag is what Camera.main looks for.
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.orthographicSize = 10;
        SS_GameManager manager = Add<SS_GameManager>("GameManager");
        manager.InGameUIPrefab = InGameUIPrefab;
        manager.SoundPrefab = SoundPrefab;
        manager.Backgrounds = Backgrounds;
        manager.levelData = LevelData;
        if (level == 1)
        {
            SS_OpenDoors doors = Add<SS_OpenDoors>("Doors", null, 8, 0);
            doors.DoorUp = Make("DoorUp", doors.gameObject, 8, 1);
            doors.DoorDown = Make("DoorDown", doors.gameObject, 8, -1);
            Add<LineRenderer>("Line", null, 0, 2).gameObject.AddComponent<SS_line>();
            SS_Inputsc input = Add<SS_Inputsc>("Input");
            input.myRectT = input.gameObject.AddComponent<RectTransform>();
        }
        if (level == 2)
        {
            GameObject barrel = Add<Collider2D>("Explosive", null, 4, 0).gameObject;
            // This trigger, of radius 2, sits on the barrel's spot. Frame pairs it with each
            // collider whose centre is nearer than 2 plus that collider's radius: the Stickman at
            // distance 1.5 and the barrel at 0, but not the Enemy at (0, 5), 6.4 away. The gun's
            // ray hits the barrel (along 4, across 0) and misses the Stickman, which is 1.5 off
            // the line, beyond its 0.5 radius.
            Collider2D range = Add<Collider2D>("Range", barrel, 4, 0);
            range.isTrigger = true;
            range.radius = 2;
            range.gameObject.AddComponent<SS_inputExplosive>().parents = barrel.AddComponent<SS_ParentExplosive>();
            Enemy("Stickman", 4, 1.5f);
        }
        SS_Laser gun = Add<SS_Laser>("Gun");
        if (level == 3)
        {
            // The Enemy at (0, 5) is then hit only while the gun's z angle is near 90 degrees plus
            // whole turns: the ray passes it at 5 |cos z|, which must be at most 0.5, so within
            // about 5.7 degrees.
            gun.gameObject.AddComponent<SS_move>().RotationSpeed = new Vector3(0, 0, 90);
        }
        // In Level 1 the enemy at (5, 0) lies on the gun's starting line along +x. Elsewhere it is
        // at (0, 5), off that line, so in Level 2 no shot reaches it.
        Enemy("Enemy", level == 1 ? 5 : 0, level == 1 ? 0 : 5);
    }
}
