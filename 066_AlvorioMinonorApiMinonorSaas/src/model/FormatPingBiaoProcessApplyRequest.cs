/*
 * Carries the bid-evaluation process text as a single private string through getPingBiaoProcess
 * and setPingBiaoProcess; it is null until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class FormatPingBiaoProcessApplyRequest
    {

        /// <summary>
        /// 评标过程
        /// </summary>
        private string pingBiaoProcess;

        public string getPingBiaoProcess()
        {
            return pingBiaoProcess;
        }

        public void setPingBiaoProcess(string pingBiaoProcess)
        {
            this.pingBiaoProcess = pingBiaoProcess;
        }

    }
}
