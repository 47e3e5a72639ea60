// Own code no part holds (the online-bidding business library), written from 011's calls: the
// client of the remote file server (appSettings "RemoteFileServerUrl") that does the bid data
// cipher for web requests. Each call posts its arguments as a JSON object to <url>/<method> and reads
// the JSON result.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Alvorio.NetZtbMis.Bizlogic
{
    public class ZtbFileServerProxy
    {
        private readonly string url;

        private ZtbFileServerProxy(string url)
        {
            this.url = url;
        }

        /// <summary>The client for the configured file server.</summary>
        public static ZtbFileServerProxy GetFileServerObj()
        {
            string url = ConfigurationManager.AppSettings["RemoteFileServerUrl"];
            if (string.IsNullOrEmpty(url)) throw new Exception("未配置RemoteFileServerUrl");
            return new ZtbFileServerProxy(url);
        }

        private T Call<T>(string method, object args)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                string answer = client.UploadString(url.TrimEnd('/') + "/" + method, "POST", JsonConvert.SerializeObject(args));
                return JsonConvert.DeserializeObject<T>(answer);
            }
        }

        public string Encry(string s, string k) { return Call<string>("Encry", new { s, k }); }

        public string Decry(string s, string k) { return Call<string>("Decry", new { s, k }); }

        public string E_B_K(string s, string k) { return Call<string>("E_B_K", new { s, k }); }

        public string D_B_K(string s, string k) { return Call<string>("D_B_K", new { s, k }); }

        public string G_K(string og, List<string> keys) { return Call<string>("G_K", new { og, keys }); }

        public string[] I_B_K(string s) { return Call<string[]>("I_B_K", new { s }); }

        /// <summary>The table with the listed fields of the named table decrypted.</summary>
        public DataTable DecryDataTable(DataTable dt, string tablename, string key)
        {
            return Call<DataTable>("DecryDataTable", new { dt, tablename, key });
        }

        /// <summary>The sections of the unit whose data must be encrypted again.</summary>
        public List<string> GetEncryTable(string danWeiGuid, string epKey, DataTable dt)
        {
            return Call<List<string>>("GetEncryTable", new { danWeiGuid, epKey, dt });
        }
    }
}
