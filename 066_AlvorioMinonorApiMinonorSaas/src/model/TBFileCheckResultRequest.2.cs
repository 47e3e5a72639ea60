/*
 * Carries applyguid and checkpointguid as two independent strings behind get/set pairs; nothing
 * here requires the checkpointguid to be set, so either may be left null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TBFileCheckResultRequest
    {
        private string applyguid;
        private string checkpointguid;
        public string getApplyguid()
        {
            return applyguid;
        }

        public void setApplyguid(string applyguid)
        {
            this.applyguid = applyguid;
        }
        public string getCheckpointguid()
        {
            return checkpointguid;
        }

        public void setCheckpointguid(string checkpointguid)
        {
            this.checkpointguid = checkpointguid;
        }

    }
}
