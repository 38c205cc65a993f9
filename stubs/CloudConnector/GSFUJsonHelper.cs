// Stand-in for Google-Sheets-For-Unity's GSFUJsonHelper: reads the server's JSON rows into the game's [Serializable] classes.
using System.Text.Json;
using System.Text.Json.Serialization;

public static class GSFUJsonHelper
{
    static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        IncludeFields = true,
        NumberHandling = JsonNumberHandling.AllowReadingFromString,
    };

    public static T[] JsonArray<T>(string json)
    {
        return JsonSerializer.Deserialize<T[]>(json, options) ?? new T[0];
    }
}
