/*
 * Carries the file type and attachment guid as two private strings, each reached through its own
 * getter and setter.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractPingBiaoProcessApplyRequest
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
        /// Returns the stored value unchanged; both fields are null until their setters run.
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
