// Stand-in for the SimpleJSON library (BWS.Util): JSON nodes over System.Text.Json, which parses and writes the text.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BWS.Util
{
    public class JSONNode
    {
        /// <summary>The System.Text.Json node; null for a missing key.</summary>
        protected JsonNode _node;

        internal JSONNode(JsonNode node)
        {
            _node = node;
        }

        public JSONNode this[string key]
        {
            get { return new JSONNode(_node[key]); }
            set { _node[key] = value._node; }
        }

        public JSONNode this[int index]
        {
            get { return new JSONNode(_node[index]); }
        }

        /// <summary>A string's text, a number's invariant text, "" for a missing key.</summary>
        public string Value
        {
            get
            {
                if (_node == null)
                    return "";
                return _node.GetValueKind() == JsonValueKind.String ? _node.GetValue<string>() : _node.ToJsonString();
            }
        }

        public int Count
        {
            get { return _node.AsArray().Count; }
        }

        public JSONArray AsArray
        {
            get { return new JSONArray(_node); }
        }

        /// <summary>Appends the item to an array; the key is not used.</summary>
        public void Add(string key, JSONNode item)
        {
            // Unlike SimpleJSON, where Add on an object stores the item under its key, this stub
            // always appends and throws when the node is not an array.
            _node.AsArray().Add(item._node);
        }

        public override string ToString()
        {
            return _node.ToJsonString();
        }

        public static implicit operator JSONNode(int n)
        {
            return new JSONNumber(n);
        }

        public static implicit operator float(JSONNode d)
        {
            // A missing key or non-numeric text throws here; SimpleJSON gives 0.
            return float.Parse(d.Value, CultureInfo.InvariantCulture);
        }
    }

    public class JSONObject : JSONNode
    {
        public JSONObject() : base(new JsonObject())
        {
        }
    }

    public class JSONArray : JSONNode
    {
        public JSONArray() : base(new JsonArray())
        {
        }

        internal JSONArray(JsonNode node) : base(node)
        {
        }
    }

    public class JSONNumber : JSONNode
    {
        public JSONNumber(double value) : base(JsonValue.Create(value))
        {
        }
    }

    public class JSONString : JSONNode
    {
        public JSONString(string value) : base(JsonValue.Create(value))
        {
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            return new JSONNode(JsonNode.Parse(json));
        }
    }
}
