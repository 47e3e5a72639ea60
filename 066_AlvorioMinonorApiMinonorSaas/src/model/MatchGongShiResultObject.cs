/*
 * Holds a results JArray by reference; adding to the returned array changes the one stored here.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchGongShiResultObject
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
