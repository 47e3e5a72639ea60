/*
 * Carries five strings, uploadType, attachGuid, fileType, fileUrl and filePath, each behind a
 * get/set pair declared in a different order from the fields. Nothing here makes one of fileUrl
 * and filePath required or ties either to uploadType, so all five may be null or set in any
 * combination.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ZtbFileUploadRequest
    {
        private string uploadType;
        private string attachGuid;
        private string fileType;
        /// <summary>
        /// fileUrl and filePath are separate fields; setting one never clears the other.
        /// </summary>
        private string fileUrl;
        private string filePath;

        public string getAttachGuid()
        {
            return attachGuid;
        }
        public void setAttachGuid(string attachGuid)
        {
            this.attachGuid = attachGuid;
        }
        public string getUploadType()
        {
            return uploadType;
        }
        public void setUploadType(string uploadType)
        {
            this.uploadType = uploadType;
        }
        public string getFileType()
        {
            return fileType;
        }
        public void setFileType(string fileType)
        {
            this.fileType = fileType;
        }
        public string getFileUrl()
        {
            return fileUrl;
        }
        public void setFileUrl(string fileUrl)
        {
            this.fileUrl = fileUrl;
        }
        public string getFilePath()
        {
            return filePath;
        }
        public void setFilePath(string filePath)
        {
            this.filePath = filePath;
        }
    }
}
