/*
 * Holds the review factor results as a JArray reference; setResults stores the given array itself,
 * so later changes to it are visible here.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractPingShenItemResultObject
    {
        /// <summary>
        /// 评审因素
        /// </summary>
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
