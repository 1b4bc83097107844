// The host's part: builds the four scenes in code and plays them over the Unity stand-in from typed commands.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Each scene builder below replaces this map, so "click" only reaches the buttons of the scene
    /// built last. Engine.Load runs the builder, so after a scene change the map follows the new
    /// scene.
    /// </summary>
    Dictionary<string, Action> buttons;

    public static void Main()
    {
        var game = new Game();
        string line;
        // The loop stops at the end of input or once Application.hasQuit is set; each command's
        // screen text is printed.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
            Console.WriteLine(game.Command(line));
    }

    public Game()
    {
        // Engine.Load looks up these keys. A name that is not registered throws
        // KeyNotFoundException from the dictionary.
        SceneManager.scenes["Start"] = StartScene;
        SceneManager.scenes["loding"] = CountdownScene;
        SceneManager.scenes["fruit catch"] = PlayScene;
        SceneManager.scenes["over"] = OverScene;
        // Building the first scene here also fills buttons before any command arrives.
        Engine.Load("Start");
    }

    // Plays one command and returns what the screen would show.
    public string Command(string line)
    {
        // Words are split on single spaces. A missing word, as in "hold A", raises
        // IndexOutOfRangeException, and a bad number raises FormatException; the catch below turns
        // both into the usage text.
        var word = line.Split(' ');
        try
        {
            switch (word[0])
            {
                case "click":
                    if (!buttons.ContainsKey(word[1]))
                        return "no button " + word[1] + " here";
                    buttons[word[1]]();
                    // One frame runs, so the click's effects show, including a scene change, which
                    // Engine.Frame applies at the frame's end.
                    Frames(0);
                    break;
                case "press":
                case "hold":
                    if (!Enum.TryParse(word[1], out KeyCode key))
                        return "no key " + word[1];
                    // "press" runs one frame. "hold D 0.5" runs 30 frames with D held throughout,
                    // but D counts as down only in the first.
                    var seconds = word[0] == "press" ? 0 : double.Parse(word[2]);
                    Input.keys.Add(key);
                    Input.keysDown.Add(key);
                    Frames(seconds);
                    break;
                case "drag":
                    var catcher = GameObject.FindGameObjectsWithTag("catch");
                    if (catcher.Length == 0)
                        return "no catcher here";
                    // Under Camera.ScreenToWorldPoint, y 54 maps to (54 − 540) / 108 = −4.5, the
                    // catcher's row, and x 1068 maps to 1.0.
                    Input.mousePosition = new Vector3(float.Parse(word[1]), 54, 0);
                    // Engine.Frame sends OnMouseDrag to scripts on this object. Frames clears it
                    // after the first frame.
                    Input.dragging = catcher[0];
                    Frames(0);
                    break;
                case "wait":
                    Frames(double.Parse(word[1]));
                    break;
                default:
                    // An unknown verb gets the same usage reply as malformed input.
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException or IndexOutOfRangeException)
        {
            return "commands: click NAME, press KEY, hold KEY SECONDS, drag X, wait SECONDS";
        }
        // The screen is the scene name, then every active object in creation order: its Text as
        // "name: text", and its position if it is tagged. An example is "loding; 2: 2; 1: 1".
        var shown = SceneManager.activeScene;
        foreach (var o in Engine.objects.FindAll(o => o.activeSelf))
        {
            if (o.GetComponent<Text>() is Text label)
                shown += "; " + o.name + ": " + label.text;
            if (o.tag != "Untagged")
                shown += $"; {o.name} ({o.transform.position.x:F1}, {o.transform.position.y:F1})";
        }
        return shown;
    }

    // Frames of 1/60 s, at least one; keys that went down are down in the first one only.
    static void Frames(double seconds)
    {
        // The count is max(1, round(seconds × 60)): "wait 1.05" gives 63 frames, and "wait 0"
        // gives 1.
        for (int i = 0; i < Math.Max(1, Math.Round(seconds * 60)); i++)
        {
            // Engine scales the step by Time.timeScale, so while it is 0 frames still run but
            // Time.time stays put.
            Engine.Frame(1 / 60f);
            Input.keysDown.Clear();
            Input.dragging = null;
        }
        Input.keys.Clear();
    }

    static Text Label(string name, string text)
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Box(string name, string tag, float x, float y, float width)
    {
        // The collider is centred on the position. Engine's Overlap compares half-sizes, so this
        // box spans x ± width/2 and y ± 0.5.
        var box = new GameObject(name) { tag = tag };
        box.transform.position = new Vector2(x, y);
        box.AddComponent<Collider2D>().size = new Vector2(width, 1);
        return box;
    }

    // Fills a private [SerializeField] field, as a scene loader does.
    static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    void StartScene()
    {
        var start = new GameObject("game_start").AddComponent<game_start>();
        var rules = new GameObject("rule_openclose").AddComponent<rule_openclose>();
        // Blank labels stand for the missing art.
        rules.rule_panel = Label("rule_panel", "").gameObject;
        rules.rule_panel.SetActive(false);
        buttons = new() { ["start"] = start.TaskOnClick, ["rules"] = rules.open_rule, ["close_rules"] = rules.close_rule };
    }

    void CountdownScene()
    {
        // The screen lists objects in creation order, so the labels show as 3, 2, 1.
        Label("3", "3");
        Label("2", "2");
        Label("1", "1");
        new GameObject("loding").AddComponent<loding>();
        // The countdown has no buttons, so any click answers "no button".
        buttons = new();
    }

    void PlayScene()
    {
        var spawner = new GameObject("born").AddComponent<born>();
        spawner.good = new GameObject[6];
        spawner.bad = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            spawner.good[i] = Item("good", i);
            spawner.bad[i] = Item("bad", i);
        }
        var score = Label("score", "0");
        // The catcher is tagged "catch", which "drag" looks up. It is 2 wide at y −4.5, and its
        // catch_control gets the score label in its private score_text.
        Serialize(Box("catcher", "catch", 0, -4.5f, 2).AddComponent<catch_control>(), "score_text", score);
        var best = new GameObject("highscore").AddComponent<highscore>();
        best.score = score;
        Serialize(best, "high_score", Label("best", "0"));
        Box("floor", "wall", 0, -10, 40);
        for (int i = 0; i < 3; i++)
            new GameObject("heart" + i) { tag = "heart" }.transform.position = new Vector2(-8 + i, 4.5f);
        new GameObject("good_sound").AddComponent<AudioSource>();
        new GameObject("bad_sound").AddComponent<AudioSource>();
        new GameObject("lose").AddComponent<lose>();
        var screen = Label("pause_screen", "").gameObject;
        screen.SetActive(false);
        new GameObject("pause").AddComponent<pause>().pause_obj = screen;
        var button = new GameObject("pause_btn").AddComponent<pause_btn>();
        button.pause_obj = screen;
        button.pause_btn_text = Label("Pause_btn_Text", "|| 暫停");
        buttons = new() { ["pause"] = button.callpause };
    }

    // A prefab: not in play itself, only its copies.
    static GameObject Item(string tag, int i)
    {
        // An item is 1×1 at the origin and is named like "good3". Because it is inactive, Scripts,
        // Physics and tag searches skip it, and Instantiate copies its components after the
        // Transform.
        var item = Box(tag + i, tag, 0, 0, 1);
        item.AddComponent<distroy>();
        // Copies fall under Engine's gravity of 9.81 units/s².
        item.AddComponent<Rigidbody2D>();
        item.SetActive(false);
        return item;
    }

    void OverScene()
    {
        var score = new GameObject("over_score").AddComponent<over_score>();
        score.this_score = Label("this_score", "");
        score.high_score = Label("high_score", "");
        var menu = new GameObject("over_menu").AddComponent<over_menu>();
        buttons = new() { ["home"] = menu.home, ["retry"] = menu.retry, ["close"] = menu.close };
    }
}
