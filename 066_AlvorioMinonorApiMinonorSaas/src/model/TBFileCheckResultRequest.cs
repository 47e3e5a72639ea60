/*
 * Carries two strings, applyguid and checkpointguid, each behind a get/set method pair;
 * checkpointguid has the same field name as in TBFileCheckResultInfoObject, and both stay null
 * until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class TBFileCheckResultRequest {
        private string applyguid;
        private string checkpointguid;

        public string getApplyguid() {
            return applyguid;
        }

        public void setApplyguid(string applyguid) {
            this.applyguid = applyguid;
        }

        public string getCheckpointguid() {
            return checkpointguid;
        }

        public void setCheckpointguid(string checkpointguid) {
            this.checkpointguid = checkpointguid;
        }
    }
}
