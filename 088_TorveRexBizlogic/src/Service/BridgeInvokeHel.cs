/*
 * Builds parameter sets for remote login, licence and generic JSON POST calls, and produces
 * request signatures. Login and GetAuthlic each fill a dictionary whose keys come from
 * StringTable, hand it to a service object and block on its task. GetSign chains the static
 * helpers: AsciiDictionary orders the keys, convertTreeMap2String joins the pairs, SM3Hash digests
 * the UTF-8 bytes and byteToHexString renders each byte. Post<T> unwraps a status-checked JSON
 * envelope into a string or a deserialized object and reports failure through its out message.
 */
using TorveRex.Bizlogic.EntityPro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TorveRex.Bizlogic.Service
{
    public class BridgeInvokeHel
    {
        private string pubk;
        private string prik;

        public BridgeInvokeHel()
        {
  pubk = StringTable.Get(30798);
            prik = StringTable.Get(31062);

        }

        /// <summary>
        /// Blocks on the login task through .Result. On success the service's own entity is
        /// returned with the flags set; on failure a new entity is returned that carries only the
        /// service's error message.
        /// </summary>
        public LoginEntity Login(string loginID, string Pwd, string IP, string IPAreaName, string OSVersion, string SoftWareVersion, string MAC, string loginType)
        {
            var enty = new LoginEntity();
            var param = new Dictionary<string, object>();
            param.Add(StringTable.Get(31194), loginID);
            param.Add(StringTable.Get(31212), Pwd);
            param.Add(StringTable.Get(31232), IP);
            param.Add(StringTable.Get(31240), IPAreaName);
            param.Add(StringTable.Get(31264), OSVersion);
            param.Add(StringTable.Get(31286), SoftWareVersion);
            // This key is always sent with an empty string, whatever the caller passes.
            param.Add(StringTable.Get(31320), "");
            param.Add(StringTable.Get(31344), loginType);
            param.Add(StringTable.Get(31366), MAC);
            var service = new Service_Login(param);
            if (service.GetTask().Result)
            {
                enty = service.loginEntity;
                enty.IfLoginSuccess = true;
                enty.ErrorMsg = "";
            }
            else
            {
                enty.IfLoginSuccess = false;
                enty.ErrorMsg = service.loginEntity.ErrorMsg;
            }
            return enty;
        }

        /// <summary>
        /// Returns either the licence text or a StringTable prefix followed by the exception info,
        /// so callers can only tell failure from success by the string's content.
        /// </summary>
        public string GetAuthlic(string token, string phone, string productcode, string userguid, string machinecode)
        {
            string lic;
            var param = new Dictionary<string, object>();
            param.Add(StringTable.Get(31376), token);
            param.Add(StringTable.Get(31390), phone);
            param.Add(StringTable.Get(31404), productcode);
            param.Add(StringTable.Get(8808), userguid);
            param.Add(StringTable.Get(31430), machinecode);
            var service = new Service_GetAuthlic(param);

            if (service.GetTask().Result)
            {

                lic = service.lic;
            }
            else
            {
                lic = StringTable.Get(31456) + service.ExceptionInfo;
            }
            return lic;
        }

        /// <summary>
        /// 按键值排序
        /// </summary>
        /// <param name="paramsMap"></param>
        /// <returns></returns>
        public string GetSign(Dictionary<string, string> paramsMap, string AppSecret)
        {

            // Keys are taken in ordinal order, so the signature does not depend on the order in
            // which the caller filled the dictionary.
            string temp = convertTreeMap2String(paramsMap, StringTable.Get(12560));
            // The secret goes after the joined pairs, after a StringTable separator, and becomes
            // part of the hashed text.
            temp = temp + StringTable.Get(31476) + AppSecret;
            //sm3加密
            byte[] signBytes = SM3Hash(Encoding.UTF8.GetBytes(temp));//sm3加密
            // SM3 yields 32 bytes, so the signature is always 64 lowercase hex characters.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var t in signBytes)
            {
                stringBuilder.Append(byteToHexString(t));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Splits the byte into its high and low nibbles; for 0xA7, (0xA7 &gt;&gt; 4) &amp; 0xF is
        /// 10, giving 'a', and 0xA7 &amp; 0xF is 7, giving '7', so the result is "a7".
        /// </summary>
        public static string byteToHexString(byte ib)
        {
            char[] Digit = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };
            char[] ob = new char[2];
            ob[0] = Digit[(ib >> 4) & 0xF];
            ob[1] = Digit[ib & 0xF];
            return new String(ob);
        }



        /// <summary>
        /// 将key,value串连接
        /// </summary>
        /// <param name="treemap"></param>
        /// <param name="linkStr">串中默认key-value;key-value连接符</param>
        /// <returns></returns>
        public static string convertTreeMap2String(Dictionary<string, string> treemap, string linkStr)
        {
            // An empty dictionary yields "". The first pair gets no leading link, so for {b:2,
            // a:1}, a link L and a pair separator S, the result is "aS1LbS2".
            string res = "";
            foreach (KeyValuePair<string, string> entry in AsciiDictionary(treemap))
            {
                string key = entry.Key;
                string value = entry.Value;
                if (res != "")
                {
                    res = res + linkStr + key + StringTable.Get(17294) + value;
                }
                else
                {
                    res = res + key + StringTable.Get(17294) + value;
                }
            }
            return res;
        }


        public static byte[] SM3Hash(byte[] srcData)
        {
            Org.BouncyCastle.Crypto.Digests.SM3Digest digest = new Org.BouncyCastle.Crypto.Digests.SM3Digest();
            //分组多次验证 验签不会通过
            digest.BlockUpdate(srcData, 0, srcData.Length);
            // The buffer is sized from the digest, which is 32 bytes for SM3.
            byte[] hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            return hash;
        }

        public static Dictionary<string, string> AsciiDictionary(Dictionary<string, string> sArray)
        {
            //定义新集合并排序
            Dictionary<string, string> newDictionary = new Dictionary<string, string>();
            // Ordinal sorting compares character codes, so "Z" sorts before "a". The order reaches
            // callers only through the insertion order of the returned Dictionary.
            var keyArray = sArray.Keys.ToArray();
            //升序排序，采用StringComparer.Ordinal
            Array.Sort(keyArray, string.CompareOrdinal);

            //重新排列新集合
            foreach (string key in keyArray)
            {
                string myvalue = sArray[key];
                newDictionary.Add(key, myvalue);
            }
            return newDictionary;
        }


        /// <summary>
        /// result stays null (T is a class) on every failure path. msg is non-empty for an empty
        /// response, a non-success status or a timeout.
        /// </summary>
        public static T Post<T>(string methodName, string serviceName, string jsonDataKey, object @params, out string msg)
            where T : class
        {
            T result = default(T);
            msg = string.Empty;
            try
            {
                var json = Alvorio.Ztb.ApiClient.Utils.HttpUtil4Api.DoPost(
                    methodName, @params, serviceName, "");
                if (!string.IsNullOrEmpty(json))
                {
                    var jObject = JObject.Parse(json);

                    // Success means the nested status field, read through a null-conditional
                    // index, equals a fixed StringTable value. A missing parent object compares as
                    // null and takes the failure branch.
                    if (Convert.ToString(jObject[StringTable.Get(28404)]
                        ?[StringTable.Get(31502)]) == StringTable.Get(7756))
                    {
                        var strJson = Convert.ToString(jObject[StringTable.Get(31514)]);
                        if (!string.IsNullOrEmpty(strJson))
                        {
                            // With no jsonDataKey the whole data payload is used; otherwise only
                            // that child of the data object is used.
                            var data = string.IsNullOrEmpty(jsonDataKey) ?
                                strJson : Convert.ToString(jObject[StringTable.Get(31514)][jsonDataKey]);
                            if (typeof(T) == typeof(string))
                            {
                                // For T = string the raw JSON text is returned without
                                // deserialization.
                                result = (T)(object)data;
                            }
                            else
                            {
                                result = JsonConvert.DeserializeObject<T>(data);
                            }
                        }
                    }
                    else
                    {
                        string block = Convert.ToString(jObject[StringTable.Get(28404)]?[StringTable.Get(14956)]);
                        // If the nested error field is empty, a top-level field is used instead.
                        block = string.IsNullOrEmpty(block) ? Convert.ToString(jObject[StringTable.Get(31530)]) : block;
                        msg = StringTable.Get(31544) + block;
                    }
                }
                else
                {
                    msg = StringTable.Get(31558);

                }
                if (!string.IsNullOrEmpty(msg))
                {
                    Golobal.Log.Info(msg);
                }
                return result;
            }
            catch (TimeoutException e)
            {
                string str = methodName + StringTable.Get(11228) + e.Message;
                Golobal.Log.Info(StringTable.Get(31604) + str);
                msg = StringTable.Get(31622);
                return result;
            }
            catch (Exception e)
            {
                string str = methodName + StringTable.Get(11228) + e.Message;
                Golobal.Log.Info(StringTable.Get(31656) + str);
                return result;
            }
        }
    }
}
