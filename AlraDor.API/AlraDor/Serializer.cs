using Newtonsoft.Json;

namespace AlraDor.Serialization
{
    /// <summary>
    /// JSON (de)serializer of the API client, handing on to Newtonsoft.Json.
    /// </summary>
    public static class Serializer
    {
        public static string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// An empty or unparseable body gives null (default), which APICaller replaces with a new result.
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default;
            }
        }
    }
}
