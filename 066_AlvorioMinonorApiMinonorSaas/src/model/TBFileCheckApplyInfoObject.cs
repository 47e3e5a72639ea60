/*
 * Holds four strings, applyguid, filename, checkstatus and applydate, in private fields reached
 * only through one get/set method pair each. Nothing is parsed or checked: applydate and
 * checkstatus stay as text, and each field is null until its setter runs.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class TBFileCheckApplyInfoObject {
        private string applyguid;
        private string filename;
        private string checkstatus;
        private string applydate;

        public string getApplyguid() {
            return applyguid;
        }

        public void setApplyguid(string applyguid) {
            this.applyguid = applyguid;
        }

        public string getFilename() {
            return filename;
        }

        public void setFilename(string filename) {
            this.filename = filename;
        }

        public string getCheckstatus() {
            return checkstatus;
        }

        public void setCheckstatus(string checkstatus) {
            this.checkstatus = checkstatus;
        }

        public string getApplydate() {
            return applydate;
        }

        public void setApplydate(string applydate) {
            this.applydate = applydate;
        }
    }
}
