/*
 * Extends BaseRequest with one extra string. The full constructor takes templatename seventh,
 * between filestream and filepath, and forwards the other seven arguments to the base constructor.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class NegativeRequest : BaseRequest
    {
        private string templatename;

        /// <summary>
        /// Runs the parameterless BaseRequest constructor and leaves templatename null.
        /// </summary>
        public NegativeRequest()
        {
        }

        public NegativeRequest(string platformcode, string datarowguid, string filename, string filetype, string industrytype, string filestream, string templatename, string filepath) : base(platformcode, datarowguid, filename, filetype, industrytype, filestream, filepath)
        {
            this.templatename = templatename;
        }

        public string getTemplatename()
        {
            return templatename;
        }

        public void setTemplatename(string templatename)
        {
            this.templatename = templatename;
        }
    }
}
