/*
 * Thin wrappers over Json.NET's JsonConvert with default settings, used to turn incoming message
 * text into objects and objects back into text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuaroNex
{
    public static class JSONHelper
    {
        public static string JsonSerializer(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T DeserializeObject<T>(string data) 
        {
           return JsonConvert.DeserializeObject<T>(data);
        }
    }
}
