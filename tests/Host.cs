using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's program in this process, as the user would type to it.</summary>
static class Host
{
    static StringWriter output = new StringWriter();

    // GameControl's statics as a new start of the program has them.
    static readonly (FieldInfo field, object value)[] initial = typeof(GameControl).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();
    public static string Prefs { get; private set; }

    /// <summary>A first start of the program, with the saved prefs given as "key=value" lines.</summary>
    public static void Start(string saved = "")
    {
        Prefs ??= Path.GetTempFileName();
        File.WriteAllText(Prefs, saved);
        Restart();
    }

    /// <summary>A new start of the program on the same saved prefs.</summary>
    public static void Restart()
    {
        foreach (var (field, value) in initial) field.SetValue(null, value is Array a ? a.Clone() : value);
        Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
        output = new StringWriter();
        Console.SetOut(output);
        Program.Boot();
    }

    /// <summary>Types the commands and returns what the program printed meanwhile.</summary>
    public static string Do(params string[] commands)
    {
        var start = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Command(command);
        return output.ToString().Substring(start);
    }

    /// <summary>Runs frames until the program prints the text, at most the given number.</summary>
    public static string Until(string text, int frames = 600)
    {
        var said = "";
        for (var i = 0; i < frames && !said.Contains(text); i++) said += Do("wait 1");
        Assert.Contains(text, said);
        return said;
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static Vector3 At(string name) => Find(name).transform.position;
    public static PackedSprite Sprite(string name) => Find(name).GetComponent<PackedSprite>();
    public static string Saved() => File.ReadAllText(Prefs);

    public static void Put(string name, float x, float y)
    {
        var t = Find(name).transform;
        t.position = new Vector3(x, y, t.position.z);
    }

    /// <summary>From the menu into the game, past the fade, the tutorial wait and the 50 frames before a jump.</summary>
    public static string ToSeesaw() => Do("wait 21", "click butplay", "wait 450");

    /// <summary>Jumps onto the seesaw, then a goose is put just above the flung chick and takes it.</summary>
    public static string Carried()
    {
        var said = Do("hold 1");
        for (var i = 0; i < 120 && Find("chick").rigidbody.isKinematic; i++) said += Do("wait 1");
        var chick = At("chick");
        Put("goose[0]", chick.x, chick.y + 2.25f);
        return said + Do("wait 1");
    }
}
