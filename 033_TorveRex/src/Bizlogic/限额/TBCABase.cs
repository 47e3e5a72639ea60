/*
 * Overrides the global certificate base. Before the CA is started, settings from the project file
 * are copied into BasicDB and a signature authorisation code is read from the cached area XML.
 * CAInit then runs the EMP or the Entity CA start-up, chosen by
 * TBContext.Instance.IsSelectedEntity. Only if IsCAInit shows success does it read the certificate
 * and check IsCertInit. Any failure clears CertUnitName and returns false; success fills it from
 * cbase.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.UI.AppCAType;
using TorveRex.UI.Common;
using AlvorioWinLib.Common;
using PunchoutOnline;
using TorveRex.Bizlogic.限额;
using System;
using System.IO;
using System.Windows.Forms;
using static TorveRex.Bizlogic.@global.BasicDB;
using System.Xml;
using TorveRex.UI.LiMitModule;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Common.cognitiveservices;
using Alvorio.CASDKCall;
using HxTBToolBz;
using Alvorio.SignatureHelper;
using System.Runtime.Remoting.Messaging;
using TorveRex.Bizlogic.Document;

namespace TorveRex.Bizlogic.限额
{
    public class TBCABase : TorveRex.Bizlogic.@global.TBCABase
    {
        public override bool CAInit(bool ReInit = true)
        {
            //获取签章授权码并获取CA类型
            GetSQM();
            //CA模式 Entity 为 安全卫士，EMP为先进制造实体锁
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.EMP)
            {
                EMPCAInit();
            }
            else if(TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.Entity)
            {
                EntityCAInit();
            }

            // Zero means failure. If neither mode matched, no start-up ran and the result rests on
            // whatever IsCAInit already held.
            if (IsCAInit == 0)
            {
                // In 锁柜模式 the message is suppressed, but the name is still cleared and false
                // returned.
                if (BasicDB.Instance.CAModeType != EpCAModeType.锁柜模式)
                {
                    MsgBoxA.ShowInformation("证书初始化失败，请联系管理员！");
                }
                CertUnitName = "";
                return false;
            }

            // The certificate is read only after the CA start-up succeeded.
            EpCertInit();

            if (IsCertInit == 0)
            {
                if (BasicDB.Instance.CAModeType != EpCAModeType.锁柜模式)
                {
                    MsgBoxA.ShowInformation("证书读取失败，请联系管理员！");
                }
                CertUnitName = "";
                return false;
            }

            //CA厂家
            CertUnitName = cbase.GetCertUnitName();
            return true;
        }

        /// <summary>
        /// 获取签章授权码并且获取bin文件的CA类型
        /// </summary>
        private void GetSQM()
        {
            try
            {
                // Each project value is applied only when non-empty, so blank entries keep the
                // current BasicDB values. A non-numeric CAType makes Convert.ToInt32 throw, and
                // the settings after it are then skipped.
                if (!string.IsNullOrEmpty(context.ProjectFileInfo.GetProjectInforEx("CAType")))
                {
                    context.BasicDB.Bid_CAType = Convert.ToInt32(context.ProjectFileInfo.GetProjectInforEx("CAType"));
                }
                if (!string.IsNullOrEmpty(context.ProjectFileInfo.GetProjectInforEx("PDFType")))
                {
                    // The same PDFType fills both the working and the original open-type fields.
                    context.BasicDB.PdfOpenType = context.ProjectFileInfo.GetProjectInforEx("PDFType");
                    context.BasicDB.OrgPdfOpenType = context.ProjectFileInfo.GetProjectInforEx("PDFType");
                }

                if (!string.IsNullOrEmpty(context.ProjectFileInfo.GetProjectInforEx("PlatFormCode")))
                {
                    context.BasicDB.AppKey = context.ProjectFileInfo.GetProjectInforEx("PlatFormCode");
                }

                if (!string.IsNullOrEmpty(context.ProjectFileInfo.GetProjectInforEx("AppSecret")))
                {
                    context.BasicDB.AppSecret = context.ProjectFileInfo.GetProjectInforEx("AppSecret");
                }


                // The project's AreaName serves as the area code. "DQ_WuJin" may read its own
                // cached file, and every other area reads the shared DQInfo.info.
                string path_Dqqx = new GetZhuanQuInfo().Combine(context.ProjectFileInfo.CurrentProject.AreaName);
                if (File.Exists(path_Dqqx))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(path_Dqqx);
                    // Selects the DQInfo element whose AreaCode attribute equals the project's
                    // AreaName, then reads its SQM value.
                    string strsqm = ComFunction.GetNodeValue(
                        xmlDoc.SelectSingleNode(
                            "ArrayOfDQInfo/DQInfo[@AreaCode='" + context.ProjectFileInfo.CurrentProject.AreaName + "']"),
                        "SQM");
                    // Only a non-empty SQM replaces PdfDisplayCode.
                    if (!string.IsNullOrEmpty(strsqm))
                    {
                        context.BasicDB.PdfDisplayCode = strsqm;//签章授权码
                    }
                }
            }
            catch(Exception e)
            {
                // Logs the values as they stood at the failure and does not rethrow, so CAInit
                // carries on with them.
                Golobal.Log.Error("pdf打开方式" + context.BasicDB.PdfOpenType);
                Golobal.Log.Error("CA类型" + context.BasicDB.Bid_CAType);
                Golobal.Log.Error("设置签章授权码和pdf打开方式失败：" + e);
            }
           
        }
    }
}
