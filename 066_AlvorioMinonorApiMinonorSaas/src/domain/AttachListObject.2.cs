/*
 * Pairs an attachment's stream text with its AttachInfo; both stay null until set, and the setters
 * accept null without checks.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class AttachListObject
    {
        private string attachstream;
        /// <summary>
        /// Stored by reference, so the AttachInfo can be shared with other holders.
        /// </summary>
        private AttachInfo attachInfo;

        public string getAttachstream()
        {
            return attachstream;
        }

        public void setAttachstream(string attachstream)
        {
            this.attachstream = attachstream;
        }

        public AttachInfo getAttachInfo()
        {
            return attachInfo;
        }

        public void setAttachInfo(AttachInfo attachInfo)
        {
            this.attachInfo = attachInfo;
        }
    }
}
