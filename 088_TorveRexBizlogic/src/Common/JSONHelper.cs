/*
 * Thin static wrappers over Newtonsoft's JsonConvert with default settings, so names, nulls and
 * formatting follow its defaults.
 */
using Newtonsoft.Json;

namespace TorveRex.Bizlogic.Common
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
