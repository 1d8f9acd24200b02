// Not a Unity type: the JSON text that the stand-ins of the phone plugins, the store and the
// sign-in services hand to the game (the real services are not here). Keys keep their order.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityStandIn
{
    internal static class Json
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        /// <summary>An object from key/value pairs (string, bool, int, long, decimal, double, null).</summary>
        public static string Object(params (string key, object value)[] pairs)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            foreach ((string key, object value) in pairs) d[key] = value;
            return JsonSerializer.Serialize(d, s_Options);
        }
    }
}
