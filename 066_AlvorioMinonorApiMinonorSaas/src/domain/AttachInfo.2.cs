/*
 * Carries one attachment's guid and code together with the OCRCheckResult found for it; the
 * accessors store and return values as given.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class AttachInfo
    {
        private string attachGuid;
        private string attachCode;
        /// <summary>
        /// The getter hands back the same instance, so edits through it show here; nothing keeps
        /// its attachGuid and attachCode equal to these.
        /// </summary>
        private OCRCheckResult checkResult;

        public string getAttachGuid()
        {
            return attachGuid;
        }

        public void setAttachGuid(string attachGuid)
        {
            this.attachGuid = attachGuid;
        }

        public string getAttachCode()
        {
            return attachCode;
        }

        public void setAttachCode(string attachCode)
        {
            this.attachCode = attachCode;
        }

        public OCRCheckResult getCheckResult()
        {
            return checkResult;
        }

        public void setCheckResult(OCRCheckResult checkResult)
        {
            this.checkResult = checkResult;
        }
    }
}
