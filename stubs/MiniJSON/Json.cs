// Stand-in for MiniJSON's Json (a small JSON library for Unity, not available here): Serialize
// hands dictionaries, lists, strings, numbers, bools and null to System.Text.Json.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    /// <summary>Turns plain objects (Dictionary&lt;string, object&gt;, lists, strings, numbers, bools, null) into JSON text.</summary>
    public static class Json
    {
        // Compact, and leaves characters such as '<' or '\'' unescaped, as MiniJSON does.
        private static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        /// <summary>Writes the object as compact JSON; null gives "null".</summary>
        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), s_Options);
        }
    }
}
