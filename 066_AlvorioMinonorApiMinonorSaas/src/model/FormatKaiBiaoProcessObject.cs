/*
 * Holds the parsed bid-opening process as a JArray; setResults keeps the caller's reference, so
 * later edits show through getResults.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class FormatKaiBiaoProcessObject
    {
        /// <summary>
        /// 开标过程解析结果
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
