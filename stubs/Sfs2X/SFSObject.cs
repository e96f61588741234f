// Stand-in for the SmartFox 2X client API: SFSObject and SFSArray, typed maps and lists kept as plain
// .NET values and carried on the wire as plain JSON (a ByteArray travels as a base64 string).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        bool ContainsKey(string key);
        string[] GetKeys();
        int Size();
        string ToJson();

        int GetInt(string key);
        long GetLong(string key);
        short GetShort(string key);
        float GetFloat(string key);
        double GetDouble(string key);
        bool GetBool(string key);
        string GetUtfString(string key);
        int[] GetIntArray(string key);
        long[] GetLongArray(string key);
        string[] GetUtfStringArray(string key);
        bool[] GetBoolArray(string key);
        ISFSArray GetSFSArray(string key);
        ISFSObject GetSFSObject(string key);
        ByteArray GetByteArray(string key);

        void PutInt(string key, int value);
        void PutLong(string key, long value);
        void PutShort(string key, short value);
        void PutFloat(string key, float value);
        void PutDouble(string key, double value);
        void PutBool(string key, bool value);
        void PutUtfString(string key, string value);
        void PutIntArray(string key, int[] value);
        void PutLongArray(string key, long[] value);
        void PutUtfStringArray(string key, string[] value);
        void PutBoolArray(string key, bool[] value);
        void PutSFSArray(string key, ISFSArray value);
        void PutSFSObject(string key, ISFSObject value);
        void PutByteArray(string key, ByteArray value);
    }

    public interface ISFSArray
    {
        int Count { get; }
        int Size();
        string ToJson();
        ISFSObject GetSFSObject(int index);
        ISFSArray GetSFSArray(int index);
        int GetInt(int index);
        long GetLong(int index);
        bool GetBool(int index);
        string GetUtfString(int index);
        void AddSFSObject(ISFSObject value);
        void AddSFSArray(ISFSArray value);
        void AddInt(int value);
        void AddLong(long value);
        void AddBool(bool value);
        void AddUtfString(string value);
    }

    public class SFSObject : ISFSObject
    {
        private readonly OrderedDictionary<string, object> map = new OrderedDictionary<string, object>();

        public SFSObject() { }
        public static SFSObject NewInstance() { return new SFSObject(); }

        /// <summary>Reads a JSON object (the wire form) into an SFSObject.</summary>
        public static SFSObject NewFromJsonData(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return (SFSObject)Json.Read(doc.RootElement);
        }

        public string ToJson() { return Json.Write(this); }
        public override string ToString() { return ToJson(); }

        internal object Raw(string key) { object v; return key != null && map.TryGetValue(key, out v) ? v : null; }
        internal void Set(string key, object value) { map[key] = value; }
        internal IEnumerable<KeyValuePair<string, object>> Entries { get { return map; } }

        public bool ContainsKey(string key) { return key != null && map.ContainsKey(key); }
        public string[] GetKeys() { return new List<string>(map.Keys).ToArray(); }
        public int Size() { return map.Count; }
        public void RemoveElement(string key) { map.Remove(key); }

        public int GetInt(string key) { return (int)Conv.ToLong(Raw(key)); }
        public long GetLong(string key) { return Conv.ToLong(Raw(key)); }
        public short GetShort(string key) { return (short)Conv.ToLong(Raw(key)); }
        public float GetFloat(string key) { return (float)Conv.ToDouble(Raw(key)); }
        public double GetDouble(string key) { return Conv.ToDouble(Raw(key)); }
        public bool GetBool(string key) { return Conv.ToBool(Raw(key)); }
        public string GetUtfString(string key) { return Conv.ToStr(Raw(key)); }
        public int[] GetIntArray(string key) { return Conv.ToArray(Raw(key), v => (int)Conv.ToLong(v)); }
        public long[] GetLongArray(string key) { return Conv.ToArray(Raw(key), Conv.ToLong); }
        public string[] GetUtfStringArray(string key) { return Conv.ToArray(Raw(key), Conv.ToStr); }
        public bool[] GetBoolArray(string key) { return Conv.ToArray(Raw(key), Conv.ToBool); }
        public ISFSArray GetSFSArray(string key) { return Raw(key) as ISFSArray; }
        public ISFSObject GetSFSObject(string key) { return Raw(key) as ISFSObject; }

        /// <summary>A base64 string read from the wire is decoded once; later calls return the same ByteArray.</summary>
        public ByteArray GetByteArray(string key)
        {
            object v = Raw(key);
            if (v is string s) { ByteArray b = new ByteArray(Convert.FromBase64String(s)); map[key] = b; return b; }
            if (v is byte[] bytes) return new ByteArray(bytes);
            return v as ByteArray;
        }

        public void PutInt(string key, int value) { map[key] = value; }
        public void PutLong(string key, long value) { map[key] = value; }
        public void PutShort(string key, short value) { map[key] = value; }
        public void PutFloat(string key, float value) { map[key] = value; }
        public void PutDouble(string key, double value) { map[key] = value; }
        public void PutBool(string key, bool value) { map[key] = value; }
        public void PutUtfString(string key, string value) { map[key] = value; }
        public void PutIntArray(string key, int[] value) { map[key] = value; }
        public void PutLongArray(string key, long[] value) { map[key] = value; }
        public void PutUtfStringArray(string key, string[] value) { map[key] = value; }
        public void PutBoolArray(string key, bool[] value) { map[key] = value; }
        public void PutSFSArray(string key, ISFSArray value) { map[key] = value; }
        public void PutSFSObject(string key, ISFSObject value) { map[key] = value; }
        public void PutByteArray(string key, ByteArray value) { map[key] = value; }
    }

    public class SFSArray : ISFSArray, System.Collections.IEnumerable
    {
        private readonly List<object> items = new List<object>();

        public SFSArray() { }
        public static SFSArray NewInstance() { return new SFSArray(); }

        public string ToJson() { return Json.Write(this); }
        public override string ToString() { return ToJson(); }
        internal List<object> Items { get { return items; } }

        public int Count { get { return items.Count; } }
        public int Size() { return items.Count; }
        /// <summary>The elements in order, as foreach over the array gives them.</summary>
        public System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public ISFSObject GetSFSObject(int index) { return items[index] as ISFSObject; }
        public ISFSArray GetSFSArray(int index) { return items[index] as ISFSArray; }
        public int GetInt(int index) { return (int)Conv.ToLong(items[index]); }
        public long GetLong(int index) { return Conv.ToLong(items[index]); }
        public bool GetBool(int index) { return Conv.ToBool(items[index]); }
        public string GetUtfString(int index) { return Conv.ToStr(items[index]); }
        public void AddSFSObject(ISFSObject value) { items.Add(value); }
        public void AddSFSArray(ISFSArray value) { items.Add(value); }
        public void AddInt(int value) { items.Add(value); }
        public void AddLong(long value) { items.Add(value); }
        public void AddBool(bool value) { items.Add(value); }
        public void AddUtfString(string value) { items.Add(value); }
    }

    /// <summary>Conversions done by the typed getters on whatever is stored (a Put value or a JSON value).</summary>
    internal static class Conv
    {
        public static long ToLong(object v)
        {
            switch (v)
            {
                case null: return 0;
                case double d: return (long)d;
                case float f: return (long)f;
                case bool b: return b ? 1 : 0;
                case string s:
                    long l; if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
                    return (long)double.Parse(s, CultureInfo.InvariantCulture);
                default: return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            }
        }

        public static double ToDouble(object v)
        {
            switch (v)
            {
                case null: return 0;
                case float f: return double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                case bool b: return b ? 1 : 0;
                default: return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            }
        }

        public static bool ToBool(object v)
        {
            switch (v)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
                default: return ToDouble(v) != 0;
            }
        }

        public static string ToStr(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return s;
                case bool b: return b ? "true" : "false";
                case ByteArray ba: return Convert.ToBase64String(ba.Bytes);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        public static T[] ToArray<T>(object v, Func<object, T> conv)
        {
            if (v == null) return null;
            if (v is T[] same) return same;
            IEnumerable items = v is SFSArray arr ? arr.Items : v as IEnumerable;
            if (items == null || v is string) throw new InvalidCastException("SFSObject: value is not an array: " + v);
            List<T> list = new List<T>();
            foreach (object o in items) list.Add(conv(o));
            return list.ToArray();
        }
    }

    /// <summary>The wire form: plain JSON, numbers kept as long (integers) or double.</summary>
    internal static class Json
    {
        private static readonly JsonWriterOptions Options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    SFSObject o = new SFSObject();
                    foreach (JsonProperty p in e.EnumerateObject()) o.Set(p.Name, Read(p.Value));
                    return o;
                case JsonValueKind.Array:
                    SFSArray a = new SFSArray();
                    foreach (JsonElement x in e.EnumerateArray()) a.Items.Add(Read(x));
                    return a;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number:
                    long l; if (e.TryGetInt64(out l)) return l;
                    return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        /// <summary>
        /// SmartFox 2X packs SFSObject and SFSArray in its own typed binary format. This JSON text
        /// is what SmartFox.Send and the game server exchange here, so value types are lost on the
        /// way. For example, a PutShort or PutInt value comes back from NewFromJsonData as a long,
        /// and a float comes back as a double.
        /// </summary>
        public static string Write(object value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, Options)) Write(w, value);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static void Write(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); break;
                case bool b: w.WriteBooleanValue(b); break;
                case string s: w.WriteStringValue(s); break;
                case int i: w.WriteNumberValue(i); break;
                case long l: w.WriteNumberValue(l); break;
                case short sh: w.WriteNumberValue(sh); break;
                case byte by: w.WriteNumberValue(by); break;
                case float f: w.WriteNumberValue(f); break;
                case double d: w.WriteNumberValue(d); break;
                case ByteArray ba: w.WriteStringValue(Convert.ToBase64String(ba.Bytes)); break;
                case SFSObject o:
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, object> kv in o.Entries) { w.WritePropertyName(kv.Key); Write(w, kv.Value); }
                    w.WriteEndObject();
                    break;
                case SFSArray a:
                    w.WriteStartArray();
                    foreach (object x in a.Items) Write(w, x);
                    w.WriteEndArray();
                    break;
                case IEnumerable e:
                    w.WriteStartArray();
                    foreach (object x in e) Write(w, x);
                    w.WriteEndArray();
                    break;
                default: w.WriteStringValue(Convert.ToString(v, CultureInfo.InvariantCulture)); break;
            }
        }
    }
}
