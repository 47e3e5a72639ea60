/*
 * Carries one pingBiaoProcess string, reachable only through its get/set pair since the field is
 * private.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class FormatPingBiaoProcessRequest
    {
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
