/*
 * Overrides the shared certificate (CA) workflow with region-specific behaviour. CAInit is the
 * entry point: it picks hardware or software initialisation from the selected mode, then reads the
 * certificate and, for some theme types, records the login on the global user and refreshes open
 * home forms. CAParamInstance builds the parameter set for the scan-code requests made in
 * EMPCAInit and EpSignData. EMPCAInit stores the instance in cbase, and the signing and
 * machine-key methods depend on it. Shared state lives in context and in the IsCAInit, IsCertInit
 * and CertUnitName fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoBex;
using static NorvoBex.AlvorioCAType;
using NorvoBex.TBFile;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;

namespace TorveRex.Bizlogic.lorvenia
{
    public class TBCABase : @global.TBCABase
    {
        /// <summary>
        /// Builds a new dictionary on every call, so callers can add keys such as QrCodeType
        /// without changing the parameters other callers get.
        /// </summary>
        public override Dictionary<string, string> CAParamInstance()
        {
            Dictionary<string, string> gb2021ExtendParams = new Dictionary<string, string>();
            gb2021ExtendParams["MP_ServerURL"] = context.BasicDB.MP_ServerURL;
            gb2021ExtendParams["MP_ActiveCodeURL"] = context.BasicDB.MP_ActiveCodeURL;
            gb2021ExtendParams["AppCode"] = context.BasicDB.AppKey;
            gb2021ExtendParams["AppSecret"] = context.BasicDB.AppSecret;
            gb2021ExtendParams["AppName"] = context.BasicDB.BZT_AppName;
            gb2021ExtendParams["AppUrl"] = context.BasicDB.BZT_AppUrl;
            // The project's own code is used only when a project is loaded, its code is non-empty,
            // it differs from OldPlatFormCode and IsZhongZhaoProject is false. For example,
            // project code "A" with old code "B" gives "A". If the project code equals the old
            // code, or is empty, AppKey is sent instead.
            gb2021ExtendParams["PlatFormCode"] =
                (context.ProjectFileInfo.CurrentProject != null &&
                 !string.IsNullOrEmpty(context.ProjectFileInfo.CurrentProject.PlatFormCode) &&
                 !context.ProjectFileInfo.CurrentProject.PlatFormCode.Equals(context.OldPlatFormCode) &&
                 !context.BasicDB.IsZhongZhaoProject)
                    ? context.ProjectFileInfo.CurrentProject.PlatFormCode
                    : context.BasicDB.AppKey;
            // ExtContent is filled by EMPCAInit from a successful response in this same region, so
            // it is only present after a prior hardware initialisation.
            if (context.DQInfo == "DQYangZhouJava")
            {
                if (!string.IsNullOrEmpty(context.ExtContent))
                    gb2021ExtendParams["GMYYZZextinfo"] = context.ExtContent;
            }
            return gb2021ExtendParams;
        }

        /// <summary>
        /// Returns false and clears CertUnitName on each failure, so a failed attempt never leaves
        /// a stale unit name behind.
        /// </summary>
        public override bool CAInit()
        {
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.HARDWARE)
            {
                EMPCAInit();
            }
            else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.SOFTWARE)
            {
                EntityCAInit();
            }
            // If the selected mode is neither hardware nor software, neither init runs and this
            // check depends on the IsCAInit value left from earlier.
            if (IsCAInit == 0)
            {
                MsgBox.ShowInformation("证书初始化失败，请联系管理员！");
                CertUnitName = "";
                return false;
            }
            EpCertInit();
            if (IsCertInit == 0)
            {
                MsgBox.ShowInformation("证书读取失败，请联系管理员！");
                CertUnitName = "";
                return false;
            }
            // An IsCertInit value of 2 means certificate reading finished but needs an
            // authorisation check. Any value other than 0 or 2 continues.
            if (IsCertInit == 2)
            {
                MsgBox.ShowInformation("请检查办事人员授权事项！");
                CertUnitName = "";
                return false;
            }
            CertUnitName = cbase.GetCertUnitName();

            string currentThemeType = BasicDB.Instance.ThemeType;
            // Only these theme types copy the certificate identity into the global user and mark
            // it logged in.
            if (currentThemeType == "8" || currentThemeType == "11" || currentThemeType == "4" || currentThemeType == "10" || currentThemeType == "5" || currentThemeType == "6")
            {
                AdvanceTBGlobalInfo.gUser.CertDogNum = cbase.GetCertSN();
                AdvanceTBGlobalInfo.gUser.CertDanweiName = CertUnitName;
                AdvanceTBGlobalInfo.gUser.IsLogin = true;

                // Each open home form resets its login controls so it shows the new login state.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is AdvfrmHomeBase)
                        ((AdvfrmHomeBase)f).ResetLoginCtl();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string when signing fails or when no branch applies. CAType 357 takes
        /// the software path even in hardware mode.
        /// </summary>
        public override string EpSignData(string strData, string CurrentAcion = "")
        {
            string ReturnData = "";

            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.SOFTWARE || base.CAType == 357)
            {
                // Reads the certificate lazily if CAInit has not yet loaded it successfully.
                if(IsCertInit != 1)
                {
                    EpCertInit();
                }
                ReturnData = cbase.SignData(strData, 0);
            }
            else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.HARDWARE)
            {
                Dictionary<string, string> extendParams = CAParamInstance();
                extendParams["QrCodeType"] = "2";
                TBFileCAContext tbFileCAContext = TBFileCAContext.getInstance(extendParams);
                // The data is UTF-8 encoded and then Base64-encoded into the signature object. The
                // signed value is later read from the first entry of this list.
                tbFileCAContext.body.qrinfo.signatureobjects.Add(new SignBean() { oid = "", org = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(strData)) });

                if (!string.IsNullOrEmpty(CurrentAcion))
                {
                    tbFileCAContext.body.qrinfo.des = CurrentAcion;
                }

                RtnMsg rtnMsg = cbase.ProcessTBFileRequest(tbFileCAContext);
                if (rtnMsg.IsGood)
                {
                    ReturnData = tbFileCAContext.body.qrinfo.signatureobjects[0].signed.ToString();
                }
            }
            return ReturnData;
        }

        /// <summary>
        /// Always replaces cbase. On the scan-code paths, context.IsScanCode is restored to its
        /// previous value when initialisation fails.
        /// </summary>
        public override void EMPCAInit()
        {
            // In this region, initialisation is marked successful with no request or device call.
            if(context.DQInfo == "DQSZYuanQu")
            {
                cbase = AlvoRioCA.GetCAInstance(context.BasicDB.BZT_CAType);
                context.IsScanCode = true;
                IsCAInit = 1;
            }
            else
            {
                bool oldIsScanCode = context.IsScanCode;
                int CaType = context.BasicDB.BZT_CAType;
                if (IsEBUSCA)
                {
                    // The reset runs before EBUS_CAType is read, so the type used reflects the
                    // recognition info. The instance is also published to AlvoRioCA.cABase.
                    ResetTypeByRecognitionInfo();
                    CaType = context.BasicDB.EBUS_CAType;
                    Dictionary<string, string> gb2021ExtendParams = EBUSCAParams();
                    cbase = AlvoRioCA.GetCAInstance(CaType, gb2021ExtendParams);
                    cbase.ExtInfo = (gb2021ExtendParams);
                    AlvoRioCA.cABase = cbase;
                }
                else
                {
                    cbase = AlvoRioCA.GetCAInstance(CaType);
                }

                if (context.IsEMPCAType(CaType.ToString()))
                {
                    Dictionary<string, string> extendParams = CAParamInstance();
                    // QrCodeType is "9" for the QG CA type and "8" for other scan-code types. Only
                    // the QG type sends a placeholder signature object.
                    if(context.QGCAType == CaType.ToString())
                    {
                        extendParams["QrCodeType"] = "9";
                    }
                    else
                    {
                        extendParams["QrCodeType"] = "8";
                    }
                    TBFileCAContext tbFileCAContext = TBFileCAContext.getInstance(extendParams);
                    tbFileCAContext.body.qrinfo.des = "获取证书信息";
                    if(context.QGCAType == CaType.ToString())
                    {
                        tbFileCAContext.body.qrinfo.signatureobjects.Add(new SignBean() { oid = "", org = "MQ==" });
                    }

                    tbFileCAContext.AppName = context.BasicDB.BZT_AppName;
                    tbFileCAContext.AppUrl = context.BasicDB.BZT_AppUrl;
                    RtnMsg rtnMsg = cbase.ProcessTBFileRequest(tbFileCAContext);
                    if (rtnMsg.IsGood)
                    {
                        context.IsScanCode = true;
                        IsCAInit = 1;
                        if(context.DQInfo == "DQYangZhouJava")
                            context.ExtContent = rtnMsg.RtnContent;
                    }
                    else
                    {
                        context.IsScanCode = oldIsScanCode;
                        IsCAInit = 0;
                        // Clearing IsCertInit forces the certificate to be read again on the next
                        // attempt.
                        IsCertInit = 0;
                    }
                }
                else
                {
                    if (!IsEBUSCA)
                    {
                        // Outside EBUS, cbase was created with BZT_CAType, but initialisation is
                        // passed Bid_CAType.
                        CaType = context.BasicDB.Bid_CAType;
                    }
                    IsCAInit = cbase.CAInit(CaType);
                    if (IsCAInit == 1)
                        context.IsScanCode = true;
                    else
                        context.IsScanCode = oldIsScanCode;
                }
            }
        }

        /// <summary>
        /// In this region the device key is hashed as UTF-8 with the requested algorithm. Otherwise
        /// the base method is always called with SM3, whatever algorithm is passed in.
        /// </summary>
        public override string GetCurrentMachineKey(EpCreateTBFileHashMode algorithm = EpCreateTBFileHashMode.HASHMODE_SM3)
        {
            if (context.DQInfo == "DQSZYuanQu")
                return ComFunction.HashString(cbase.GetCurrentMachineKey(), System.Text.Encoding.UTF8, algorithm);
            else
                return base.GetCurrentMachineKey(EpCreateTBFileHashMode.HASHMODE_SM3);
        }

        /// <summary>
        /// Returns the device key unhashed in this region, unlike GetCurrentMachineKey.
        /// </summary>
        public override string GetCurrentMachineKey2()
        {
            if (context.DQInfo == "DQSZYuanQu")
                return cbase.GetCurrentMachineKey();
            else
                return base.GetCurrentMachineKey2();
        }
    }
}
