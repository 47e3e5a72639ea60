/*
 * Carries six strings, datakey, projectguid, bidsectionguid, tenderguid, assessstructuredata and
 * assessatomevaldata, plus an assessitemcode collection, each behind a get/set pair. No
 * constructor is declared, so every member starts null.
 */
using System.Collections;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TPAssistBidCalRequest
    {
        private string datakey;
        private string projectguid;
        private string bidsectionguid;
        private string tenderguid;
        /// <summary>
        /// A non-generic System.Collections.ArrayList, so it accepts elements of any type and
        /// readers must cast each one; for example a list holding "A01" and 5 is accepted here even
        /// if later code expects only strings. The getter returns the same list that was set.
        /// </summary>
        private ArrayList assessitemcode;
        /// <summary>
        /// Both assess data values are plain strings; any structure inside them is left to the
        /// caller to build and parse.
        /// </summary>
        private string assessstructuredata;
        private string assessatomevaldata;

        public string getDatakey()
        {
            return datakey;
        }
        public void setDatakey(string datakey)
        {
            this.datakey = datakey;
        }
        public string getProjectguid()
        {
            return projectguid;
        }
        public void setProjectguid(string projectguid)
        {
            this.projectguid = projectguid;
        }
        public string getBidsectionguid()
        {
            return bidsectionguid;
        }
        public void setBidsectionguid(string bidsectionguid)
        {
            this.bidsectionguid = bidsectionguid;
        }
        public string getTenderguid()
        {
            return tenderguid;
        }
        public void setTenderguid(string tenderguid)
        {
            this.tenderguid = tenderguid;
        }
        public ArrayList getAssessitemcode()
        {
            return assessitemcode;
        }
        public void setAssessitemcode(ArrayList assessitemcode)
        {
            this.assessitemcode = assessitemcode;
        }

        public string getAssessstructuredata()
        {
            return assessstructuredata;
        }
        public void setAssessstructuredata(string assessstructuredata)
        {
            this.assessstructuredata = assessstructuredata;
        }
        public string getAssessatomevaldata()
        {
            return assessatomevaldata;
        }
        public void setAssessatomevaldata(string assessatomevaldata)
        {
            this.assessatomevaldata = assessatomevaldata;
        }
    }
}
