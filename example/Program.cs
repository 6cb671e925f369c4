// Plays the engine's part over the stand-in of stubs/: builds the scenes that the editor's scene
// files would hold, then runs frames from the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

// Play runs the build action stored under the scene name, so scenes must be registered first; an
// unknown name throws KeyNotFoundException.
Scenes.Register();
Engine.Play(args.Length > 0 ? args[0] : "Boot");
// One frame runs first so the shown state reflects each behaviour's Start and Update.
Engine.Frame(Scenes.FrameLength);
Console.WriteLine(Scenes.Show());
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    Scenes.Command(line);
    Console.WriteLine(Scenes.Show());
}

public static class Scenes
{
    /// <summary>
    /// Seconds per frame; "wait 0.1" becomes 0.1 / 0.02 = 5 frames.
    /// </summary>
    public const float FrameLength = 0.02f;

    public static void Register()
    {
        Engine.Scenes["Boot"] = () =>
        {
            // The tag is what GameObject.FindGameObjectWithTag matches, and NoDel's Awake, which
            // AddComponent runs at once, keeps this object across scene loads.
            var data = new GameObject("GameData") { tag = "_GameData_" };
            data.AddComponent<LevelLoader>();
            data.AddComponent<NoDel>();
            new GameObject("AutoStart").AddComponent<AutoStart>();
        };
        Engine.Scenes["Title"] = () => Button("Play", "Game");
        Engine.Scenes["Game"] = () =>
        {
            Button("Back", "Title");
            var hud = new GameObject("HUD").AddComponent<SessionStatistics>();
            hud.Statistics = new PlayerStatistics();
            hud.ScoreCount = Text("Score");
            hud.HiScoreCount = Text("HiScore");
            hud.LivesCount = Text("Lives");
            var loop = new GameObject("Targets").AddComponent<TargetMechanicsLoop>();
            loop.Targets = new GameObject[3];
            for (int i = 0; i < loop.Targets.Length; i++)
            {
                // target is declared inside the loop body, so each click listener captures its own
                // object rather than the last one made.
                var target = loop.Targets[i] = new GameObject("Target" + (i + 1));
                // A shot strikes only a raised target
                target.AddComponent<UI_HOVER>().OnClick.AddListener(() =>
                {
                    if (target.transform.eulerAngles.x == 0f)
                    {
                        loop.TargetHit(true);
                        new GameObject("Hit").AddComponent<TimedDestruction>();
                    }
                });
            }
        };
    }

    static TextMeshProUGUI Text(string name)
    {
        return new GameObject(name).AddComponent<TextMeshProUGUI>();
    }

    static void Button(string label, string scene)
    {
        var text = Text(label);
        text.text = label;
        // A pointer command naming the label reaches the hover on this object, whose click passes
        // the scene name to this object's loader.
        var hover = text.gameObject.AddComponent<UI_HOVER>();
        var loader = text.gameObject.AddComponent<LevelLoader>();
        hover.OnHover.AddListener(() => text.text = "> " + label + " <");
        hover.OnLeave.AddListener(() => text.text = label);
        hover.OnClick.AddListener(() => loader.LoadLevel(scene));
    }

    // One command: press KEY, enter NAME, exit NAME, click NAME or wait SECONDS; runs at least one frame.
    public static void Command(string line)
    {
        // Two empty words are appended so word[0] and word[1] exist for any line; an empty line
        // matches no case and just runs one frame.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").Append("").ToArray();
        // Null when no object has that name, so the ?. calls below make enter, exit or click on it
        // a no-op.
        var named = Engine.Objects.Find(g => g.name == word[1]);
        var data = new PointerEventData();
        int frames = 1;
        switch (word[0])
        {
            // Enum.Parse is case-sensitive and throws on any name that is not a KeyCode member,
            // including the empty word.
            case "press": Engine.Key = Enum.Parse<KeyCode>(word[1]); break;
            case "enter": named?.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(data); break;
            case "exit": named?.GetComponent<IPointerExitHandler>()?.OnPointerExit(data); break;
            case "click": named?.GetComponent<IPointerClickHandler>()?.OnPointerClick(data); break;
            // Rounding is to even, so "wait 0.01" gives 0.5, which rounds to 0 frames, and the
            // loop below raises that to 1; a negative wait also runs one frame.
            case "wait": frames = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / FrameLength); break;
        }
        for (int i = 0; i < Math.Max(frames, 1) && !Engine.Quit; i++)
        {
            Engine.Frame(FrameLength);
        }
    }

    // The open objects in the order they were made: name=text, or name@angle where turned.
    public static string Show()
    {
        // Frame drops destroyed objects from Engine.Objects, so only live ones are listed.
        return string.Join("  ", Engine.Objects.Select(g =>
            g.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI t ? g.name + "=" + t.text
            : g.transform.eulerAngles.x != 0f ? g.name + "@" + g.transform.eulerAngles.x : g.name));
    }
}
