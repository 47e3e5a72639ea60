/*
 * Carries a projectguid string and an assessitemcode ArrayList; the list is non-generic, so it
 * takes elements of any type, and the getter returns the same list that was set, with both members
 * null until set.
 */
using System.Collections;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TPAssistBidPFDRequest
    {
        private string projectguid;
        private ArrayList assessitemcode;

        public string getProjectguid()
        {
            return projectguid;
        }
        public void setProjectguid(string projectguid)
        {
            this.projectguid = projectguid;
        }
        public ArrayList getAssessitemcode()
        {
            return assessitemcode;
        }
        public void setAssessitemcode(ArrayList assessitemcode)
        {
            this.assessitemcode = assessitemcode;
        }
    }
}
