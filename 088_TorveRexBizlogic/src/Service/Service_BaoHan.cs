/*
 * Wraps encrypted form-POST calls to two remote services. RestUrl endpoints are signed with the
 * AppKey_BH pair, and RestUrl_YW lookup endpoints are signed with the AppKey_YW pair. Most public
 * methods first resolve a CA lock serial to a unit record through GetDanWeiInfo and, where needed,
 * a section number to a BzjCustom through GetBZJInfo. They then put the identifiers into a
 * dictionary that is serialized to JSON and encrypted with a key cut from the token's MD5 string.
 * Token and ciphertext travel as the "ts" and "q" form fields through the shared static
 * InvokePost, and the reply's status code decides between parsing its custom payload and returning
 * null or false with ErrorMsg filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;

namespace TorveRex.Bizlogic.Service
{
    /// <summary>
    /// Each call builds its own token, digest and request, so nothing is kept between calls; the
    /// only shared state is the eight settings copied in by the constructor, which are never
    /// assigned anywhere else.
    /// </summary>
    public class Service_BaoHan
    {
        /// <summary>
        /// Base for every /tbapi path, which is appended by plain concatenation (for example
        /// RestUrl + "/tbapi/gettbresult"); every call to it is signed with AppKey_BH and
        /// AppSecret_BH.
        /// </summary>
        private string RestUrl;
        private string AppKey_BH;//保函附件信息推送
        private string AppSecret_BH;
        /// <summary>
        /// This pair is used only by GetDanWeiInfo and GetBZJInfo, which post to RestUrl_YW instead
        /// of RestUrl.
        /// </summary>
        private string AppKey_YW;//标段信息和单位信息
        private string AppSecret_YW;
        private string RestUrl_YW;

        //无介质系统 TBToolType=2
        private string TBToolType;
        //备案编号 
        private string ProductCode;
        /// <summary>
        /// Copies the settings from BasicDB.Instance once, so a setting changed after construction
        /// is not seen until a new instance is made. TBToolType is compared with "2" in
        /// TBaohanLogin and sent as "toolType" by most requests. The ProductCode field is read only
        /// by TBaohanLogin and CheckBaoHanResult; the other methods either send a caller-supplied
        /// product code or none.
        /// </summary>
        public Service_BaoHan()
        {
            RestUrl = BasicDB.Instance.T_BH_RestUrl;
            AppKey_BH = BasicDB.Instance.T_BH_AppKey;
            AppSecret_BH = BasicDB.Instance.T_BH_AppSecret;
            AppKey_YW= BasicDB.Instance.T_BH_YWAppKey;
            AppSecret_YW = BasicDB.Instance.T_BH_YWAppSecret;
            RestUrl_YW = BasicDB.Instance.T_BH_YWRestUrl;
            TBToolType= BasicDB.Instance.BH_TBToolType;
            ProductCode = BasicDB.Instance.BH_ProductCode;
        }
        /// <summary>
        /// 获取保函信息
        /// </summary>
        /// <param name="UnitOrgNum">单位统一社会信用代码</param>
        /// <param name="BiaoDuanGuid">标段guid</param>
        /// <param name="UseZbTempcode">电子保函唯一编码</param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public BaoHanInfo getBaoHanResult(string ProductCode, string UnitOrgNum, string BiaoDuanGuid, string UseZbTempcode, ref string ErrorMsg)
        {
            // The signing scheme shared by every method starts here. A token is made from the app
            // key and the UTF-8 bytes of the secret, its MD5 string is taken, and the last six
            // characters, lowercased, become the key handed to EncryInfo. The ProductCode
            // parameter hides the field of the same name, so the caller's value is what gets sent.
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            // For a 32-character digest this is Substring(26, 6), the characters at positions 26
            // to 31; a digest shorter than six characters would throw ArgumentOutOfRangeException,
            // and here that happens before the try block, so it reaches the caller.
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/gettbresult";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            // Dictionary.Add throws on a repeated key, so each key may appear only once; the exact
            // key spellings, mixed lowercase and camel case, are the field names inside the
            // encrypted JSON.
            dic_custom.Add("unitorgnum", UnitOrgNum);
            dic_custom.Add("biaoduanguid", BiaoDuanGuid);
            dic_custom.Add(@"useZbTempcode", UseZbTempcode);
            dic_custom.Add(@"productcode", ProductCode);
            // The whole JSON object is encrypted as one string, and only the token is sent beside
            // it unencrypted.
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());

            //获取Key与密文传给网站验证
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            // Values are URL-encoded here because InvokePost joins keys and values into the form
            // body without encoding them itself; the key names ts and q stay plain.
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                // If the response cannot be read, InvokePost returns an empty string and sets
                // ErrorMsg. If parsing that throws or yields no status, reading status.code
                // throws, and the catch below replaces ErrorMsg with the exception message.
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultResult = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);
                
                // Only code "2" is treated as a refusal with readable text; any other code,
                // including "1", falls through to parsing custom, so an odd code without a payload
                // ends in the catch.
                if (resultResult.status.code == "2")
                {
                    ErrorMsg = resultResult.status.text;
                    return null;
                }
                // custom is typed object, so its ToString must give JSON text that can be parsed a
                // second time into BaoHanInfo; the same two-step parse is used for every RestUrl
                // payload in this class.
                BaoHanInfo resultInfo = JSONHelper.DeserializeObject<BaoHanInfo>(resultResult.custom.ToString());
                return resultInfo;
            }
            catch (Exception ex)
            {
                // Every failure after the request is built returns null rather than throwing, with
                // the exception's message as the only detail for the caller.
                ErrorMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 获取保函信息(CA锁相关)
        /// </summary>
        /// <param name="CertSN">CA锁sn</param>
        /// <param name="GCBH">标段编号</param>
        /// <param name="UseZbTempcode">电子保函唯一编码</param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public BaoHanInfo getBaoHanResultbySN(string ProductCode, string CertSN, string GCBH, string UseZbTempcode, ref string ErrorMsg)
        {
            // This variant never takes identifiers from the caller. It turns CertSN into a unit
            // record and GCBH into section data, checking each for null in that order, before any
            // token is made. An empty serial stops it before any network call.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "请重新插拔CA锁！";
                return null;
            }
            //获取单位信息
            DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
            // GetDanWeiInfo reports no reason for a failure, so this fixed text is all the caller
            // sees, whether the lookup was refused or the call itself failed.
            if (danWeiCustom == null)
            {
                ErrorMsg = "单位信息获取失败！";
                return null;
            }
            // The section is looked up by number only, with an empty guid; any message InvokePost
            // wrote into ErrorMsg during this lookup is overwritten below when the result is null.
            BzjCustom bzjCustom = GetBZJInfo(GCBH, "", ref ErrorMsg);
            if (bzjCustom == null)
            {
                ErrorMsg = "标段信息获取失败！";
                return null;
            }
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/gettbresult";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            dic_custom.Add("unitorgnum", danWeiCustom.unitorgnum);
            dic_custom.Add("biaoduanguid", bzjCustom.biaoduanguid);
            dic_custom.Add(@"useZbTempcode", UseZbTempcode);
            dic_custom.Add(@"productcode", ProductCode);
            // Unlike getBaoHanResult, this request also carries toolType from the settings, and
            // unit and section come from the lookups, so they always match the lock and number
            // given.
            dic_custom.Add(@"toolType", TBToolType);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());

            //获取Key与密文传给网站验证
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultResult = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);

                // Result handling matches getBaoHanResult: only "2" is an explicit refusal, and
                // other codes go on to parse custom.
                if (resultResult.status.code == "2")
                {
                    ErrorMsg = resultResult.status.text;
                    return null;
                }
                BaoHanInfo resultInfo = JSONHelper.DeserializeObject<BaoHanInfo>(resultResult.custom.ToString());
                return resultInfo;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 获取保函信息(CA锁相关)
        /// </summary>
        /// <param name="CertSN">CA锁sn</param>
        /// <param name="GCBH">标段编号</param>
        /// <param name="UseZbTempcode">电子保函唯一编码</param>
        /// <param name="ApplyNo">查询申请编号</param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public BaoHanInfo getBaoHanResultbySN(string ProductCode, string CertSN, string GCBH, string UseZbTempcode, string ApplyNo, ref string ErrorMsg)
        {
            // Same lookups and checks as the overload above; the only difference is the extra
            // applyNo field in the encrypted request.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "请重新插拔CA锁！";
                return null;
            }
            //获取单位信息
            DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
            if (danWeiCustom == null)
            {
                ErrorMsg = "单位信息获取失败！";
                return null;
            }
            BzjCustom bzjCustom = GetBZJInfo(GCBH, "", ref ErrorMsg);
            if (bzjCustom == null)
            {
                ErrorMsg = "标段信息获取失败！";
                return null;
            }
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/gettbresult";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            dic_custom.Add("unitorgnum", danWeiCustom.unitorgnum);
            dic_custom.Add("biaoduanguid", bzjCustom.biaoduanguid);
            dic_custom.Add(@"useZbTempcode", UseZbTempcode);
            dic_custom.Add(@"toolType", TBToolType);
            // ApplyNo is added without checks, so a null or empty value is serialized however
            // JSONHelper renders it.
            dic_custom.Add(@"applyNo", ApplyNo);
            dic_custom.Add(@"productcode", ProductCode);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());

            //获取Key与密文传给网站验证
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultResult = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);

                if (resultResult.status.code == "2")
                {
                    ErrorMsg = resultResult.status.text;
                    return null;
                }
                BaoHanInfo resultInfo = JSONHelper.DeserializeObject<BaoHanInfo>(resultResult.custom.ToString());
                return resultInfo;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// 单位信息推送
        /// </summary>
        /// <param name="productcode">备案编号</param>
        /// <param name="UnitOrgNum">单位统一社会信用代码</param>
        /// <param name="DanWeiName">单位名称</param> 
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool pushDanWeiInfo(string ProductCode, string UnitOrgNum, string DanWeiName, ref string ErrorMsg)
        {
            // Posts a unit to the pushdanweiinfo endpoint using caller-supplied values, signed
            // like the other RestUrl calls; no lookup is made, so UnitOrgNum and DanWeiName are
            // sent as given.
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/pushdanweiinfo";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            dic_custom.Add("unitorgnum", UnitOrgNum);
            dic_custom.Add("danweiname", DanWeiName);
            dic_custom.Add(@"productcode", ProductCode);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());

            //获取Key与密文传给网站验证
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultResult = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);
                // ErrorMsg receives the server text on success as well as on failure, so a
                // non-empty ErrorMsg alone does not signal failure; only code "1" counts as
                // success.
                ErrorMsg = resultResult.status.text;
                return resultResult.status.code == "1";
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 单位信息推送(CA锁相关)
        /// </summary>
        /// <param name="CertSN">CA锁sn</param>
        /// <param name="productcode">备案编号</param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool pushDanWeiInfobySN(string ProductCode, string CertSN, ref string ErrorMsg)
        {
            // Same push as pushDanWeiInfo, but the unit code and name come from the lock lookup,
            // so only a serial that GetDanWeiInfo resolves can be pushed; no section lookup is
            // needed.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "请重新插拔CA锁！";
                return false;
            }
            //获取单位信息
            DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
            if (danWeiCustom == null)
            {
                ErrorMsg = "单位信息获取失败！";
                return false;
            }
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/pushdanweiinfo";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            dic_custom.Add("unitorgnum", danWeiCustom.unitorgnum);
            dic_custom.Add("danweiname", danWeiCustom.danweiname);
            dic_custom.Add(@"productcode", ProductCode);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());

            //获取Key与密文传给网站验证
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultResult = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);
                ErrorMsg = resultResult.status.text;
                return resultResult.status.code == "1";
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Sends a form-encoded POST and returns the response body as text, or an empty string with
        /// ErrorMsg set when the response cannot be obtained. It is static and reads no instance
        /// state, so the service methods and both lookups share it.
        /// </summary>
        public static string InvokePost(string url, Dictionary<string, string> dic, ref string ErrorMsg)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
            StringBuilder buffer = new StringBuilder();
            int i = 0;
            foreach (KeyValuePair<string, string> item in dic)
            {
                // The counter puts "&" only between pairs: for {ts: A, q: B} the body becomes
                // "ts=A&q=B" with no leading or trailing separator, and an empty dictionary gives
                // an empty body.
                if (i > 0)
                {
                    buffer.Append("&");
                }
                // Keys and values are written verbatim, which is why every caller URL-encodes its
                // values beforehand.
                buffer.AppendFormat("{0}={1}", item.Key, item.Value);
                i++;
            }
            // ContentLength must be the byte count of the UTF-8 body, not its character count;
            // computing it from the encoded bytes keeps the two in step even if a value holds
            // non-ASCII text.
            byte[] data = Encoding.UTF8.GetBytes(buffer.ToString());
            request.ContentLength = data.Length;
            // Writing happens before the try block, so a failure to connect or send surfaces as an
            // exception rather than as the empty-string result; every caller in this class calls
            // InvokePost inside its own try.
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            // Only GetResponse and the read are guarded here; a non-success HTTP status raises
            // WebException from GetResponse and also ends in this catch, so no error body is
            // returned.
            try
            {
                HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
                Stream stream = resp.GetResponseStream();
                //获取响应内容
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its details, while the caller gets a fixed message
                // and an empty string it must treat as no data.
                Golobal.Log.Error("接口调用错误", ex);
                ErrorMsg = "获取接口服务器数据出错，请稍后重试！";
                return "";
            }
        }


        /// <summary>
        /// 获取单位信息
        /// </summary>
        /// <param name="dogNum">加密锁编号</param>
        private DanWeiCustom GetDanWeiInfo(string dogNum)
        {
            // Resolves a CA lock serial number to the unit name and code through RestUrl_YW,
            // signed with the YW key pair; token, digest and the ts/q wrapping follow the same
            // scheme as the RestUrl calls. Everything sits inside the try, so any failure,
            // including a refused status, yields null with no reason.
            try
            {
                string Token = ComFunction.CreateToken(AppKey_YW, System.Text.Encoding.UTF8.GetBytes(AppSecret_YW));
                // The payload is a one-key JSON object built by string concatenation instead of
                // through JSONHelper.
                string key = "{\"dogNum\":\"" + dogNum + "\" }";
                // The path ends with "?" but carries no query string; the parameters travel in the
                // POST body.
                string aa = "/tbApi/get/CommonInfo?";
                string url = RestUrl_YW + aa;
                //加密子密钥
                string digest = ComFunction.GetMD5(Token);
                digest = digest.Substring(digest.Length - 6, 6);
                string json_custom = InterFaceFunction.EncryInfo(key, digest.ToLower());
                Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
                dicPost["ts"] = HttpUtility.UrlEncode(Token);
                dicPost["q"] = HttpUtility.UrlEncode(json_custom);
                // A local ErrorMsg is used, so any message from InvokePost is dropped here and
                // callers substitute their own text.
                string ErrorMsg = "";
                DanWeiInfo resultInfo = JSONHelper.DeserializeObject<DanWeiInfo>(InvokePost(url, dicPost, ref ErrorMsg));
                // Only code "1" counts as success; every other code returns null, and a success
                // whose custom is missing returns null as well.
                if (resultInfo.status.code == "1")
                {
                    return resultInfo.custom;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 获取标段信息
        /// </summary>
        /// <param name="biaoDuanNo">标段编号</param>
        /// <param name="biaoDuanGuid">标段guid</param>
        public BzjCustom GetBZJInfo(string biaoDuanNo, string biaoDuanGuid, ref string ErrorMsg)
        {
            // Looks up section data at RestUrl_YW by number and guid; every caller in this class
            // passes an empty guid, so the number alone drives the lookup. ErrorMsg is touched
            // only by InvokePost on an HTTP failure; a refused status or an exception returns null
            // without a message.
            try
            {
                string Token = ComFunction.CreateToken(AppKey_YW, System.Text.Encoding.UTF8.GetBytes(AppSecret_YW));
                string aa = "/tbApi/get/TenderInfo";
                string url = RestUrl_YW + aa;
                Dictionary<string, string> dic_custom = new Dictionary<string, string>();
                dic_custom.Add("biaoduanno", biaoDuanNo);
                dic_custom.Add("biaoduanguid", biaoDuanGuid);
                // Unlike GetDanWeiInfo, this payload goes through the serializer, so both keys are
                // always present even when one value is empty.
                string key = JSONHelper.JsonSerializer(dic_custom);
                //加密子密钥
                string digest = ComFunction.GetMD5(Token);
                digest = digest.Substring(digest.Length - 6, 6);
                string json_custom = InterFaceFunction.EncryInfo(key, digest.ToLower());
                Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
                dicPost["ts"] = HttpUtility.UrlEncode(Token);
                dicPost["q"] = HttpUtility.UrlEncode(json_custom);
                // The reply is parsed straight into BZJInfo, whose custom is typed BzjCustom, so
                // no second parse of custom is needed as with BaoHanResult.
                BZJInfo resultInfo = JSONHelper.DeserializeObject<BZJInfo>(InvokePost(url, dicPost, ref ErrorMsg));
                if (resultInfo.status.code == "1")
                {
                    return resultInfo.custom;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
       
       

        /// <summary>
        /// 保函附件登记
        /// </summary>
        /// <param name="CertSN">ca锁sn</param>
        /// <param name="BiaoDuanNo">标段编号</param>
        /// <param name="UseZbTempcode">电子保函唯一编码</param>
        /// <param name="productcode">备案编号</param>
        /// <returns></returns>
        public string TBaohanInput(string CertSN,string BiaoDuanNo, string productcode, string UseZbTempcode, ref string ErrorMsg)
        {
            // Registers an attachment for a section. After the lock and section lookups, the unit
            // name and code and the section fields from BzjCustom are copied into the request. The
            // applyNo returned by the server is the result; null means failure, with ErrorMsg
            // filled.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "请重新插拔CA锁！";
                return null;
            }
            //获取单位信息
            DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
            if (danWeiCustom == null)
            {
                ErrorMsg = "单位信息获取失败！";
                return null;
            }
            BzjCustom bzjCustom = GetBZJInfo(BiaoDuanNo, "", ref ErrorMsg);
            if (bzjCustom == null)
            {
                ErrorMsg = "标段信息获取失败！";
                return null;
            }
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/tbaohaninput";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            // These values are copied straight from the two lookups without checks, so a null
            // property is serialized however JSONHelper renders null.
            dic_custom.Add("danweiname", danWeiCustom.danweiname);
            dic_custom.Add("unitorgnum", danWeiCustom.unitorgnum);
            dic_custom.Add(@"biaoduanguid", bzjCustom.biaoduanguid);
            dic_custom.Add(@"biaoduanno", bzjCustom.biaoduanno);
            dic_custom.Add("biaoduanname", bzjCustom.biaoduanname);
            dic_custom.Add(@"bzjcount", bzjCustom.bzjcount);
            dic_custom.Add(@"zbr", bzjCustom.zbr);
            dic_custom.Add(@"zbrorgnum", bzjCustom.zbrorgnum);
            dic_custom.Add("xiaqucode", bzjCustom.xiaqucode);
            dic_custom.Add(@"bzjenddate", bzjCustom.bzjenddate);
            dic_custom.Add(@"kaibiaodate", bzjCustom.kaibiaodate);
            dic_custom.Add(@"useZbTempcode", UseZbTempcode);
            // The lowercase productcode parameter is sent here, not the ProductCode field.
            dic_custom.Add(@"productcode", productcode);
            dic_custom.Add(@"toolType", TBToolType);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());

            //获取Key与密文传给网站验证
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultResult = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);
                // Here anything but code "1" is a failure, which is stricter than getBaoHanResult,
                // where only "2" stops parsing.
                if (resultResult.status.code != "1")
                {
                    // The server's duplicate-push prefix is stripped, so for an already pushed
                    // record the caller sees only the text that follows it; other messages pass
                    // through unchanged.
                    ErrorMsg = resultResult.status.text.Replace("该保证金已推送保函信息，无需重复推送:", "");
                    return null;
                }
                Dictionary<string, string> dicResult = JSONHelper.DeserializeObject<Dictionary<string, string>>(resultResult.custom.ToString());
                // If the payload lacks applyNo, the indexer throws KeyNotFoundException, which the
                // catch below turns into a null result carrying that exception's message.
                return dicResult["applyNo"].ToString();
            }
            catch (Exception ex)
            {
                // Both the exception and the post dictionary, holding the token and ciphertext,
                // are logged before null is returned.
                Golobal.Log.Error("详细信息：" + ex);
                Golobal.Log.Error(dicPost); 
                ErrorMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 远程登陆CA锁，获取url
        /// </summary>
        /// <param name="CertSN">CA锁SN</param>
        /// <param name="UseZbTempcode">电子保函唯一编码</param>
        public string TBaohanLogin(string CertSN, string UseZbTempcode, string ApplyNo, ref string ErrorMsg)
        {
            // Builds a login URL instead of calling the server. The request fields are encrypted
            // as usual, and the resulting ts/q pair is encrypted again into a single sendparam
            // value. Nothing is sent, so no status is checked, and the only failures reported are
            // a missing serial or an unresolved unit.
            string UnitOrgNum = "";
            // When TBToolType is "2", the lock and unit lookup are skipped and unitorgnum stays an
            // empty string; for any other value, including null, CertSN is required.
            if (TBToolType != "2")
            {
                if (string.IsNullOrEmpty(CertSN))
                {
                    ErrorMsg = "请重新插拔CA锁！";
                    return null;
                }
                //获取单位信息
                DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
                if (danWeiCustom == null)
                {
                    ErrorMsg = "单位信息获取失败！";
                    return null;
                }

                UnitOrgNum = danWeiCustom.unitorgnum;

            }

            
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            // productcode comes from the ProductCode field here, since this method has no such
            // parameter.
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(new Dictionary<string, string>
            {
                {"unitorgnum",UnitOrgNum},
                {@"useZbTempcode",UseZbTempcode},
                {@"productcode",ProductCode},
                {@"toolType",TBToolType},
                {"applyNo",ApplyNo}
            }), digest.ToLower());
            // Token and ciphertext are not URL-encoded as they are for InvokePost; instead the
            // whole ts/q JSON is passed through ComFunction.Encrypt with a fixed key.
            string strRes = ComFunction.Encrypt(JSONHelper.JsonSerializer(new Dictionary<string, string>
            {
                ["ts"] = Token,
                ["q"] = json_custom
            }), "YOUR_ENCRYPT_KEY");

            // strRes is appended exactly as ComFunction.Encrypt returned it, and the caller
            // receives the complete RestUrl link.
            return RestUrl + "/tbapi/tblogin?sendparam=" + strRes;
        }

        /// <summary>
        /// 电子保函 检测是否已经上传保函，如果已经上传完毕，则不允许对其进行修改。
        /// </summary>
        /// <param name="CertSN">CA锁SN</param>
        /// <param name="BiaoDuanBH">标段编号</param>
        /// <param name="UseZbTempcode">电子保函唯一编码</param>
        public bool CheckBaoHanResult(string CertSN, string BiaoDuanBH, string UseZbTempcode, ref string ErrorMsg, ref string ApplyNo)
        {
            // Returns true only when the server answers code "1" with resultcode "1". For code "1"
            // with another resultcode, ApplyNo is filled and false returned. Code "2" puts the
            // server text into ErrorMsg, and any other code or exception writes "4034". Callers
            // tell these false cases apart through ErrorMsg and ApplyNo.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "请重新插拔CA锁！";
                return false;
            }
            //获取单位信息
            DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
            if (danWeiCustom == null)
            {
                ErrorMsg = "单位信息获取失败！";
                return false;
            }
            BzjCustom bzjCustom = GetBZJInfo(BiaoDuanBH, "", ref ErrorMsg);
            if (bzjCustom == null)
            {
                ErrorMsg = "标段信息获取失败！";
                return false;
            }


            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/checktbresult";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            dic_custom.Add("unitorgnum", danWeiCustom.unitorgnum);
            dic_custom.Add("biaoduanguid", bzjCustom.biaoduanguid);
            dic_custom.Add(@"useZbTempcode", UseZbTempcode);
            dic_custom.Add(@"productcode", ProductCode);
            dic_custom.Add(@"toolType", TBToolType);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultInfo = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);
                if (resultInfo.status.code == "1")
                {
                    Dictionary<string, string> dicResult = JSONHelper.DeserializeObject<Dictionary<string, string>>(resultInfo.custom.ToString());
                    // A resultcode of "1" returns true without reading applyNo, so ApplyNo keeps
                    // whatever the caller passed in.
                    if (dicResult["resultcode"].ToString() == "1")
                    {
                        return true;
                    }
                    // In this branch ErrorMsg is not written by this method and keeps its incoming
                    // value; a missing applyNo key throws and ends in the catch with "4034".
                    ApplyNo = dicResult["applyNo"].ToString();
                    return false;
                }
                else if (resultInfo.status.code == "2")
                {
                    ErrorMsg = resultInfo.status.text;
                    return false;
                }
                else
                {
                    // This is the same fixed value the catch writes, so an unknown status code and
                    // an exception look identical to the caller.
                    ErrorMsg = "4034";
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("详细信息：" + ex);
                Golobal.Log.Error(dicPost);
                ErrorMsg = "4034";
                return false;
            }
        }
        /// <summary>
        /// 获取产品信息列表
        /// </summary>
        /// <param name="CertSN"></param>
        /// <param name="SearchKey"></param>
        /// <param name="ProductSubType"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="UseZbTempcode"></param>
        /// <param name="TotalCount"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public List<BaoHanProduct> GetProductList(string CertSN, string BiaoDuanBH, string SearchKey, string ProductSubType, int PageIndex, int PageSize, string UseZbTempcode, ref int TotalCount, ref string ErrorMsg)
        {
            // Lists products one page at a time. The lock and section lookups supply unitorgnum
            // and biaoduanguid, while search key, sub type and paging values pass through.
            // TotalCount is written only on success; on any failure it keeps the caller's value
            // and null is returned.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "请重新插拔CA锁！";
                return null;
            }
            //获取单位信息
            DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
            if (danWeiCustom == null)
            {
                ErrorMsg = "单位信息获取失败！";
                return null;
            }
            BzjCustom bzjCustom = GetBZJInfo(BiaoDuanBH, "", ref ErrorMsg);
            if (bzjCustom == null)
            {
                ErrorMsg = "标段信息获取失败！";
                return null;
            }
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/getbhproductlist";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            dic_custom.Add("searchKey", SearchKey);
            dic_custom.Add("productSubType", ProductSubType);
            // Paging values are sent as decimal strings without range checks, so PageIndex 2 and
            // PageSize 20 become "2" and "20", and zero or negative values reach the server
            // unchanged.
            dic_custom.Add("pageIndex", PageIndex.ToString());
            dic_custom.Add("pageSize", PageSize.ToString());
            dic_custom.Add(@"useZbTempcode", UseZbTempcode);
            dic_custom.Add(@"unitorgnum", danWeiCustom.unitorgnum);
            dic_custom.Add(@"biaoduanguid", bzjCustom.biaoduanguid);
            dic_custom.Add(@"toolType", TBToolType);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultInfo = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);
                if (resultInfo.status.code == "1")
                {
                    ProductCustom pctCustom = JSONHelper.DeserializeObject<ProductCustom>(resultInfo.custom.ToString());
                    TotalCount = pctCustom.totalCount;
                    return pctCustom.list;
                }
                else
                {
                    // Any code other than "1" returns the server text here, unlike
                    // CheckBaoHanResult, which uses the server text only for "2".
                    ErrorMsg = resultInfo.status.text;
                    return null;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("详细信息：" + ex);
                Golobal.Log.Error(dicPost);
                // Exceptions are logged together with the post data, and the caller gets a fixed
                // retry message instead of the exception text.
                ErrorMsg = "获取信息失败，请稍后重试！";
                return null;
            }
        }
        /// <summary>
        /// 获取保函信息列表
        /// </summary>
        /// <param name="CertSN"></param>
        /// <param name="SearchKey"></param>
        /// <param name="ProductSubType"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="UseZbTempcode"></param>
        /// <param name="TotalCount"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public List<BaoHanDetail> GetBaoHanList(string CertSN, string SearchKey, string ProductSubType, int PageIndex, int PageSize, string UseZbTempcode, ref int TotalCount, ref string ErrorMsg)
        {
            // Same paging request as GetProductList, but for the getbhlist endpoint and without a
            // section lookup: only the unit code from the lock filters the list, so no
            // biaoduanguid is sent.
            if (string.IsNullOrEmpty(CertSN))
            {
                ErrorMsg = "请重新插拔CA锁！";
                return null;
            }
            //获取单位信息
            DanWeiCustom danWeiCustom = GetDanWeiInfo(CertSN);
            if (danWeiCustom == null)
            {
                ErrorMsg = "单位信息获取失败！";
                return null;
            }
            string Token = ComFunction.CreateToken(AppKey_BH, System.Text.Encoding.UTF8.GetBytes(AppSecret_BH));
            string digest = ComFunction.GetMD5(Token);
            digest = digest.Substring(digest.Length - 6, 6);
            string url = RestUrl + "/tbapi/getbhlist";
            Dictionary<string, string> dic_custom = new Dictionary<string, string>();
            dic_custom.Add("searchKey", SearchKey);
            dic_custom.Add("productSubType", ProductSubType);
            dic_custom.Add("pageIndex", PageIndex.ToString());
            dic_custom.Add("pageSize", PageSize.ToString());
            dic_custom.Add(@"unitorgnum", danWeiCustom.unitorgnum);
            dic_custom.Add(@"useZbTempcode", UseZbTempcode);
            dic_custom.Add(@"toolType", TBToolType);
            string json_custom = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic_custom), digest.ToLower());
            Dictionary<string, string> dicPost = new System.Collections.Generic.Dictionary<string, string>();
            dicPost["ts"] = HttpUtility.UrlEncode(Token);
            dicPost["q"] = HttpUtility.UrlEncode(json_custom);
            string postJson = JSONHelper.JsonSerializer(dicPost);
            try
            {
                var returnstr = InvokePost(url, dicPost, ref ErrorMsg);
                BaoHanResult resultInfo = JSONHelper.DeserializeObject<BaoHanResult>(returnstr);
                if (resultInfo.status.code == "1")
                {
                    BaoHanCustom pctCustom = JSONHelper.DeserializeObject<BaoHanCustom>(resultInfo.custom.ToString());
                    TotalCount = pctCustom.totalCount;
                    return pctCustom.list;
                }
                else
                {
                    ErrorMsg = resultInfo.status.text;
                    return null;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("详细信息：" + ex);
                Golobal.Log.Error(dicPost);
                ErrorMsg = "获取信息失败，请稍后重试！";
                return null;
            }
        }
        /// <summary>
        /// Envelope of every RestUrl reply: status holds code and text, and custom is left as
        /// object so each caller can parse it into its own type after ToString.
        /// </summary>
        private class BaoHanResult
        {
            private RestStatus _status;
            public RestStatus status
            {
                get { return _status; }
                set { _status = value; }
            }
            private object _custom;
            public object custom
            {
                get { return _custom; }
                set { _custom = value; }
            }
        }
        /// <summary>
        /// Only code and text are read: code "1" is success and "2" a refusal whose text is shown,
        /// according to the checks in this class.
        /// </summary>
        private class RestStatus
        {
            private string _code;
            public string code
            {
                get { return _code; }
                set { _code = value; }
            }
            private string _text;
            public string text
            {
                get { return _text; }
                set { _text = value; }
            }
        }
        /// <summary>
        /// Envelope of the unit lookup reply; unlike BaoHanResult, custom is typed, so the
        /// deserializer fills DanWeiCustom directly without a second parse.
        /// </summary>
        private class DanWeiInfo
        {
            private List<string> _controls;
            public List<string> controls
            {
                get { return _controls; }
                set { _controls = value; }
            }
            private status _status;
            public status status
            {
                get { return _status; }
                set { _status = value; }
            }
            private DanWeiCustom _custom;
            public DanWeiCustom custom
            {
                get { return _custom; }
                set { _custom = value; }
            }
        }
        /// <summary>
        /// Status block of the RestUrl_YW replies; GetDanWeiInfo and GetBZJInfo read only code,
        /// which must be "1" for success.
        /// </summary>
        private class status
        {
            private string _code;
            public string code
            {
                get { return _code; }
                set { _code = value; }
            }
            private string _state;
            public string state
            {
                get { return _state; }
                set { _state = value; }
            }
            private string _text;
            public string text
            {
                get { return _text; }
                set { _text = value; }
            }
            private string _top;
            public string top
            {
                get { return _top; }
                set { _top = value; }
            }
            private string _url;
            public string url
            {
                get { return _url; }
                set { _url = value; }
            }
        }
        /// <summary>
        /// Holds the two unit values that other methods copy into their requests; it can stay
        /// private because only the private GetDanWeiInfo returns it.
        /// </summary>
        private class DanWeiCustom
        {
            private string _danweiname;
            public string danweiname
            {
                get { return _danweiname; }
                set { _danweiname = value; }
            }
            private string _unitorgnum;
            public string unitorgnum
            {
                get { return _unitorgnum; }
                set { _unitorgnum = value; }
            }
        }
        private class BZJInfo
        {
            private List<string> _controls;
            public List<string> controls
            {
                get { return _controls; }
                set { _controls = value; }
            }
            private status _status;
            public status status
            {
                get { return _status; }
                set { _status = value; }
            }
            private BzjCustom _custom;
            public BzjCustom custom
            {
                get { return _custom; }
                set { _custom = value; }
            }
        }
        /// <summary>
        /// Must stay public because GetBZJInfo is public and returns it, and C# rejects a public
        /// method whose return type is less accessible. All values, including the count and dates,
        /// are kept as the strings received and are forwarded unchanged by TBaohanInput.
        /// </summary>
        public class BzjCustom
        {
            private string _biaoduanno;
            public string biaoduanno
            {
                get { return _biaoduanno; }
                set { _biaoduanno = value; }
            }
            private string _biaoduanname;
            public string biaoduanname
            {
                get { return _biaoduanname; }
                set { _biaoduanname = value; }
            }
            private string _bzjcount;
            public string bzjcount
            {
                get { return _bzjcount; }
                set { _bzjcount = value; }
            }
            private string _zbr;
            public string zbr
            {
                get { return _zbr; }
                set { _zbr = value; }
            }
            private string _zbrorgnum;
            public string zbrorgnum
            {
                get { return _zbrorgnum; }
                set { _zbrorgnum = value; }
            }
            private string _xiaqucode;
            public string xiaqucode
            {
                get { return _xiaqucode; }
                set { _xiaqucode = value; }
            }
            private string _bzjenddate;
            public string bzjenddate
            {
                get { return _bzjenddate; }
                set { _bzjenddate = value; }
            }
            private string _kaibiaodate;
            public string kaibiaodate
            {
                get { return _kaibiaodate; }
                set { _kaibiaodate = value; }
            }
            private string _biaoduanguid;
            public string biaoduanguid
            {
                get { return _biaoduanguid; }
                set { _biaoduanguid = value; }
            }
            private string _platformname;
            public string platformname
            {
                get { return _platformname; }
                set { _platformname = value; }
            }
        }
        /// <summary>
        /// Shape of custom for getbhproductlist: totalCount is copied into the caller's TotalCount,
        /// and list holds the entries of the requested page.
        /// </summary>
        private class ProductCustom
        {
            private int _totalCount;
            public int totalCount
            {
                get { return _totalCount; }
                set { _totalCount = value; }
            }
            private List<BaoHanProduct> _list;
            public List<BaoHanProduct> list
            {
                get { return _list; }
                set { _list = value; }
            }
        }
        /// <summary>
        /// Same shape as ProductCustom, but for getbhlist, with BaoHanDetail entries in list.
        /// </summary>
        private class BaoHanCustom
        {
            private int _totalCount;
            public int totalCount
            {
                get { return _totalCount; }
                set { _totalCount = value; }
            }
            private List<BaoHanDetail> _list;
            public List<BaoHanDetail> list
            {
                get { return _list; }
                set { _list = value; }
            }
        }
    }
}
