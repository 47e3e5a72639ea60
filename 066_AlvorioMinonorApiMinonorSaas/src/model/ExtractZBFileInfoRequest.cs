/*
 * Carries an attachment guid and a file type as private strings with camel-case accessors,
 * getAttachGuid and getFileType; both are null until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractZBFileInfoRequest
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
