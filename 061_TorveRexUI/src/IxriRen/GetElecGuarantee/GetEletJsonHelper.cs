/*
 * Static wrappers over Newtonsoft JsonConvert with default settings, turning objects into JSON
 * text and back.
 */
using Newtonsoft.Json;

namespace TorveRex.UI.IxriRen.GetElecGuarantee
{
    public class GetEletJsonHelper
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
