// The start of the game on the stand-in engine. It does what the engine does for the start scene
// and no more: it builds the scene's objects (ROOT with UIRoot, its anchors with UIAnchor, the UI
// camera, the object carrying MainClient and GameExtendComponent), runs the frame loop in real
// time, and between frames takes input lines:
//   click PATH        a touch on the object at scene PATH (OnPress/OnClick through UICamera)
//   type PATH TEXT    types TEXT into the UIInput at PATH and submits it
//   drag PATH DX DY   a touch on the object at PATH that moves DX, DY pixels (OnDrag) before it lifts
//   key NAME          presses a key (escape) for one frame
//   wait SECONDS      lets frames run
//   screen            prints the active objects under ROOT: path, label text, sprite name, input text
//   quit
// Usage: Host [settings] [--prefs FILE] [--server DIR]   (--server also starts the game server
// stand-in on DIR, on the ports that the settings name). A settings line "HttpProxy URL" sends
// every HTTP request of the game through URL; the other lines are the Android activity's answers.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Host
{
    private static readonly string[] ANCHORS =
    {
        "Anchor_Center", "Anchor_Top", "Anchor_Bottom", "Anchor_Left", "Anchor_Right",
        "Anchor_TopLeft", "Anchor_TopRight", "Anchor_BottomLeft", "Anchor_BottomRight"
    };

    public static int Main(string[] args)
    {
        string settings = Path.Combine(AppContext.BaseDirectory, "settings.txt");
        string prefs = "PlayerPrefs.txt";
        string serverDir = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length)
                prefs = args[++i];
            else if (args[i] == "--server" && i + 1 < args.Length)
                serverDir = args[++i];
            else
                settings = args[i];
        }
        Console.OutputEncoding = Encoding.UTF8;
        GameServer.Server server = null;
        if (serverDir != null)
        {
            server = new GameServer.Server();
            server.Start(serverDir, 8080, 9933);
        }
        AndroidJavaObject.LoadSettings(settings);
        foreach (string line in File.ReadAllLines(settings))
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "HttpProxy")
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(words[1]);
        }
        PlayerPrefs.FilePath = Path.GetFullPath(prefs);
        EngineLoop.SceneBuilder = BuildScene;
        BuildScene();

        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double next = 0;
        double waitUntil = 0;
        while (!Application.isQuitting)
        {
            double now = clock.Elapsed.TotalSeconds;
            if (now < next)
            {
                Thread.Sleep(TimeSpan.FromSeconds(next - now));
                continue;
            }
            next += Time.fixedDeltaTime;
            // A line is taken in as the player's input of one frame.
            string command = null;
            if (now >= waitUntil && !lines.TryTake(out command) && lines.IsCompleted)
                break;
            double wait = 0;
            EngineLoop.RunFrame(command == null ? null : (Action)(() => wait = Run(command.Trim())));
            if (command != null)
                waitUntil = now + wait;
        }
        EngineLoop.Quit();
        if (server != null)
            server.Stop();
        return 0;
    }

    /// <summary>What the start scene holds.</summary>
    public static void BuildScene()
    {
        GameObject root = new GameObject("ROOT");
        root.AddComponent<UIRoot>();
        GameObject cam = new GameObject("Camera");
        cam.transform.parent = root.transform;
        Camera.main = cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        foreach (string name in ANCHORS)
        {
            GameObject anchor = new GameObject(name);
            anchor.transform.parent = root.transform;
            anchor.AddComponent<UIAnchor>();
        }
        GameObject main = new GameObject(AndroidJavaObject.CallbackObject);
        main.AddComponent<MainClient>();
        main.AddComponent<GameExtendComponent>();
    }

    /// <summary>Runs one input line; returns the seconds to let frames run before the next.</summary>
    private static double Run(string line)
    {
        if (line.Length == 0 || line.StartsWith("#"))
            return 0;
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = parts[0].ToLowerInvariant();
        switch (verb)
        {
            case "click":
            {
                // The rest of the line is the path: a name may hold spaces.
                string path = line.Substring(parts[0].Length).Trim();
                GameObject go = Find(path);
                if (go == null)
                    Console.WriteLine("> no active object " + path);
                else if (!UICamera.Click(go))
                    Console.WriteLine("> " + path + " takes no touch");
                return 0;
            }
            case "type":
            {
                GameObject go = parts.Length > 1 ? Find(parts[1]) : null;
                UIInput input = go == null ? null : go.GetComponent<UIInput>();
                if (input == null)
                    Console.WriteLine("> no active input " + (parts.Length > 1 ? parts[1] : ""));
                else
                {
                    input.text = "";
                    if (!UICamera.Input(go, (parts.Length > 2 ? parts[2] : "") + "\n"))
                        Console.WriteLine("> " + parts[1] + " takes no touch");
                }
                return 0;
            }
            case "drag":
            {
                GameObject go = parts.Length > 1 ? Find(parts[1]) : null;
                string[] d = parts.Length > 2 ? parts[2].Split(' ') : new string[0];
                float x, y;
                if (go == null || d.Length != 2 || !float.TryParse(d[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
                    || !float.TryParse(d[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
                    Console.WriteLine("> drag PATH DX DY: an active object and the pixels it moves");
                else if (!UICamera.Drag(go, new Vector2(x, y)))
                    Console.WriteLine("> " + parts[1] + " takes no touch");
                return 0;
            }
            case "key":
                if (parts.Length > 1 && parts[1].ToLowerInvariant() == "escape")
                    Input.PressKey(KeyCode.Escape);
                else
                    Console.WriteLine("> keys: escape");
                return 0;
            case "wait":
            {
                double seconds;
                if (parts.Length > 1 && double.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                    return seconds;
                Console.WriteLine("> wait SECONDS");
                return 0;
            }
            case "screen":
                Console.Write(Screen());
                return 0;
            case "quit":
                Application.Quit();
                return 0;
            default:
                Console.WriteLine("> commands: click PATH, type PATH TEXT, drag PATH DX DY, key escape, wait SECONDS, screen, quit");
                return 0;
        }
    }

    /// <summary>The active objects under ROOT, with what they show.</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        GameObject root = GameObject.Find("ROOT");
        if (root != null)
            Print(root.transform, "ROOT", sb);
        return sb.ToString();
    }

    private static void Print(Transform t, string path, StringBuilder sb)
    {
        // Screens hide by moving far off the 800x480 screen, or by being made inactive.
        Vector3 pos = t.position;
        if (!t.gameObject.activeInHierarchy || Mathf.Abs(pos.x) > 5000 || Mathf.Abs(pos.y) > 5000)
            return;
        StringBuilder line = new StringBuilder();
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        UIInput input = t.GetComponent<UIInput>();
        UICheckbox check = t.GetComponent<UICheckbox>();
        Collider collider = t.GetComponent<Collider>();
        if (label != null && label.enabled && label.text.Length > 0)
            line.Append("  \"" + label.text.Replace("\n", "\\n") + "\"");
        if (sprite != null && sprite.enabled && sprite.spriteName.Length > 0)
            line.Append("  [" + sprite.spriteName + "]");
        if (input != null)
            line.Append("  input=\"" + input.text + "\"");
        if (check != null)
            line.Append(check.isChecked ? "  (x)" : "  ( )");
        if (collider != null && collider.enabled)
            line.Append("  *");
        if (line.Length > 0)
            sb.Append(path).Append(line).Append('\n');
        foreach (Transform child in t)
            Print(child, path + "/" + Name(child), sb);
    }

    // A child's name in a path; the second and later children of one name get "#2", "#3"...
    private static string Name(Transform child)
    {
        int n = 0;
        foreach (Transform sibling in child.parent)
        {
            if (sibling.name == child.name)
                n++;
            if (sibling == child)
                break;
        }
        return n > 1 ? child.name + "#" + n : child.name;
    }

    /// <summary>The active object at a scene path, as the screen prints it.</summary>
    public static GameObject Find(string path)
    {
        GameObject root = GameObject.Find("ROOT");
        string[] parts = path.Split('/');
        if (root == null || parts[0] != "ROOT")
            return GameObject.Find(path);
        Transform t = root.transform;
        for (int i = 1; i < parts.Length && t != null; i++)
        {
            Transform next = null;
            foreach (Transform child in t)
            {
                if (Name(child) == parts[i])
                    next = child;
            }
            t = next;
        }
        return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
    }
}
