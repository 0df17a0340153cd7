/*
 * Runs the game from typed commands. Main reads lines until input ends or the game quits, and
 * Command applies each line to the scene, then runs frames through Engine.Frame. Start must run
 * before any command, since it sets the scene list and loader that LoadLevel depends on. Click,
 * Hit and Show search the live scene through Engine.Objects. No real time passes: Wait counts
 * frames of a sixtieth of a second.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game. Loads StartScene, runs the frames and turns typed commands
/// into key presses, button clicks and the bike's contacts. Two seconds of play pass after each command
/// but wait and show.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Start(args);
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    // --online: the device is online; --back-ad: StartScene has the StartApp back-ad plugin.
    public static void Start(params string[] args)
    {
        // These statics outlive a run, so they are reset on every call: a paused game leaves
        // timeScale near zero and Exit leaves hasQuit set.
        Time.timeScale = 1;
        Application.hasQuit = false;
        Application.internetReachability = args.Contains("--online") ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        Scenes.backAd = args.Contains("--back-ad");
        Application.scenesInBuild = Scenes.all;
        Application.loader = Scenes.Load;
        // LoadLevel only queues StartScene; Scenes.Load builds it at the end of the first frame
        // that Wait runs.
        Application.LoadLevel(0);
        Wait(2);
    }

    public static void Command(string line)
    {
        var words = line.Trim().Split(' ');
        var argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                Click(argument);
                break;
            case "key" when argument == "escape":
                Input.tapped = KeyCode.Escape;
                // The key stays tapped for exactly one frame, so code that polls it sees a single
                // press.
                Engine.Frame();
                Input.tapped = KeyCode.None;
                break;
            case "wait":
                Wait(float.Parse(argument));
                return;
            case "hit":
                Hit(argument);
                break;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("commands: click NAME, key escape, wait SECONDS, hit Coin|Finish|Ground, show");
                return;
        }
        Wait(2);
    }

    static void Wait(float seconds)
    {
        // Runs seconds times 60 frames, for example 45 for wait 0.75, and stops early once the
        // game quits.
        for (int frame = 0; frame < seconds * 60 && !Application.hasQuit; frame++)
        {
            Engine.Frame();
        }
    }

    // On screen: active, in no panel faded out, and within 500 of the screen's centre.
    static bool OnScreen(GameObject o)
    {
        float x = 0;
        // Adds up local x along the parent chain. Level13 sits at -250 on LevelScreen2, which is
        // at 1000, so it is at 750 and off screen until the scroll view moves to -1000.
        for (var t = o.transform; t != null; t = t.parent)
        {
            x += t.localPosition.x;
            if (t.GetComponent<UIPanel>()?.alpha == 0)
            {
                return false;
            }
        }
        return o.activeInHierarchy && Math.Abs(x) < 500;
    }

    static void Click(string name)
    {
        // Replay and Menu exist on several panels, so the name alone is not enough: the first
        // match that is on screen and has a UIButton wins.
        var button = Engine.Objects().Where(o => o.name == name && OnScreen(o)).Select(o => o.GetComponent<UIButton>()).FirstOrDefault(b => b != null);
        if (button == null)
        {
            Console.WriteLine("no button " + name + " on screen");
            return;
        }
        UIButton.current = button;
        button.onClick();
        UIButton.current = null;
    }

    static void Hit(string tag)
    {
        var bike = Engine.Objects().FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<BikeController>() != null);
        // Takes the first active match in tree order. BikeController deactivates a collected coin,
        // so the next hit finds the next coin.
        var other = Engine.Objects().FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        if (bike == null || other == null)
        {
            Console.WriteLine("no " + tag + " for the bike to hit");
            return;
        }
        bike.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    static void Show()
    {
        var shown = Engine.Objects().Where(OnScreen).ToList();
        Console.WriteLine("scene: " + Application.loadedLevelName);
        Console.WriteLine("panels: " + string.Join(" ", shown.Where(o => o.GetComponent<UIPanel>() != null).Select(o => o.name)));
        Console.WriteLine("labels: " + string.Join(", ", shown.Select(o => o.GetComponent<UILabel>()).Where(l => l != null).Select(l => l.name + " " + l.text)));
        Console.WriteLine("loading: " + UIManager.instance.loadingSlider.value);
        // Level names are included because DataManager stores each level's best stars under its
        // name.
        var keys = new[] { "LevelCompleted", "SOUND" }.Concat(Scenes.all);
        Console.WriteLine("saved: " + string.Join(" ", keys.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetString(k))));
    }
}
