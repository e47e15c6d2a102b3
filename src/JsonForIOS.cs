using System.Collections;
using LitJson;

/// <summary>
/// The billing server's JSON, read and built as text.
/// </summary>
public class JsonForIOS
{
    /// <summary>
    /// The value under key as text: a string as is, a number as written, an object or array as its
    /// JSON. A missing key or null gives null (which Convert.ToInt32 reads as 0).
    /// </summary>
    public static string GetValue(string json, string key)
    {
        JsonData data = JsonMapper.ToObject(json);
        if (!data.IsObject || !data.ContainsKey(key) || data[key] == null)
        {
            return null;
        }
        JsonData value = data[key];
        if (value.IsString)
        {
            return (string)value;
        }
        if (value.IsObject || value.IsArray)
        {
            return value.ToJson();
        }
        return value.ToString();
    }

    public static int GetInt32(string json, string key)
    {
        int value;
        int.TryParse(GetValue(json, key), out value);
        return value;
    }

    /// <summary>
    /// The elements of the array under key, each as its JSON text.
    /// </summary>
    public static ArrayList GetArrayJson(string json, string key)
    {
        ArrayList list = new ArrayList();
        JsonData data = JsonMapper.ToObject(json);
        if (data.IsObject && data.ContainsKey(key) && data[key] != null && data[key].IsArray)
        {
            foreach (JsonData item in data[key])
            {
                list.Add(item.ToJson());
            }
        }
        return list;
    }

    /// <summary>
    /// ",\"key\":value" text, as SeReNM_CONNECT_BILLING.AddValueToJson builds it; only a string is
    /// quoted.
    /// </summary>
    public static string AddValueToJson(string key, string value, JsonType type)
    {
        if (type == JsonType.String)
        {
            return ",\"" + key + "\":\"" + value + "\"";
        }
        return ",\"" + key + "\":" + value;
    }

    /// <summary>
    /// Makes an object of pairs built by AddValueToJson, each of which starts with a comma.
    /// </summary>
    public static string GetJsonData(string pairs)
    {
        return "{" + (pairs.StartsWith(",") ? pairs.Substring(1) : pairs) + "}";
    }
}
