/*
 * Holds the tender file's basic information as a JArray; setResults keeps the caller's reference,
 * so later edits show through getResults.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractZBFileInfoObject
    {
        /// <summary>
        /// 招标文件基本信息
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
