// Stand-in for the QuasarixSON library: "key=value;" text whose values may hold nested messages and lists ('\' escapes the separators).
using System.Collections.Generic;
using System.Text;

public static class QuasarixSON
{
    private const string Special = "\\=;{}";

    public static Dictionary<string, string> Parse(string data)
    {
        if (data.StartsWith("{"))
            data = data.Substring(1, data.Length - 2);
        List<string> tokens = ParseArray(data);
        Dictionary<string, string> message = new Dictionary<string, string>();
        for (int i = 0; i + 1 < tokens.Count; i += 2)
            message[tokens[i]] = tokens[i + 1];
        return message;
    }

    /// <summary>Splits at each unescaped '=' or ';' (every item ends with one) and drops the escapes.</summary>
    public static List<string> ParseArray(string data)
    {
        List<string> items = new List<string>();
        StringBuilder item = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] == '\\')
                item.Append(data[++i]);
            else if (data[i] == '=' || data[i] == ';')
            {
                items.Add(item.ToString());
                item.Clear();
            }
            else
                item.Append(data[i]);
        }
        return items;
    }

    public static string Serialize(Dictionary<string, string> message)
    {
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<string, string> pair in message)
            text.Append(Escape(pair.Key)).Append('=').Append(Escape(pair.Value)).Append(';');
        return text.ToString();
    }

    public static string SerializeArray(List<string> list)
    {
        StringBuilder text = new StringBuilder();
        foreach (string item in list)
            text.Append(Escape(item)).Append(';');
        return text.ToString();
    }

    /// <summary>Wraps a serialized message in braces so it reads as one nested message.</summary>
    public static string Encapsulate(string data)
    {
        return "{" + data + "}";
    }

    private static string Escape(string text)
    {
        StringBuilder escaped = new StringBuilder();
        foreach (char c in text)
        {
            if (Special.IndexOf(c) >= 0)
                escaped.Append('\\');
            escaped.Append(c);
        }
        return escaped.ToString();
    }
}
