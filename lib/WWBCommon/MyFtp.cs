// WWBCommon.MyFtp: written from its callers in 076 (PDFOper.GetInfo: FtpUpload / FtpDownLoad), over FtpWebRequest.
using System;
using System.IO;
using System.Net;

namespace WWBCommon
{
    public class MyFtp
    {
        private readonly string ftpDir;
        private readonly string user;
        private readonly string pwd;

        /// <param name="sFtpDir">ftp://host/dir/ (以 / 结尾)</param>
        public MyFtp(string sFtpDir, string sUser, string sPwd)
        {
            ftpDir = sFtpDir.EndsWith("/") ? sFtpDir : sFtpDir + "/";
            user = sUser;
            pwd = sPwd;
        }

        private FtpWebRequest Create(string fileName, string method)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(new Uri(ftpDir + fileName));
            req.Credentials = new NetworkCredential(user, pwd);
            req.Method = method;
            req.UseBinary = true;
            req.KeepAlive = false;
            return req;
        }

        public bool DeleteFileName(string fileName)
        {
            try
            {
                FtpWebRequest req = Create(fileName, WebRequestMethods.Ftp.DeleteFile);
                using (FtpWebResponse res = (FtpWebResponse)req.GetResponse()) { }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public bool upload(string localFile, string fileName)
        {
            try
            {
                FtpWebRequest req = Create(fileName, WebRequestMethods.Ftp.UploadFile);
                byte[] data = File.ReadAllBytes(localFile);
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                    s.Write(data, 0, data.Length);
                using (FtpWebResponse res = (FtpWebResponse)req.GetResponse()) { }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DownLoad(string localFile, string fileName)
        {
            try
            {
                FtpWebRequest req = Create(fileName, WebRequestMethods.Ftp.DownloadFile);
                using (FtpWebResponse res = (FtpWebResponse)req.GetResponse())
                using (Stream s = res.GetResponseStream())
                using (FileStream fs = new FileStream(localFile, FileMode.Create))
                    s.CopyTo(fs);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
