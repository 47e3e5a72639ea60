/*
 * Carries a file type and an attachment guid for the evaluation extraction call, as two private
 * strings with a getter and setter each.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractPingBiaoProcessRequest
    {

        
        /// <summary>
        /// 文件类型
        /// </summary>
        private string filetype;
        /// <summary>
        /// 文件guid
        /// </summary>
        private string attachguid;

        /// <summary>
        /// Returns the value as set, with no check on which file types are allowed.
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
