// Stand-in for the Unity engine: Resources and assets. A view is a text file `path.prefab` (one line
// per object: its path below the root, "." for the root, then its component type names; a
// component written `Type(member=path)` has that member set to the resource at path, as a prefab
// holds a reference to an atlas or a font, or to the object at path in the view for a Transform
// (for another component, to that object's component when a line above has made it), or to a bool,
// number or string value (a sprite's name); several are parted by ";"); a table is `path.txt`.
// Missing art is a blank placeholder of the asked type.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static string s_strRoot;
        private static readonly Dictionary<string, Object> s_dicLoaded = new Dictionary<string, Object>();

        /// <summary>The resource folder; by default `Resources` beside the program.</summary>
        public static string RootPath
        {
            get { return s_strRoot ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
            set
            {
                s_strRoot = value;
                s_dicLoaded.Clear();
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset))
                return LoadText(path);
            if (typeof(Component).IsAssignableFrom(systemTypeInstance) || systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject))
            {
                GameObject view = LoadView(path);
                if (view == null)
                {
                    TextAsset text = systemTypeInstance == typeof(Object) ? LoadText(path) : null;
                    if (text != null)
                        return text;
                    view = Placeholder(path, systemTypeInstance);
                }
                if (typeof(Component).IsAssignableFrom(systemTypeInstance))
                    return view.GetComponent(systemTypeInstance);
                return view;
            }
            // art: a texture, a sound, a font
            string key = systemTypeInstance.Name + ":" + path;
            Object art;
            if (!s_dicLoaded.TryGetValue(key, out art))
            {
                art = (Object)Activator.CreateInstance(systemTypeInstance, true);
                art.name = Path.GetFileName(path);
                s_dicLoaded[key] = art;
            }
            return art;
        }

        public static void UnloadUnusedAssets()
        {
        }

        private static TextAsset LoadText(string path)
        {
            string file = Path.Combine(RootPath, path + ".txt");
            if (!File.Exists(file))
                return null;
            TextAsset t = new TextAsset(File.ReadAllText(file));
            t.name = Path.GetFileName(path);
            return t;
        }

        private static GameObject LoadView(string path)
        {
            Object cached;
            if (s_dicLoaded.TryGetValue("view:" + path, out cached))
                return (GameObject)cached;
            string file = Path.Combine(RootPath, path + ".prefab");
            if (!File.Exists(file))
                return null;
            GameObject root = new GameObject(Path.GetFileName(path), false);
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                // The path ends at a tab or at two spaces: an object's name may hold one space.
                int end = line.IndexOf('\t') >= 0 ? line.IndexOf('\t') : (line.IndexOf("  ") >= 0 ? line.IndexOf("  ") : line.Length);
                string name = line.Substring(0, end);
                string[] parts = line.Substring(end).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                GameObject go = name == "." ? root : MakePath(root, name);
                for (int i = 0; i < parts.Length; i++)
                {
                    string type = parts[i], reference = null;
                    int open = type.IndexOf('(');
                    if (open > 0 && type.EndsWith(")"))
                    {
                        reference = type.Substring(open + 1, type.Length - open - 2);
                        type = type.Substring(0, open);
                    }
                    Component c = go.GetComponent(type) ?? go.AddComponent(type);
                    if (c == null)
                        throw new InvalidDataException(file + ": no component type " + type);
                    if (reference != null)
                        foreach (string one in reference.Split(';'))
                            SetReference(c, one, file, root);
                }
            }
            s_dicLoaded["view:" + path] = root;
            return root;
        }

        // "member=path": the component's member takes the resource at path, or the object at path in
        // the view for a Transform (its component for another component type, once made);
        // "member=value" sets a string, bool, int or float as a prefab holds it.
        private static void SetReference(Component c, string reference, string file, GameObject root)
        {
            int eq = reference.IndexOf('=');
            string member = eq < 0 ? "" : reference.Substring(0, eq), path = reference.Substring(eq + 1);
            System.Reflection.FieldInfo field = c.GetType().GetField(member);
            System.Reflection.PropertyInfo property = field == null ? c.GetType().GetProperty(member) : null;
            Type type = field != null ? field.FieldType : (property != null ? property.PropertyType : null);
            if (type == null)
                throw new InvalidDataException(file + ": " + c.GetType().Name + " has no member " + member);
            object value;
            if (type == typeof(string))
                value = path;
            else if (type == typeof(bool) || type == typeof(int) || type == typeof(float))
                value = Convert.ChangeType(path, type, System.Globalization.CultureInfo.InvariantCulture);
            else if (type == typeof(Transform))
                value = path == "." ? root.transform : MakePath(root, path).transform;
            else if (typeof(Component).IsAssignableFrom(type) && root.transform.Find(path) != null)
                value = root.transform.Find(path).GetComponent(type);
            else
                value = Load(path, type);
            if (field != null)
                field.SetValue(c, value);
            else
                property.SetValue(c, value);
        }

        private static GameObject MakePath(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    GameObject child = new GameObject(part, false);
                    child.transform.m_cParent = t;
                    t.m_listChildren.Add(child.transform);
                    next = child.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        private static GameObject Placeholder(string path, Type type)
        {
            string key = "blank:" + type.Name + ":" + path;
            Object cached;
            if (s_dicLoaded.TryGetValue(key, out cached))
                return (GameObject)cached;
            GameObject blank = new GameObject(Path.GetFileName(path), false);
            if (typeof(Component).IsAssignableFrom(type) && type != typeof(Transform))
                blank.AddComponent(type);
            s_dicLoaded[key] = blank;
            return blank;
        }
    }

    public class TextAsset : Object
    {
        private readonly string m_strText;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_strText = text;
        }

        public string text
        {
            get { return m_strText; }
        }

        public byte[] bytes
        {
            get { return System.Text.Encoding.UTF8.GetBytes(m_strText); }
        }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AssetBundle : Object
    {
        public Object[] LoadAll()
        {
            return new Object[0];
        }

        public Object Load(string name)
        {
            return Resources.Load(name);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    /// <summary>No download happens: a request is done at once, with an error and no content.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            this.url = url;
        }

        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public string error { get { return "no network in the engine stand-in"; } }
        public string text { get { return ""; } }
        public byte[] bytes { get { return new byte[0]; } }
        public AssetBundle assetBundle { get { return null; } }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public void Dispose()
        {
        }
    }

    public static class Caching
    {
        public static bool ready { get { return true; } }
    }
}
