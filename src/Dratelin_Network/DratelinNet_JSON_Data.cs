using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dratelin_Network
{
    /// <summary>
    /// A parsed message or a part of one; a missing key or index gives null.
    /// </summary>
    public class DratelinNet_JSON_Data
    {
        readonly JToken token;

        public DratelinNet_JSON_Data(JToken token)
        {
            this.token = token;
        }

        public DratelinNet_JSON_Data this[string key] => token is JObject json && json.TryGetValue(key, out JToken value) && value.Type != JTokenType.Null ? new DratelinNet_JSON_Data(value) : null;

        public DratelinNet_JSON_Data this[int index] => token is JArray array && index >= 0 && index < array.Count ? new DratelinNet_JSON_Data(array[index]) : null;

        /// <summary>
        /// The number of items of an array; 0 for anything else.
        /// </summary>
        public int Count => token is JArray array ? array.Count : 0;

        /// <summary>
        /// A string's text; the JSON text of anything else.
        /// </summary>
        public string str => token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);

        public float f => (float)token;

        public override string ToString()
        {
            return str;
        }
    }
}
