/*
 * Groups a platformcode and an applyguid with a List of TBFileCheckResultInfoObject entries. The
 * list starts null until setCheckResultInfoObjects runs, and getCheckResultInfoObjects returns
 * that same list, so a caller adding to it changes the contents held here and must first make sure
 * one was set.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TBFileCheckResultListObject
    {
       
        private string platformcode;
        private string applyguid;
        private List<TBFileCheckResultInfoObject> checkResultInfoObjects;

        public string getPlatformcode()
        {
            return platformcode;
        }

        public void setPlatformcode(string platformcode)
        {
            this.platformcode = platformcode;
        }

        public string getApplyguid()
        {
            return applyguid;
        }

        public void setApplyguid(string applyguid)
        {
            this.applyguid = applyguid;
        }

        public List<TBFileCheckResultInfoObject> getCheckResultInfoObjects()
        {
            return checkResultInfoObjects;
        }
        public void setCheckResultInfoObjects(List<TBFileCheckResultInfoObject> checkResultInfoObjects)
        {
            this.checkResultInfoObjects = checkResultInfoObjects;
        }


    }
}
