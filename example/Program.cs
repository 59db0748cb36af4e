// The example that does the Unity engine's part for the game: builds the scenes "start" and "stage" from the scripts
// in src/Assets, runs one frame for each line of standard input and prints what changed on the screen.
// A line: "type TEXT", "key space z ...", "click NAME", or empty for a frame with nothing pressed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the scene objects in the order they are created, so that order is also the order of
/// Update, Start and the printed lines; clicks and the printed screen are kept here between frames.
/// </summary>
public static class Program
{
    /// <summary>
    /// The objects of the scene being built; NewScene starts a new list and each Obj call appends
    /// to it, and Title or Stage returns it to Engine.
    /// </summary>
    static List<GameObject> scene;
    /// <summary>
    /// Each name that "click NAME" accepts, with the button whose interactable flag must be true
    /// for the click to run and the handler it runs.
    /// </summary>
    static Dictionary<string, (Button button, Action onClick)> clicks;
    /// <summary>
    /// Starts as a field of its own so that "type" before any stage has something to write to;
    /// Stage replaces it with the field its scripts read.
    /// </summary>
    static InputField kaitouran = new InputField();
    /// <summary>
    /// What was printed last, by name; Print compares the new screen with it and prints only the
    /// differences.
    /// </summary>
    static Dictionary<string, string> screen;

    public static void Main()
    {
        Begin();
        var clock = Stopwatch.StartNew();
        string line;
        // Reads until standard input ends, so each line is one frame.
        while ((line = Console.ReadLine()) != null)
        {
            // deltaTime is the real time since the last restart, so it includes the wait for the
            // line; the tests call Step with fixed times instead.
            Step(line, (float)clock.Elapsed.TotalSeconds);
            clock.Restart();
        }
    }

    public static void Begin()
    {
        Engine.scenes["start"] = Title;
        Engine.scenes["stage"] = Stage;
        // LoadScene only records the name; the empty frame that follows builds the title, starts
        // its scripts and prints the first screen.
        SceneManager.LoadScene("start");
        Step("", 0);
    }

    public static void Step(string line, float deltaTime)
    {
        // "click tugi" gives command "click" and rest "tugi"; an empty line gives "" for both.
        var command = line.Split(' ')[0];
        // Math.Min covers a line with no space: for "click", command.Length + 1 is 6 but the line
        // is 5 long, so rest is "".
        var rest = line.Substring(Math.Min(line.Length, command.Length + 1));
        // Typing and clicking happen before the frame, so the scripts' Update already sees them in
        // this same frame.
        if (command == "type")
        {
            kaitouran.text = rest;
        }
        if (command == "click" && clicks.TryGetValue(rest, out var click) && click.button.interactable)
        {
            click.onClick();
        }
        // Every KeyCode whose lowercased name is one of the words after "key", so "key space z"
        // holds Space and Z for this frame only, and unknown words are ignored.
        var keys = Enum.GetValues<KeyCode>().Where(k => command == "key" && rest.ToLower().Split(' ').Contains(k.ToString().ToLower())).ToArray();
        Engine.Frame(deltaTime, keys);
        Print();
    }

    static GameObject[] Title()
    {
        NewScene();
        var a = new asobikata { asobikata1 = Ui<Button>("asobikata1"), asobikataT1 = Label("asobikataT1", "柱の高さを入力して決定! 誤差が小さいほど高得点、誤差は体力から引かれる"),
            tojiru = Ui<Button>("tojiru"), tojiruT = Label("tojiruT", "閉じる") };
        // The asobikata script is attached to the "asobikata" button object itself; its fields
        // point at the other buttons and labels.
        clicks["asobikata"] = (Ui<Button>("asobikata", a), a.OnClick3);
        clicks["tojiru"] = (a.tojiru, a.OnClick4);
        Obj("Title", new startmawaru());
        Obj("start", new start());
        var bgm = new AudioSource();
        // The AudioSource is a second script on the "audio" object, so it prints that object's
        // name.
        Obj("audio", new audio { BGM = bgm }, bgm);
        // These cubes are not added to the scene list, so they are not live objects, only
        // originals for Instantiate to copy by name and scale.
        Obj("colorcube", new colorcube { RCube = new GameObject("RCube"), OCube = new GameObject("OCube"), YCube = new GameObject("YCube"),
            GCube = new GameObject("GCube"), BCube = new GameObject("BCube"), NCube = new GameObject("NCube"), PCube = new GameObject("PCube") });
        return scene.ToArray();
    }

    static GameObject[] Stage()
    {
        NewScene();
        var r = new retry();
        var t = new titleback();
        var g = new gameover { GameoverButton = Ui<Button>("GameoverButton"), GameoverText = Label("GameoverText", ""),
            GameoverButton2 = Ui<Button>("GameoverButton2", r), GameoverText2 = Label("GameoverText2", "リトライ"),
            TitlebackButton = Ui<Button>("TitlebackButton", t), TitlebackText = Label("TitlebackText", "タイトルへ"),
            JustText = Label("JustText", ""), HighScoreText = Label("HighScoreText", "") };
        var over = Obj("gameover", g);
        clicks["retry"] = (g.GameoverButton2, r.OnClick2);
        clicks["titleback"] = (g.TitlebackButton, t.OnClick3);
        var l = Obj("life", new life { nokori = Label("nokori", ""), stage = Label("stage", "STAGE1"), targetObject = over });
        Obj("cameracontroller", new cameracontroller { Camera = Obj("Camera"), hintcube = Obj("hintcube") });
        var h = Obj("hashirasyutugen", new hashirasyutugen { hashira = new GameObject("Hashira") });
        Obj("jikan", new jikan { time = Label("time", ""), targetObject = over });
        Obj("score", new score { scoretext = Label("scoretext", "") });
        // kekka, tugi and the "type" command must share this one field for a typed answer to be
        // read.
        kaitouran = Ui<InputField>("kaitouran");
        var k = Obj("kekka", new kekka { kaitouran = kaitouran, Sabun = Label("Sabun", ""), targetObject3 = h, targetObject4 = l });
        var n = new tugi { targetObject = k, kaitouran = kaitouran };
        clicks["tugi"] = (Ui<Button>("tugi", n), n.OnClick);
        return scene.ToArray();
    }

    static void NewScene()
    {
        scene = new List<GameObject>();
        // Emptying screen makes every value of the new scene print as new, and nothing from the
        // old scene is printed as gone.
        clicks = new Dictionary<string, (Button, Action)>();
        screen = new Dictionary<string, string>();
    }

    static GameObject Obj(string name, params MonoBehaviour[] scripts)
    {
        var o = new GameObject(name, scripts);
        scene.Add(o);
        return o;
    }

    /// <summary>
    /// The widget is the object's first script, and any extra scripts follow it.
    /// </summary>
    static T Ui<T>(string name, params MonoBehaviour[] more) where T : MonoBehaviour, new()
    {
        var widget = new T();
        Obj(name, more.Prepend(widget).ToArray());
        return widget;
    }

    static Text Label(string name, string text)
    {
        var label = Ui<Text>(name);
        label.text = text;
        return label;
    }

    // The screen: the scene, each enabled Text, the answer field, the buttons that can be clicked, and where the visible objects stand.
    static void Print()
    {
        var now = new Dictionary<string, string> { ["scene"] = Engine.scene, ["buttons"] = string.Join(" ", clicks.Where(c => c.Value.button.interactable).Select(c => c.Key)) };
        foreach (var o in Engine.objects)
        {
            // A Text that is disabled is left out, so hiding a label prints "NAME: -".
            foreach (var t in o.scripts.OfType<Text>().Where(t => t.enabled))
            {
                now[o.name] = t.text;
            }
            foreach (var f in o.scripts.OfType<InputField>())
            {
                now[o.name] = f.text;
            }
            // All is true for an object with no scripts, so the title object and every script-less
            // object, such as the camera, the pillar and the dropped cubes, print their transform.
            if (o.scripts.All(s => s is startmawaru))
            {
                var key = o.name;
                // Repeated names get a number: two "RCube(Clone)" objects print as "RCube(Clone)"
                // and "RCube(Clone) 2".
                for (int i = 2; now.ContainsKey(key); i++)
                {
                    key = o.name + " " + i;
                }
                var p = o.transform;
                now[key] = "position " + F(p.position.x, p.position.y, p.position.z) + " rotation " + F(p.rotation.x, p.rotation.y, p.rotation.z, p.rotation.w)
                    + " scale " + F(p.localScale.x, p.localScale.y, p.localScale.z);
            }
        }
        foreach (var s in now.Where(s => !screen.TryGetValue(s.Key, out var was) || was != s.Value))
        {
            Console.WriteLine(s.Key + ": " + s.Value);
        }
        foreach (var gone in screen.Keys.Except(now.Keys))
        {
            Console.WriteLine(gone + ": -");
        }
        screen = now;
    }

    static string F(params float[] v)
    {
        // "0.##" keeps at most two decimals and drops trailing zeros: 1 prints as "1" and 0.0436
        // as "0.04".
        return "(" + string.Join(", ", v.Select(f => f.ToString("0.##"))) + ")";
    }
}
