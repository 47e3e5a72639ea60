/*
 * Queries a remote service by ID card number for a person's projects under construction, either as
 * project manager or as supervisor. Each query builds a parameter map and signs it with GetSign:
 * keys are sorted ordinally, joined as key=value with &, the app secret is appended, and the text
 * is SM3-hashed to lowercase hex. The signature is added as "sign". GetData then serializes the
 * whole map to JSON, encrypts it with SM2 under pubk, posts it to _restUrl and parses the plain
 * JSON reply. Errors are logged and turned into an empty map or a fixed retry message instead of
 * being thrown.
 */
using Alvorio.ZTB.QingBiao;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common.GMCryptoUti;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TorveRex.UI.IxriRen.Common
{
    public class ServiceFunction : Service_Base
    {
        public ServiceFunction(Dictionary<string, object> arguments) : base(arguments)
        { }
        protected string AppKey = "YOUR_APP_KEY";
        /// <summary>
        /// 接口服务的AppSecret
        /// </summary>
        protected string AppSecret = "YOUR_APP_SECRET";

        /// <summary>
        /// 区域编码
        /// </summary>
        protected string PlatFormCode = "E01";

        /// <summary>
        /// SM2 public key that GetData uses to encrypt every request body.
        /// </summary>
        private string pubk = "04E70F7D39D110811EA8BBD2BBE3D348CBCAEF99B7E25EB35DCE9713FA7A67425A84F15B3294588AE239C8A197180095A622D56E22BEBE826FDEA2401CE3F30C63";
        private string prik = "YOUR_PRIVATE_KEY";

        /// <summary>
        /// 在建接口re，项目经理
        /// </summary>
        /// <returns></returns>
        public string GETPM01(string idcard)
        {
            try
            {
                // The timestamp is local time in yyyy-MM-dd HH:mm:ss form. GETPM25 sends the same
                // map except that bdsecondtype is "0205" instead of "01".
                Dictionary<string, string> paras = new Dictionary<string, string>() {
                { "appkey",AppKey},
                { "timestamp",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")},
                { "platformcode",PlatFormCode},
                { "idcard",idcard},
                { "bdsecondtype", "01" },
                { "xiaqucode", "320500" }
                };
                // The map is signed before "sign" is added, so the hash covers only the six
                // entries above.
                paras.Add("sign", GetSign(paras));
                Dictionary<string, object> data = GetData("zaltadexs", "getpmunderconstruction", paras);
                // A code of "0" counts as failure. If GetData failed and returned an empty map,
                // this lookup throws KeyNotFoundException instead. Both cases reach the catch and
                // return the retry message.
                if (data["code"].ToString() == "0")
                {
                    throw new Exception();
                }
                if (data.Count > 0)
                {
                    // The "data" value is turned back into JSON text and parsed again to reach
                    // "resultmsg". If "resultmsg" is absent, the method returns an empty string.
                    var d1 = JSONHelper.DeserializeObject<Dictionary<string, object>>(data["data"].ToString());
                    if (d1.ContainsKey("resultmsg"))
                    {
                        return d1["resultmsg"].ToString();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("在建接口查询-项目经理:" + ex.ToString());
                return "在建查询接口网络异常，请稍候再试！";
            }



        }
        /// <summary>
        /// 在建接口re，项目监理
        /// </summary>
        /// <returns></returns>
        public string GETPM25(string idcard)
        {
            try
            {
                Dictionary<string, string> paras = new Dictionary<string, string>() {
                { "appkey",AppKey},
                { "timestamp",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")},
                { "platformcode",PlatFormCode},
                { "idcard",idcard},
                { "bdsecondtype", "0205" },
                { "xiaqucode", "320500" }
                };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, object> data = GetData("zaltadexs", "getpmunderconstruction", paras);
                if (data["code"].ToString() == "0")
                {
                    throw new Exception();
                }
                if (data.Count > 0)
                {
                    var d1 = JSONHelper.DeserializeObject<Dictionary<string, object>>(data["data"].ToString());
                    if (d1.ContainsKey("resultmsg"))
                    {
                        return d1["resultmsg"].ToString();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("在建接口查询-项目监理:" + ex.ToString());
                return "在建查询接口网络异常，请稍候再试！";
            }



        }
        /// <summary>
        /// 获取json数据结果
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <param name="methodName"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected Dictionary<string, object> GetData(string interfaceName, string methodName, Dictionary<string, string> paras, Dictionary<string, string> LogParas = null)
        {
            // For both queries the URL ends in "zaltadexs/getpmunderconstruction".
            string url = _restUrl + interfaceName + "/" + methodName;
            try
            {
                string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(paras);
                // Only the request is encrypted; the reply in info is parsed as plain JSON.
                jsonData = SM2Utils.EncryptNew(jsonData, pubk);
                string info = _client.UploadString(url, "POST", jsonData);
                _client.Dispose();
                _client = null;
                return Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(info);
            }
            catch (Exception ex)
            {
                // Any failure, such as a network error or a reply that cannot be parsed, is logged
                // with the URL and yields an empty map. Callers must allow for that before
                // indexing the result.
                Golobal.Log.Error("投标服务程序部分出错" + url + "：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return new Dictionary<string, object>();
            }
        }
        /// <summary>
        ///     用appsecret签名 sm3
        /// </summary>
        protected string GetSign(Dictionary<string, string> paramsMap)
        {
            // For the GETPM01 map this gives
            // "appkey=…&bdsecondtype=01&idcard=…&platformcode=E01&timestamp=…&xiaqucode=320500".
            string json = convertTreeMap2String(paramsMap, "&");
            // The secret goes after the sorted pairs rather than being sorted among them, and it
            // is only hashed, never added to the map.
            json = json + "&appsecret=" + AppSecret;
            var datasm3 = SM3Hash((Encoding.UTF8.GetBytes(json)));

            StringBuilder sb = new StringBuilder();
            // SM3 yields 32 bytes, so the signature is 64 lowercase hex characters.
            foreach (var b in datasm3)
            {
                sb.Append(byteToHexString(b));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 字节转16进制字符
        /// </summary>
        /// <param name="ib"></param>
        /// <returns></returns>
        public static string byteToHexString(byte ib)
        {
            char[] Digit = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
                        'a', 'b', 'c', 'd', 'e', 'f'};
            char[] ob = new char[2];
            // The high nibble picks the first digit and the low nibble the second. For example,
            // 0xAB gives "ab" and 0x0F gives "0f".
            ob[0] = Digit[(ib >> 4) & 0X0f];
            ob[1] = Digit[ib & 0X0F];
            return new String(ob);

        }

        /// <summary>
        /// 处理参数
        /// </summary>
        /// <param name="treemap"></param>
        /// <param name="linkStr"></param>
        /// <returns></returns>
        public static string convertTreeMap2String(Dictionary<string, string> treemap, string linkStr)
        {
            string a = "";
            foreach (var kv in AsciiDictionary(treemap))
            {
                string k = kv.Key;
                string v = kv.Value;
                // Only the first pair is written without the separator. An empty map yields "".
                if (a != "")
                {
                    a = a + linkStr + k + "=" + v;
                }
                else
                {
                    a = a + k + "=" + v;
                }
            }

            return a;
        }

        /// <summary>
        /// sm3.
        /// </summary>
        /// <param name="srcData">srcData.</param>
        /// <returns></returns>
        public static byte[] SM3Hash(byte[] srcData)
        {
            SM3Digest sm3 = new SM3Digest();
            sm3.BlockUpdate(srcData, 0, srcData.Length);
            byte[] rs = new byte[sm3.GetDigestSize()];
            sm3.DoFinal(rs, 0);
            return rs;
        }

        /// <summary>
        /// Ascii码排行
        /// </summary>
        /// <param name="sArray"></param>
        /// <returns></returns>
        public static Dictionary<string, string> AsciiDictionary(Dictionary<string, string> sArray)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            var _keys = sArray.Keys.ToArray();
            // Ordinal comparison orders by character code, so uppercase keys sort before lowercase
            // ones ("Z" comes before "a").
            Array.Sort(_keys, string.CompareOrdinal);
            foreach (var item in _keys)
            {
                string value = sArray[item];
                // The result is a new dictionary filled in sorted order, and convertTreeMap2String
                // relies on enumerating it in that order.
                result.Add(item, value);
            }

            return result;
        }


    }
}
