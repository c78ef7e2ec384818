using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dratelin_Network
{
    /// <summary>
    /// A received message: its text, parsed on first use.
    /// </summary>
    public abstract class DratelinNetEvent
    {
        DratelinNet_JSON_Data parsed;

        protected DratelinNetEvent(string rawData)
        {
            RawData = rawData;
        }

        public string RawData { get; }

        public DratelinNet_JSON_Data data()
        {
            return parsed ??= new DratelinNet_JSON_Data(JToken.Parse(RawData));
        }

        /// <summary>
        /// The message's event_name, or null when the text is not a JSON message.
        /// </summary>
        internal string Event_Name()
        {
            try
            {
                return data()["event_name"]?.str;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
