/*
 * Carries the bid-opening process text as a single string through getKaiBiaoProcess and
 * setKaiBiaoProcess; it is null until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class FormatKaiBiaoProcessApplyRequest
    {

        /// <summary>
        /// 开标过程
        /// </summary>
        private string kaiBiaoProcess;

        public string getKaiBiaoProcess()
        {
            return kaiBiaoProcess;
        }

        public void setKaiBiaoProcess(string kaiBiaoProcess)
        {
            this.kaiBiaoProcess = kaiBiaoProcess;
        }

    }
}
