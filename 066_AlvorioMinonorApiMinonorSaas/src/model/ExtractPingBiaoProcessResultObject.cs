/*
 * Holds the bid-evaluation process result as a single string, reached through getResult and
 * setResult and null until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractPingBiaoProcessResultObject
    {
        /// <summary>
        /// 评标过程结果
        /// </summary>
        private string result;

        public string getResult()
        {
            return result;
        }

        public void setResult(string result)
        {
            this.result = result;
        }
    }
}
