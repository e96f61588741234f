// Stand-in for the Unity engine: time, the screen, input, the application, logging, PlayerPrefs,
// cameras, colliders and audio. Nothing here needs a device.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        private static float s_fTime;
        private static int s_iFrame;

        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// deltaTime is always fixedDeltaTime here and ignores timeScale; in Unity it is the
        /// measured, scaled frame time.
        /// </summary>
        public static float deltaTime { get { return fixedDeltaTime; } }
        public static float timeScale { get; set; } = 1f;
        public static float time { get { return s_fTime; } }
        /// <summary>
        /// This is the simulated time; in Unity it is real elapsed time, unaffected by timeScale.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_fTime; } }
        public static int frameCount { get { return s_iFrame; } }

        internal static void Advance()
        {
            s_fTime += fixedDeltaTime;
            s_iFrame++;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 800 by 480; Unity reports the actual screen.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Menu = 319
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_setDown = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition { get; set; }

        /// <summary>Keys pressed for the coming frame; the Host presses them.</summary>
        public static void PressKey(KeyCode key)
        {
            s_setDown.Add(key);
        }

        internal static void EndFrame()
        {
            s_setDown.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_setDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            // GetKey is true only in the frame a key is pressed, unlike Unity, where it stays true
            // while the key is held.
            return s_setDown.Contains(key);
        }
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }
        public static int loadedLevel { get; private set; }
        public static bool isQuitting { get; private set; }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void Quit()
        {
            isQuitting = true;
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        /// <summary>The scene is built again at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            EngineLoop.QueueLoadLevel();
        }

        /// <summary>
        /// Loading by name does nothing here; in Unity it loads that scene.
        /// </summary>
        public static void LoadLevel(string name)
        {
        }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; standard output unless the Host or a test says otherwise.</summary>
        public static TextWriter Writer = Console.Out;

        public static void Log(object message)
        {
            lock (Writer)
                Writer.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Log("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Log("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Log("Exception: " + exception);
        }
    }

    /// <summary>Kept in memory and written to the file that the Host names on Save.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> s_dicValues = new Dictionary<string, string>();
        private static string s_strFile;

        public static string FilePath
        {
            get { return s_strFile; }
            set
            {
                s_strFile = value;
                s_dicValues.Clear();
                if (value != null && File.Exists(value))
                {
                    foreach (string line in File.ReadAllLines(value))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0)
                            s_dicValues[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
                    }
                }
            }
        }

        public static bool HasKey(string key) { return s_dicValues.ContainsKey(key); }
        public static void DeleteKey(string key) { s_dicValues.Remove(key); }
        public static void SetInt(string key, int value) { s_dicValues[key] = value.ToString(); }
        public static void SetString(string key, string value) { s_dicValues[key] = value ?? ""; }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            int i;
            return s_dicValues.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return s_dicValues.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void Save()
        {
            if (s_strFile == null)
                return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in s_dicValues)
                lines.Add(kv.Key + "\t" + kv.Value.Replace("\n", "\\n"));
            File.WriteAllLines(s_strFile, lines);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; set; }

        public Color backgroundColor { get; set; }
        public float orthographicSize { get; set; } = 1f;
        public bool orthographic { get; set; } = true;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The position is returned unchanged, unlike Unity, which converts it through the
            // camera's projection.
            return position;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; }
        public Vector3 center { get; set; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        private bool m_bPlaying;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float time { get; set; }
        public bool isPlaying { get { return m_bPlaying; } }

        public void Play()
        {
            m_bPlaying = clip != null;
        }

        public void Stop()
        {
            m_bPlaying = false;
        }

        public void Pause()
        {
            m_bPlaying = false;
        }

        /// <summary>
        /// Nothing is played, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
