/*
 * Holds the extracted bid-opening process as one string behind a getter and setter, null until
 * set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractKaiBiaoProcessObject
    {
        /// <summary>
        /// 开标过程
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
