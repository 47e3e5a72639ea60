/*
 * Groups a platformcode and an applyguid with a List of TBFileCheckPointInfoObject entries. The
 * list field starts null, so a caller must call setCheckPointInfoObjects before adding to what
 * getCheckPointInfoObjects returns, and the getter hands back the stored list itself, so additions
 * made through it change this object.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TBFileCheckPointListObject
    {
       
        private string platformcode;
        private string applyguid;
        private List<TBFileCheckPointInfoObject> checkPointInfoObjects;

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

        public List<TBFileCheckPointInfoObject> getCheckPointInfoObjects()
        {
            return checkPointInfoObjects;
        }
        public void setCheckPointInfoObjects(List<TBFileCheckPointInfoObject> checkPointInfoObjects)
        {
            this.checkPointInfoObjects = checkPointInfoObjects;
        }
        
    }
}
