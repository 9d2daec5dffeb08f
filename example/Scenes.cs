// The editor's part: builds each scene's objects and wires the scripts' fields by name.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The position gets z 0 and the scale is size on each axis, which Physics reads as the full
    /// box, so size 8 spans 4 either side. The constructor has already registered the object with
    /// Player.
    /// </summary>
    public static GameObject Box(string name, float x, float y, float size, params Type[] components)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.transform.localScale = new Vector3(size, size, size);
        foreach (var type in components) g.AddComponent(type);
        return g;
    }

    /// <summary>
    /// fields alternates public field names and values. The type is looked up by name in the
    /// assembly that holds piggy, and an unknown type or field name throws.
    /// </summary>
    public static MonoBehaviour Script(GameObject g, string type, params object[] fields)
    {
        var script = (MonoBehaviour)g.AddComponent(typeof(piggy).Assembly.GetType(type));
        for (int i = 0; i < fields.Length; i += 2) script.GetType().GetField((string)fields[i]).SetValue(script, fields[i + 1]);
        return script;
    }

    /// <summary>
    /// Throws when no object has the name; destroyed objects are out of Player.objects, so they
    /// can't be found.
    /// </summary>
    public static GameObject Find(string name) { return Player.objects.First(o => o.name == name); }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static Texture2D Texture(string name) { return new Texture2D { name = name }; }

    static void MainCamera(float x, float y, float z)
    {
        Box("camera", x, y, 1, typeof(Camera)).transform.position = new Vector3(x, y, z);
    }

    public static void Menu()
    {
        Player.Clear();
        MainCamera(0, 0, -10);
        for (int i = 0; i < 13; i++)
        {
            // Level numbers 08 to 20, five buttons a row spaced 120 apart from x -240, with rows
            // 100 lower from y 150: i = 7 is level15 at (0, 50).
            string n = (8 + i).ToString("00");
            var button = Box("level" + n, -240 + i % 5 * 120, 150 - i / 5 * 100, 40, typeof(Collider), typeof(AudioSource));
            // The lock has no Collider, so the pointer's raycast hits the button under it.
            var lockObject = Box("Level" + n + "Lock", button.transform.position.x, button.transform.position.y, 40);
            Script(button, "Level" + n + "Button", "Level" + n + "Lock", lockObject, "myClip", Clip("hover"));
        }
        Script(Box("reset", 0, -200, 40, typeof(Collider), typeof(AudioSource)), "resetButton", "myClip", Clip("hover"));
        Script(Box("subscribe", -150, -250, 40, typeof(Collider), typeof(AudioSource)), "subscribe", "myClip", Clip("hover"));
        Script(Box("veltedor_com", 150, -250, 40, typeof(Collider), typeof(AudioSource)), "veltedor_com", "myClip", Clip("hover"));
        Script(Box("title", 0, 250, 1, typeof(GUIText)), "showLevel", "levelNumber", 8f);
    }

    // script is "shootBall" or "SlingshotController".
    public static void Level(string script)
    {
        Player.Clear();
        MainCamera(-220, 85, 200);
        var ball = Box("ball", 20, -20, 8, typeof(Collider), typeof(AudioSource));
        ball.tag = "ball";
        // Taken out of Player.objects so it neither falls nor collides; it lives on only as a
        // field value, which Instantiate can copy with its Rigidbody.
        var dummyRock = Box("dummyRock", 0, 0, 8, typeof(Collider), typeof(Rigidbody));
        Player.objects.Remove(dummyRock);
        Script(ball, script, "ball", ball, "ball2", Box("ball2", 20, -20, 8), "dummyRock", dummyRock,
            "myMaterial", new PhysicMaterial { name = "bouncy" }, "rubberBandSound", Clip("rubberBand"), "launch", Clip("launch"),
            "slingtie1", Box("slingtie1", 25, -20, 1), "slingtie2", Box("slingtie2", 15, -20, 1),
            "slingjoin", Box("slingjoin", 22, -20, 1), "slingjoin2", Box("slingjoin2", 18, -20, 1), "elasticTexture", Texture("elastic"));
        Script(Box("pig", -215, 68, 12, typeof(Collider), typeof(Renderer)), "piggy", "hurtPigImage", Texture("hurtPig"));
        // The puff is kept out of the scene the same way.
        var whitePuff = Box("whitePuff", 0, 0, 10, typeof(Renderer));
        Player.objects.Remove(whitePuff);
        Script(Box("target", -140, 93, 12, typeof(Collider), typeof(Renderer)), "puff", "whitePuff", whitePuff, "sound", Clip("crash"));
        Script(new GameObject("score"), "score");
        Script(new GameObject("wall"), "stackUp");
        Script(new GameObject("voice"), "sillyVoice", "sound", Clip("silly"));
        Script(Box("flag", -100, 120, 10, typeof(Renderer)), "swapAnimator", "frames", new[] { Texture("flag0"), Texture("flag1"), Texture("flag2") });
        Script(Box("limit", 60, 0, 1), "xBallLimit");
    }

    // The player's part: the pointer over a world point, held or not, for the next frame.
    public static void Pointer(Vector3 world, bool held)
    {
        // With the level camera at (-220, 85, 200) and a 640 by 600 screen, the ball at (20, -20,
        // 0) maps to screen (560, 195, -200), and ScreenPointToRay maps that back to x 20, y -20.
        // A main camera must exist.
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        Input.mouseHeld = held;
    }
}
