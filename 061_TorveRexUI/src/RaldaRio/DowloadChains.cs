/*
 * Downloads the attachments named in the FileGuid column of a DataView from a chain download
 * service and returns the local paths of those that look like real files. DowloadChain drives the
 * loop: it takes each file's extension from a matching PicItem in an XML file and builds a target
 * path under ScanFileDownloads\chainDownload beside the executable. It then calls
 * GetBlockChainInfo, which signs the request with a token and streams the response from InvokeGet
 * to disk. checkFile rejects downloads that are a JSON status reply instead of file content, and
 * CheckFileType names the extension from the file's first two bytes when the XML gave none. A
 * failure on one file is logged and skipped while the remaining rows continue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System.Net;
using System.IO;
using AlvorioServiceSecurity.Auth;
using AlvorioServiceSecurity.Util;

namespace TorveRex.UI.RaldaRio
{
    public class DowloadChains
    {
        /// <summary>
        /// Each value is the decimal text of a file's first two bytes joined together, as
        /// CheckFileType builds it; DOC, DOCX and XLSX share one value.
        /// </summary>
        public enum FileExtension
        {
            tif = 7373,
            jpg = 255216,
            gif = 7173,
            bmp = 6677,
            png = 13780,
            pdf = 3780,
            rar = 8297,
            zip = 8075,
            DOC = 208207,
            DOCX = 208207,
            XLSX = 208207,
        }
        /// <summary>
        /// 根据数据源，下载区块链附件
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public ArrayList DowloadChain(DataView dv, string BlockChainXml)
        {
            // Every early return and the outer catch give back this list, so callers receive an
            // empty or partial list rather than an exception.
            ArrayList arrPic = new ArrayList();
            try
            {
                string url = "";
                // Without a chainDownloadUrl setting nothing is downloaded.
                url = AppSetting.ConfigGetValue("chainDownloadUrl");
                if (string.IsNullOrEmpty(url))
                {
                    return arrPic;
                }

                if (dv == null)
                {
                    return arrPic;
                }

                string downTempPath = Application.StartupPath + "\\ScanFileDownloads" + "\\chainDownload";
                if (!Directory.Exists(downTempPath))
                {
                    Directory.CreateDirectory(downTempPath);
                }

                XmlDocument xdoc = new XmlDocument();
                // With XmlResolver set to null, loading the XML does not fetch external DTDs or
                // entities.
                xdoc.XmlResolver = null;
                // A missing XML file leaves the document empty, so no PicItem matches and every
                // extension comes from CheckFileType.
                if (File.Exists(BlockChainXml))
                {
                    xdoc.Load(BlockChainXml);
                }

                foreach (DataRowView drv in dv)
                {
                    string fileExtension = "";
                    string filename = downTempPath + "\\";

                    string FileGuid = drv["FileGuid"].ToString();
                    // Rows with an empty FileGuid are skipped without logging.
                    if (!string.IsNullOrEmpty(FileGuid))
                    {

                        XmlNode node = null;
                        if (xdoc != null)
                        {
                            foreach (XmlNode picItem in xdoc.SelectNodes("Main/YJItem/DetailZheng/PicItem"))
                            {
                                if (picItem.Attributes != null && picItem.Attributes["FileGuid"] != null && picItem.Attributes["FileGuid"].Value == FileGuid)
                                {
                                    node = picItem;
                                    break;
                                }
                            }
                            if (node != null)
                            {

                                try
                                {
                                    // The extension keeps its dot and comes from the PicItem's
                                    // text, e.g. "scan.01.pdf" gives ".pdf"; text without a dot
                                    // leaves it empty.
                                    int tempInt = node.InnerText.LastIndexOf(".");
                                    if (tempInt > -1)
                                    {
                                        fileExtension = node.InnerText.Substring(tempInt);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    fileExtension = "";
                                }
                            }
                        }
                        filename = downTempPath + "\\" + FileGuid + fileExtension;
                        // Any target that resolves outside the download folder, such as one from a
                        // FileGuid containing ..\ segments, is rejected before anything is
                        // written.
                        if (!IsPathUnderFolder(filename, downTempPath))
                        {
                            TorveRex.Bizlogic.Golobal.Log.Error("附件路径无效，FileGuid:" + FileGuid);
                            continue;
                        }

                        // A download exception, including the WebException that GetResponse throws
                        // for an error status, is logged and only this row is skipped.
                        try
                        {
                            GetBlockChainInfo(url, FileGuid, filename);
                        }
                        catch (Exception dlEx)
                        {
                            TorveRex.Bizlogic.Golobal.Log.Error("下载区块链附件失败，FileGuid:" + FileGuid, dlEx);
                            continue;
                        }

                        // A file counts only if it exists, is non-empty and passes checkFile.
                        // GetBlockChainInfo creates no file when the response is empty, which the
                        // existence test relies on.
                        if (File.Exists(filename) && new FileInfo(filename).Length > 0 && checkFile(filename, FileGuid))
                        {
                            if (string.IsNullOrEmpty(fileExtension))
                            {
                                fileExtension = CheckFileType(filename);
                                if (!string.IsNullOrEmpty(fileExtension))
                                {
                                    // The download stays under its bare FileGuid name, and a copy
                                    // with the sniffed extension is written beside it, overwriting
                                    // any earlier copy. The copy's path is the one added to the
                                    // result.
                                    File.Copy(filename, filename + "." + fileExtension, true);
                                }
                                filename = filename + "." + fileExtension; 
                            }
                            arrPic.Add(filename);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("下载区块链附件失败：", ex);
            }

            return arrPic;
        }

        /// <summary>
        /// Appending a separator to the folder keeps a sibling such as ...\chainDownload2 from
        /// passing as inside ...\chainDownload. The comparison ignores case, and a path that
        /// Path.GetFullPath rejects counts as outside.
        /// </summary>
        private static bool IsPathUnderFolder(string path, string folder)
        {
            try
            {
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 下载区块链附件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="attachGuid"></param>
        public void GetBlockChainInfo(string url, string attachGuid, string filePath)
        {
            // A new token is made on each call from the app id and secret through TokenAuth, with
            // 300 as its second argument, and is sent as access_token beside fid.
            string token = TokenAuth.CreateToken(new Mac("YOUR_APP_ID", Encoding.UTF8.GetBytes("YOUR_APP_SECRET")), 300);
            string parameter = "?fid=" + attachGuid + "&access_token=" + token;
            url = url + parameter;
            // The token is masked before the request URL is written to the log.
            TorveRex.Bizlogic.Golobal.Log.Error("下载附件参数" + url.Replace(token, "***"));
            Stream stream = InvokeGet(url);
            byte[] buf = new byte[1024];
            // The first 1 KB read doubles as an emptiness test: an empty response returns before
            // the output file is created, so no file appears for that FileGuid.
            int readNum = stream.Read(buf, 0, buf.Length);
            if (readNum <= 0)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("附件未下载到，FileGuid:" + attachGuid);
                return;
            }
            //创建一个文件流，用于保存下载的文件
            Stream writeStream = new FileStream(filePath, FileMode.Create);
            // Copies the rest of the response in 1 KB chunks; FileMode.Create truncates any
            // earlier file at this path.
            while (readNum > 0)
            {
                writeStream.Write(buf, 0, readNum);
                readNum = stream.Read(buf, 0, buf.Length);
            }

            writeStream.Close();
            stream.Close();
        }

        /// <summary>
        /// 发起GET请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public Stream InvokeGet(string url)
        {
            // GetResponse throws WebException on an error status. The returned stream stays open
            // until the caller closes it.
            HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = "GET";
            HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse;
            return webResponse.GetResponseStream();
        }

        /// <summary>
        /// 检查下载的文件是否为有效附件（服务端返回的错误信息会被删除）
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="attachGuid"></param>
        /// <returns></returns>
        public bool checkFile(string filepath, string attachGuid)
        {
            try
            {
                if (!File.Exists(filepath))
                {
                    return false;
                }
                StreamReader read = new StreamReader(filepath);
                string json = read.ReadToEnd();
                read.Close();

                Dictionary<string, object> infos = JSONHelper.DeserializeObject<Dictionary<string, object>>(json);

                Dictionary<string, string> result = JSONHelper.DeserializeObject<Dictionary<string, string>>(infos["status"].ToString());
                if (result["code"] == "0")
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("附件未下载到，FileGuid:" + attachGuid + "：" + result["text"]);
                    File.Delete(filepath);
                }
            }
            catch (Exception ex)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 文件检查与后缀定义
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string CheckFileType(string fileName)
        {
            string fileType = "";

            if (!File.Exists(fileName))
                return "";


            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader r = new BinaryReader(fs))
            {
                string bx = string.Empty;
                try
                {
                    byte buffer;
                    buffer = r.ReadByte();
                    bx += buffer.ToString();

                    buffer = (byte)r.ReadByte();
                    bx += buffer.ToString();

                    // The two bytes are joined as decimal text, e.g. bytes 18 and 52 give "1852",
                    // and Enum.Parse looks that number up in FileExtension. ToString then yields
                    // the member name, which becomes the extension without a dot. A file shorter
                    // than two bytes throws, is logged and gives an empty string.
                    fileType = ((FileExtension)Enum.Parse(typeof(FileExtension), bx)).ToString();
                }
                catch (Exception ex)
                {
                    fileType = "";
                    TorveRex.Bizlogic.Golobal.Log.Error("判断附件参数失败：" + ex);
                    TorveRex.Bizlogic.Golobal.Log.Error("判断附件参数失败,文件路径：" + fileName);
                }
            }
            return fileType;
        }
    }
}
