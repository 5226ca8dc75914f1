// The example host: it builds the scenes with the game's scripts, plays a round and prints each step.
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.GameObject;

public static class Host
{
    /// <summary>
    /// persistentDataPath is a game-data folder under the system temp path, so the file outlasts
    /// the run; the tests parse it as a float.
    /// </summary>
    public static string scoreFile => Path.Combine(Application.persistentDataPath, "score.gd");

    /// <summary>
    /// The builder must be set before LoadScene calls it; the one frame after gives the new scene's
    /// scripts Awake, Start and a first Update.
    /// </summary>
    public static void Load(string scene)
    {
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene(scene);
        Run(1);
    }

    // Frames of 1/16 s, which add up without rounding.
    public static void Run(int frames)
    {
        // Sixteen frames make a second: Main's Run(64) is 4 s and Run(24) is 1.5 s.
        for (int i = 0; i < frames; i++) Engine.Frame(0.0625f);
    }

    public static void Click(string name)
    {
        // Find sees only active objects, so a missing or inactive name leaves button null and the
        // next line throws.
        GameObject button = Find(name);
        button.SendMessage("OnMouseDown");
        button.SendMessage("OnMouseUp");
    }

    public static void Drag(float screenX, int times)
    {
        // A y of 640 is half the camera's 1280-pixel height; with the camera at the origin,
        // screenX 0 maps to world x -2.8125 and 720 to 2.8125.
        Input.mousePosition = new Vector3(screenX, 640f, 0f);
        for (int i = 0; i < times; i++) Find("DragArea").SendMessage("OnMouseDrag");
    }

    public static void Hit(string name)
    {
        // Find skips the inactive prefabs, so the collision carries the first active copy with
        // that name, or null if none is live.
        Find("Player").SendMessage("OnCollisionEnter2D", new Collision2D(Find(name)));
    }

    public static string Text(string name) => Find(name)?.GetComponent<Text>().text;

    /// <summary>
    /// Prefabs stay inactive, so only live copies are listed, in creation order; none gives an
    /// empty string.
    /// </summary>
    public static string Spawned() => string.Join(",", live.Where(g => g.activeSelf && g.GetComponent<FallDown>() != null).Select(g => g.name));

    /// <summary>
    /// Every scene gets the click sound; Intro gets only the menu, any other scene a Home button,
    /// and only Main the game objects.
    /// </summary>
    static void Build(string scene)
    {
        Add<AudioSource>("click");
        if (scene == "Intro")
        {
            foreach (string name in new[] { "Help", "Raiting", "Facebook", "Music" }) Add<Buttons>(name).gameObject.AddComponent<buttlittle>();
            Add<Buttons>("Play").gameObject.AddComponent<buttclick>();
            Buttons music = Find("Music").GetComponent<Buttons>();
            music.m_on = new GameObject("MusicOn");
            music.m_off = new GameObject("MusicOff");
            Add<MaxScore>("Best").gameObject.AddComponent<Text>();
            Add<DontDestroy>("Audio", "Audio").gameObject.AddComponent<AudioSource>();
            return;
        }
        Add<Buttons>("Home");
        if (scene != "Main") return;
        Add<Camera>("Camera");
        Add<Moveroad>("Road");
        Player player = Add<Player>("Player");
        player.transform.position = new Vector3(0f, 3f, 0f);
        // Both start inactive, so Find and Show see them only once something activates them.
        player.restart = Inactive(new GameObject("RestartPanel"));
        player.explosion = Inactive(new GameObject("Explosion")).transform;
        player.score = Add<Text>("Score");
        player.score.text = "0";
        Add<MovePlayer>("DragArea").player = player.transform;
        spawnboms spawner = Add<spawnboms>("Spawner");
        (spawner.police, spawner.bomb, spawner.car, spawner.car3, spawner.car2, spawner.heath, spawner.candy) = (Prefab("police", "Car"),
            Prefab("bomb", "Bomb"), Prefab("car", "Car"), Prefab("car3", "Car"), Prefab("car2", "Car"), Prefab("heath", "Coins"), Prefab("candy", "Coins"));
        Add<Scale>("Fuel").fuelall = new GameObject("FuelBar");
        Add<Float>("Cloud").speed = 2f;
        foreach (string name in new[] { "motor", "coin", "explos" }) Add<AudioSource>(name);
        Add<Buttons>("Restart");
    }

    static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();

    static GameObject Prefab(string name, string tag) => Inactive(Add<FallDown>(name, tag).gameObject);

    static GameObject Inactive(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    public static void Main()
    {
        // With the file gone, the read at the end shows only what this run saved, and throws if
        // nothing did.
        File.Delete(scoreFile);
        Load("Intro");
        Show("Intro loaded");
        foreach (string name in new[] { "Music", "Music", "Play" }) Press(name);
        Run(64);
        Show("4 s later");
        Drag(0f, 10);
        Show("player dragged towards and past the left edge");
        foreach (string name in new[] { "heath", "car", "bomb" })
        {
            Hit(name);
            Show("player hit " + name);
        }
        Run(24);
        Show("1.5 s later");
        Press("Restart");
        Press("Home");
        System.Console.WriteLine($"score.gd: {File.ReadAllText(scoreFile).Trim()} (the first round's 65 road frames of 0.07, 10 a unit)");
    }

    /// <summary>
    /// The frame after the click starts the scripts of any scene the click loaded.
    /// </summary>
    static void Press(string name)
    {
        Click(name);
        Run(1);
        Show(name + " clicked");
    }

    static void Show(string step)
    {
        // Player.lose, PlayerPrefs and Appodeal.shows are static, so they carry across scene
        // loads.
        System.Console.WriteLine($"{step}: scene {SceneManager.sceneName}, music \"{PlayerPrefs.GetString("Music")}\" icon on {Find("MusicOn") != null}, best shown {Text("Best")}, score {Text("Score")}, road y {Find("Road")?.transform.position.y}, player x {Find("Player")?.transform.position.x}, lost {Player.lose}, restart shown {Find("RestartPanel") != null}, spawned {Spawned()}, ads asked for {Appodeal.shows}");
    }
}
