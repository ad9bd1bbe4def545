// The start: does the engine's part. It builds each scene in code with only the objects that the
// scripts use (placeholders for the engine's scenes; sounds are silent clips, there is no art),
// runs the frames and plays typed commands as input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Boot must run before anything else, because it registers a builder for each scene name and loads
/// the menu. After that, each Run plays one command as input over its own frames, clears the input,
/// steps one more frame and reports through Status.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame of game time. A wait of N plays round(N / Step) frames, so wait 1 is 60 frames and
    /// wait 0.5 is 30.
    /// </summary>
    const float Step = 1f / 60f;
    /// <summary>
    /// These are the scenes World builds. ChooseGame makes a button for each, and Status reports
    /// cameras, dog and fade only while one of them is loaded.
    /// </summary>
    static readonly string[] Worlds = { "WaterWorld", "SpaceWorld", "NorthPole", "Savanne", "AirTown" };
    /// <summary>
    /// Set when the help scene is built and cleared once Status has printed its text, so the text
    /// is printed after one command only.
    /// </summary>
    static Text help;

    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    // Clears the engine's objects and loads the first scene.
    public static void Boot()
    {
        // ToArray copies the list because Destroy removes objects from Host.Objects. Destroy
        // ignores the kept flag, so objects kept across loads go too.
        foreach (GameObject o in Host.Objects.ToArray()) UnityEngine.Object.Destroy(o);
        // Host.Load looks names up here before it destroys anything, so a name with no entry only
        // prints an error and keeps the current scene.
        Host.Scenes["MainMenue"] = MainMenue;
        Host.Scenes["ChooseGame"] = ChooseGame;
        Host.Scenes["HelpSite"] = HelpSite;
        Host.Scenes["WaterWorld"] = () => World("WaterWorld", "Element1", "Element2", "Element3");
        Host.Scenes["SpaceWorld"] = () => World("SpaceWorld", "Element1", "Element2", "Element3");
        Host.Scenes["Savanne"] = () => World("Savanne", "Element1", "Element2", "Element3");
        Host.Scenes["NorthPole"] = () => World("NorthPole", "Baer3", "Pingu10", "Robben1");
        Host.Scenes["AirTown"] = () => World("AirTown", "Prinzessin1", "Ballon1", "Drache2");
        // LoadScene only records the name, so this zero-length frame is what builds the menu. The
        // menu's behaviours first get Start on the next frame.
        SceneManager.LoadScene("MainMenue");
        Host.Frame(0f);
    }

    /// <summary>
    /// One second of silence: 44100 samples at 44100 Hz gives the clip a length of 1.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

    static GameObject Make(string name, float x, float y, float z, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static Camera MainCamera(float y, float z) => Make("Main Camera", 0f, y, z, "MainCamera").AddComponent<Camera>();

    // An object tagged and named for what a tap on it does.
    static void Button(string tag, float x) { Make(tag, x, 0f, 0f, tag).AddComponent<SphereCollider>().radius = 0.8f; }

    /// <summary>
    /// Spaces the buttons 2 units apart around x = 0. Three buttons give x = -2, 0 and 2; two give
    /// -1 and 1.
    /// </summary>
    static void Menu(params string[] buttons)
    {
        MainCamera(0f, -10f);
        // AddComponent runs Awake before back is assigned, so Awake still sees the clip as null.
        new GameObject("PlayAudioMenue").AddComponent<PlayAudioMenue>().back = Clip("back");
        for (int i = 0; i < buttons.Length; i++) Button(buttons[i], 2f * i - buttons.Length + 1f);
    }

    static void MainMenue()
    {
        GameObject music = new GameObject("GameMusicManager");
        music.AddComponent<AudioSource>().clip = Clip("music");
        music.AddComponent<GameMusicManager>();
        Menu("help", "ChooseLevel");
    }

    static void ChooseGame()
    {
        Menu(Worlds.Append("MainMenue").ToArray());
        new GameObject("InitLevels").AddComponent<InitLevels>();
        GameObject buttons = new GameObject("LoadLevel");
        buttons.AddComponent<AudioSource>().clip = Clip("click");
        buttons.AddComponent<LoadLevel>();
    }

    static void HelpSite()
    {
        MainCamera(0f, -10f);
        GameObject page = new GameObject("HelpSite");
        help = page.AddComponent<Text>();
        page.AddComponent<HelpSiteScript>().helpText = help;
    }

    static void World(string name, params string[] elements)
    {
        // Both cameras start at (0, 1, -12.5). The dog, the star and the elements sit 1 unit in
        // front of them, at z = -11.5.
        Camera main = MainCamera(1f, -12.5f);
        Camera background = Make("BackgroundCam", 0f, 1f, -12.5f).AddComponent<Camera>();
        main.gameObject.AddComponent<CameraMove>().BackgroundCam = background;

        GameObject game = new GameObject("FindDog");
        game.AddComponent<AudioSource>();
        FindDog find = game.AddComponent<FindDog>();
        find.currentLevel = name;
        find.win = Clip("win");
        find.unlock = Clip("unlock");
        find.help = Clip("help");
        find.BackgroundCam = background;
        find.dog = Make("Dog", 0f, 0f, -11.5f, "Dog");
        // Only a ray passing within 0.05 of the dog's centre hits it. The elements get no
        // collider, so rays pass through them.
        find.dog.AddComponent<SphereCollider>().radius = 0.05f;
        GameObject star = Make("Stern", 0f, 0f, -11.5f);
        find.stern = star.AddComponent<SpriteRenderer>();
        star.AddComponent<Animator>();
        // Elements go at x = -0.6, 0 and 0.6, with the middle one raised: y = 0.7, 1.3 and 0.7.
        find.elemente = elements.Select((e, i) => Make(e, 0.6f * i - 0.6f, i == 1 ? 1.3f : 0.7f, -11.5f)).ToArray();
    }

    public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

    static Vector2 Centre => new Vector2(Screen.width / 2f, Screen.height / 2f);

    static Touch Finger(Vector2 position, TouchPhase phase, int id = 0, int taps = 1) =>
        new Touch { position = position, phase = phase, fingerId = id, tapCount = taps };

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame(Step);
    }

    // A screen point: the pixel X Y, or where object NAME is seen through the main camera.
    static Vector2? Point(string[] args)
    {
        // Any other argument count, or a name with no object, gives null, which Play reports as
        // unknown.
        if (args.Length == 3) return new Vector2(Number(args[1]), Number(args[2]));
        GameObject target = args.Length == 2 ? Find(args[1]) : null;
        return target == null ? (Vector2?)null : Camera.main.WorldToScreenPoint(target.transform.position);
    }

    // The point moved from by the command's DX DY.
    static Vector2 Moved(Vector2 from, string[] args) => new Vector2(from.x + Number(args[1]), from.y + Number(args[2]));

    /// <summary>
    /// Invariant culture makes "0.5" parse the same under any locale. Text that isn't a number
    /// throws FormatException, which Run catches.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // Plays one typed command as input over frames, then one more frame, and prints the status.
    public static void Run(string line)
    {
        string[] args = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (args.Length == 0) return;
        try
        {
            if (!Play(args)) Console.WriteLine("unknown: " + line);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("can't read: " + line);
        }
        // Input is cleared before the closing frame so that a touch, click or key counts only in
        // the command's own frames.
        Input.touches = new Touch[0];
        Input.mouseDown = Input.mouseHeld = false;
        Input.scrollWheel = 0f;
        Input.keys.Clear();
        Frames(1);
        Status();
    }

    static bool Play(string[] args)
    {
        Vector2 c = Centre;
        switch (args[0])
        {
            case "tap":
            case "click":
                Vector2? point = Point(args);
                if (point == null) return false;
                if (args[0] == "tap") Input.touches = new[] { Finger(point.Value, TouchPhase.Began) };
                else
                {
                    Input.mousePosition = point.Value;
                    Input.mouseDown = Input.mouseHeld = true;
                }
                Frames(1);
                return true;
            // The first frame presses at the centre. The second keeps the button held but not
            // newly down and moves it by DX DY, so the press comes before the move.
            case "mousedrag":
                Input.mousePosition = c;
                Input.mouseDown = Input.mouseHeld = true;
                Frames(1);
                Input.mouseDown = false;
                Input.mousePosition = Moved(c, args);
                Frames(1);
                return true;
            case "scroll":
                Input.scrollWheel = Number(args[1]);
                Frames(1);
                return true;
            case "doubletap":
                Input.touches = new[] { Finger(c, TouchPhase.Began, taps: 2) };
                Frames(1);
                return true;
            case "drag":
                Input.touches = new[] { Finger(c, TouchPhase.Began) };
                Frames(1);
                Input.touches = new[] { Finger(Moved(c, args), TouchPhase.Moved) };
                Frames(1);
                return true;
            case "pinch":
                // The fingers start 200 px apart and end 200 + D apart. Pinch 100 sets apart to
                // 150, so each finger moves 50 px outwards; a negative D brings them closer.
                float apart = 100f + Number(args[1]) / 2f;
                Input.touches = new[] { Finger(new Vector2(c.x - 100f, c.y), TouchPhase.Began), Finger(new Vector2(c.x + 100f, c.y), TouchPhase.Began, 1) };
                Frames(1);
                Input.touches = new[] { Finger(new Vector2(c.x - apart, c.y), TouchPhase.Moved), Finger(new Vector2(c.x + apart, c.y), TouchPhase.Moved, 1) };
                Frames(1);
                return true;
            case "press":
                // Calls LoadStage directly instead of tapping, so it works only where a LoadLevel
                // object exists. It runs no frame except Run's closing one.
                LoadLevel button = Find("LoadLevel")?.GetComponent<LoadLevel>();
                if (button == null || args.Length != 2) return false;
                button.LoadStage(args[1]);
                return true;
            case "key":
                if (args.Length != 2 || !Enum.TryParse(args[1], out KeyCode key)) return false;
                Input.keys.Add(key);
                Frames(1);
                return true;
            case "wait":
                Frames((int)Math.Round(Number(args[1]) / Step));
                return true;
        }
        return false;
    }

    static void Status()
    {
        string status = "scene " + Host.Scene;
        if (Worlds.Contains(Host.Scene))
        {
            // Only world scenes build BackgroundCam and Dog, so these lookups stay behind the
            // Worlds check.
            Camera main = Camera.main, background = Find("BackgroundCam").GetComponent<Camera>();
            // This is the alpha of the last thing drawn this frame, or 0 if nothing was drawn.
            // CameraFade draws only while its alpha is above 0, so a finished fade-in reads 0.
            float alpha = GUI.drawn.Select(d => d.color.a).LastOrDefault();
            status += FormattableString.Invariant($" | camera fov {main.fieldOfView:F1} at {main.transform.position} | background fov {background.fieldOfView:F1} at {background.transform.position} | dog at {Find("Dog").transform.position} | fade {alpha:F2}");
        }
        Console.WriteLine(status);
        if (Host.Scene == "HelpSite" && help != null)
        {
            Console.WriteLine(help.text);
            help = null;
        }
    }
}
