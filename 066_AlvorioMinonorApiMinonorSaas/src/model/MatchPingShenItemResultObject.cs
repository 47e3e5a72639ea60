/*
 * Holds a results JArray by reference, exposed only through getResults and setResults.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchPingShenItemResultObject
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
