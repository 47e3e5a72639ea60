/*
 * Carries an attachment guid and a file type as private strings, each with its own getter and
 * setter. Their accessors use camel-case names such as getAttachGuid, unlike the lowercase
 * attachguid accessors in the process request classes.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractPingShenItemApplyRequest
    {

        /// <summary>
        /// 文件guid
        /// </summary>
        private string attachGuid;
        /// <summary>
        /// 文件类型
        /// </summary>
        private string fileType;

        public string getAttachGuid()
        {
            return attachGuid;
        }

        public void setAttachGuid(string attachGuid)
        {
            this.attachGuid = attachGuid;
        }

        public string getFileType()
        {
            return fileType;
        }

        public void setFileType(string fileType)
        {
            this.fileType = fileType;
        }
    }
}
