/*
 * Holds a Newtonsoft JArray of results by reference; it is null until setResults supplies an
 * array.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchGongShiObject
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
