/*
 * Loads a member unit's data from the platform web service for the current CA certificate and
 * parses the XML that comes back into key/value rows for display. GetUserTypeList has to run
 * first: it sets CertSN and UnitName, calls GetUserTypeList on the service and stores the
 * unit-type codes in DanWeiTypeList. GetHuiYuanInfo then uses CertSN, LoginID and BiaoShuDogNum to
 * fetch the member XML and copies DanWeiTypeList into its result. The TBContext property must be
 * assigned before either call. GetMainMC, GetField and GetDetailZheng read parts of that XML, and
 * all of them, directly or not, use GetNodeValue for child lookups.
 */
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Entities.CommonStructs;
using static AlvorioBid_Constant.Enums.ClsEnum;
using System.Xml;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Common;
using System.Globalization;
using System.Threading.Tasks;
namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 资料管理功能类
    /// </summary>
    public  class ZiLiaoHelper
    {
        #region 属性
        /// <summary>
        /// 公共信息
        /// </summary>
        TBContext ctx;
        /// <summary>
        /// 公共信息
        /// </summary>
        public TBContext TBContext
        {
            get { return ctx; }
            set { ctx = value; }
        }

        /// <summary>
        /// CA证书SN
        /// </summary>
        public string CertSN = "";

        /// <summary>
        /// CA证书单位
        /// </summary>
        public string UnitName = "";

        /// <summary>
        /// 登录ID
        /// </summary>
        public string LoginID = "";

        /// <summary>
        /// CA的加密狗号
        /// </summary>
        public string BiaoShuDogNum = "";

        /// <summary>
        /// 登陆时返回的单位分类列表
        /// </summary>
        public string[] DanWeiTypeList;
        #endregion

        /// <summary>
        /// 获取公司类型列表
        /// </summary>
        /// <returns></returns>
        public string[] GetUserTypeList()
        {
            // Refreshes the certificate fields from the CA context and clears LoginID and
            // BiaoShuDogNum, so the validation code below is computed only from the certificate
            // values.
            string ws_url = TBContext.PrefecturePlatformInfo.webserviceurl;
            CertSN = TBContext.CAContext.GetCertSN();
            UnitName = TBContext.CAContext.GetCertUnitName();
            LoginID = "";
            BiaoShuDogNum = "";

            string s1 = ComFunction.GetValidateCode("YOUR_SAFE_KEY_PREFIX" + CertSN + UnitName + LoginID + BiaoShuDogNum + "YOUR_SAFE_KEY_SUFFIX");
            try
            {
                object ret = "";

                bool httpSuccess = false;

                try
                {
                    Golobal.Log.Info("调用获取公司类型列表webservice:" + ws_url +
                                     " 传入参数："
                                     + " CertSN=" + CertSN
                                     + " UnitName=" + UnitName
                                     + " LoginID=" + LoginID);
                    // First attempt: a call with the validation code and the unit name. Only when
                    // it succeeds is httpSuccess set, which marks the reply as JSON.
                    ret = ComFunction.InvokeWebService(ws_url, "WebService",
                        "GetUserTypeList", s1, "", "", CertSN, UnitName, LoginID, BiaoShuDogNum);
                    httpSuccess = true;
                }
                catch (Exception ex)
                {
                    Golobal.Log.Info("调用获取公司类型列表webservice异常:" + ws_url +
                                 " 传入参数："
                                 + " CertSN=" + CertSN
                                 + " LoginID=" + LoginID, ex);
                    // Fallback after the first call throws: an MD5 over the same parts minus
                    // UnitName, sent with one argument fewer. httpSuccess stays false, so this
                    // reply is split directly as a semicolon list. If this call also throws, the
                    // outer catch shows an error and returns an empty array.
                    s1 = ComFunction.GetMD5("YOUR_SAFE_KEY_PREFIX" + CertSN + LoginID + BiaoShuDogNum + "YOUR_SAFE_KEY_SUFFIX");
                    ret = ComFunction.InvokeWebService(ws_url, "WebService",
                        "GetUserTypeList", s1, "", "", CertSN, LoginID, BiaoShuDogNum);
                }

                // 调用WEBSERVICE
                string retValue = ret.ToString();
                // In the JSON reply, a non-empty msg is shown to the user and ends the call with
                // an empty array, leaving DanWeiTypeList unchanged. Otherwise danweitype holds the
                // list text.
                if (httpSuccess && !string.IsNullOrEmpty(retValue))
                {
                    //新模式返回的是json
                    HuiYuanInfo datainfo = new HuiYuanInfo();
                    datainfo = Common.JSONHelper.DeserializeObject<HuiYuanInfo>(retValue);
                    if (!string.IsNullOrEmpty(datainfo.msg))
                    {
                        Golobal.Log.Info(retValue);
                        new MsgTips("提示信息",
                             new System.Collections.Generic.Dictionary<string, string>() { { "MSG", datainfo.msg } })
                            .ShowDialog();

                        return new string[] { };
                    }
                    retValue = datainfo.danweitype;
                }
                // For "01;03" this gives ["01","03"]. A null ret or a null danweitype throws here
                // and goes to the outer catch.
                DanWeiTypeList = retValue.Trim().Split(';');
                // Splitting an empty string still yields one element, [""], so setting index 0
                // makes an empty reply become ["00"].
                if (string.IsNullOrEmpty(retValue))
                {
                    DanWeiTypeList[0] = "00";
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(TBContext.ProjectFileInfo.MsgBoxConfig("系统提示"));
                Golobal.Log.Error("获取单位分类列表错误", ex);
                return new string[] { };
            }
            return DanWeiTypeList;
        }

        /// <summary>
        /// 返回资料管理数据
        /// </summary>
        /// <returns></returns>
        public QyInfo GetHuiYuanInfo(string DanWeiType)
    {
            string ws_url = TBContext.PrefecturePlatformInfo.webserviceurl;
            CertSN = TBContext.CAContext.GetCertSN();

            string s1 = ComFunction.GetValidateCode("YOUR_SAFE_KEY_PREFIX" + CertSN + LoginID + BiaoShuDogNum + "YOUR_SAFE_KEY_SUFFIX");
            // Chooses the service method by configuration. When IsNeedCADogNum is "1",
            // GetHuiYuanInfo is called with the dongle number. Any other value calls
            // GetHuiYuanInfoV2 with CertSN and LoginID. In both cases the unit type is the last
            // parameter.
            WebServiceParams paras = default(WebServiceParams);
            paras.wsdl = ws_url;

            paras.typeName = "WebService";
            if (TBContext.BasicDB.IsNeedCADogNum == "1")
            {
                paras.methodName = "GetHuiYuanInfo";
                paras.parameters = new String[] { s1, "", "", BiaoShuDogNum, DanWeiType };
            }
            else
            {
                paras.methodName = "GetHuiYuanInfoV2";
                paras.parameters = new String[] { s1, "", "", CertSN, LoginID, DanWeiType };
            }
            QyInfo res = new QyInfo();
            try
            {
                // Runs the call off the UI thread while keeping the window responsive. A null
                // reply leaves retValue empty, and LoadXml then throws into the catch below.
                var ret = TaskAsynInvokeWebService(paras);

                string retValue = "";

                if (ret != null)
                    retValue = ret.ToString();

                Golobal.Log.Info("调用获取会员信息webservice:" + ws_url +
                                 " 传入参数："
                                 + " CertSN=" + CertSN
                                 + " ,CurrDanWeiType=" + DanWeiType);

                // Stays DateTime.MinValue unless the server time is fetched, in which case Date
                // becomes "0001年01月01日".
                DateTime nowTime = DateTime.MinValue;

                // The setting is matched case-insensitively by substring, so "True" or "showtrue"
                // both enable the server-time request. If that request or the date parsing fails,
                // the method shows an error and returns the still-empty QyInfo.
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("true"))
                {
                    try // 调用WebService接口
                    {
                        ret = ComFunction.InvokeWebService(ws_url, "WebService", "GetTime_Server");
                        Golobal.Log.Info("调用webservice返回修改日期信息  : "+ret?.ToString());
                        nowTime = DateTime.Parse(ret.ToString());
                    }
                    catch (Exception ex1)
                    {

                        AlvorioWinLib.Common.MsgBox.ShowError("无法连接公共资源交易系统，请重试。");
                        Golobal.Log.Error("修改状态提示信息获得服务器时间:" + ex1.ToString());
                        return res;
                    }
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(retValue.ToString());
                // Reads from the first child of BuilderList only, and keeps the part of QynNm
                // before the first '★'. The lookups throw if BuilderList is missing or has no
                // children.
                string qyinfostr = GetNodeValue(doc.SelectSingleNode("BuilderList").ChildNodes[0], "QynNm").Split('★')[0];
                string str = GetNodeValue(doc.SelectSingleNode("BuilderList").ChildNodes[0], "IDCode");
                // An empty unit name means the certificate holder is not registered for this unit
                // type. After the notice (with a custom button text in scan-code mode) an empty
                // QyInfo is returned.
                if (string.IsNullOrEmpty(qyinfostr))
                {
                    if (!TBContext.IsScanCode)
                        new MsgTips("本次此类型CA用户还未进行注册如有需要请联系技术服务").ShowDialog();
                    else
                        new MsgTips("本次此类型CA用户还未进行注册如有需要请联系技术服务", new System.Collections.Generic.Dictionary<string, string>() { { "BUTTONTEXT","确定"} }).ShowDialog();
                    return res;
                }

                // On success the loaded XmlDocument itself is returned in ret, and the parsers
                // below read it from there.
                res.Date = nowTime.ToString("yyyy年MM月dd日", DateTimeFormatInfo.InvariantInfo);
                res.ret = doc;
                res.DWType = DanWeiType;
                res.arrDanWeiType = DanWeiTypeList;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("获取会员信息错误", ex);
                AlvorioWinLib.Common.MsgBox.ShowError("会员信息下载错误，请重试");
            }
            return res;
    } /// <summary>
        /// 在后台调用webservice，等待期间处理界面消息
        /// </summary>
        /// <param name="webserviceParams"></param>
        /// <returns></returns>
        public object TaskAsynInvokeWebService(WebServiceParams webserviceParams)
        {
            // Runs the call on a thread-pool task. The loop below pumps Windows messages every 20
            // ms until the task is done. Other UI events can therefore run while the call is in
            // progress.
            var task = Task.Factory.StartNew(() => ComFunction.InvokeWebServiceByParams(webserviceParams));
            while (!task.IsCompleted)
            {
                System.Windows.Forms.Application.DoEvents();
                //线程每隔20ms去执行上面的事件
                System.Threading.Thread.Sleep(20);
            }

            // If the invocation threw, reading Result rethrows it wrapped in an
            // AggregateException.
            return task.Result;
        }
        /// <summary>
        /// 解析公司基本信息
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public List<CommonField> GetMainMC(System.Xml.XmlDocument doc)
        {
            List<CommonField> res = new List<CommonField>();
            // Each child of BuilderList gives one pair from its Title and Value attributes. A
            // child missing either attribute throws a NullReferenceException.
            foreach (XmlNode dc in doc.SelectSingleNode("BuilderList").ChildNodes)
            {
                CommonField cf = new CommonField();
                cf.Key = dc.Attributes["Title"].Value;
                cf.Value = dc.Attributes["Value"].Value;
                res.Add(cf);
            }
            return res;
        }
        /// <summary>
        /// 返回常规结构信息
        /// </summary>
        /// <returns></returns>
        public List<List<CommonField>> GetField(System.Xml.XmlDocument doc, string type, Dictionary<string, string> dic)
        {
            List<List<CommonField>> res = new List<List<CommonField>>();
            // The list element is named after the type, for example "Zheng" →
            // "BuilderList/Zheng_List". When it is absent the result is an empty list.
            XmlNode node = (doc.SelectSingleNode("BuilderList/" + type + "_List"));
            if (node == null)
            {
                return res;
            }
            foreach (XmlNode xc in node.ChildNodes)
            {
                List<CommonField> CommonList = new List<CommonField>();
                foreach (var item in dic)
                {
                    CommonField cf = new CommonField();
                    cf.Key = item.Value;

                    // The dictionary key names child elements and its value is the display label.
                    // For a key "A+B" the texts of A and B are joined with no separator, for
                    // example "2020" and "-01" give "2020-01".
                    if (item.Key.Contains("+"))
                    {
                        string[] Keys = item.Key.Split('+');
                        string val = "";
                        foreach (var key in Keys)
                        {
                            val += GetNodeValue(xc, key);
                        }
                        cf.Value = val;
                    }
                    else
                    {
                        cf.Value = GetNodeValue(xc, item.Key);
                    }

                    CommonList.Add(cf);
                }
                // Each row ends with an extra "xmldata" entry that holds the row's full XML, after
                // all the dictionary fields.
                CommonField cf1 = new CommonField();
                cf1.Key = "xmldata";
                cf1.Value = xc.OuterXml;
                CommonList.Add(cf1);
                res.Add(CommonList);
            }
            return res;
        }

        /// <summary>
        /// 按照XML解析证件信息
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public List<ScanFileField> GetDetailZheng(string xml)
        {
            List<ScanFileField> Fields = new List<ScanFileField>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // Scans the children of the root element and keeps only those named CertType_List,
            // using each one's Title as the key.
            foreach (XmlNode node in doc.ChildNodes[0].ChildNodes)
            {
                if (node.Name != "CertType_List")
                {
                    continue;
                }

                ScanFileField Field = new ScanFileField();
                Field.Key = node.Attributes["Title"].Value;
                string url = "";
                // Joins the Value attributes of the child nodes with commas, for example "a.jpg"
                // and "b.jpg" give "a.jpg,b.jpg". A node with no children gives "".
                foreach (XmlNode node1 in node.ChildNodes)
                {
                    url = url + node1.Attributes["Value"].Value +
                         ",";
                }
                url = url.TrimEnd(',');
                Field.Value = url;
                Fields.Add(Field);
            }
            return Fields;
        }

        /// <summary>
        /// 解析单位分类数据
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public DanWeiInfo GetDanWeiInfo(string val)
        {
            DanWeiInfo dw = new DanWeiInfo();
            // "code|text" is split into type and description, and anything after a second '|' is
            // ignored.
            if (val.Contains("|"))
            {
                dw.DanWeiType = val.Split('|')[0];
                dw.DanWeiDescription = val.Split('|')[1];
            }
            else
            {//兼容旧数据
                // A value without '|' must be an integer: the description is the matching
                // Sys_DanWeiType name, or the number itself when no member has that value.
                // Non-numeric text throws a FormatException.
                dw.DanWeiType = val;
                dw.DanWeiDescription = ((Sys_DanWeiType)int.Parse(val)).ToString();
            }
            return dw;
        }
        /// <summary>
        /// 获取节点信息
        /// </summary>
        /// <param name="node"></param>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public string GetNodeValue(XmlNode node, string NodeName)
        {
            // Returns "" for a null node or when no direct child matches. Only direct children are
            // searched.
            if (node == null)
            {
                return "";
            }
            string retStr = "";
            foreach (XmlNode xn in node.ChildNodes)
            {
                // Names are compared without regard to case, and the first matching child's
                // InnerText wins.
                if (xn.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    retStr = xn.InnerText;
                    break;
                }
            }
            return retStr;
        }
    }
}
