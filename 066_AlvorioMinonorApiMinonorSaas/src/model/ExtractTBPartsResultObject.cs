/*
 * Holds the per-part parse results as a JArray reference; setResults keeps the given array itself
 * rather than a copy of it.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractTBPartsResultObject
    {
        /// <summary>
        /// 投标报名 保证金缴纳、文件领取、澄清结果 各部分解析结果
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
