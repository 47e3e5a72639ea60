/*
 * Carries a file type and an attachment guid for the extraction call, each stored as a private
 * string reached only through its get and set methods.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractKaiBiaoProcessRequest
    {

        
        /// <summary>
        /// 文件类型 doc或者pdf
        /// </summary>
        private string filetype;
        /// <summary>
        /// 文件guid
        /// </summary>
        private string attachguid;

        /// <summary>
        /// Returns the raw value as set; nothing here limits it to doc or pdf.
        /// </summary>
        public string getFiletype()
        {
            return filetype;
        }

        public void setFiletype(string filetype)
        {
            this.filetype = filetype;
        }

        public string getAttachguid()
        {
            return attachguid;
        }

        public void setAttachguid(string attachguid)
        {
            this.attachguid = attachguid;
        }
    }
}
