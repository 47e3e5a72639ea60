/*
 * Holds five private string values, each with a get/set pair. Default construction leaves all of
 * them null, and the setters store whatever they receive, null included, without checks.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class NegativeObject
    {
        /// <summary>
        /// Has the same name as the field in NegativeInfoObject, but the two classes share no type,
        /// so values must be copied between them by hand.
        /// </summary>
        private string negativeno;

        private string chaptertitle;

        private string disablecontentname;

        private string abnormalcontent;

        /// <summary>
        /// Kept as a single string; any structure inside it is not parsed here.
        /// </summary>
        private string extendinfo;

        public string getNegativeno()
        {
            return negativeno;
        }

        public void setNegativeno(string negativeno)
        {
            this.negativeno = negativeno;
        }

        public string getChaptertitle()
        {
            return chaptertitle;
        }

        public void setChaptertitle(string chaptertitle)
        {
            this.chaptertitle = chaptertitle;
        }

        public string getDisablecontentname()
        {
            return disablecontentname;
        }

        public void setDisablecontentname(string disablecontentname)
        {
            this.disablecontentname = disablecontentname;
        }

        public string getAbnormalcontent()
        {
            return abnormalcontent;
        }

        public void setAbnormalcontent(string abnormalcontent)
        {
            this.abnormalcontent = abnormalcontent;
        }

        public string getExtendinfo()
        {
            return extendinfo;
        }

        public void setExtendinfo(string extendinfo)
        {
            this.extendinfo = extendinfo;
        }
    }
}
