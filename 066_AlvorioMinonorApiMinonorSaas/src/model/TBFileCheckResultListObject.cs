/*
 * Groups platformcode and applyguid strings with a list of TBFileCheckResultInfoObject entries,
 * laid out like TBFileCheckPointListObject but holding result entries.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class TBFileCheckResultListObject {

        private string platformcode;
        private string applyguid;
        private List<TBFileCheckResultInfoObject> checkResultInfoObjects;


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

        public List<TBFileCheckResultInfoObject> getCheckResultInfoObjects() {
            return checkResultInfoObjects;
        }

        /// <summary>
        /// Stores the caller's list reference rather than a copy, so later changes to that list
        /// show through getCheckResultInfoObjects, and null is accepted.
        /// </summary>
        public void setCheckResultInfoObjects(List<TBFileCheckResultInfoObject> checkResultInfoObjects) {
            this.checkResultInfoObjects = checkResultInfoObjects;
        }
    }
}
