/*
 * Holds three strings, checkpointname, checkpointguid and abnormalcontentlist, behind get/set
 * method pairs on private fields.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class TBFileCheckResultInfoObject {
        private string checkpointname;
        private string checkpointguid;
        /// <summary>
        /// Despite its name this is one string, not a collection, so any splitting into items is
        /// left to whoever reads it.
        /// </summary>
        private string abnormalcontentlist;

        public string getCheckpointname() {
            return checkpointname;
        }

        public void setCheckpointname(string checkpointname) {
            this.checkpointname = checkpointname;
        }

        public string getCheckpointguid() {
            return checkpointguid;
        }

        public void setCheckpointguid(string checkpointguid) {
            this.checkpointguid = checkpointguid;
        }

        public string getAbnormalcontentlist() {
            return abnormalcontentlist;
        }

        public void setAbnormalcontentlist(string abnormalcontentlist) {
            this.abnormalcontentlist = abnormalcontentlist;
        }
    }
}
