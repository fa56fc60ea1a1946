// The start: does the host's part that Unity does for the game. It builds each scene's objects
// (no scene files, no art), runs frames and feeds the mouse from commands typed one a line:
//   click NAME | click X Y | hold N | wait N | show
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Holds the host's command loop and the scene builders; Engine.Frame calls one of the registered
/// builders after the frame in which Application.LoadLevel named it.
/// </summary>
public static class Program
{
    /// <summary>
    /// Boot must run before the first command, because every command runs frames against the levels
    /// and objects it sets up; the loop stops at the end of standard input.
    /// </summary>
    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    /// <summary>Registers the levels and builds the first scene, whose firstload loads "main".</summary>
    public static void Boot()
    {
        // Both names must be registered before any frame runs, because Engine.Frame looks the
        // pending level up with the indexer, and a name that is missing throws
        // KeyNotFoundException.
        Engine.levels["main"] = MainScene;
        Engine.levels["game"] = GameScene;
        // Engine.Start empties the scene and resets time, input and prefs before it runs this. The
        // new firstload script gets Awake and Start only in the first Engine.Frame, so nothing
        // happens until a command runs frames.
        Engine.Start(() => new GameObject("firstload").AddComponent<firstload>());
    }

    public static void Command(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless. A blank line gives zero words,
        // matches no branch and prints nothing, not even the usage line.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        if (words.Length == 2 && words[0] == "click")
        {
            // GameObject.Find returns the first loaded object with that name, and its world
            // position is turned into a screen point. For example, butplay at (-9, 0) under the
            // menu camera at (0, 1) has half width 10 * 960 / 640 = 15, so it lands at ((-9 / 15)
            // + 1) * 480 = 192 and ((-1 / 10) + 1) * 320 = 288.
            var target = GameObject.Find(words[1]);
            if (target == null || Camera.main == null) Console.WriteLine("no object named " + words[1]);
            else Click(Camera.main.WorldToScreenPoint(target.transform.position));
        }
        else if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], CultureInfo.InvariantCulture, out var x) && float.TryParse(words[2], CultureInfo.InvariantCulture, out var y))
            Click(new Vector3(x, y, 0));
        else if (words.Length == 2 && words[0] == "hold" && int.TryParse(words[1], out var held))
        {
            // Runs N frames with the button down at the centre, which is (480, 320) from the
            // integer halves of 960 by 640, then one frame with it up. GetButtonDown is true only
            // on the first down frame and GetButtonUp only on the up frame; hold 0 runs the up
            // frame alone.
            for (var i = 0; i < held; i++) Engine.Frame(true, centre);
            Engine.Frame(false, centre);
        }
        else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out var frames))
            for (var i = 0; i < frames; i++) Engine.Frame(false, Input.mousePosition);
        else if (words.Length == 1 && words[0] == "show") Show();
        else if (words.Length > 0) Console.WriteLine("commands: click NAME | click X Y | hold N | wait N | show");
    }

    /// <summary>
    /// Two frames at the same point: the first makes GetButtonDown true and the second makes
    /// GetButtonUp true.
    /// </summary>
    static void Click(Vector3 point)
    {
        Engine.Frame(true, point);
        Engine.Frame(false, point);
    }

    static void Show()
    {
        foreach (var o in Engine.objects)
        {
            var sprite = o.GetComponent<PackedSprite>();
            if (sprite != null && !sprite.hidden) Console.WriteLine(o.name + " " + (sprite.animation ?? "-") + " " + Place(o));
        }
        if (Camera.main != null) Console.WriteLine("camera " + Place(Camera.main.gameObject));
    }

    static string Place(GameObject o) => string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1:0.##}", o.transform.position.x, o.transform.position.y);

    /// <summary>The script's object, with an object named after each public field (arrays at the given lengths).</summary>
    static T Build<T>(Dictionary<string, int> lengths) where T : MonoBehaviour, new()
    {
        // The script's object is named after its type, for example MainMenu. Each public field
        // gets a new object named after it; an array field gets one per slot, named like
        // audios[0], which is the name AudioSource prints for a clip. Every array field needs an
        // entry in lengths, or the lookup throws. Fields of other types keep their default, and
        // arrays of other element types are filled with null.
        var script = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            if (!field.FieldType.IsArray)
            {
                var made = Make(field.FieldType, field.Name);
                if (made != null) field.SetValue(script, made);
            }
            else
            {
                var element = field.FieldType.GetElementType();
                var array = Array.CreateInstance(element, lengths[field.Name]);
                for (var i = 0; i < array.Length; i++) array.SetValue(Make(element, field.Name + "[" + i + "]"), i);
                field.SetValue(script, array);
            }
        }
        return script;
    }

    /// <summary>
    /// Makes only AudioClip, GameObject and PackedSprite. For a PackedSprite a new object carries
    /// the sprite, and the component is what gets stored.
    /// </summary>
    static object Make(Type type, string name)
    {
        if (type == typeof(AudioClip)) return new AudioClip { name = name };
        if (type == typeof(GameObject)) return new GameObject(name);
        if (type == typeof(PackedSprite)) return new GameObject(name).AddComponent<PackedSprite>();
        return null;
    }

    /// <summary>
    /// The box is centred on the position and spans half the size each way, so width 4 at x -9
    /// covers -11 to -7; depth is 1 unless given.
    /// </summary>
    static Collider Box(GameObject o, float x, float y, float z, float width, float height, float depth = 1)
    {
        o.transform.position = new Vector3(x, y, z);
        var box = o.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        return box;
    }

    static void MainScene()
    {
        var menu = Build<MainMenu>(new Dictionary<string, int> { ["audios"] = 2, ["snum"] = 5 });
        menu.gameObject.AddComponent<AudioSource>();
        menu.cam.AddComponent<Camera>();
        menu.cam.transform.position = new Vector3(0, 1, -10);
        // The buttons stand in front of everything else, each at its own place.
        var buttons = new[] { "butplay", "butscore", "butsoptions", "butachievements", "butback", "butsound", "butauto" };
        // i % 4 * 6 - 9 gives x -9, -3, 3, 9 for the first four buttons on y 0; the last three sit
        // on y -5 at x -9, -3 and 3, all at z -5.
        for (var i = 0; i < buttons.Length; i++) Box(new GameObject(buttons[i]), i % 4 * 6 - 9, i < 4 ? 0 : -5, -5, 4, 2);
    }

    static void GameScene()
    {
        var game = Build<GameAI>(new Dictionary<string, int> { ["audios"] = 16, ["messages"] = 4, ["obj"] = 18, ["nums"] = 6, ["snum"] = 5, ["goose"] = 6 });
        game.cam.AddComponent<Camera>();
        game.cam.transform.position = new Vector3(0, 22, -10);
        foreach (var source in new[] { game.source1, game.source2, game.source3 }) source.AddComponent<AudioSource>();
        game.carrier.AddComponent<Rigidbody>();

        Box(game.chick.gameObject, -4.46f, -4.67f, 0, 1, 1);
        game.chick.gameObject.AddComponent<Rigidbody>();
        game.chick.gameObject.AddComponent<ChickCollision>();
        // The jumping chick stands on a block; its downward ray, 4 units nearer, finds the seesaw.
        Box(game.jumpchick.gameObject, 4.5f, -4, 2, 1, 1);
        game.jumpchick.gameObject.AddComponent<Rigidbody>();
        // The stand spans y -5.5 to -4.5, so the jumping chick, which spans -4.5 to -3.5, touches
        // its top; a gap of up to 0.001 counts as contact.
        Box(new GameObject("stand"), 4.5f, -5, 2, 2, 1);
        Box(new GameObject("seesaw"), 4.5f, -4, -2, 2, 1);

        // Obstacles and pickups span z -3 to 1, so the chick meets them at z 0 and at z -2.
        var kinds = new[] { ("stone", -6f, 2f, 2f), ("tree", -4f, 1f, 6f), ("island", -6.5f, 6f, 1f), ("duck", -6f, 1.5f, 1f), ("fish", -6f, 1f, 1.5f) };
        for (var i = 0; i < game.obj.Length; i++)
        {
            // The index picks the kind: 0-4 stone, 5-8 tree, 9-11 island, 12-14 duck and 15-17
            // fish. x steps by 30 from 40, so obj[5] stands at 190.
            var (tag, y, width, height) = kinds[i < 5 ? 0 : i < 9 ? 1 : i < 12 ? 2 : i < 15 ? 3 : 4];
            game.obj[i].tag = tag;
            Box(game.obj[i], 40 + 30 * i, y, -1, width, height, 4);
        }
        // The fish that jump out of the water while the chick is near.
        foreach (var fish in new[] { game.fish1, game.fish2 })
        {
            fish.gameObject.tag = "fish";
            fish.gameObject.AddComponent<FishJump>();
        }
        Box(game.fish1.gameObject, 30, -13, -1, 1, 1.5f, 4);
        Box(game.fish2.gameObject, 90, -13, -1, 1, 1.5f, 4);
        game.duck1col.tag = game.duck2col.tag = "duck";
        Box(game.duck1col, 70, -6, -1, 1.5f, 1, 4);
        Box(game.duck2col, 150, -6, -1, 1.5f, 1, 4);

        // As a trigger the box lets the chick pass through: an overlap sends OnTriggerEnter
        // instead of OnCollisionEnter, and there is no push-back.
        Box(game.fullpower.gameObject, 100, 0, -1, 2, 2, 4).isTrigger = true;
        game.fullpower.gameObject.AddComponent<Regeneration>();
        Box(game.fullspeed.gameObject, 50, 0, -1, 2, 2, 4).isTrigger = true;
        game.fullspeed.gameObject.AddComponent<Rocket>();
        Box(game.rocket1000.gameObject, 1000, 0, -1, 2, 2, 4).isTrigger = true;
        game.rocket1000.gameObject.AddComponent<Rocket1000>();

        Box(new GameObject("quitgame"), 12, 9, -5, 2, 2);
        Box(game.facebookbut.gameObject, 0, -14, -5, 4, 2);

        // The probe runs along the water line through the obstacles.
        var probe = new GameObject("probe");
        Box(probe, 10, -6.5f, 0, 1, 1);
        // Being kinematic, the probe is not moved by gravity or push-back, only by its scripts;
        // having a rigidbody still lets it meet the static obstacles in the pair check.
        probe.AddComponent<Rigidbody>().isKinematic = true;
        probe.AddComponent<colcheck>();
    }
}
