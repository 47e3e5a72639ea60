/*
 * Initializes the bid certificate for one of two selected modes and reads its unit name. CAInit
 * first aligns the CA type and PDF settings with the recognition info through SetZhongZhao. It
 * then runs the mode's CA setup, which sets IsCAInit, followed by EpCertInit, which sets
 * IsCertInit; each flag must be 1 before the next step runs. EMPCAInit puts a CA instance into
 * cbase. For scan-code CA types it sends a QR certificate request instead of a local init, and it
 * keeps context.IsScanCode in step with the outcome.
 */
using NorvoBex;
using NorvoBex.TBFile;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using LorroLin.Utlility;
using System;
using System.Collections.Generic;
using System.Data;

namespace TorveRex.Bizlogic.山西新点
{
    public class TBCABase : Bizlogic.@global.TBCABase
    {
        public override bool CAInit(bool ReInit = true)
        {
            //判断是否选中电子标书离线CA还是标书制作证书
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.标书制作证书)
            {
                SetZhongZhao();
                EMPCAInit();
            }
            else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.电子标书离线CA)
            {
                SetZhongZhao();
                EntityCAInit();
            }
            // When neither mode is selected, no setup runs and IsCAInit keeps its earlier value.
            // Failure prompts are suppressed in EMP mode, and the unit name is cleared so no stale
            // name remains.
            if (IsCAInit == 0)
            {
                if (BasicDB.Instance.CAModeType != BasicDB.EpCAModeType.EMP)
                {
                    MsgBoxA.ShowInformation("证书初始化失败，请联系管理员！");
                }
                CertUnitName = "";
                return false;
            }
            EpCertInit();
            if (IsCertInit == 0)
            {
                if (BasicDB.Instance.CAModeType != BasicDB.EpCAModeType.EMP)
                {
                    MsgBoxA.ShowInformation("证书读取失败，请联系管理员！");
                }
                CertUnitName = "";
                return false;
            }
            CertUnitName = cbase.GetCertUnitName();
            return true;
        }
        public override void EMPCAInit()
        {
            // Kept so that a failed init restores the earlier scan-code state instead of leaving
            // it true.
            bool oldIsScanCode = context.IsScanCode;
            int caType = context.BasicDB.BZT_CAType;
            if (IsEBUSCA)
            {
                ResetTypeByRecognitionInfo();

                // EBUS CAs take their type from EBUS_CAType and are also stored as
                // AlvoRioCA.cABase with the EBUS parameters attached.
                caType = context.BasicDB.EBUS_CAType;
                Dictionary<string, string> extInfo = EBUSCAParams();
                cbase = AlvoRioCA.GetCAInstance(caType, extInfo);
                cbase.ExtInfo = extInfo;
                AlvoRioCA.cABase = cbase;
            }
            else
            {
                cbase = AlvoRioCA.GetCAInstance(caType);
            }
            if (context.IsEMPCAType(caType.ToString()))
            {
                Dictionary<string, string> param = CAParamInstance();
                if (context.QGCAType == caType.ToString())
                {
                    // QrCodeType is 9 only when caType's text equals QGCAType: caType 5 with
                    // QGCAType "5" gives 9, and any other scan-code type gives 8.
                    param["QrCodeType"] = "9";
                }
                else
                {
                    param["QrCodeType"] = "8";
                }
                TBFileCAContext tbfileCAContext = TBFileCAContext.getInstance(param);
                tbfileCAContext.body.qrinfo.des = "获取证书信息";
                tbfileCAContext.AppName = context.BasicDB.BZT_AppName;
                tbfileCAContext.AppUrl = context.BasicDB.BZT_AppUrl;

                if (cbase.ProcessTBFileRequest(tbfileCAContext).IsGood)
                {
                    context.IsScanCode = true;
                    IsCAInit = 1;
                }
                else
                {
                    context.IsScanCode = oldIsScanCode;
                    IsCAInit = 0;
                    IsCertInit = 0;
                }
                // The QR request has already set both flags, so the shared scan-code update below
                // is skipped.
                return;
            }
            else
            {
                if (!IsEBUSCA)
                {
                    // Local non-EBUS CAs initialize with Bid_CAType rather than the BZT_CAType
                    // that chose the instance.
                    caType = context.BasicDB.Bid_CAType;
                }
                IsCAInit = cbase.CAInit(caType);
            }
            if (IsCAInit == 1)
            {
                context.IsScanCode = true;
            }
            else
            {
                context.IsScanCode = oldIsScanCode;
            }
        }
        public void SetZhongZhao()
        {
            if ((object)context.recognitionType == null)
            {
                return;
            }
            Dictionary<string, object> recognitionType = (Dictionary<string, object>)(object)context.recognitionType;
            // On the first call, catype and pdftype are seeded from the current settings, and
            // nothing else changes.
            if (!recognitionType.ContainsKey("catype"))
            {
                recognitionType.Add("catype", context.BasicDB.Bid_CAType.ToString());
                recognitionType.Add("pdftype", context.BasicDB.PdfOpenType.ToString());
                context.recognitionType = recognitionType;
                return;
            }
            // Once catype exists, a mode entry must exist too, or the indexer throws. Only an
            // MCERT scan with the QG CA type pins these settings and sets IsZhongZhaoProject.
            if (recognitionType["mode"].ToString() == "MCERT" && recognitionType["catype"].ToString() == context.QGCAType)
            {
                context.BasicDB.Bid_CAType = int.Parse(recognitionType["catype"].ToString());
                context.BasicDB.OrgPdfOpenType = context.BasicDB.PdfOpenType = "156";
                context.BasicDB.BZT_PdfOpenType = recognitionType["pdftype"].ToString();
                context.BasicDB.OrgIWebNetMode = true;
                context.BasicDB.IsZhongZhaoProject = true;
                return;
            }

            // In every other case the three settings are reloaded from frame config, and each
            // value is decoded together with its config name. This undoes values pinned by an
            // earlier MCERT run.
            DataView dvConfig = context.BasicDB.GetFrameConfig();
            dvConfig.RowFilter = "ConfigName='Bid_CA类型' or ConfigName='PDF打开方式' or ConfigName='BZT_PdfOpenType'";
            foreach (DataRowView row in dvConfig)
            {
                string ConfigName = row["ConfigName"].ToString();
                string ConfigValue = row["ConfigValue"].ToString();
                ConfigValue = new AlvorioWinLib.Common.CryptData().DeCode(ConfigValue, ConfigName);
                if (ConfigName == "Bid_CA类型")
                {
                    context.BasicDB.Bid_CAType = int.Parse(ConfigValue);
                }
                else if (ConfigName == "PDF打开方式")
                {
                    context.BasicDB.OrgPdfOpenType = context.BasicDB.PdfOpenType = ConfigValue;
                }
                else if (ConfigName == "BZT_PdfOpenType")
                {
                    context.BasicDB.BZT_PdfOpenType = ConfigValue;
                }
            }
            // A PDF type outside the H5 list turns off OrgIWebNetMode; otherwise that flag keeps
            // its earlier value.
            if (!new Common.PDFShowHelper().H5PdfTypeList.Contains(context.BasicDB.PdfOpenType))
            {
                context.BasicDB.OrgIWebNetMode = false;
            }
            context.BasicDB.IsZhongZhaoProject = false;
        }
    }
}
