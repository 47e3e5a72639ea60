/*
 * Extends BaseRequest with one extra string. The full constructor forwards seven of its eight
 * arguments to the base constructor, skipping modeltempname, which sits seventh in the list and is
 * kept here.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ModelTempRequest : BaseRequest
    {
        private string modeltempname;

        /// <summary>
        /// Runs the parameterless BaseRequest constructor and leaves modeltempname null.
        /// </summary>
        public ModelTempRequest()
        {
        }

        public ModelTempRequest(string platformcode, string datarowguid, string filename, string filetype, string industrytype, string filestream, string modeltempname, string filepath) : base(platformcode, datarowguid, filename, filetype, industrytype, filestream, filepath)
        {
            this.modeltempname = modeltempname;
        }

        public string getModeltempname()
        {
            return modeltempname;
        }

        public void setModeltempname(string modeltempname)
        {
            this.modeltempname = modeltempname;
        }
    }
}
