using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ElectronicSeal
{
    /// <summary>
    /// The part of phElectronicSeal that the two given halves use but neither holds, written from them: the
    /// service addresses and state fields (named and valued as in UserOpenPdf, which holds the same set), the
    /// file picker, the network check, and the requests to and replies from the seal service. Requests and
    /// replies have the service's "message_header" / "message_content" form that the callers read; the field
    /// names in them are the callers' own names.
    /// </summary>
    public partial class phElectronicSeal
    {
        public string telephonecall = "10000000001、10000000002、10000000003";
        string loginurlv4 = "/comm/basic/v4/commhttpserver";
        string urlv5 = "/comm/basic/v5/commhttpserver";
        string newurl = "/comm/basic/ztb/commhttpserver";
        string proxyurl = "/SPcomm/proxy/check";
        string lgnewurl = "/comm/basic/ztb/commhttpserver";
        string appType = "SPcomm";
        public string modestr = "";
        public string isusertype = "";
        public string errcodestr = "0";
        public string errmess = "成功";
        private string nowTime = "";
        private string qrIdStr = "";
        private string qrInfoStr = "";
        private string digest = "";
        private string isstamp = "0";
        private string sealcomp = "";
        private string sealtime = "";
        private string sealimg = "";
        private string openfilename = "";
        private int openstate = 0;

        public void callopenfile()
        {
            OpenFileDialog openfileDialog = new OpenFileDialog();
            openfileDialog.Filter = "PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*";
            if (openfileDialog.ShowDialog() == DialogResult.OK)
            {
                openfilename = openfileDialog.FileName;
                openstate = 1;
            }
            else
            {
                openstate = 2;
            }
        }

        private int CheckConnectbyAllUrl(string url)
        {
            return new Funtion().CheckConnectbyAllUrl(url);
        }

        private bool CheckConnectbyUrl(string url)
        {
            return 0 == CheckConnectbyAllUrl(url);
        }

        private static string Message(JObject header, JObject content)
        {
            JObject o = new JObject();
            o.Add("message_header", header);
            o.Add("message_content", content);
            return JsonConvert.SerializeObject(o);
        }

        private static JObject Header(string systemCode, string authCode, string authType, string time)
        {
            JObject h = new JObject();
            h.Add("systemCode", systemCode);
            h.Add("authCode", authCode);
            h.Add("authType", authType);
            h.Add("time", time);
            return h;
        }

        /// 验章/验戳请求: sealType "02" 验章, "00" 验戳 (with the signed digest)
        private string genVerfySealImageInfo(string systemCode, string authCode, string authType, string image, string auto, string sealInfo, string sealType, string plainDigest)
        {
            if (string.IsNullOrEmpty(sealInfo))
                return "";
            JObject c = new JObject();
            c.Add("image", image);
            c.Add("auto", auto);
            c.Add("sealinfo", sealInfo);
            c.Add("sealtype", sealType);
            c.Add("digest", plainDigest);
            return Message(Header(systemCode, authCode, authType, DateTime.Now.ToString("yyyyMMddHHmmss")), c);
        }

        /// 认证二维码请求
        private string genQRInfoEx(string systemCode, string authCode, string authType, string time, string txCode, string usertype)
        {
            JObject c = new JObject();
            c.Add("txcode", txCode);
            c.Add("usertype", usertype);
            return Message(Header(systemCode, authCode, authType, time), c);
        }

        /// 扫码认证结果请求
        private string genQRRequest(string systemCode, string authCode, string authType, string time, string txCode, string qrid)
        {
            JObject c = new JObject();
            c.Add("txcode", txCode);
            c.Add("qrid", qrid);
            return Message(Header(systemCode, authCode, authType, time), c);
        }

        // 0 and the content object when the service answered errorCode 0; else the service's code (or -1)
        private static int ParseReply(string reply, out JObject content)
        {
            content = null;
            try
            {
                JObject o = JObject.Parse(reply);
                JObject header = JObject.Parse(o["message_header"].ToString());
                int code;
                if (!int.TryParse(header["errorCode"].ToString(), out code))
                    code = -1;
                if (code != 0)
                    return code;
                string body = o["message_content"] == null ? "" : o["message_content"].ToString();
                content = body == "" ? new JObject() : JObject.Parse(body);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private static string Str(JObject o, string key)
        {
            JToken t = o[key];
            return t == null ? "" : t.ToString();
        }

        /// 验章结果: keeps the seal's unit, time and validity for the result window
        private int paserVerfySealImageInfo(string reply, string verifyTime)
        {
            JObject c;
            int code = ParseReply(reply, out c);
            if (code != 0)
                return code;
            sealcomp = Str(c, "sealcomp");
            sealtime = Str(c, "sealtime");
            digest = Str(c, "validper");
            isstamp = Str(c, "isstamp") == "" ? "0" : Str(c, "isstamp");
            string img = Str(c, "sealimg");
            if (img != "") sealimg = img;
            return 0;
        }

        /// 验戳结果
        private int paserVerfyStampImageInfo(string reply, string verifyTime)
        {
            return paserVerfySealImageInfo(reply, verifyTime);
        }

        /// 扫码登录窗口: asks the login QR code (SOF_GetLoginQR), shows it, and asks the scan result
        /// (SOF_GetLoginQRResponse, "L02") every two seconds until it comes or the window is closed.
        private string userLoginEnc(string systemCode, string authCode, string loginurl, string newurl1, string proxyurl1, string businessType, string i_businessType, string sm2json)
        {
            string serverurl = loginurl.EndsWith(loginurlv4) ? loginurl.Substring(0, loginurl.Length - loginurlv4.Length) : loginurl;
            JObject qr = JObject.Parse(SOF_GetLoginQR(systemCode, authCode, i_businessType, serverurl));
            if (Str(qr, "errorCode") != "0")
                return JsonConvert.SerializeObject(qr);
            string qrid = Str(qr, "qrid");
            JObject done = null;
            using (Form f = new Form())
            {
                f.Text = "扫码登录";
                f.StartPosition = FormStartPosition.CenterScreen;
                f.Size = new Size(360, 400);
                PictureBox pic = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
                try { pic.Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(Str(qr, "qrimage")))); }
                catch (Exception) { pic.Image = new Bitmap(1, 1); }
                f.Controls.Add(pic);
                Timer timer = new Timer { Interval = 2000 };
                timer.Tick += (s, e) =>
                {
                    JObject r = JObject.Parse(SOF_GetLoginQRResponse(systemCode, authCode, "L02", qrid, serverurl));
                    if (Str(r, "errorCode") == "0")
                    {
                        done = r;
                        timer.Stop();
                        f.Close();
                    }
                };
                timer.Start();
                f.ShowDialog();
                timer.Stop();
            }
            if (done == null)
                return "";
            JObject ret = new JObject();
            ret.Add("errorCode", "0");
            ret.Add("errorInfo", "成功");
            ret.Add("entname", Str(done, "entname"));
            ret.Add("uniscidnum", Str(done, "uniscid"));
            ret.Add("licencesn", Str(done, "licencesn"));
            ret.Add("oper", Str(done, "oper"));
            ret.Add("qrid", qrid);
            ret.Add("telephonecall", telephonecall);
            ret.Add("mode", Str(done, "usertype"));
            return JsonConvert.SerializeObject(ret);
        }
    }
}
