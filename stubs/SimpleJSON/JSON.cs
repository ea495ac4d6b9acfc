// Stand-in for the SimpleJSON library (BWS.Util): JSON nodes, parsing and writing.
namespace BWS.Util
{
    public class JSONNode
    {
        public JSONNode this[string key] { get { throw new System.NotImplementedException(); } set { } }
        public JSONNode this[int index] { get { throw new System.NotImplementedException(); } }
        public string Value { get { throw new System.NotImplementedException(); } }
        public int Count { get { throw new System.NotImplementedException(); } }
        public JSONArray AsArray { get { throw new System.NotImplementedException(); } }

        public void Add(string key, JSONNode item)
        {
        }

        public static implicit operator JSONNode(int n)
        {
            throw new System.NotImplementedException();
        }

        public static implicit operator float(JSONNode d)
        {
            throw new System.NotImplementedException();
        }
    }

    public class JSONObject : JSONNode
    {
    }

    public class JSONArray : JSONNode
    {
    }

    public class JSONNumber : JSONNode
    {
        public JSONNumber(double value)
        {
        }
    }

    public class JSONString : JSONNode
    {
        public JSONString(string value)
        {
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            throw new System.NotImplementedException();
        }
    }
}
