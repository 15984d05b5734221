// Stand-in for the JSONObject plug-in: a JSON node whose parsing and writing are handed on to Newtonsoft.Json (JToken).
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    JToken token;

    // A new node is an empty object that fields can be added to.
    public JSONObject()
    {
        token = new JObject();
    }

    public JSONObject(string json) : this(json, -1, false, false)
    {
    }

    // maxDepth below 0 means no limit, and storeExcessLevels lifts it too; deeper text fails to
    // parse. Unless strict, text that does not parse gives a null node.
    public JSONObject(string json, int maxDepth, bool storeExcessLevels, bool strict)
    {
        JsonTextReader reader = new JsonTextReader(new StringReader(json ?? ""));
        reader.MaxDepth = maxDepth < 0 || storeExcessLevels ? (int?)null : maxDepth;
        try
        {
            token = JToken.ReadFrom(reader);
        }
        catch (JsonReaderException)
        {
            if (strict)
            {
                throw;
            }
            token = JValue.CreateNull();
        }
    }

    JSONObject(JToken token)
    {
        this.token = token;
    }

    // Children of an object or array; 0 for any other node.
    public int Count
    {
        get { return token is JContainer container ? container.Count : 0; }
    }

    // The i-th element of an array, or the i-th field's value of an object.
    public JSONObject this[int index]
    {
        get
        {
            JToken child = token is JObject obj ? obj.Properties().ElementAt(index).Value : token[index];
            return new JSONObject(child);
        }
    }

    // The field's value, or null when there is no such field.
    public JSONObject this[string name]
    {
        get
        {
            JToken child = token is JObject obj ? obj[name] : null;
            return child == null ? null : new JSONObject(child);
        }
    }

    public bool HasField(string name)
    {
        return token is JObject obj && obj.ContainsKey(name);
    }

    public void AddField(string name, string value)
    {
        if (!(token is JObject))
        {
            token = new JObject();
        }
        token[name] = value;
    }

    // The node as JSON text: a string node keeps its quotes.
    public override string ToString()
    {
        return token.ToString(Formatting.None);
    }
}
