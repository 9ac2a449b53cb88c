// The engine's part that the scene files would play: builds the game's two scenes in code, with the
// inspector fields that the scripts do not look up themselves, and plays one line of typed input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The scenes are registered in build order, so index 0 is MainMenu and index 1 is GameScene.
    /// As a static constructor, this runs before Open or Play first touches Scenes, and LoadScene
    /// by name looks up these names.
    /// </summary>
    static Scenes()
    {
        // The menu scene is a single object named Menu, which is what an input line of "click Menu
        // Game" sends its message to.
        SceneManager.Add("MainMenu", () => Make("Menu").AddComponent<AccessScenes>());
        SceneManager.Add("GameScene", Game);
    }

    /// <summary>Loads a scene by build index, as the built game does at its start.</summary>
    public static void Open(int index)
    {
        SceneManager.LoadScene(index);
        // LoadScene only records the index. LoadPending then tears down whatever is loaded and
        // builds the scene now, instead of waiting for the end of a Step.
        SceneManager.LoadPending();
    }

    /// <summary>
    /// One line of input: the key, button and Name=value axis names held, "xN" in front to hold
    /// them N frames, or "click OBJECT METHOD" to press a UI button and run a frame.
    /// </summary>
    public static void Play(string line)
    {
        // Example: "x25 Hor2=1 LeftShift" splits into three words. The first sets frames to 25 and
        // is removed, which leaves Hor2=1 as an axis and LeftShift as a held name.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        // Only a line of exactly three words that starts with click counts as a click.
        // GameObject.Find skips hidden objects, so clicking a hidden or missing object does
        // nothing. The words are then cleared, so one frame still runs with nothing held.
        if (words.Count == 3 && words[0] == "click")
        {
            GameObject.Find(words[1])?.SendMessage(words[2]);
            words.Clear();
        }
        else if (words.Count > 0 && words[0].StartsWith("x") && int.TryParse(words[0].Substring(1), out frames))
            words.RemoveAt(0);
        // Axis words are parsed with the invariant culture, so 0.5 is written with a dot. A value
        // that is not a number throws FormatException, and the same axis named twice throws from
        // ToDictionary.
        var axes = words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => float.Parse(w.Split('=')[1], CultureInfo.InvariantCulture));
        // The remaining frames of the line are skipped once a script quits.
        for (int i = 0; i < frames && !Application.hasQuit; i++)
        {
            // Input.Set runs every frame with the same names and keeps the previous frame's names
            // as before. With "x3 Space", GetKeyDown is true only in the first of the three
            // frames, and in none of them if the previous line also held Space.
            Input.Set(words.Where(w => !w.Contains('=')), axes);
            Engine.Step();
        }
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects. An object made with shown
    /// false is skipped by GameObject.Find, by the frame's scripts and by physics until it is
    /// shown.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool shown = true)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(shown);
        return o;
    }

    static TextMeshProUGUI Label(string name) => Make(name).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// The clip's name is what AudioSource logs and adds to played, and that is what the tests
    /// check.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Sizes are full widths centred on the object's position: a 1 by 2 by 1 box at y 1 spans y 0
    /// to 2.
    /// </summary>
    static void Box(GameObject o, float x, float y, float z, bool trigger = false)
    {
        var box = o.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    /// <summary>Sets a private [SerializeField] field, as the engine's scene loader does.</summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    static GameObject Player(string name, float x)
    {
        // At y 1, the player's solid 1 by 2 by 1 box rests on the ground's top at y 0. Physics
        // pushes a box with a Rigidbody only out of boxes that have none, so the two players can
        // pass into each other.
        var player = Make(name, x, 1, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        Box(player, 1, 2, 1);
        // This trigger box pairs with the other player's trigger once their centres are within 1.6
        // on every axis. It pairs with a solid 1-wide box once they are within 1.3.
        Box(player, 1.6f, 1.6f, 1.6f, true);
        return player;
    }

    /// <summary>
    /// Objects are made in this order, and Engine.Step walks Engine.objects in that order, so the
    /// scripts' Awake, Start and Update calls follow it too.
    /// </summary>
    static void Game()
    {
        var music = Make("Music");
        music.AddComponent<AudioSource>().clip = Clip("music");
        var manager = Make("Manager");
        var scoring = manager.AddComponent<TaggingAndScoringManager>();
        manager.AddComponent<Respawn>();
        var teleports = manager.AddComponent<TeleportManager>();
        manager.AddComponent<Image>();
        manager.AddComponent<AudioSource>();

        var player1 = Player("Player1", -3);
        player1.AddComponent<FirstPlayerMovementScript>();
        player1.AddComponent<P1FaceDir>();
        var tagging1 = player1.AddComponent<FirstPlyrTagging>();
        player1.AddComponent<TaggingScript>();
        player1.AddComponent<Scoring>().p1Scoretext = Label("P1Round");
        var player2 = Player("Player2", 3);
        player2.AddComponent<SecondPlayerMovementScript>();
        player2.AddComponent<P2FaceDir>();
        var tagging2 = player2.AddComponent<SecondPlyrTagging>();
        player2.AddComponent<TaggingScript>();
        player2.AddComponent<Scoring2>().p2Scoretext = Label("P2Round");
        // The players start 6 apart on x (-3 and 3), so neither is within this range of 2 until
        // one walks toward the other.
        tagging1.detectionRange = tagging2.detectionRange = 2;
        tagging1.triggerSound = tagging2.triggerSound = scoring.triggerSound = Clip("tag");

        // The spawn points share the players' starting x and z, but sit at y 0, the ground's top.
        Make("Spawn1", -3).AddComponent<P1Spawn>();
        Make("Spawn2", 3).AddComponent<P2Spawn>();
        // A 1-high slab centred at y -0.5 has its top at y 0 and spans -10 to 10 on x and z. A
        // player's box therefore loses it once the player's centre is more than 10.5 from the
        // middle.
        var ground = Make("Ground", 0, -0.5f, 0);
        ground.tag = "Ground";
        Box(ground, 20, 1, 20);

        var coin = Make("Coin").AddComponent<TossCoin>();
        coin.player1 = player1;
        coin.player2 = player2;
        coin.Heads = Make("Heads", shown: false);
        coin.Tails = Make("Tails", shown: false);

        var canvas = Make("Canvas");
        canvas.AddComponent<AccessScenes>();
        var roles = canvas.AddComponent<UIManager>();
        roles.firstPlyrRole = Label("P1Role");
        roles.secondPlyrRole = Label("P2Role");
        scoring.uiP1Score = Label("P1Score");
        scoring.uiP2Score = Label("P2Score");
        scoring.winnerTxt = Label("Winner");
        scoring.gameOverScreen = Make("GameOver", shown: false);
        scoring.musicSource = music;

        var bar = Make("TimerBar");
        bar.AddComponent<Image>();
        bar.AddComponent<timerbar>();
        var timerObject = Make("Timer");
        timerObject.AddComponent<Image>();
        var timer = timerObject.AddComponent<Timer>();
        timer.timesUpText = Make("TimesUp");
        timer.Background = Make("TimesUpBackground");

        var pauseObject = Make("PauseMenu");
        pauseObject.AddComponent<AudioSource>();
        var pause = pauseObject.AddComponent<PauseMenu>();
        // The timer gets the PauseMenu script itself, not its object.
        timer.paused = pause;
        pause.PausePanel = Make("PausePanel", shown: false);
        pause.PauseBackground = Make("PauseBackground", shown: false);
        pause.Player1 = player1;
        pause.Player2 = player2;
        pause.Timer = timerObject;
        pause.pausemenuAnimator = pauseObject.AddComponent<Animator>();
        pause.triggerSound = Clip("pause");
        var gamepad = pauseObject.AddComponent<MenuOnJoycons>();
        // These fields are private, so they are set through reflection, the way the scene loader
        // would set them. overlays gets three hidden entries, in order.
        Set(gamepad, "buttonIndex", -1);
        Set(gamepad, "resumeCanvas", Make("GamepadMenu", shown: false));
        Set(gamepad, "PauseBackground", pause.PauseBackground);
        Set(gamepad, "pauseMenu", pause);
        Set(gamepad, "overlays", new[] { Make("Entry1", shown: false), Make("Entry2", shown: false), Make("Entry3", shown: false) });

        // Each camera starts 6 above and 8 behind its player's starting x.
        Make("Camera1", -3, 6, -8).AddComponent<Camera1>();
        Make("Camera2", 3, 6, -8).AddComponent<Camera2>();

        Make("PortalExit", 7, 1, -7).AddComponent<TpDest>();
        // The portal stands on Player1's starting x, 5 ahead on z. Its trigger meets Player1's
        // solid box when their centres are within 1 on z, and Player1's trigger when they are
        // within 1.3.
        var portal = Make("Portal", -3, 1, 5);
        Box(portal, 1, 2, 1, true);
        var teleport = portal.AddComponent<TeleportScript>();
        teleport.SoundClip = portal.AddComponent<AudioSource>();
        teleport.SoundClip.clip = Clip("teleport");
        teleports.tpEntry = portal;

        var chest = Make("Chest", 0, 0.5f, 9);
        chest.AddComponent<Animator>();
        chest.AddComponent<ChestDemo>();
        var water = Make("Water", 0, -1, 12);
        water.AddComponent<Renderer>();
        water.AddComponent<MaterialMover>();
        // The pickup turns about y and the wheel about x, and the start program prints both
        // angles.
        Make("Pickup", 0, 1, -5).AddComponent<Rotator>().speed = 90;
        var wheel = Make("Wheel", -7, 1, -7).AddComponent<WheelController>();
        wheel.isRotating = true;
        wheel.rotateDirection = new Vector3(1, 0, 0);
        wheel.rotateSpeed = 45;
        // Barrel stands on Player2's starting x at z 5, and Barrel2 is 4 further along x. Both are
        // solid with no Rigidbody, so players are pushed out of them.
        foreach (var (name, x) in new[] { ("Barrel", 3f), ("Barrel2", 7f) })
        {
            var barrel = Make(name, x, 1, 5);
            Box(barrel, 1, 2, 1);
            barrel.AddComponent<barrelScript>();
        }
    }
}
