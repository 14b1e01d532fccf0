// Stand-in for Unity's JsonUtility: public and [SerializeField] fields, nested [Serializable] classes, arrays and lists, enums as numbers.
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine;

public static class JsonUtility
{
    public static string ToJson(object obj)
    {
        if (obj == null) return "";
        var stream = new MemoryStream();
        using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            Serial.Write(writer, obj, obj.GetType());
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    public static T FromJson<T>(string json)
    {
        using (var doc = JsonDocument.Parse(json)) return (T)Serial.Read(doc.RootElement, typeof(T), null, "");
    }
}
