/*
 * Holds three strings, checkpointname, checkstatus and checkpointguid, in private fields with one
 * get/set method pair each. Setters store the given value unchecked, null or empty included, and
 * getters return null until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class TBFileCheckPointInfoObject {
        private string checkpointname;
        private string checkstatus;
        private string checkpointguid;

        public string getCheckpointname() {
            return checkpointname;
        }

        public void setCheckpointname(string checkpointname) {
            this.checkpointname = checkpointname;
        }

        public string getCheckstatus() {
            return checkstatus;
        }

        public void setCheckstatus(string checkstatus) {
            this.checkstatus = checkstatus;
        }

        public string getCheckpointguid() {
            return checkpointguid;
        }

        public void setCheckpointguid(string checkpointguid) {
            this.checkpointguid = checkpointguid;
        }
    }
}
