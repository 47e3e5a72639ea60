/*
 * Groups platformcode and applyguid strings with a list of TBFileCheckPointInfoObject entries,
 * each kept in a private field behind a get/set method pair.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class TBFileCheckPointListObject {

        private string platformcode;
        private string applyguid;
        private List<TBFileCheckPointInfoObject> checkPointInfoObjects;


        public string getPlatformcode() {
            return platformcode;
        }

        public void setPlatformcode(string platformcode) {
            this.platformcode = platformcode;
        }

        public string getApplyguid() {
            return applyguid;
        }

        public void setApplyguid(string applyguid) {
            this.applyguid = applyguid;
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through the result change this object;
        /// it is null until setCheckPointInfoObjects runs.
        /// </summary>
        public List<TBFileCheckPointInfoObject> getCheckPointInfoObjects() {
            return checkPointInfoObjects;
        }

        public void setCheckPointInfoObjects(List<TBFileCheckPointInfoObject> checkPointInfoObjects) {
            this.checkPointInfoObjects = checkPointInfoObjects;
        }
    }
}
