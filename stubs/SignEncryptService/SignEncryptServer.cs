// Stands in for the scan/sign/encryption service the two programs call (not to be had here). Replies have the
// service's shape {"header":{"returnCode","msg"},"data":...}; returnCode "0" is success.
// It plays the phone app too: a QR code is scanned and confirmed at the first status query. The "phone user" has
// one RSA key pair with a self-signed certificate: its certificate encrypts, its private key opens envelopes
// (decrypt flow) and signs hashes (sign flow).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace SignEncryptService
{
    public class SignEncryptServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> envelopes = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string> hashes = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string> withdrawals = new ConcurrentDictionary<string, string>();
        private readonly AsymmetricCipherKeyPair keyPair;
        private int counter;

        public string Prefix { get; }
        public string CertBase64 { get; }
        public string CertSn { get; }
        public const string PersonalCode = "P-0001";
        public const string UnifiedCode = "U-0001";

        public SignEncryptServer(int port)
        {
            Prefix = "http://127.0.0.1:" + port + "/";
            RsaKeyPairGenerator gen = new RsaKeyPairGenerator();
            gen.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            keyPair = gen.GenerateKeyPair();
            X509V3CertificateGenerator cg = new X509V3CertificateGenerator();
            BigInteger serial = BigInteger.ValueOf(DateTime.UtcNow.Ticks);
            cg.SetSerialNumber(serial);
            cg.SetIssuerDN(new X509Name("CN=Stand-in CA"));
            cg.SetSubjectDN(new X509Name("CN=Stand-in phone user"));
            cg.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            cg.SetNotAfter(DateTime.UtcNow.AddYears(1));
            cg.SetPublicKey(keyPair.Public);
            Org.BouncyCastle.X509.X509Certificate cert = cg.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keyPair.Private));
            CertBase64 = Convert.ToBase64String(cert.GetEncoded());
            CertSn = serial.ToString(16);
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
                // A request the listener has already answered (411 for a POST without a body) is disposed.
                ThreadPool.QueueUserWorkItem(_ => { try { Handle(ctx); } catch (ObjectDisposedException) { } });
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            NameValueCollection p = new NameValueCollection(ctx.Request.QueryString);
            string body;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            ReadForm(ctx.Request.ContentType, body, p);

            int code = 200;
            object reply;
            try
            {
                reply = Answer(path, p);
                if (reply == null) { code = 404; reply = Reply("404", "unknown path " + path, null); }
            }
            catch (Exception ex)
            {
                reply = Reply("500", ex.Message, null);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            ctx.Response.StatusCode = code;
            ctx.Response.ContentType = "application/json; charset=UTF-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static object Reply(string returnCode, string msg, object data)
        {
            return new { header = new { returnCode, msg, size = "" }, data };
        }

        private static object Ok(object data) { return Reply("0", "success", data); }

        private object NewQRCode(string kind)
        {
            string tid = "T" + Interlocked.Increment(ref counter).ToString("D6");
            if (kind == "withdraw") withdrawals[tid] = tid;
            return Ok(new { tid, pid = "P" + tid.Substring(1), content = "stand-in://" + kind + "?tid=" + tid, qrCodeImageBase64 = "" });
        }

        private object User(string tid)
        {
            return new
            {
                tid, accessToken = "token-" + tid, userType = "1", loginUserType = "1", personName = "测试用户", legalName = "测试单位",
                personalTransactionCode = PersonalCode, unifiedTransactionCode = UnifiedCode, idCard = "", legalCode = "", idCardMd5 = "",
                algorithmType = "RSA", caOrgType = "STANDIN", certSn = CertSn, pubCert = CertBase64, expertId = "E-0001"
            };
        }

        private object EncCert(string tid)
        {
            return new
            {
                tid, encPubCert = CertBase64, encCertSn = CertSn, caOrgType = "STANDIN", algorithmType = "RSA", algorithm = "RSA",
                userType = "1", personName = "测试用户", legalName = "测试单位", personalTransactionCode = PersonalCode, unifiedTransactionCode = UnifiedCode,
                idCard = "", legalCode = "", idCardMd5 = ""
            };
        }

        private object Answer(string path, NameValueCollection p)
        {
            string tid = p["tId"] ?? p["tid"] ?? "";
            switch (path)
            {
                // QR codes
                case "/loginController/getQRCodeContent": return NewQRCode("login");
                case "/noIdentitySignatureController/getNoIdentitySignatureQRCodeContent": return NewQRCode("sign");
                case "/sweepcodeSignController/getWithdrawSignatureORCodeContent": return NewQRCode("withdraw");
                case "/encryptionController/getEncryptionQRCodeContent": return NewQRCode("encrypt");
                case "/sweepcodeController/getAuthorizationEncryptionQRCode": return NewQRCode("authorEncrypt");
                case "/decryptController/getDecryptQRCodeContent": return NewQRCode("decrypt");
                case "/decryptController/noIdentityDecryptQRCodeContent": return NewQRCode("authorDecrypt");
                // the phone scans and confirms at once
                case "/loginController/getQRCodeIsScaned": return Ok(new { tid, isScaned = "01", qrcodeType = "" });
                case "/loginController/getQRCodeLoginInfo": return Ok(User(tid));
                case "/loginController/setBindingInfoToAppService": return Ok(tid);
                case "/encryptionController/getEncSignInfo": return Ok(EncCert(tid));
                case "/sweepcodeController/getEncryptUserAndCertInfo": return Ok(EncCert(tid));
                case "/sweepcodeSignController/getExitContinuitySignByApp": return Ok(new { exit = "00" });
                case "/sweepcodeSignController/exitContinuitySign": return Ok("01");
                // decrypt: the envelope is opened with the phone user's private key
                case "/decryptController/setEncryptionStrToAppService":
                    envelopes[tid] = p["encryptInfoJson"] ?? "";
                    return Ok(tid);
                case "/decryptController/getDecryptInfo": return Ok(OpenEnvelope(tid));
                // sign: seal images, hash list, signature values
                case "/sweepcodeSignController/getSealImageListInfo":
                    return Ok(new[] { new { sealId = "S-0001", sealImageType = "1", sealImage = BlankPng, sealBelong = "1", sealUrl = "", sealToOrgId = "", sealName = "测试印章" } });
                case "/sweepcodeSignController/setSignHashListToAppService":
                    string id = p["PId"] ?? p["pid"] ?? p["tid"] ?? tid;
                    hashes[id] = p["hashCodeList"] ?? "";
                    return Ok(id);
                case "/sweepcodeSignController/getSignatureValue": return Ok(SignHashes(tid));
            }
            return null;
        }

        private List<object> OpenEnvelope(string tid)
        {
            List<object> result = new List<object>();
            if (!envelopes.TryGetValue(tid, out string json) || json == "") return result;
            JObject info = JObject.Parse(json);
            foreach (JObject item in info["encryptInfoList"])
            {
                if ((string)item["encCertSn"] != CertSn) continue;
                Pkcs1Encoding rsa = new Pkcs1Encoding(new RsaEngine());
                rsa.Init(false, keyPair.Private);
                byte[] enc = Convert.FromBase64String((string)item["encryptStr"]);
                byte[] key = rsa.ProcessBlock(enc, 0, enc.Length);
                result.Add(new { tid, key = (string)item["key"], decryptKey = (string)item["key"], decryptStr = Convert.ToBase64String(key), decryptStatus = "01", decryptStatusInfo = "解密成功" });
            }
            return result;
        }

        private object SignHashes(string tid)
        {
            // the hash list stored under this tid (setSignHashListToAppService answers with it); a withdraw code's tid has
            // none: the phone confirms the withdrawal by signing that tid; any other tid has nothing signed yet
            List<string> values = new List<string>();
            if (!hashes.TryGetValue(tid, out string own) || own == "") own = "[]";
            List<byte[]> toSign = JArray.Parse(own).Select(item => Convert.FromBase64String((string)item["signOriVal"])).ToList();
            if (withdrawals.ContainsKey(tid)) toSign.Add(Encoding.UTF8.GetBytes(tid));
            foreach (byte[] hash in toSign)
            {
                ISigner signer = SignerUtilities.GetSigner("SHA256WITHRSA");
                signer.Init(true, keyPair.Private);
                signer.BlockUpdate(hash, 0, hash.Length);
                values.Add(Convert.ToBase64String(signer.GenerateSignature()));
            }
            return new { signValueResults = values, pubCert = CertBase64, algorithm = "RSA", caOrgType = "STANDIN" };
        }

        // A 1x1 transparent PNG as the seal image.
        private const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";

        /// <summary>Reads url-encoded or multipart/form-data fields into p.</summary>
        private static void ReadForm(string contentType, string body, NameValueCollection p)
        {
            if (string.IsNullOrEmpty(body) || contentType == null) return;
            if (contentType.StartsWith("application/x-www-form-urlencoded"))
            {
                p.Add(System.Web.HttpUtility.ParseQueryString(body));
                return;
            }
            int b = contentType.IndexOf("boundary=");
            if (!contentType.StartsWith("multipart/form-data") || b < 0) return;
            string boundary = "--" + contentType.Substring(b + 9).Trim('"');
            foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headEnd = part.IndexOf("\r\n\r\n");
                if (headEnd < 0) continue;
                string head = part.Substring(0, headEnd);
                int n = head.IndexOf("name=");
                if (n < 0) continue;
                string name = head.Substring(n + 5).Split(';', '\r')[0].Trim().Trim('"');
                string value = part.Substring(headEnd + 4);
                if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
                p[name] = value;
            }
        }
    }
}
