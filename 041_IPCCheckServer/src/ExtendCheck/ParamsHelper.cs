/*
 * Reads single keys out of a parameter whose string form is URL-encoded JSON. Each call decodes
 * and parses the whole payload into a string-to-string dictionary before looking up the key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Web;

namespace ExtendCheck
{
   public class ParamsHelper
    {
        public string getParamValue(object param,string keyName)
        {
            var p = HttpUtility.UrlDecode(param.ToString());
            Dictionary<string, string> d = JsonConvert.DeserializeObject<Dictionary<string, string>>(p);
            // A missing key returns an empty string, the same as a present empty value;
            // containParamKey tells them apart.
            if (!d.ContainsKey(keyName)) return "";
            string value = "";
            d.TryGetValue(keyName,out value);
            return value;
        }

        public bool containParamKey(object param,string keyName)
        {
            var p = HttpUtility.UrlDecode(param.ToString());
            Dictionary<string, string> d = JsonConvert.DeserializeObject<Dictionary<string, string>>(p);
            return d.ContainsKey(keyName);
        }
    }
}
