/*
 * Requests an electronic bid guarantee for the open project. RunModule reads the section number
 * from the project XML file and the certificate serial number, then asks a business service for
 * the bidder's unit details and the deposit details of that section. It then posts both to a
 * guarantee service, whose reply supplies a page to open in the browser. Each of the three service
 * calls builds the same envelope: a token from an app key and secret, a salt from the token's MD5
 * digest, and a JSON body encrypted with that salt, sent URL-encoded as "token" and "params". The
 * two lookup methods return dictionaries with fixed keys that BaoHanSQ reads back, so those keys
 * must stay in step.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.IxriRen.WordShow;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Xml;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("M_BhApply", true)]
    public class BHApply : IRunner
    {
        /// <summary>
        /// RunModule and BaoHanSQ read this field directly, so the property must be set before
        /// RunModule is called.
        /// </summary>
        private TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        /// <summary>
        /// Runs the whole request in order: template check, section number, certificate, unit
        /// lookup, deposit lookup, then the guarantee call; any step that yields nothing stops the
        /// run with a warning.
        /// </summary>
        public void RunModule(params object[] parameters)
        {
            // This check comes before the progress bar is opened, so returning here needs no
            // FireProcessEnd.
            if (!TBContext.BasicDB.IsNeedPaymentOrder)
            {
                MsgBox.ShowWarning("此范本暂未开发电子保函功能！");
                return;
            }
            m_TBContext.FireInitProcessBar("正在获取保函信息", 0, 100, ProcessEventArgs.SowType.Line);
            m_TBContext.FireDoProcess("获取保证金信息", 30);
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(m_TBContext.ProjectFileInfo.PbzbPath);
                // The root element must carry a BiaoDuanBM attribute; if it is missing the access
                // throws and the catch below reports a failure.
                string biaoDuanNo = xmlDoc.SelectSingleNode("/XiangMuInfo").Attributes["BiaoDuanBM"].Value;
                string url = AppSetting.ConfigGetValue("NT_BHUrl");
                string dogNum = m_TBContext.CAContext.GetCertSN();
                dogNum = dogNum.ToUpper();
                if (String.IsNullOrEmpty(dogNum))
                {
                    MsgBox.ShowWarning("未检测到证书，无法继续！");
                    return;
                }
                m_TBContext.FireDoProcess("获取单位信息", 40);
                Dictionary<string, string> danWeiInfo = GetDanWeiInfo(dogNum);
                if (danWeiInfo == null)
                { MsgBox.ShowWarning("未获取到单位信息！"); return; }
                // An empty section GUID is sent, so the deposit lookup relies on the section
                // number alone.
                Dictionary<string, string> billInfo = GeyBZJInfo(biaoDuanNo, "");
                if (billInfo == null)
                { MsgBox.ShowWarning("未获取到保证金信息！"); return; }
                m_TBContext.FireDoProcess("获取保函明细", 60);
                // BaoHanSQ rethrows its exceptions, so they land in the catch below and are both
                // logged and shown.
                BaoHanSQ(url, danWeiInfo, billInfo);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("申请保函文件失败", ex);
                MsgBox.ShowError("申请保函文件失败！");
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns for a missing
                // certificate, unit or deposit, so the progress bar is always closed once opened.
                m_TBContext.FireProcessEnd();
            }
        }

        /// <summary>
        /// Looks up the unit bound to the certificate serial number and returns its name and credit
        /// code under Chinese keys, or null when the service status code is anything but "1".
        /// </summary>
        public Dictionary<string, string> GetDanWeiInfo(string dogNum)
        {
            string appKey = AppSetting.ConfigGetValue("YWAppKey");
            string appSecret = AppSetting.ConfigGetValue("YWAppSecret");
            string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
            string param = "{\"dognum\":\"" + dogNum + "\"}";


            string urlyw = AppSetting.ConfigGetValue("NT_YWUrl");

            var NT_Method = "/getdanweiinfo";
            string url = urlyw + NT_Method;

            // The salt is the last six characters of the token's digest, lowercased before use;
            // for a 32-character digest, Substring(26, 6) takes characters 26 through 31.
            string slat = ComFunction.GetMD5(token);
            slat = slat.Substring(slat.Length - 6, 6);
            string encryptParam = InterFaceFunction.EncryInfo(param, slat.ToLower());
            Dictionary<string, string> paramsDic = new Dictionary<string, string>();
            paramsDic["token"] = HttpUtility.UrlEncode(token);
            paramsDic["params"] = HttpUtility.UrlEncode(encryptParam);
            string str = ElectricGuarantee.InvokePost(url, paramsDic);
            GetElecGuarantee.DanWeiInfo GTFS = JSONHelper.DeserializeObject<GetElecGuarantee.DanWeiInfo>(str);
            Dictionary<string, string> NewResult = new Dictionary<string, string>();
            // The null-conditional reads store null values when the reply has no custom block; the
            // dictionary is built before the status check and discarded on failure.
            NewResult.Add("单位名称", GTFS.custom?.danweiname);
            NewResult.Add("单位社会统一信用代码", GTFS.custom?.unitorgnum);
            if (GTFS.status.code == "1")
            {

                return NewResult;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches the deposit details of a section and renames the reply fields to the Chinese
        /// keys BaoHanSQ reads; on a status code other than "1" it logs the status text and returns
        /// null.
        /// </summary>
        private Dictionary<string, string> GeyBZJInfo(string biaoDuanNo, string biaoDuanGuid)
        {
            string appKey = AppSetting.ConfigGetValue("YWAppKey");
            string appSecret = AppSetting.ConfigGetValue("YWAppSecret");
            string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));

            string urlyw = AppSetting.ConfigGetValue("NT_YWUrl");

            var NT_Method = "/getbzjinfofortool";
            string url = urlyw + NT_Method;
            // Both section number and GUID are serialized, even when the GUID is empty.
            Dictionary<string, string> danWei = new Dictionary<string, string>() { { "biaoduanno", biaoDuanNo }, { "biaoduanguid", biaoDuanGuid } };
            string param = JSONHelper.JsonSerializer(danWei);
            string slat = ComFunction.GetMD5(token);
            slat = slat.Substring(slat.Length - 6, 6);
            string encryptParam = InterFaceFunction.EncryInfo(param, slat.ToLower());
            Dictionary<string, string> paramsDic = new Dictionary<string, string>();
            paramsDic["token"] = HttpUtility.UrlEncode(token);
            paramsDic["params"] = HttpUtility.UrlEncode(encryptParam);
            string str = ElectricGuarantee.InvokePost(url, paramsDic);
            GetElecGuarantee.BZJInfo GTFS = JSONHelper.DeserializeObject<GetElecGuarantee.BZJInfo>(str);
            Dictionary<string, string> NewResult = new Dictionary<string, string>();
            NewResult.Add("标段编号", GTFS.custom.biaoduanno);
            NewResult.Add("标段名称", GTFS.custom.biaoduanname);
            NewResult.Add("保证金金额", GTFS.custom.bzjcount);
            NewResult.Add("招标人", GTFS.custom.zbr);
            NewResult.Add("招标人社会统一信用代码", GTFS.custom.zbrorgnum);
            // This key keeps the reply field name, and BaoHanSQ reads it under the same name.
            NewResult.Add("xiaqucode", GTFS.custom.xiaqucode);
            NewResult.Add("保证金缴纳截止时间", GTFS.custom.bzjenddate);
            NewResult.Add("开标时间", GTFS.custom.kaibiaodate);
            NewResult.Add("标段唯一标识", GTFS.custom.biaoduanguid);
            NewResult.Add("交易平台名称", GTFS.custom.platformname);
            if (GTFS.status.code == "1")
            {
                return NewResult;
            }
            else
            {
                Golobal.Log.Error(GTFS.status.text);
                return null;
            }
        }

        /// <summary>
        /// Translates the two lookup dictionaries back into the guarantee service's field names,
        /// posts the request, and opens the returned redirect page; a failure status is logged at
        /// info level and shown with the service's text.
        /// </summary>
        private void BaoHanSQ(string urlbh, Dictionary<string, string> DanWeiData, Dictionary<string, string> baoZhengData)
        {
            try
            {
                string appKey = AppSetting.ConfigGetValue("BHAppKey");
                string appSecret = AppSetting.ConfigGetValue("BHAppSecret");
                string productCode = AppSetting.ConfigGetValue("ProductCode");
                string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
                // Unlike the lookups, this call uses the guarantee app key and secret and the URL
                // from NT_BHUrl passed in by RunModule.
                string url = urlbh + "/jstbtoolapi/tbaohaninput";
                string slat = ComFunction.GetMD5(token);
                slat = slat.Substring(slat.Length - 6, 6);
                string usezbtempcode = m_TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
                Dictionary<string, string> danWei = new Dictionary<string, string>();
                danWei.Add("danweiname", DanWeiData["单位名称"]);
                danWei.Add("unitorgnum", DanWeiData["单位社会统一信用代码"]);
                danWei.Add("biaoduanguid", baoZhengData["标段唯一标识"]);
                danWei.Add("biaoduanno", baoZhengData["标段编号"]);
                danWei.Add("biaoduanname", baoZhengData["标段名称"]);
                danWei.Add("bzjamount", baoZhengData["保证金金额"]);
                danWei.Add("zbr", baoZhengData["招标人"]);
                danWei.Add("xiaqucode", baoZhengData["xiaqucode"]);
                danWei.Add("bzjenddate", baoZhengData["保证金缴纳截止时间"]);
                danWei.Add("kaibiaodate", baoZhengData["开标时间"]);
                danWei.Add("usezbtempcode", usezbtempcode);
                danWei.Add("zbrorgnum", baoZhengData["招标人社会统一信用代码"]);
                // Two specific project names get fixed product codes; every other project uses the
                // ProductCode setting.
                if (BasicDB.Instance.ProjectName == "国任易保通")
                {
                    danWei.Add("productcode", "TBaoHanGuoRenTBGJ");
                }
                else if (BasicDB.Instance.ProjectName == "紫金投保通")
                {
                    danWei.Add("productcode", "TBaoHanZJTBGJ");
                }
                else
                {
                    danWei.Add("productcode", productCode);
                }
                string param = JSONHelper.JsonSerializer(danWei);
                string encryptParam = InterFaceFunction.EncryInfo(param, slat.ToLower());
                Dictionary<string, string> paramsDic = new Dictionary<string, string>();
                paramsDic["token"] = HttpUtility.UrlEncode(token);
                paramsDic["params"] = HttpUtility.UrlEncode(encryptParam);
                string str = ElectricGuarantee.InvokePost(url, paramsDic);
                GetElecGuarantee.BaoHanInfo result = new GetElecGuarantee.BaoHanInfo();
                // The deserialized reply replaces the empty instance created above.
                result=JSONHelper.DeserializeObject<GetElecGuarantee.BaoHanInfo>(str);
                string redirecturl = "";
                if (result.status.code == "1")
                {
                    redirecturl = result.custom.redirecturl;
                    // Success with an empty redirect URL is still treated as an error, because
                    // there is no page to open.
                    if (redirecturl != "")
                    {
                        ComFunction.CallWebBrowserRun(redirecturl, true);
                    }
                    else
                    {
                        MsgBox.ShowError("获取电子保函出错！");
                    }
                }
                else
                {
                    Golobal.Log.Info("保函申请失败:" + result.status.text);
                    MsgBox.ShowError("保函申请失败!\r\n" + result.status.text);
                }
            }
            catch (Exception ex)
            {
                // Rethrown so RunModule's handler logs and reports it.
                throw ex;
            }
        }
    }
}
