// Written for TorveRex.Bizlogic.Common: the upload of a bid file to the platform's upload
// service (022's FileListControl and GenTouBiaoFile, 034's TBFileUpload). Written from those callers.
// The platform's protocol is in no part; its form here is chosen: the bid file's header is read from
// the file's XML (each field the first element or attribute of its name, anywhere in the file; a file
// that is no XML gives an empty header), and the file goes to the service address (the area's
// TBFileUploadIP setting) as one HTTP POST with the header fields and the hash in the query; the
// reply text is returned as the service gives it (the callers look for "Success" or <Description>).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public partial class FileUploader
    {
        /// <summary>The header of a bid file: the tender it answers, the certificate and unit it was made with, its section.</summary>
        public class UpFileInnerInfo
        {
            public string IsEncrypt = "";
            public string UseZBFileGuid = "";
            public string DogNum = "";
            public string UnitName = "";
            public string BiaoDuanNo = "";
            public string BiaoDuanName = "";
            /// <summary>The bid file itself.</summary>
            public string FilePath = "";
        }

        /// <summary>Progress of the upload, in percent of the file sent.</summary>
        public event TBContext.ProcessHandler DoProcess;

        /// <summary>The header of the bid file at path.</summary>
        public static UpFileInnerInfo GetXmlFileInfo(string path)
        {
            UpFileInnerInfo info = new UpFileInnerInfo { FilePath = path };
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            try
            {
                doc.Load(path);
            }
            catch (XmlException)
            {
                return info;
            }
            info.IsEncrypt = Field(doc, "IsEncrypt");
            info.UseZBFileGuid = Field(doc, "UseZBFileGuid");
            info.DogNum = Field(doc, "DogNum");
            info.UnitName = Field(doc, "UnitName");
            info.BiaoDuanNo = Field(doc, "BiaoDuanNo");
            info.BiaoDuanName = Field(doc, "BiaoDuanName");
            return info;
        }

        static string Field(XmlDocument doc, string name)
        {
            XmlNode node = doc.SelectSingleNode("//" + name) ?? doc.SelectSingleNode("//@" + name);
            return node == null ? "" : (node.NodeType == XmlNodeType.Attribute ? node.Value : node.InnerText);
        }

        /// <summary>
        /// Sends the bid file of info (its header; fileHash the hash the service checks it by) to the service at url,
        /// in blocks of blockKB kilobytes, reporting progress, and returns the service's reply (an error's text when
        /// the service cannot be reached).
        /// </summary>
        public string UploadFile(TBContext context, UpFileInnerInfo info, string url, string fileHash, int blockKB)
        {
            StringBuilder query = new StringBuilder(url.Contains("?") ? "&" : "?");
            query.Append("FileName=").Append(Uri.EscapeDataString(Path.GetFileName(info.FilePath)));
            query.Append("&UseZBFileGuid=").Append(Uri.EscapeDataString(info.UseZBFileGuid ?? ""));
            query.Append("&DogNum=").Append(Uri.EscapeDataString(info.DogNum ?? ""));
            query.Append("&UnitName=").Append(Uri.EscapeDataString(info.UnitName ?? ""));
            query.Append("&BiaoDuanNo=").Append(Uri.EscapeDataString(info.BiaoDuanNo ?? ""));
            query.Append("&BiaoDuanName=").Append(Uri.EscapeDataString(info.BiaoDuanName ?? ""));
            query.Append("&FileHash=").Append(Uri.EscapeDataString(fileHash ?? ""));
            query.Append("&ProInfo=").Append(Uri.EscapeDataString(ProInfoGet(context)));
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + query);
                request.Method = "POST";
                request.ContentType = "application/octet-stream";
                request.AllowWriteStreamBuffering = false;
                using (FileStream file = File.OpenRead(info.FilePath))
                {
                    request.ContentLength = file.Length;
                    using (Stream body = request.GetRequestStream())
                    {
                        byte[] block = new byte[Math.Max(blockKB, 1) * 1024];
                        long sent = 0;
                        int n;
                        while ((n = file.Read(block, 0, block.Length)) > 0)
                        {
                            body.Write(block, 0, n);
                            sent += n;
                            DoProcess?.Invoke(new ProcessEventArgs { Message = "上传投标文件", CurrentVal = (int)(sent * 100 / Math.Max(file.Length, 1)) });
                        }
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
                return ex.Message;
            }
        }
    }
}
