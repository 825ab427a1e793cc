/*
 * Converts objects to JSON text and back through JsonConvert, using its default settings.
 */
using Newtonsoft.Json;

namespace NetEngine
{
    public class JsonParser
    {
        public static T ToObject<T>(string s)
        {
            return JsonConvert.DeserializeObject<T>(s);
        }

        public static string ToString(object o)
        {
            return JsonConvert.SerializeObject(o);
        }
    }
}
