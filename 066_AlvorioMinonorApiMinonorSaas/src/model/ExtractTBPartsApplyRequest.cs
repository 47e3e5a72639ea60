/*
 * Carries two attachment guids, one for a PDF file and one for a Word file, as private strings
 * with a getter and setter each.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractTBPartsApplyRequest
    {

        /// <summary>
        /// pdf文件guid
        /// </summary>
        private string pdfattachguid;

        /// <summary>
        /// word文件guid
        /// </summary>
        private string wordattachguid;

        /// <summary>
        /// The two guids are independent fields, so setting one leaves the other null.
        /// </summary>
        public string getPdfattachguid()
        {
            return pdfattachguid;
        }

        public void setPdfattachguid(string pdfattachguid)
        {
            this.pdfattachguid = pdfattachguid;
        }

        public string getWordattachguid()
        {
            return wordattachguid;
        }

        public void setWordattachguid(string wordattachguid)
        {
            this.wordattachguid = wordattachguid;
        }
    }
}
