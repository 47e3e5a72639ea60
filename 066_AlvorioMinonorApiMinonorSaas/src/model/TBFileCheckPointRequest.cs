/*
 * Carries a single applyguid string, null until set, through one get/set method pair.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class TBFileCheckPointRequest {
        private string applyguid;

        public string getApplyguid() {
            return applyguid;
        }

        public void setApplyguid(string applyguid) {
            this.applyguid = applyguid;
        }
    }
}
