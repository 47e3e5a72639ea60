// Stands in for the component (plug-in) service that QuaroNex's 下载dll task asks (not to be had here).
// A POST to any path carries the request (ComponentInfo's JSON, as the WinLibAssembly stand-in hands it on).
// Its sign, SM3 over the ordered fields and the app secret as PostUrlHelper.GetSign makes it, is checked; then
// the reply lists the packages of the folder: <folder>/*.zip for the program, <folder>/<areaCode>/*.zip for each
// area, each with its silence id (the package's SHA-1), leaving out those whose id the client already sent.
// GET /packages/<path> serves a package from the folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto.Digests;

namespace ComponentService
{
    public class ComponentServer : IDisposable
    {
        /// <summary>The app secret QuaroNex's PostUrlHelper signs with.</summary>
        public const string DefaultAppSecret = "YOUR_APP_SECRET";

        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly string appSecret;

        public string Prefix { get; }

        public ComponentServer(int port, string packageFolder, string secret)
        {
            Prefix = "http://127.0.0.1:" + port + "/";
            folder = Path.GetFullPath(packageFolder);
            appSecret = secret;
            listener.Prefixes.Add(Prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => { try { Handle(ctx); } catch (ObjectDisposedException) { } });
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
            byte[] bytes;
            if (ctx.Request.HttpMethod == "GET" && path.StartsWith("/packages/"))
            {
                string file = Path.GetFullPath(Path.Combine(folder, path.Substring("/packages/".Length)));
                if (!file.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(file))
                {
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    return;
                }
                bytes = File.ReadAllBytes(file);
                ctx.Response.ContentType = "application/zip";
            }
            else
            {
                string body;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Answer(body)));
                ctx.Response.ContentType = "application/json; charset=UTF-8";
            }
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private object Answer(string body)
        {
            JObject request = JObject.Parse(body);
            string[] names = { "appkey", "curQDDLLInfo", "platformcode", "timestamp" };
            string signed = string.Join("&", names.Select(n => n + "=" + (string)request[n])) + "&" + appSecret;
            if (!string.Equals(Sm3Hex(signed), (string)request["sign"], StringComparison.OrdinalIgnoreCase))
            {
                return new { code = "false", msg = "sign mismatch", data = (object)null };
            }
            JObject installed = JObject.Parse((string)request["curQDDLLInfo"]);
            var areas = new List<object>();
            foreach (string dir in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal))
            {
                string areaCode = Path.GetFileName(dir);
                JToken area = (installed["areasInfo"] ?? new JArray()).FirstOrDefault(a => (string)a["areaCode"] == areaCode);
                areas.Add(new { areaCode, DllInfo = Packages(dir, area?["DllInfo"]) });
            }
            return new
            {
                code = "true",
                msg = "",
                data = new { prefectureguid = (string)installed["prefectureGuid"], DllInfo = Packages(folder, installed["DllInfo"]), areasInfo = areas }
            };
        }

        /// <summary>The packages of a folder whose silence id is not among those the client sent.</summary>
        private List<object> Packages(string dir, JToken installed)
        {
            var have = new HashSet<string>((installed ?? new JArray()).Select(d => (string)d["DllSilenceid"]));
            var list = new List<object>();
            foreach (string file in Directory.GetFiles(dir, "*.zip").OrderBy(f => f, StringComparer.Ordinal))
            {
                string id;
                using (SHA1 sha1 = SHA1.Create()) id = BitConverter.ToString(sha1.ComputeHash(File.ReadAllBytes(file))).Replace("-", "");
                if (have.Contains(id)) continue;
                string relative = file.Substring(folder.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                list.Add(new { DllName = Path.GetFileNameWithoutExtension(file), DllVersion = "", DllSilenceid = id, packageurl = Prefix + "packages/" + relative });
            }
            return list;
        }

        private static string Sm3Hex(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            SM3Digest digest = new SM3Digest();
            digest.BlockUpdate(data, 0, data.Length);
            byte[] hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            return BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
