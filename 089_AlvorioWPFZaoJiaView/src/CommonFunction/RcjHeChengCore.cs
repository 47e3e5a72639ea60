// Own code written for the build: the resource-composition helper whose JSON reading the batch price
// adjustment (Rcjhz/PlZj/AdjustPrice_PlZj.CalZjSj) calls on a stored workbook record; no part holds it.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CommonFunction
{
    public class RcjHeChengCore
    {
        /// <summary>The text as a JSON array; null when it is empty or no array.</summary>
        public JArray JsonObjectOf(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            try
            {
                return JToken.Parse(json) as JArray;
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }
    }
}
