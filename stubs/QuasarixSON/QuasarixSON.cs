// Stand-in for the QuasarixSON library: a key/value text format with nested messages and lists.
using System.Collections.Generic;

public static class QuasarixSON
{
    public static Dictionary<string, string> Parse(string data)
    {
        throw new System.NotImplementedException();
    }

    public static List<string> ParseArray(string data)
    {
        throw new System.NotImplementedException();
    }

    public static string Serialize(Dictionary<string, string> message)
    {
        throw new System.NotImplementedException();
    }

    public static string SerializeArray(List<string> list)
    {
        throw new System.NotImplementedException();
    }

    public static string Encapsulate(string data)
    {
        throw new System.NotImplementedException();
    }
}
