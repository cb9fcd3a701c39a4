// The host: Unity's part of loading the scenes and calling the scripts, and no more. Each scene's method creates
// the objects that its scripts sit on or look up, with blank placeholder art; typed commands become a player's touches and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed for an empty line, an unknown command, or a known one with the wrong number of words
    /// or an unreadable number or key.
    /// </summary>
    const string Help = "commands: wait S | send NAME MESSAGE | key W|A|S|D|Escape down|up | touch X Y | release | look";

    // In build order, since the scripts load levels by index.
    public static readonly (string name, Action load)[] Scenes = new[] { Scene("Splash", Splash) }
        .Concat(Enumerable.Range(1, 18).Select(i => Scene("Level" + i, Level)))
        .Concat(new[] { Scene("MainMenu", MainMenu), Scene("LoadAssyncLevel", Loading) }).ToArray();

    /// <summary>
    /// Runs the scene's builder and then PlaceholderArt, so every object's art fields are filled
    /// before the next frame's Start calls; the indices come out as Splash 0, Level1 to Level18 at
    /// 1 to 18, MainMenu 19 and LoadAssyncLevel 20.
    /// </summary>
    static (string name, Action load) Scene(string name, Action build) => (name, () => { build(); PlaceholderArt(); });

    /// <summary>
    /// Engine.Start builds scene 0 before any input is read; the loop ends at the end of input or
    /// once a script calls Application.Quit, which sets Engine.quit.
    /// </summary>
    public static void Main()
    {
        Engine.Start(Scenes);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Execute(string line)
    {
        // Empty words are dropped, so extra spaces do not matter; a blank line has no first word,
        // leaves command null and prints Help.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        if (command == "wait" && words.Length == 2 && Number(words[1], out float seconds))
        {
            // Runs Math.Round(seconds / 0.02) frames of 0.02 s each: wait 1 runs 50 frames, and a
            // wait under 0.01 s or a negative one runs none; it stops early if a script quits.
            for (int frame = 0; frame < Math.Round(seconds / 0.02f) && !Engine.quit; frame++) Engine.Frame(0.02f);
        }
        else if (command == "send" && words.Length >= 3)
        {
            // The last word is the message and the words between are the name, joined with single
            // spaces, so send UI Root (2D) X looks for the object named UI Root (2D).
            string name = string.Join(" ", words[1..^1]);
            var target = GameObject.Find(name);
            if (target == null) Console.WriteLine($"no active object {name}");
            else target.SendMessage(words[^1]);
        }
        else if (command == "key" && words.Length == 3 && Enum.TryParse(words[1], true, out KeyCode key) && (words[2] == "down" || words[2] == "up"))
        {
            Engine.Key(key, words[2] == "down");
        }
        else if (command == "touch" && words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y))
        {
            // Presses the pointer at the point; a second touch before release moves it while it is
            // still held, which is how a drag is made.
            Engine.Touch(x, y);
        }
        else if (command == "release") Engine.Release();
        else if (command == "look") Look();
        else Console.WriteLine(Help);
    }

    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Prints the loaded level's index, its scene name and the time scale, then each active object
    /// with its world position and its UILabel text, or else its UISprite name.
    /// </summary>
    static void Look()
    {
        Console.WriteLine($"level {Application.loadedLevel} {Scenes[Application.loadedLevel].name}, time scale {Time.timeScale}");
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Console.WriteLine($"  {o.name} {o.transform.position} {o.GetComponent<UILabel>()?.text ?? o.GetComponent<UISprite>()?.spriteName}");
        }
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// The child is named after the component type, so Button&lt;Gas&gt;(hud) makes an object named
    /// Gas, and send Gas reaches it.
    /// </summary>
    static T Button<T>(GameObject parent) where T : Component, new() => Make(typeof(T).Name, parent).AddComponent<T>();

    /// <summary>
    /// x, y and z are relative to parent; width, height and length are the box's full extents along
    /// x, y and z, centred on its position.
    /// </summary>
    static GameObject Box(string name, float x, float y, float z, float width, float height, float length, bool trigger = false, GameObject parent = null)
    {
        var o = Make(name, parent);
        o.transform.localPosition = new Vector3(x, y, z);
        var collider = o.AddComponent<Collider>();
        collider.size = new Vector3(width, height, length);
        collider.isTrigger = trigger;
        return o;
    }

    // Blank art for every texture, skin and font that a script's inspector would have been given.
    static void PlaceholderArt()
    {
        // Only public fields whose declared type is exactly one of these and whose value is null
        // are filled, so anything a builder set is kept.
        var art = new[] { typeof(Texture2D), typeof(GUISkin), typeof(Font) };
        foreach (var component in Engine.objects.SelectMany(o => o.GetComponents<Component>()))
            foreach (var field in component.GetType().GetFields().Where(f => art.Contains(f.FieldType) && f.GetValue(component) == null))
                field.SetValue(component, Activator.CreateInstance(field.FieldType));
    }

    static void Splash()
    {
        Make("Splash").AddComponent<GUIInStart>();
    }

    static void MainMenu()
    {
        Make("Index", tag: "Index").AddComponent<LevelIndex>();
        var video = Make("Video", tag: "Video").AddComponent<VideoController>();
        var ui = Make("UI Root (2D)", active: false);
        ui.AddComponent<LoadAsync>();
        var main = Make("Main", ui);
        var levels = Make("Levels", ui, active: false);
        var play = Make("Play", main).AddComponent<MainMenu_Play>();
        play.show = levels;
        play.hide = main;
        Make("Volume", main).AddComponent<Volume>();
        // Eighteen buttons, Level1 to Level18, under Levels; level gets the zero-based i, so
        // button Level1 has level 0 while scene Level1 has index 1.
        for (int i = 0; i < 18; i++)
        {
            var button = Make("Level" + (i + 1), levels);
            button.AddComponent<MainMenu_Button>().level = i;
            Make("Sprite", button).AddComponent<UISprite>();
            var label = Make("Label", button);
            label.AddComponent<UILabel>();
            label.AddComponent<LabelSettings>();
        }
        var sound = Make("Sound", tag: "Sounds", active: false);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundController>().sounds = new[] { new AudioClip("Music1", 10), new AudioClip("Music2", 10) };
        Make("MainCamera").AddComponent<LoadAsync>();
        Make("Car").AddComponent<MainMenu>();
        video.logo = Make("Logo", active: false);
        video.UIObject = ui;
        video.Sound = sound;
    }

    static void Loading()
    {
        var loader = Make("Loader");
        loader.AddComponent<LoadAsync>();
        loader.AddComponent<LoadAssyncLevel>();
        Make("Spinner").AddComponent<RotateWheel>();
    }

    static void Level()
    {
        Make("Player").AddComponent<LoadAsync>();
        // The car's box spans x -1 to 1 and z -2.2 to 2.2; by the box overlap test, and near x 0,
        // it meets Barrier once its centre passes z 5.3, Trigger past z 14.8 and Prer past z 27.3.
        var car = Box("Sport Coupe", 0, 0, 0, 2, 1.5f, 4.4f);
        car.tag = "Player";
        car.AddComponent<CarParameters>();
        car.AddComponent<CarControl>();
        car.AddComponent<Wheel>();
        car.AddComponent<AudioSource>();
        var crash = car.AddComponent<CarController>();
        crash.fail = new AudioClip("Fail", 2);
        foreach (var (side, x) in new[] { ("L", -0.8f), ("R", 0.8f) })
        {
            // The wheels share the car's root, so they never collide with it, but each is its own
            // collider, so a trigger also gets OnTriggerEnter for every wheel that enters it.
            Box("Coupe_Wheel_Front_" + side, x, 0, 1.3f, 0.4f, 0.4f, 0.4f, parent: car);
            Box("Coupe_Wheel_Rear_" + side, x, 0, -1.3f, 0.4f, 0.4f, 0.4f, parent: car);
        }
        Box("Trigger", 0, 0, 20, 3, 3, 6, true).AddComponent<Finish>().timerLevel = 60;
        Make("levelTimer").AddComponent<UILabel>();
        Make("Timer", Make("chekingTimer")).AddComponent<UILabel>();
        var win = Make("Win");
        Button<Win_NextLevel>(win);
        Button<Win_Restart>(win);
        Button<Win_Mainmenu>(win);
        var fail = Make("Fail");
        Button<Fail_Restart>(fail);
        Button<Fail_Main>(fail);
        crash.show = fail;
        var pause = Make("Pause");
        Button<Pause_Resume>(pause).hide = pause;
        Button<Pause_restart>(pause);
        Button<Resuepause_Main>(pause);
        var hud = Make("HUD");
        Button<PauseScript>(hud).show = pause;
        Button<Gas>(hud).cam = car;
        Button<Break>(hud).cam = car;
        var cameras = Button<CameraSwitcher>(hud);
        cameras.cameras = new[] { Make("Camera1"), Make("Camera2", active: false) };
        cameras.gui = hud;
        var barrier = Box("Barrier", 0, 0, 8, 6, 3, 1, true).AddComponent<Barier>();
        barrier.obj = Make("Gate", barrier.gameObject);
        barrier.obj.AddComponent<Animation>();
        Box("Prer", 0, 0, 30, 6, 3, 1).tag = "Prer";
        Make("Helper").AddComponent<Helper>();
    }
}
