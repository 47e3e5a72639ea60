// Written for TorveRex.Bizlogic: the certificate-membership service (081 CtrLockLYT: the
// membership of a CA certificate, whether a section may use it, and counting one use). Written from that
// caller: JSON posted to BasicDB.LYT_RestUrl, reply {"status":{"code","text"},"custom":...} as the other
// services here, code "0" a refusal. With no service address or no answer each call fails (message
// set), so no membership is granted.
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Service
{
    public class Service_LoginLyt
    {
        /// <summary>The certificate's holder as the membership service knows it.</summary>
        public class CertInfo
        {
            /// <summary>Name on the certificate.</summary>
            public string smc { get; set; }

            /// <summary>The user's unit name.</summary>
            public string yhDwMc { get; set; }
        }

        /// <summary>Membership of one certificate: -1 remaining uses means unlimited.</summary>
        public class CertVipInfo
        {
            public CertInfo cert { get; set; }

            public int remainingCount { get; set; }

            public string expiredDate { get; set; }
        }

        /// <summary>The membership of the certificate; null with message set on failure.</summary>
        public CertVipInfo GetVIPInfo(string certSN, ref string message)
        {
            string custom = Post("getVIPInfo", new Dictionary<string, string> { { "certSN", certSN } }, ref message);
            return custom == null ? null : JSONHelper.DeserializeObject<CertVipInfo>(custom);
        }

        /// <summary>Whether the certificate's membership covers the section.</summary>
        public bool VIP_EnableUse(string certSN, string biaoDuanNo, ref string message)
        {
            return Post("enableUse", new Dictionary<string, string> { { "certSN", certSN }, { "biaoDuanNo", biaoDuanNo } }, ref message) != null;
        }

        /// <summary>Counts one use of the membership for the section.</summary>
        public bool VIP_Reduce(string certSN, string biaoDuanName, string biaoDuanNo, ref string message)
        {
            return Post("reduce", new Dictionary<string, string> { { "certSN", certSN }, { "biaoDuanName", biaoDuanName }, { "biaoDuanNo", biaoDuanNo } }, ref message) != null;
        }

        /// <summary>Posts to the membership service; the reply's custom part as text, or null with message set.</summary>
        private static string Post(string method, Dictionary<string, string> postData, ref string message)
        {
            string restUrl = BasicDB.Instance.LYT_RestUrl;
            if (string.IsNullOrEmpty(restUrl))
            {
                message = "会员服务不可用";
                return null;
            }
            try
            {
                string reply = ComFunction.InvokePost(restUrl + "/" + method, JSONHelper.JsonSerializer(postData));
                if (string.IsNullOrEmpty(reply) || !reply.StartsWith("{"))
                {
                    message = "会员服务不可用";
                    return null;
                }
                Dictionary<string, object> res = JSONHelper.DeserializeObject<Dictionary<string, object>>(reply);
                Dictionary<string, object> status = JSONHelper.DeserializeObject<Dictionary<string, object>>(res["status"].ToString());
                if (status["code"].ToString() == "0")
                {
                    message = status["text"].ToString();
                    return null;
                }
                return res.ContainsKey("custom") && res["custom"] != null ? res["custom"].ToString() : "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(ex.Message);
                message = "会员服务不可用";
                return null;
            }
        }
    }
}
