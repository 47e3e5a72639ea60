/*
 * Logs a user in by certificate serial number against a remote CA service and checks per-section
 * (BiaoDuan) status against a second configured endpoint. Each public method builds a token from
 * AppKey and AppSecret and packs it with the certificate serial into a JSON body. DoHttpPost posts
 * that body and returns the parsed reply as a dictionary, or an empty dictionary on any failure,
 * so callers test Count before reading RespCode. A successful login writes user fields and VIP
 * state into the shared AdvanceTBGlobalInfo.gUser. The static TripleDES helpers encrypt and
 * decrypt byte arrays in CBC or ECB mode with PKCS7 padding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using Newtonsoft.Json;
namespace TorveRex.Bizlogic.Service
{
    public class Service_CALogin
    {
        /// <summary>
        /// Prefix for login requests; GetUserArea appends the interface and method names to it
        /// directly, so it must already end with whatever separator the service expects.
        /// </summary>
        public string _restUrl;//请求地址

        /// <summary>
        /// 接口应用相关参数
        /// </summary>
        protected string AppKey;
        /// <summary>
        /// AppKey and AppSecret only feed ComFunction.CreateToken; the secret is passed as its
        /// UTF-8 bytes.
        /// </summary>
        protected string AppSecret;

        /// <summary>
        /// Consulted only when a request comes back empty, to choose which of two log lines is
        /// written; both paths return the same ErrorMsg.
        /// </summary>
        protected string _exceptionInfo;//异常信息
        private string _validateData;//附加数据，暂定echo pi/s

        /// <summary>
        /// Reads all endpoint and credential settings once from the BasicDB.Instance singleton, so
        /// later changes to BasicDB are not seen by an existing instance; empty key or secret
        /// settings fall back to fixed literals.
        /// </summary>
        public Service_CALogin()
        {
            _restUrl = BasicDB.Instance.CA_RestUrl;
            AppKey = string.IsNullOrEmpty(BasicDB.Instance.CALogin_AppKey) ? "YOUR_APP_KEY" : BasicDB.Instance.CALogin_AppKey;
            AppSecret = string.IsNullOrEmpty(BasicDB.Instance.CALogin_AppSecret) ? "YOUR_APP_SECRET" : BasicDB.Instance.CALogin_AppSecret;
            _validateData = "";
        }

        /// <summary>
        /// Returns true only when the service answers RespCode "1" with a non-empty Data payload;
        /// every other outcome returns false with ErrorMsg set, and any exception is caught and
        /// turned into a generic connection message.
        /// </summary>
        public bool CALogin(string CertSN, ref string ErrorMsg)
        {
            #region  验证输入
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "证书数据为空";
                Golobal.Log.Error("证书号：" + ErrorMsg);
                return false;
            }
            #endregion
            try
            {
                var tbBytes = System.Text.Encoding.UTF8;
                // The token is rebuilt on every call, so each request carries a freshly computed
                // value.
                string token = ComFunction.CreateToken(AppKey, System.Text.Encoding.UTF8.GetBytes(AppSecret));


                var key = Convert.FromBase64String("epointzjzbkey");
                var iv = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
                var data = tbBytes.GetBytes(CertSN);
                var encrypt = Convert.ToBase64String(Des3EncodeECB(key, iv, data));

                // Both "pi" and "s" carry the raw certificate serial; this overload always sends
                // an empty xiaQuCode, so the server resolves the region itself.
                var paras = new Dictionary<string, string>
                {
                    { "token", token },
                    { "pi", CertSN },//身份信息
                    { "s", CertSN },//签名值
                    { "echo", "" },//请求事件ID
                    { "xiaQuCode",""}
                };

                // With the "common" and "getUserInfoByVerify" arguments, GetUserArea posts to
                // _restUrl followed by "common/getUserInfoByVerify"; an empty dictionary means the
                // post or the JSON parse failed.
                Dictionary<string, object> userCompareResult = GetUserArea("common", "getUserInfoByVerify", paras);
                if (userCompareResult.Count > 0)
                {
                    //-1表示解析失败
                    if (userCompareResult["RespCode"].ToString() == "-1")
                    {
                        // For RespCode "-1" the server puts its own error text in Data, and that
                        // text is passed straight to the caller.
                        ErrorMsg = userCompareResult["Data"].ToString();
                        Golobal.Log.Error("证书号：" + CertSN + "；错误信息：" + ErrorMsg);
                        return false;
                    }

                    // Any code other than "-1" or "1", for example "0", gets the fixed
                    // interface-failure message instead of server text.
                    if (userCompareResult["RespCode"].ToString() != "1")
                    {
                        ErrorMsg = "接口登陆失败";
                        Golobal.Log.Error("证书号：" + CertSN + "；错误信息：" + ErrorMsg);
                        return false;
                    }

                    // The global user object is filled in below and then assigned back to gUser,
                    // so a successful login overwrites the previously logged-in identity.
                    TBTool_User curTBUser = EntityPro.AdvanceTBGlobalInfo.gUser;

                    #region  解析登陆信息
                    // If Data is empty despite RespCode "1", control skips this block and ends in
                    // the generic remote-call failure below.
                    if (!string.IsNullOrEmpty(userCompareResult["Data"].ToString()))
                    {
                        string userInfos = userCompareResult["Data"].ToString();
                        ComFunction.DecodeBase64(userInfos);
                        ///解析用户信息
                        Dictionary<string, object> userInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(userInfos);
                        // Indexing a missing key throws KeyNotFoundException, which lands in the
                        // outer catch and is reported as a connection failure rather than a bad
                        // payload.
                        curTBUser.UserGuid = userInfo["userGuid"].ToString();
                        curTBUser.UserName = userInfo["userName"].ToString();
                        curTBUser.Phone = userInfo["mobile"].ToString();
                        curTBUser.CompanyName = userInfo["orgName"].ToString();
                        curTBUser.CertDanweiName = userInfo["orgName"].ToString();
                        curTBUser.IsLogin = true;

                        //解析 orgVipInfo
                        string orgInfoVips = userCompareResult["servicePrivilege"].ToString();
                        ComFunction.DecodeBase64(orgInfoVips);
                        List<Dictionary<string, object>> orgInfoVipsList = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(orgInfoVips);
                        // Only entries whose serviceCode is XGSDZBBZ or XGSDZBTZ and whose
                        // expireinfo is "1" count; when both match, the later entry's expiredate
                        // wins. IsVip is only ever set to true here, so a user with no match keeps
                        // whatever IsVip gUser already held.
                        foreach (var ov in orgInfoVipsList)
                        {
                            if (ov["serviceCode"].ToString().Equals("XGSDZBBZ") && ov["expireinfo"].ToString().Equals("1"))
                            {
                                curTBUser.IsVip = true;
                                // Convert.ToDateTime parses with the current culture; a value it
                                // cannot read throws and is handled by the outer catch.
                                curTBUser.ExpireDate = Convert.ToDateTime(ov["expiredate"].ToString());
                            }

                            if (ov["serviceCode"].ToString().Equals("XGSDZBTZ") && ov["expireinfo"].ToString().Equals("1"))
                            {
                                curTBUser.IsVip = true;
                                curTBUser.ExpireDate = Convert.ToDateTime(ov["expiredate"].ToString());
                            }
                        }

                        EntityPro.AdvanceTBGlobalInfo.gUser = curTBUser;

                        return true;

                    }
                    #endregion

                }
                else if (string.IsNullOrEmpty(_exceptionInfo))
                {
                    // An empty reply with no recorded exception text: _exceptionInfo is reset to
                    // "" and that empty string is what gets logged.
                    ErrorMsg = "调用远程接口失败,请检查网络设置";
                    _exceptionInfo = "";
                    Golobal.Log.Error("证书号：" + CertSN + "；错误信息：" + _exceptionInfo);
                    return false;
                }
                // Reached when the reply was empty and _exceptionInfo held text, or when RespCode
                // was "1" but Data was empty.
                ErrorMsg = "调用远程接口失败,请检查网络设置";
                Golobal.Log.Error("证书号：" + CertSN + "；错误信息：" + ErrorMsg);
                return false;
            }
            catch (Exception exception)
            {
                // The exception message goes only to the log; the caller always gets the same
                // fixed text about the regional key server.
                Golobal.Log.Error("证书号：" + CertSN + "；错误信息：" + exception.Message.ToString());
                ErrorMsg = "当前地区Key登陆服务器连接失败，请检查网络设置或换地区密钥登陆";
                return false;
            }


        }
        /// <summary>
        /// Same flow as the single-argument overload, but it forwards XiaQuCode to the service and
        /// includes it in every log line.
        /// </summary>
        public bool CALogin(string CertSN, string XiaQuCode, ref string ErrorMsg)
        {
            #region  验证输入
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "证书数据为空";
                Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "；错误信息：" + ErrorMsg);
                return false;
            }
            #endregion
            try
            {
                var tbBytes = System.Text.Encoding.UTF8;
                string token = ComFunction.CreateToken(AppKey, System.Text.Encoding.UTF8.GetBytes(AppSecret));


                var key = Convert.FromBase64String("epointzjzbkey");
                var iv = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
                var data = tbBytes.GetBytes(CertSN);
                var encrypt = Convert.ToBase64String(Des3EncodeECB(key, iv, data));

                var paras = new Dictionary<string, string>
                {
                    { "token", token },
                    { "pi", CertSN },//身份信息
                    { "s", CertSN },//签名值
                    { "echo", "" },//请求事件ID
                    { "xiaQuCode", XiaQuCode}
                };

                Dictionary<string, object> userCompareResult = GetUserArea("common", "getUserInfoByVerify", paras);
                if (userCompareResult.Count > 0)
                {
                    //-1表示解析失败
                    if (userCompareResult["RespCode"].ToString() == "-1")
                    {
                        ErrorMsg = userCompareResult["Data"].ToString();
                        // When the server reports that no regional public key was found and the
                        // caller gave no region, the message is replaced with a prompt asking the
                        // user to enter a region.
                        if (ErrorMsg == "找不到对应地区公钥" && string.IsNullOrEmpty(XiaQuCode)) ErrorMsg = "当前证书仅限本地使用，请输入地区。";
                        Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "；错误信息：" + ErrorMsg);
                        return false;
                    }

                    if (userCompareResult["RespCode"].ToString() != "1")
                    {
                        ErrorMsg = "接口登陆失败";
                        Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "；错误信息：" + ErrorMsg);
                        return false;
                    }

                    TBTool_User curTBUser = EntityPro.AdvanceTBGlobalInfo.gUser;

                    #region  解析登陆信息
                    if (!string.IsNullOrEmpty(userCompareResult["Data"].ToString()))
                    {
                        string userInfos = userCompareResult["Data"].ToString();
                        ComFunction.DecodeBase64(userInfos);
                        ///解析用户信息
                        Dictionary<string, object> userInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(userInfos);
                        curTBUser.UserGuid = userInfo["userGuid"].ToString();
                        curTBUser.UserName = userInfo["userName"].ToString();
                        curTBUser.Phone = userInfo["mobile"].ToString();
                        curTBUser.CompanyName = userInfo["orgName"].ToString();
                        curTBUser.CertDanweiName = userInfo["orgName"].ToString();
                        curTBUser.IsLogin = true;

                        //解析 orgVipInfo
                        string orgInfoVips = userCompareResult["servicePrivilege"].ToString();
                        ComFunction.DecodeBase64(orgInfoVips);
                        List<Dictionary<string, object>> orgInfoVipsList = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(orgInfoVips);
                        foreach (var ov in orgInfoVipsList)
                        {
                            if (ov["serviceCode"].ToString().Equals("XGSDZBBZ") && ov["expireinfo"].ToString().Equals("1"))
                            {
                                curTBUser.IsVip = true;
                                curTBUser.ExpireDate = Convert.ToDateTime(ov["expiredate"].ToString());
                            }

                            if (ov["serviceCode"].ToString().Equals("XGSDZBTZ") && ov["expireinfo"].ToString().Equals("1"))
                            {
                                curTBUser.IsVip = true;
                                curTBUser.ExpireDate = Convert.ToDateTime(ov["expiredate"].ToString());
                            }
                        }

                        EntityPro.AdvanceTBGlobalInfo.gUser = curTBUser;

                        return true;

                    }
                    #endregion

                }
                else if (string.IsNullOrEmpty(_exceptionInfo))
                {
                    ErrorMsg = "调用远程接口失败,请检查网络设置";
                    _exceptionInfo = "";
                    Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "；错误信息：" + _exceptionInfo);
                    return false;
                }
                ErrorMsg = "调用远程接口失败,请检查网络设置";
                Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "；错误信息：" + ErrorMsg);
                return false;
            }
            catch (Exception exception)
            {
                Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "；错误信息：" + exception.Message.ToString());
                ErrorMsg = "当前地区Key登陆服务器连接失败，请检查网络设置或换地区密钥登陆";
                return false;
            }


        }

        protected Dictionary<string, object> GetUserArea(string interfaceName,
            string methodName, Dictionary<string, string> paras)
        {
            // Plain string concatenation: with interfaceName "common" and methodName
            // "getUserInfoByVerify", the URL is _restUrl + "common/getUserInfoByVerify".
            string url = _restUrl + interfaceName + "/" + methodName;
            return DoHttpPost(url, methodName, paras);
        }

        /// <summary>
        /// 标段更新判断
        /// </summary>
        /// <param name="CertSN"></param>
        /// <param name="BiaoDuanBH"></param>
        /// <returns></returns>
        public bool CheckByBiaoDuan(string CertSN, string BiaoDuanBH, ref string ErrorMsg)
        {

            #region  验证输入
            // Unlike CALogin, this method has no try block, so exceptions from token creation, key
            // conversion, or reading a missing reply key reach the caller.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "证书数据为空";
                Golobal.Log.Error("证书号：" + CertSN + "/" + BiaoDuanBH + "；错误信息：" + ErrorMsg);
                return false;
            }
            #endregion

            var tbBytes = System.Text.Encoding.UTF8;
            string token = ComFunction.CreateToken(AppKey, System.Text.Encoding.UTF8.GetBytes(AppSecret));


            var key = Convert.FromBase64String("epointzjzbkey");
            var iv = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
            var data = tbBytes.GetBytes(CertSN);
            var encrypt = Convert.ToBase64String(Des3EncodeECB(key, iv, data));

            // The section number travels in the "echo" field; no xiaQuCode is sent by this
            // overload.
            var paras = new Dictionary<string, string>
                {
                    { "token", token },
                    { "pi",CertSN },//身份信息
                    { "s",CertSN },//签名值
                    { "echo",BiaoDuanBH }
                };

            // Posts to the configured VIP-result URL verbatim; the empty method name plays no part
            // in building the address.
            string url = BasicDB.Instance.CA_VipResultUrl;

            Dictionary<string, object> userCompareResult = DoHttpPost(url, "", paras);
            if (userCompareResult.Count > 0)
            {
                // "200" is the only success code on this endpoint, unlike the "1" that CALogin
                // expects.
                if (userCompareResult["RespCode"].ToString() == "200")
                {
                    return true;
                }
                else if (userCompareResult["RespCode"].ToString() == "201")
                {
                    // "201" returns false but clears ErrorMsg, so callers can tell it apart from a
                    // real error, which always leaves a message.
                    ErrorMsg = "";
                    return false;
                }
                else
                {
                    // Any other code uses Data as the error text; a reply without a Data key
                    // throws here.
                    ErrorMsg = userCompareResult["Data"].ToString();
                    Golobal.Log.Error("证书号：" + CertSN + "/" + BiaoDuanBH + "；错误信息：" + ErrorMsg);
                    return false;
                }


            }
            else if (string.IsNullOrEmpty(_exceptionInfo))
            {
                ErrorMsg = "远程接口调用失败,请检查网络设置";
                _exceptionInfo = "";
                Golobal.Log.Error("证书号：" + CertSN + "/" + BiaoDuanBH + "；错误信息：" + _exceptionInfo);
                return false;
            }
            ErrorMsg = "远程接口调用失败,请检查网络设置";
            Golobal.Log.Error("证书号：" + CertSN + "/" + BiaoDuanBH + "；错误信息：" + ErrorMsg);
            return false;
        }

        /// <summary>
        /// 标段更新判断
        /// </summary>
        /// <param name="CertSN"></param>
        /// <param name="BiaoDuanBH"></param>
        /// <returns></returns>
        public bool CheckByBiaoDuan(string CertSN, string XiaQuCode, string BiaoDuanBH, ref string ErrorMsg)
        {

            #region  验证输入
            // Four-argument form: identical to the previous overload, but it also sends xiaQuCode
            // and applies the missing-region message rewrite.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "证书数据为空";
                Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "/" + BiaoDuanBH + "；错误信息：" + ErrorMsg);
                return false;
            }
            #endregion

            var tbBytes = System.Text.Encoding.UTF8;
            string token = ComFunction.CreateToken(AppKey, System.Text.Encoding.UTF8.GetBytes(AppSecret));


            var key = Convert.FromBase64String("epointzjzbkey");
            var iv = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
            var data = tbBytes.GetBytes(CertSN);
            var encrypt = Convert.ToBase64String(Des3EncodeECB(key, iv, data));

            var paras = new Dictionary<string, string>
                {
                    { "token", token },
                    { "pi",CertSN },//身份信息
                    { "s",CertSN },//签名值
                    { "echo",BiaoDuanBH },
                    { "xiaQuCode",XiaQuCode}
                };

            string url = BasicDB.Instance.CA_VipResultUrl;

            Dictionary<string, object> userCompareResult = DoHttpPost(url, "", paras);
            if (userCompareResult.Count > 0)
            {
                if (userCompareResult["RespCode"].ToString() == "200")
                {
                    return true;
                }
                else if (userCompareResult["RespCode"].ToString() == "201")
                {
                    ErrorMsg = "";
                    return false;
                }
                else
                {
                    ErrorMsg = userCompareResult["Data"].ToString();
                    // The same rewrite as in the regional CALogin: the missing-regional-key error
                    // becomes a request to enter a region only when XiaQuCode was null or empty.
                    if (ErrorMsg == "找不到对应地区公钥" && string.IsNullOrEmpty(XiaQuCode)) ErrorMsg = "当前证书仅限本地使用，请输入地区。";
                    Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "/" + BiaoDuanBH + "；错误信息：" + ErrorMsg);
                    return false;
                }


            }
            else if (string.IsNullOrEmpty(_exceptionInfo))
            {
                ErrorMsg = "远程接口调用失败,请检查网络设置";
                _exceptionInfo = "";
                Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "/" + BiaoDuanBH + "；错误信息：" + _exceptionInfo);
                return false;
            }
            ErrorMsg = "远程接口调用失败,请检查网络设置";
            Golobal.Log.Error("证书号：" + CertSN + "/" + XiaQuCode + "/" + BiaoDuanBH + "；错误信息：" + ErrorMsg);
            return false;
        }

        /// <summary>
        /// Never throws and never returns null: any failure in the request or parsing is logged
        /// with its stack trace, and an empty dictionary is returned.
        /// </summary>
        protected Dictionary<string, object> DoHttpPost(string url,
        string methodName, Dictionary<string, string> paras)
        {

            try
            {
                WebClient webClient = new WebClient();

                webClient.Headers.Add("Content-Type", "application/json");
                webClient.Encoding = Encoding.UTF8;
                // The parameter dictionary becomes a flat JSON object, so every value is sent as a
                // JSON string.
                string reqBody = JsonConvert.SerializeObject(paras);
                string returnInfo = webClient.UploadString(url, "POST", reqBody);
                webClient.Dispose();
                // The reply is parsed twice, first into a dynamic token and then from its text
                // into a string-keyed dictionary; nested objects stay as JSON tokens, which is why
                // callers call ToString before parsing them again.
                var result = JsonConvert.DeserializeObject<dynamic>(returnInfo);
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(result.ToString());

            }
            catch (Exception ex)
            {

                Golobal.Log.Error("地址：" + url + "；错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            // Only reached after an exception, since the try block returns on success.
            return new Dictionary<string, object>();

        }

        /// <summary>
        /// TripleDES CBC with PKCS7, so output length is input rounded up to the next multiple of
        /// 8: 13 bytes gives 16, and 16 bytes gives 24 because a full padding block is added.
        /// </summary>
        public static byte[] Des3EncodeCBC(byte[] key, byte[] iv, byte[] data)
        {
            try
            {
                MemoryStream mStream = new MemoryStream();
                TripleDESCryptoServiceProvider tdesProvider = new
                TripleDESCryptoServiceProvider();
                tdesProvider.Mode = CipherMode.CBC;
                tdesProvider.Padding = PaddingMode.PKCS7;
                // Create a write-only encryptor  
                CryptoStream cStream = new CryptoStream(mStream,
                tdesProvider.CreateEncryptor(key, iv),
                CryptoStreamMode.Write);
                // Write the contents into the CryptoStream  
                // in encrypted form  
                cStream.Write(data, 0, data.Length);
                // Inform the object that writing  
                // are over so that padding is  
                // added and the file is closed.  
                cStream.FlushFinalBlock();
                // The buffer is read only after FlushFinalBlock has written the padded last block;
                // reading earlier would drop it.
                byte[] toret = mStream.ToArray();
                cStream.Close();
                mStream.Close();
                return toret;

            }
            catch (CryptographicException e)
            {
                // Only CryptographicException is caught and reported as null; other exceptions
                // pass through to the caller.
                Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Decrypts CBC ciphertext with the same key and IV used to encrypt it; padding is stripped
        /// while reading from the stream.
        /// </summary>
        public static byte[] Des3DecodeCBC(byte[] key, byte[] iv, byte[] data)
        {
            try
            {
                // Create a new MemoryStream using the passed  
                // array of encrypted data.  
                MemoryStream msDecrypt = new MemoryStream(data);
                TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
                tdsp.Mode = CipherMode.CBC;
                tdsp.Padding = PaddingMode.PKCS7;
                // Create a CryptoStream using the MemoryStream  
                // and the passed key and initialization vector (IV).  
                CryptoStream csDecrypt = new CryptoStream(msDecrypt,
                tdsp.CreateDecryptor(key, iv),
                CryptoStreamMode.Read);
                // Create buffer to hold the decrypted data.  
                byte[] fromEncrypt = new byte[data.Length];
                // Read the decrypted data out of the crypto stream  
                // and place it into the temporary buffer.  
                csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);
                // The array is sized to the ciphertext, not the plaintext, and the Read count is
                // not used; bytes past those filled stay zero, for example 13 plaintext bytes
                // followed by 3 zeros from 16 bytes of ciphertext.
                return fromEncrypt;
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// ECB encrypts each 8-byte block on its own and does not use the IV, so the iv argument
        /// has no effect on the output; padding and length follow the CBC version.
        /// </summary>
        public static byte[] Des3EncodeECB(byte[] key, byte[] iv, byte[] data)
        {
            try
            {
                MemoryStream mStream = new MemoryStream();
                TripleDESCryptoServiceProvider tdesProvider = new
                TripleDESCryptoServiceProvider();
                tdesProvider.Mode = CipherMode.ECB;
                tdesProvider.Padding = PaddingMode.PKCS7;
                // Create a write-only encryptor  
                CryptoStream cStream = new CryptoStream(mStream,
                tdesProvider.CreateEncryptor(key, iv),
                CryptoStreamMode.Write);
                // Write the contents into the CryptoStream  
                // in encrypted form  
                cStream.Write(data, 0, data.Length);
                // Inform the object that writing  
                // are over so that padding is  
                // added and the file is closed.  
                cStream.FlushFinalBlock();
                byte[] toret = mStream.ToArray();
                cStream.Close();
                mStream.Close();
                return toret;

            }
            catch (CryptographicException e)
            {
                Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// ECB counterpart of Des3DecodeCBC; the IV again has no effect on the result.
        /// </summary>
        public static byte[] Des3DecodeECB(byte[] key, byte[] iv, byte[] data)
        {
            try
            {
                // Create a new MemoryStream using the passed  
                // array of encrypted data.  
                MemoryStream msDecrypt = new MemoryStream(data);
                TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
                tdsp.Mode = CipherMode.ECB;
                tdsp.Padding = PaddingMode.PKCS7;
                // Create a CryptoStream using the MemoryStream  
                // and the passed key and initialization vector (IV).  
                CryptoStream csDecrypt = new CryptoStream(msDecrypt,
                tdsp.CreateDecryptor(key, iv),
                CryptoStreamMode.Read);
                // Create buffer to hold the decrypted data.  
                byte[] fromEncrypt = new byte[data.Length];
                // Read the decrypted data out of the crypto stream  
                // and place it into the temporary buffer.  
                csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);
                // As in the CBC decoder, the result is as long as the ciphertext, so callers must
                // trim trailing zero bytes themselves.
                return fromEncrypt;
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);
                return null;
            }
        }
    }


}
