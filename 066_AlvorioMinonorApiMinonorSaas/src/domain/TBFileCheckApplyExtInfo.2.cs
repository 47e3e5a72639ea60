/*
 * Carries a danweiname and a unifiedsocialcreditcode string; both start null, and the setters
 * store any value, empty or null, without checking format.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class TBFileCheckApplyExtInfo
    {
        private string danweiname;
        /// <summary>
        /// Kept as a string, so nothing here parses or validates it.
        /// </summary>
        private string unifiedsocialcreditcode;

        public string getDanweiname()
        {
            return danweiname;
        }

        public void setDanweiname(string danweiname)
        {
            this.danweiname = danweiname;
        }

        public string getUnifiedsocialcreditcode()
        {
            return unifiedsocialcreditcode;
        }

        public void setUnifiedsocialcreditcode(string unifiedsocialcreditcode)
        {
            this.unifiedsocialcreditcode = unifiedsocialcreditcode;
        }
    }
}
