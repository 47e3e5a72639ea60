/*
 * Carries five private strings: the file URL and file name, plus the acting user's guid, user name
 * and organisation guid. Each is exposed through its own get and set method, and all start null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class FidCheckFileRequest
    {
        /// <summary>
        /// 文件地址
        /// </summary>
        private string fileurl;
        /// <summary>
        /// 操作用户编号
        /// </summary>
        private string userguid;
        /// <summary>
        /// 操作用户名称
        /// </summary>
        private string username;
        /// <summary>
        /// 操作用户所在机构编号
        /// </summary>
        private string ouguid;
        /// <summary>
        /// 文件名
        /// </summary>
        private string filename;

        /// <summary>
        /// Returns the URL exactly as set; no check of its scheme or format happens here.
        /// </summary>
        public string getFileurl()
        {
            return fileurl;
        }

        public void setFileurl(string fileurl)
        {
            this.fileurl = fileurl;
        }

        public string getUserguid()
        {
            return userguid;
        }

        public void setUserguid(string userguid)
        {
            this.userguid = userguid;
        }

        public string getUsername()
        {
            return username;
        }

        public void setUsername(string username)
        {
            this.username = username;
        }

        public string getFilename()
        {
            return filename;
        }

        public void setFilename(string filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// This accessor pair is spelled getOuGuid and setOuGuid with a capital G, unlike the field
        /// ouguid and the lowercase-style getUserguid, so search for it by this spelling.
        /// </summary>
        public string getOuGuid()
        {
            return ouguid;
        }

        public void setOuGuid(string ouguid)
        {
            this.ouguid = ouguid;
        }
    }
}
