/*
 * Pushes material change records, material usage records and expert evaluation results to the
 * remote platform set by the chlmRestUrl setting. A second class sends prediction data to the
 * endpoint set by chlmRestUrl4Pay. CaiHongRestService chooses its path once, when it is built. If
 * chlmRestUrl is empty, every call is handed to a new DynCaihongService. Otherwise the constructor
 * builds a token from CHLM_key, and each business method wraps its payload, posts it as JSON
 * through InvokeRestMethod and parses the returned msg as an XML reply. Failures reported by the
 * remote side reach callers as exceptions carrying the remote message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AlvorioWebProxy.CaiHongLM;
using Alvorio.Frame.Bizlogic;
using Alvorio.ZtbMis.WebService.Bizlogic;
using System.Xml;
using Alvorio.ZtbMis.Bizlogic.Common;
using System.Data;
using Alvorio.ZtbDataEX.BizLogic;
using Alvorio.ZtbDataEX.BizLogic.Entity;
using ServiceStack.Redis;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.IO;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class CaiHongRestService
    {
        /// <summary>
        /// 彩虹是否需要上传
        /// </summary>
        public bool Enabled
        {
            // In REST mode this returns the flag set by the constructor; in legacy mode a new
            // DynCaihongService is created on every read and its own Enabled is returned.
            get
            {
                if (isNew)
                    return enabled;
                else
                    return new DynCaihongService().Enabled;
            }
        }

        /// <summary>
        /// Set only by the constructor in REST mode and sent with every request from
        /// InvokeRestMethod; in legacy mode it stays null and Token reads from DynCaihongService
        /// instead.
        /// </summary>
        private string token;

        public string Token
        {
            get
            {
                if (isNew)
                    return token;
                else
                    return new DynCaihongService().Token;
            }
        }

        #region 构造函数

        private bool enabled = false;
        /// <summary>
        /// Field initializers run before the constructor body, so this flag is already set when the
        /// constructor tests it; a non-empty chlmRestUrl selects the REST path for every method of
        /// the instance.
        /// </summary>
        private bool isNew = !string.IsNullOrEmpty(Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("chlmRestUrl", ""));

        /// <summary>
        /// In legacy mode the constructor does nothing. In REST mode it either finishes with a
        /// token and enabled set to true, or throws, so a REST-mode instance with no token is not
        /// handed out.
        /// </summary>
        public CaiHongRestService()
        {
            //是老的接口模式，直接返回


            //不是老的接口模式，走新的restful 模式
            if (isNew)
            {
                string chlm_key = Frame_Config.GetConfigValue("CHLM_key");
                if (!string.IsNullOrEmpty(chlm_key))
                {
                    // CHLM_key must hold exactly two parts separated by one semicolon, such as
                    // "a;b", which become the two inputs to createToken; "a;b;c" or a value with
                    // no semicolon throws.
                    string[] keys = chlm_key.Split(';');
                    if (keys.Length == 2)
                    {
                        token = CHLMBusiness.createToken(keys[0], keys[1], 300000);
                    }
                    else
                    {
                        throw new Exception("彩虹平台密钥配置错误！不进行信息推送！");
                    }
                }
                else
                {
                    throw new Exception("未配置彩虹平台密钥！不进行信息推送！");
                }

                // The URL is read again here without a default; only a non-empty value sets
                // enabled to true, otherwise construction fails.
                if (!string.IsNullOrEmpty(Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("chlmRestUrl")))
                {
                    enabled = true;
                }
                else
                {
                    throw new Exception("未配置彩虹平台接口地址！不进行信息推送！");
                }

            }
        }
        #endregion


        #region 发送http请求方法
        /// <summary>
        /// Posts one JSON envelope to chlmRestUrl and returns the msg field of the reply when
        /// status is "1"; any other status throws with msg as the exception text. Callers pass the
        /// business payload as content and a service id that selects the remote operation.
        /// </summary>
        string InvokeRestMethod(string content, string serviceid)
        {
            // The transaction id joins three parts: the platform code, the current time to the
            // hour and a value drawn from the DB_AutoNumber counter. The platform code comes from
            // PlatformCode_CHLM, falling back to the current platform's code or an empty string.
            // Each call therefore consumes one number from that counter.
            string transactionid = Frame_Config.GetConfigValue("PlatformCode_CHLM", SingletonContext.Instance.CurrentPlateInfo == null ? "" : SingletonContext.Instance.CurrentPlateInfo.PlatformCode) + DateTime.Now.ToString("yyyyMMddHH") + DB_AutoNumber.AutoNumber("采虹联盟接口调用编号", "", 7);

            var requestdata = new
            {
                token,
                transactionid,
                platformcode = Frame_Config.GetConfigValue("PlatformCode_CHLM", SingletonContext.Instance.CurrentPlateInfo == null ? "" : SingletonContext.Instance.CurrentPlateInfo.PlatformCode),
                serviceid,
                content,
                timestamp = DateTime.Now.ToString("yyyyMMddHHmmssSSS")
            };

            // The anonymous type's property names become the JSON keys, so renaming any of them
            // changes what the remote side receives.
            var jsonRequestData = JsonConvert.SerializeObject(requestdata);
            byte[] ret = new WebClient() { Encoding = Encoding.UTF8 }.UploadData(Frame_Config.GetConfigValue("chlmRestUrl"), "POST", System.Text.Encoding.UTF8.GetBytes(jsonRequestData));
            string responsedata = System.Text.Encoding.UTF8.GetString(ret);

            // The reply must be a JSON object with status and msg; status is compared as text, so
            // a JSON number 1 and the string "1" both count as success.
            var jobj = JsonConvert.DeserializeObject(responsedata) as JObject;
            string status = Convert.ToString(jobj["status"]);

            string msg = Convert.ToString(jobj["msg"]);
            if (status == "1")
            {
                return msg;
            }
            else
            {
                throw new Exception(msg);
            }
        }
        #endregion


        #region  业务
        //材料价格/机械信息变更调用 
        public bool ChangeMtr(ChangdiChange cc)
        {
            bool succes = false;
            if (!isNew)
            {
                var Service = new DynCaihongService();
                succes = Service.ChangeMtr(cc);
            }
            else
            {
                if (enabled)
                {
                    // The payload is an XML document of the form ROOT/MTRINFO with one child
                    // element per field; its InnerXml string is what goes out as content.
                    XmlDocument doc = new XmlDocument();
                    doc.AppendChild(doc.CreateElement("ROOT"));
                    var root = doc.DocumentElement;
                    // changetype is sent as its integer value, e.g. a value of 2 becomes the text
                    // "2" in CHANGETYPE.
                    int chantype = Convert.ToInt32(cc.changetype);
                    var platformReg = SingletonContext.Instance.CurrentPlateInfo;

                    XmlElement MTRINFO = CHLMBusiness.CreateChildNode(doc, root, "MTRINFO");
                    CHLMBusiness.CreateChildNode(doc, MTRINFO, "CHANGETYPE", chantype.ToString());
                    CHLMBusiness.CreateChildNode(doc, MTRINFO, "MTRGUID", cc.mtrguid);
                    CHLMBusiness.CreateChildNode(doc, MTRINFO, "MTRNAME", cc.mtrname);
                    CHLMBusiness.CreateChildNode(doc, MTRINFO, "AREACODE", cc.areacode);
                    CHLMBusiness.CreateChildNode(doc, MTRINFO, "AREANAME", cc.areaname);
                    // Platform code and name come from the *_CHLM settings when present, else from
                    // the current platform record, else an empty string.
                    CHLMBusiness.CreateChildNode(doc, MTRINFO, "PLATFORMCODE", Frame_Config.GetConfigValue("PlatformCode_CHLM", platformReg == null ? "" : platformReg.PlatformCode));
                    CHLMBusiness.CreateChildNode(doc, MTRINFO, "PLATFORMNAME", Frame_Config.GetConfigValue("PlatformName_CHLM", platformReg == null ? "" : platformReg.PlatformName));

                    // A successful envelope's msg is itself XML: ROOT/STATUS "1" means the
                    // business call succeeded, any other value throws with the text of
                    // ROOT/FAILREASON.
                    string retInfo = InvokeRestMethod(doc.InnerXml, "echebpu00");
                    XmlDocument retdoc = new XmlDocument();
                    retdoc.LoadXml(retInfo);
                    var rtn = retdoc.SelectSingleNode("/ROOT/STATUS").InnerText;
                    if (rtn == "1")
                    {
                        //处理成功
                        return true;
                    }
                    else
                    {
                        string message = retdoc.SelectSingleNode("/ROOT/FAILREASON").InnerText;
                        throw new Exception(message);
                    }
                }

                // Reached only in REST mode with enabled false, which a constructor that finished
                // does not leave behind.
                return false;
            }
            return succes;
        }

        //材料使用情况上传
        public bool ReceiveMtrUsage(List<MTRUsage> lc)
        {
            bool success = false;
            if (!isNew)
            {
                var Service = new DynCaihongService();
                success = Service.ReceiveMtrUsage(lc);
            }
            else
            {
                if (enabled)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.AppendChild(doc.CreateElement("ROOT"));
                    var root = doc.DocumentElement;
                    var platformReg = SingletonContext.Instance.CurrentPlateInfo;

                    // Each list item becomes its own MTRUSAGE element under one ROOT, so the whole
                    // list goes in a single request; an empty list still sends a bare ROOT
                    // element.
                    foreach (MTRUsage dc in lc)
                    {
                        XmlElement MTRUSAGE = CHLMBusiness.CreateChildNode(doc, root, "MTRUSAGE");
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "CHANGETYPE", Convert.ToInt32(dc.changetype).ToString());
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "MTRGUID", dc.mtrguid);
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "MTRNAME", dc.mtrname);
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "PROJECTGUID", dc.projectguid);
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "PROJECTNO", dc.projectno);
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "PROJECTNAME", dc.projectname);
                        // Usage times are written as 14-digit yyyyMMddHHmmss text.
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "USEFROMTIME", dc.usefromtime.ToString("yyyyMMddHHmmss"));
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "USETOTIME", dc.usetotime.ToString("yyyyMMddHHmmss"));
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "PLATFORMCODE", Frame_Config.GetConfigValue("PlatformCode_CHLM", platformReg == null ? "" : platformReg.PlatformCode));
                        CHLMBusiness.CreateChildNode(doc, MTRUSAGE, "PLATFORMNAME", Frame_Config.GetConfigValue("PlatformName_CHLM", platformReg == null ? "" : platformReg.PlatformName));
                    }

                    // Service id echebpu01 selects the usage upload; the reply is checked the same
                    // way as in ChangeMtr.
                    string retInfo = InvokeRestMethod(doc.InnerXml, "echebpu01");
                    XmlDocument retdoc = new XmlDocument();
                    retdoc.LoadXml(retInfo);
                    var rtn = retdoc.SelectSingleNode("/ROOT/STATUS").InnerText;
                    if (rtn == "1")
                    {
                        return true;
                    }
                    else
                    {
                        string message = retdoc.SelectSingleNode("/ROOT/FAILREASON").InnerText;
                        throw new Exception(message);
                    }
                }
                return false;
            }
            return success;
        }

        #endregion
        /// <summary>
        /// 发送 数据
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        //专家评标结果
        public String SendExpertResult(String xml)
        {
            if (!isNew)
            {
                var Service = new DynCaihongService();
                return Service.SendExpertResult(xml);
            }
            else
            {
                if (enabled)
                {
                    // The caller's XML is not wrapped in a new document here; it is passed through
                    // Encrypt3DES and the result is posted as content.
                    xml = CHLMBusiness.Encrypt3DES(xml);
                    string retInfo = InvokeRestMethod(xml, "echebpu04");
                    XmlDocument retdoc = new XmlDocument();
                    retdoc.LoadXml(retInfo);
                    var rtn = retdoc.SelectSingleNode("/ROOT/STATUS").InnerText;
                    // Success is reported as an empty string, while the unconfigured branch below
                    // returns a non-empty message, so callers tell the two apart by checking for
                    // an empty result.
                    if (rtn == "1")
                    {
                        //处理成功
                        return "";
                    }
                    else
                    {
                        string message = retdoc.SelectSingleNode("/ROOT/FAILREASON").InnerText;
                        throw new Exception(message);
                    }
                }
                return "未配置彩虹平台接口地址！不进行信息推送！";
            }
        }


    }

    /// <summary>
    /// Its constructor builds the token the same way as CaiHongRestService and throws when the key
    /// is malformed or chlmRestUrl4Pay is empty, so every created instance holds a token.
    /// </summary>
    public class CHLMZhiFu
    {
        private string token = "";

        public CHLMZhiFu()
        {
            string chlm_key = Frame_Config.GetConfigValue("CHLM_key");
            if (!string.IsNullOrEmpty(chlm_key))
            {
                string[] keys = chlm_key.Split(';');
                if (keys.Length == 2)
                {
                    token = CHLMBusiness.createToken(keys[0], keys[1], 300000);
                }
                else
                {
                    throw new Exception("易采虹支付平台密钥配置错误！不进行信息推送！");
                }
            }
            else
            {
                throw new Exception("未配置易采虹支付平台密钥！不进行信息推送！");
            }

            if (string.IsNullOrEmpty(Frame_Config.GetConfigValue("chlmRestUrl4Pay")))
            {
                throw new Exception("未配置易采虹支付平台接口地址！不进行信息推送！");
            }
        }

        /// <summary>
        /// The method name is joined to the chlmRestUrl4Pay base with Path.Combine; the JSON body
        /// carries only token and content, with content serialized from whatever object the caller
        /// passed.
        /// </summary>
        string InvokeRestMethod(object content, string methodname)
        {
            var requestdata = new { token, content };
            var jsonRequestData = JsonConvert.SerializeObject(requestdata);
            WebClient client = new WebClient();
            client.Headers[HttpRequestHeader.ContentType] = "application/json";
            byte[] ret = client.UploadData(Path.Combine(Frame_Config.GetConfigValue("chlmRestUrl4Pay"), methodname), "POST", System.Text.Encoding.UTF8.GetBytes(jsonRequestData));
            string responsedata = System.Text.Encoding.UTF8.GetString(ret);

            var jobj = JsonConvert.DeserializeObject(responsedata) as JObject;
            // This reply nests its result under status, so code and text are read from there
            // instead of top-level status and msg; code "1" returns the text, anything else throws
            // with it.
            string status = Convert.ToString(jobj["status"]["code"]);
            string msg = Convert.ToString(jobj["status"]["text"]);
            if (status == "1")
            {
                return msg;
            }
            else
            {
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// The returned text is discarded; callers learn of failure only through the exception.
        /// </summary>
        public void SendPredictInfo(object content)
        {
            InvokeRestMethod(content, "external/sendpredictinfo");
        }
    }

    /// <summary>
    /// Plain holder for three string fields, each defaulting to an empty string rather than null.
    /// </summary>
    public class BiaoDuanInfo
    {
        public string biaoduanguid = "";
        public string biaoduanno = "";
        public string biaoduanname = "";
    }

}
