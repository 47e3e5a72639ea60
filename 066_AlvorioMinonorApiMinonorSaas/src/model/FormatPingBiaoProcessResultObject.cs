/*
 * Holds a Newtonsoft JArray of results; the getter hands back the same instance that was set, not
 * a copy.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class FormatPingBiaoProcessResultObject
    {
        private JArray results;
        public JArray getResults()
        {
            return results;
        }
        public void setResults(JArray results)
        {
            this.results = results;
        }
    }
}
