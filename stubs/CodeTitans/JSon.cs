// Stand-in for the CodeTitans JSON reader (namespace CodeTitans.JSon): the members the game calls,
// handing the parsing on to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace CodeTitans.JSon
{
    public interface IJSonObject
    {
        IJSonObject this[string name] { get; }
        int Int32Value { get; }
        long Int64Value { get; }
        double DoubleValue { get; }
        string StringValue { get; }
        bool BooleanValue { get; }
        bool IsNull { get; }
        IEnumerable<IJSonObject> ArrayItems { get; }
        int Count { get; }
        bool Contains(string name);
    }

    public class JSonReader
    {
        public IJSonObject ReadAsJSonObject(string input)
        {
            using (JsonDocument doc = JsonDocument.Parse(input))
                return new JSonElement(doc.RootElement.Clone());
        }
    }

    internal sealed class JSonElement : IJSonObject
    {
        private readonly JsonElement m_cElement;

        public JSonElement(JsonElement element)
        {
            m_cElement = element;
        }

        public IJSonObject this[string name]
        {
            get
            {
                JsonElement child;
                if (m_cElement.ValueKind != JsonValueKind.Object || !m_cElement.TryGetProperty(name, out child))
                    throw new KeyNotFoundException("JSON: no member " + name);
                return new JSonElement(child);
            }
        }

        public bool Contains(string name)
        {
            JsonElement child;
            return m_cElement.ValueKind == JsonValueKind.Object && m_cElement.TryGetProperty(name, out child);
        }

        public int Int32Value { get { return (int)Int64Value; } }

        public long Int64Value
        {
            get
            {
                if (m_cElement.ValueKind == JsonValueKind.String)
                    return long.Parse(m_cElement.GetString(), CultureInfo.InvariantCulture);
                return (long)m_cElement.GetDouble();
            }
        }

        public double DoubleValue
        {
            get
            {
                if (m_cElement.ValueKind == JsonValueKind.String)
                    return double.Parse(m_cElement.GetString(), CultureInfo.InvariantCulture);
                return m_cElement.GetDouble();
            }
        }

        public string StringValue
        {
            get
            {
                switch (m_cElement.ValueKind)
                {
                    case JsonValueKind.String: return m_cElement.GetString();
                    case JsonValueKind.Null: return null;
                    default: return m_cElement.GetRawText();
                }
            }
        }

        public bool BooleanValue
        {
            get
            {
                switch (m_cElement.ValueKind)
                {
                    case JsonValueKind.True: return true;
                    case JsonValueKind.False: return false;
                    case JsonValueKind.Number: return m_cElement.GetDouble() != 0;
                    default: return bool.Parse(m_cElement.GetString());
                }
            }
        }

        public bool IsNull { get { return m_cElement.ValueKind == JsonValueKind.Null; } }

        public IEnumerable<IJSonObject> ArrayItems
        {
            get
            {
                List<IJSonObject> items = new List<IJSonObject>();
                foreach (JsonElement e in m_cElement.EnumerateArray())
                    items.Add(new JSonElement(e));
                return items;
            }
        }

        public int Count
        {
            get { return m_cElement.ValueKind == JsonValueKind.Array ? m_cElement.GetArrayLength() : 0; }
        }
    }
}
