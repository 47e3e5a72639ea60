/*
 * Holds a results JArray by reference; getResults returns null before setResults has run.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchPingShenItemObject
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
