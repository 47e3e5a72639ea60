/*
 * Holds the review factors as a JArray; setResults keeps the caller's array reference, so later
 * edits to that array show through getResults.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractPingShenItemObject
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
