// The start: does the Unity player's part for one scene, runs its frames with the pointer and keys
// given here, and prints what the scripts asked of the engine.
//   menu [level ...]             unlocks the given levels (8 to 20) in PlayerPrefs, then hovers and clicks every button
//   level <script> <x> <y>       drags the ball to (x, y) with shootBall or SlingshotController and lets go
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Index into Player.log of the next entry Run prints; it is not reset, which holds because
    /// each run builds one scene and Player.Clear empties the log before any frame.
    /// </summary>
    static int printed;
    /// <summary>
    /// Last shown entry of each kind, compared as whole text, so a label whose text changes, such
    /// as Points: 0 to Points: 300, prints again.
    /// </summary>
    static string lastLabel, lastPrint;

    static int Main(string[] args)
    {
        // Every argument after menu goes through int.Parse, so a word there throws
        // FormatException; level needs exactly three more arguments.
        if (args.Length >= 1 && args[0] == "menu") Menu(args.Skip(1).Select(int.Parse).ToArray());
        else if (args.Length == 4 && args[0] == "level") Level(args[1], Number(args[2]), Number(args[3]));
        else
        {
            Console.WriteLine("usage: menu [level ...] | level shootBall|SlingshotController <x> <y>");
            return 1;
        }
        return 0;
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    // Runs frames and prints the log entries they added; labels and prints only when they change.
    static void Run(float seconds)
    {
        // The frame count is seconds over the 0.02 s step, rounded and at least one: Run(0) runs
        // one frame, Run(0.5f) runs 25 and Run(1) runs 50.
        for (int n = Math.Max(1, (int)Math.Round(seconds / Player.step)); n > 0; n--)
        {
            Player.Frame();
            for (; printed < Player.log.Count; printed++)
            {
                string entry = Player.log[printed];
                if (entry.StartsWith("Label ")) { if (entry == lastLabel) continue; lastLabel = entry; }
                if (entry.StartsWith("print ")) { if (entry == lastPrint) continue; lastPrint = entry; }
                Console.WriteLine("[{0,6:F2}s] {1}", Time.time, entry);
            }
        }
    }

    static void Menu(int[] unlock)
    {
        // The level takes two digits, so 8 gives the key level08Unlocked; numbers outside 8 to 20
        // are stored, but no button is built for them.
        foreach (int n in unlock) PlayerPrefs.SetInt("level" + n.ToString("00") + "Unlocked", 1);
        Scenes.Menu();
        Run(0);
        // The buttons are the objects with a Collider: the thirteen level buttons plus reset,
        // subscribe and veltedor_com, since the title has none.
        var buttons = Player.objects.Where(o => o.collider).ToList();
        foreach (var b in buttons.Where(b => b.name.StartsWith("level")))
            Console.WriteLine("{0}: {1}", b.name, Scenes.Find("L" + b.name.Substring(1) + "Lock").activeInHierarchy ? "locked" : "unlocked");
        foreach (var b in buttons)
        {
            Console.WriteLine("-- {0}", b.name);
            Scenes.Pointer(b.transform.position, false);
            Run(0);
            Console.WriteLine("hover scale {0}", b.transform.localScale.x);
            // Held after a frame not held, so Input.Next makes GetMouseButtonDown true and the
            // frame sends OnMouseDown.
            Scenes.Pointer(b.transform.position, true);
            Run(0);
            Console.WriteLine("click at {0:F2}s", Time.time);
            Scenes.Pointer(b.transform.position, false);
            Run(0.5f);
            // World x 400 lies past every button, the rightmost spanning 220 to 260, so the
            // raycast finds nothing and the button gets OnMouseExit.
            Scenes.Pointer(new Vector3(400, 0, 0), false);
            Run(0);
            Console.WriteLine("left scale {0}", b.transform.localScale.x);
        }
        var title = Scenes.Find("title").GetComponent<GUIText>();
        Console.WriteLine("title \"{0}\" font {1} at screen height {2}", title.text, title.fontSize, Screen.height);
        // Screen.height is a plain field here, so one more frame shows whether the title's font
        // size follows the screen height.
        Screen.height = 500;
        Run(0);
        Console.WriteLine("title font {0} at screen height {1}", title.fontSize, Screen.height);
    }

    static void Level(string script, float x, float y)
    {
        Scenes.Level(script);
        Run(0);
        var ball = Scenes.Find("ball");
        var band = ball.GetComponent<LineRenderer>();
        var camera = Camera.main.transform;
        Scenes.Pointer(ball.transform.position, true);
        Run(0);
        var start = ball.transform.position;
        for (int i = 1; i <= 5; i++)
        {
            // Five equal steps toward (x, y): from (20, -20) to (45, -60), the first lands at (25,
            // -28).
            Scenes.Pointer(Vector3.Lerp(start, new Vector3(x, y, 0), i / 5f), true);
            Run(0);
        }
        Console.WriteLine("held at {0}, band {1}", ball.transform.position, string.Join(" ", band.positions));
        Scenes.Pointer(new Vector3(x, y, 0), false);
        Run(0);
        Console.WriteLine("let go, band {0}", string.Join(" ", band.positions));
        for (int second = 1; second <= 45; second++)
        {
            Run(1);
            Console.WriteLine("[{0,6:F2}s] ball {1} velocity {2}, camera {3}, points {4}, counter {5}, flag {6}",
                Time.time, ball.transform.position, ball.rigidbody ? ball.rigidbody.velocity.ToString() : "none",
                camera.position, score.points, counter.Counter, Scenes.Find("flag").renderer.material.mainTexture.name);
        }
        Console.WriteLine("pig texture {0}", Scenes.Find("pig").renderer.material.mainTexture?.name ?? "none");
        Console.WriteLine("wall cubes {0}", Player.objects.Count(o => o.name == "Cube"));
        // The key stays in Input.keys, so it counts as held on every frame of the next run.
        Input.keys.Add("right");
        Run(1);
        Console.WriteLine("right arrow held 1 s, camera {0}", camera.position);
    }
}
