/*
 * Builds the start command for a PDF display page. GetInitCmd normalizes the sign mode, then
 * either passes off to the inherited switch-sign configuration or gathers TBContext and BasicDB
 * settings into a string dictionary, which it returns serialized inside an epTools.config(...)
 * script call.
 */
using TorveRex.Bizlogic.Common;
using Alvorio.CtlSkin.SuperControls;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.ESAPIPkg.http;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace TorveRex.Bizlogic.ixtalix
{
    /// <summary>
    /// PDF展示助手类。主要实现PDF展示页面的初始化参数
    /// </summary>
    public class PDFShowHelper : Common.PDFShowHelper
    {
        /// <summary>
        /// 复写父类方法，获取需要初始化的参数
        /// </summary>
        /// <param name="CerSN">证书SN号</param>
        /// <param name="SignMode">盖章方式1PDF还是2图片</param>
        /// <param name="Name">资料提供方姓名</param>
        /// <returns>返回初始化需要的参数</returns>
        public override string GetInitCmd(string CerSN, string SignMode, string Name = "")
        {
            // The converted mode is used only by the dictionary path; the switch branch never
            // receives it.
            SignMode = this.GetSignMode(SignMode);
            string actionURL = TBContext.Instance.PDFBaseUrl + "/common/doAction";
            // Any non-empty SwitchSignMode returns early, so none of the keys below are built.
            if(!string.IsNullOrEmpty(BasicDB.Instance.SwitchSignMode))
            {
                return GetSwitchSignConfig(actionURL, CerSN,Name);
            }
            Dictionary<string, string> jsonDic = new Dictionary<string, string>();
            jsonDic["iwebnetport"] = TBContext.Instance.PDFBasePort.ToString();

            jsonDic["actionurl"] = actionURL;

            jsonDic["signMode"] = SignMode;
            jsonDic["catype"] = BasicDB.Instance.Bid_CAType.ToString();
            // InitH5PdfOpenType wins when set; otherwise PdfOpenType is used.
            jsonDic["PDFType"] = string.IsNullOrEmpty(BasicDB.Instance.InitH5PdfOpenType) ? BasicDB.Instance.PdfOpenType : BasicDB.Instance.InitH5PdfOpenType;
            jsonDic["LicenseKey"] = BasicDB.Instance.PdfDisplayCode;
            // A null CerSN throws here.
            jsonDic["dognum"] = CerSN.ToLower();

            if (!string.IsNullOrEmpty(Name))
            {
                jsonDic["name"] = Name;
            }

            // For EBUS_CAType 404, this block overwrites signMode and name set above and adds
            // keybh.
            if (TBContext.Instance.BasicDB.EBUS_CAType == 404)
            {
                jsonDic["signMode"] = "42";
                jsonDic["keybh"] = CerSN.ToLower();
                jsonDic["name"] = ConfigurationManager.AppSettings["XYAppName"];
                Golobal.Log.Error("信源CA,初始化H5控件参数：" + JSONHelper.JsonSerializer(jsonDic));
            }
            // The dictionary keys become JSON object members inside the returned script text.
            return "epTools.config(" + JSONHelper.JsonSerializer(jsonDic) + ");";
        }
    }
}
