/*
 * Holds eleven strings, each with a get/set pair. The first six, negativeno through block, start
 * null, while the last five, originals through judgment_basis, start as empty strings, so a reader
 * that never had them set gets "" from those getters but null from the first six.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class NegativeYSHJObject
    {
        /// <summary>
        /// These six have no initializer, so before their setters run the getters return null and a
        /// caller must check for null before calling string methods on them.
        /// </summary>
        private string negativeno;
        private string chaptertitle;
        private string disablecontentname;
        private string abnormalcontent;
        private string extendinfo;
        private string block;

        /// <summary>
        /// Initialized to an empty string so getOriginals and the four getters after it return ""
        /// rather than null when never set; a setter may still store null, which then replaces the
        /// empty default.
        /// </summary>
        private string originals = "";
        private string explanation = "";
        private string law_basis = "";
        private string focus = "";
        private string judgment_basis = "";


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
        public string getBlock()
        {
            return block;
        }
        public void setBlock(string block)
        {
            this.block = block;
        }
        public string getOriginals()
        {
            return originals;
        }

        public void setOriginals(string originals)
        {
            this.originals = originals;
        }
        public string getExplanation()
        {
            return explanation;
        }

        public void setExplanation(string explanation)
        {
            this.explanation = explanation;
        }
        /// <summary>
        /// Method names keep the underscore of the field, so the pair is getLaw_basis and
        /// setLaw_basis.
        /// </summary>
        public string getLaw_basis()
        {
            return law_basis;
        }

        public void setLaw_basis(string law_basis)
        {
            this.law_basis = law_basis;
        }
        public string getFocus()
        {
            return focus;
        }

        public void setFocus(string focus)
        {
            this.focus = focus;
        }
        public string getJudgment_basis()
        {
            return judgment_basis;
        }

        public void setJudgment_basis(string judgment_basis)
        {
            this.judgment_basis = judgment_basis;
        }
    }
}
