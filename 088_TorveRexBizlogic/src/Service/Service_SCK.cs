// Written for TorveRex.Bizlogic.Service: the client of the material library (素材库) that 061's
// MaterialImport_JS calls: fetch a library file the library page names (GetSCKInfo), and hand a node's file to
// the library (GetAttachmentGuid), whose page then opens with the returned guid. The library's REST address is
// BasicDB.SCK_RestUrl; the upload method's name "uploadattach" is chosen (the server's API is not in the sources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.Bizlogic.Service
{
    public class Service_SCK
    {
        /// <summary>The library's address (ends with "/").</summary>
        protected string RestUrl
        {
            get
            {
                string url = BasicDB.Instance.SCK_RestUrl ?? "";
                return url.EndsWith("/") || url == "" ? url : url + "/";
            }
        }

        /// <summary>Downloads the library file at subUrl (relative to the library's address, or a full
        /// address): its type, length, disposition (the file name) and content as base64. Null on failure.</summary>
        public SCKInfo GetSCKInfo(string subUrl)
        {
            try
            {
                string url = Uri.IsWellFormedUriString(subUrl, UriKind.Absolute) ? subUrl : RestUrl + (subUrl ?? "").TrimStart('/');
                using (WebClient client = new WebClient())
                {
                    byte[] data = client.DownloadData(url);
                    return new SCKInfo
                    {
                        contenttype = client.ResponseHeaders?["Content-Type"] ?? "",
                        length = data.Length.ToString(),
                        disposition = client.ResponseHeaders?["Content-Disposition"] ?? "fileName=" + Uri.EscapeDataString(Path.GetFileName(new Uri(url).AbsolutePath)),
                        content = Convert.ToBase64String(data)
                    };
                }
            }
            catch (Exception ex)
            {
                Log.Error("获取素材库文件失败：" + subUrl, ex);
                return null;
            }
        }

        /// <summary>Uploads the file to the library for the user, under fileName; the library's record
        /// (attachguid, attachname, url). Null on failure.</summary>
        public ImportAttachInfo GetAttachmentGuid(string userGuid, string fileName, string filePath)
        {
            try
            {
                Dictionary<string, string> paras = new Dictionary<string, string>
                {
                    { "userguid", userGuid ?? "" },
                    { "attachname", fileName ?? "" },
                    { "content", Convert.ToBase64String(File.ReadAllBytes(filePath)) }
                };
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers["Content-Type"] = "application/json";
                    string json = client.UploadString(RestUrl + "uploadattach", "POST", JsonConvert.SerializeObject(paras));
                    ImportAttachInfo info = JsonConvert.DeserializeObject<ImportAttachInfo>(json);
                    return info == null || string.IsNullOrEmpty(info.attachguid) ? null : info;
                }
            }
            catch (Exception ex)
            {
                Log.Error("上传素材库失败：" + fileName, ex);
                return null;
            }
        }
    }
}
