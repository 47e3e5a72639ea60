/*
 * Carries eight private string values for one request. They are set either all at once through the
 * eight-argument constructor or one by one through setters, and read back through matching
 * getters. No value is checked or converted, so nulls and arbitrary text pass through unchanged,
 * and any later user of the object must handle them.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class KpbResultRequest
    {
        private string biaoduanguid;

        /// <summary>
        /// This value and pbenddate are plain strings; no format is enforced, and nothing checks
        /// that one comes before the other.
        /// </summary>
        private string pbstartdate;

        private string pbenddate;

        private string pbaddress;

        private string pingbiaotype;

        private string zbkzj;

        private string pbcontent;

        private string danweiname;

        /// <summary>
        /// Leaves every field null, so callers using this form must call each needed setter before
        /// the object is read.
        /// </summary>
        public KpbResultRequest()
        {
        }

        /// <summary>
        /// The parameters are positional and all of type string, so swapping two arguments, such as
        /// the two date values, still compiles. Arguments must follow this parameter order exactly,
        /// since each is copied straight into the field of the same name.
        /// </summary>
        public KpbResultRequest(string biaoduanguid, string pbstartdate, string pbenddate, string pbaddress, string pingbiaotype, string zbkzj, string pbcontent, string danweiname)
        {
            this.biaoduanguid = biaoduanguid;
            this.pbstartdate = pbstartdate;
            this.pbenddate = pbenddate;
            this.pbaddress = pbaddress;
            this.pingbiaotype = pingbiaotype;
            this.zbkzj = zbkzj;
            this.pbcontent = pbcontent;
            this.danweiname = danweiname;
        }

        public string getBiaoduanguid()
        {
            return biaoduanguid;
        }

        public void setBiaoduanguid(string biaoduanguid)
        {
            this.biaoduanguid = biaoduanguid;
        }

        public string getPbstartdate()
        {
            return pbstartdate;
        }

        public void setPbstartdate(string pbstartdate)
        {
            this.pbstartdate = pbstartdate;
        }

        public string getPbenddate()
        {
            return pbenddate;
        }

        public void setPbenddate(string pbenddate)
        {
            this.pbenddate = pbenddate;
        }

        public string getPbaddress()
        {
            return pbaddress;
        }

        public void setPbaddress(string pbaddress)
        {
            this.pbaddress = pbaddress;
        }

        public string getPingbiaotype()
        {
            return pingbiaotype;
        }

        public void setPingbiaotype(string pingbiaotype)
        {
            this.pingbiaotype = pingbiaotype;
        }

        public string getZbkzj()
        {
            return zbkzj;
        }

        public void setZbkzj(string zbkzj)
        {
            this.zbkzj = zbkzj;
        }

        public string getPbcontent()
        {
            return pbcontent;
        }

        public void setPbcontent(string pbcontent)
        {
            this.pbcontent = pbcontent;
        }

        public string getDanweiname()
        {
            return danweiname;
        }

        public void setDanweiname(string danweiname)
        {
            this.danweiname = danweiname;
        }
    }
}
