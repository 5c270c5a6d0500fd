/*
 * Serializes IPC messages to JSON and parses them back, using one shared settings object that
 * writes enums as names and rejects integer enum values. Parsing never throws: a failed or null
 * result becomes a new default message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace ConnectivityCore.IPC;

public static class JsonMessageConverter
{
    static JsonMessageConverter()
    {
        JsonSerializerSettings = new JsonSerializerSettings();
        JsonSerializerSettings.Converters.Add(new StringEnumConverter
        {
            AllowIntegerValues = false
        });
    }

    private static JsonSerializerSettings JsonSerializerSettings { get; }

    public static string SerializeObject(RootMessage data)
    {
        return JsonConvert.SerializeObject(data, JsonSerializerSettings);
    }

    public static T DeserializeObject<T>(string value) where T : RootMessage, new()
    {
        try
        {
            // A JSON payload of null deserializes to null, so it is replaced by new T().
            return JsonConvert.DeserializeObject<T>(value, JsonSerializerSettings) ?? new T();
        }
        catch
        {
            return new T();
        }
    }
}
