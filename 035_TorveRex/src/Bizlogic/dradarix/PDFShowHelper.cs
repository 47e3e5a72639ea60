/*
 * Overrides the common helper to build the JavaScript command that initialises a PDF signing page.
 * It returns an empty string, the base switch-sign configuration, or an epTools.config(...) call
 * carrying a JSON object of port, action URL, sign mode, CA type and certificate serial. It shares
 * the TBCABase.IsH5Init flag with batch signing, so after one config is emitted in CA entity batch
 * mode, later calls there return empty.
 */
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;

namespace TorveRex.Bizlogic.dradarix
{
    public class PDFShowHelper : TorveRex.Bizlogic.Common.PDFShowHelper
    {
        public override string GetInitCmd(string CerSN, string SignMode, string Name = "")
        {

            // Skips re-initialising the page once batch signing has set IsH5Init at the end of
            // this method.
            if(TBContext.Instance.CAContext.GetRecognitionInfo("mode").Equals("CA") && TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAChoices_Entity && TBCABase.IsBatchSign && TBCABase.IsH5Init)
            {
                return "";
            }

           string actionUrl=  TBContext.Instance.PDFBaseUrl + "/common/doAction";
            // A non-empty switch mode returns early, before IsH5Init can be set.
            if (!string.IsNullOrEmpty(BasicDB.Instance.SwitchSignMode))
            {
                return GetSwitchSignConfig(actionUrl, CerSN, Name);
            }
           
            Dictionary<string, string> config = new Dictionary<string, string>();
            string qrapptype = "";
            if (TBContext.Instance.CAContext.GetRecognitionInfo("mode").Equals("CA") && TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAChoices_Entity)
            {
                // CA entity mode replaces the caller's SignMode and Name.
                SignMode = "1";
                qrapptype = "428";
                Name = "请使用掌中标务扫码";
            }
            else
            {
                SignMode = GetSignMode( SignMode);
            }
            config["iwebnetport"] = TBContext.Instance.PDFBasePort.ToString();
            config["actionurl"] = actionUrl;
            config["signMode"] = SignMode;
            config["catype"] = BasicDB.Instance.Bid_CAType.ToString();
            // A non-empty InitH5PdfOpenType takes precedence over PdfOpenType.
            config["PDFType"] = string.IsNullOrEmpty(BasicDB.Instance.InitH5PdfOpenType) ? BasicDB.Instance.PdfOpenType : BasicDB.Instance.InitH5PdfOpenType;
            config["LicenseKey"] = BasicDB.Instance.PdfDisplayCode;//读取添加的pdf水印信息的key值
            // CerSN must be non-null, since it is lowercased for both keys.
            config["dognum"] = CerSN.ToLower();
            config["unitorgnum"] = CerSN.ToLower();
            if (!String.IsNullOrEmpty(Name))
            {
                config["name"] = Name;
            }
            // Always written, so it stays empty outside CA entity mode.
            config["qrapptype"] = qrapptype;

            if (TBContext.Instance.CAContext.GetRecognitionInfo("mode").Equals("CA") && TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAChoices_Entity && TBCABase.IsBatchSign && !TBCABase.IsH5Init)
            {
                TBCABase.IsH5Init = true;
            }

            return "epTools.config(" + JSONHelper.JsonSerializer(config) + ");";
        }
    }
}
