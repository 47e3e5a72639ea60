/*
 * Overrides certificate setup for this region. Depending on the selection mode in TBContext, it
 * first prepares either the Bid-mode or the Entity-mode certificate object, and then reads the
 * certificate. A failure at either stage clears CertUnitName and returns false. A message box is
 * shown on failure unless XML CAS mode is configured.
 */
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.UserPanel;
using TorveRex.Bizlogic.OperateTools;
using TorveRex.Bizlogic.RLT;
using System.Windows.Forms;
using Microsoft.Win32;
using TorveRex.Bizlogic.Common;
using System.Net.NetworkInformation;
using System.Web;
using Alvorio.Data;
using Alvorio.CtlSkin;
using Alvorio.Data.DataAccess;
using Base64Encoding;
using TorveRex.Zip;
using TorveRex.Barcode;
using SearchConfig;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;
using icardPkcs10.nedasTrans;
using TorveRex.Bim;
using SevenZip.Compression.LZMA;
using TorveRex.Bizlogic.开封;


namespace TorveRex.Bizlogic.广西
{
 public class TBCABase : TorveRex.Bizlogic.@global.TBCABase
    {
        /// <summary>
        /// CA初始化
        /// </summary>
        /// <returns></returns>
        public override bool CAInit(bool ReInit = true)
        {
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.Bid)
            {
                // Reinitialization happens when there is no cbase yet, when its CAType differs
                // from the configured type, or when ReInit is true (the default). With ReInit
                // false and a matching type, the existing object is reused.
                if ((cbase == null || cbase.CAType() != context.BasicDB.BZT_CAType) || ReInit)
                {
                    EMPCAInit();
                }
            }
            else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.Entity)
            {
                if ((cbase == null || cbase.CAType() != context.BasicDB.Bid_CAType) || ReInit)
                {
                    base.EntityCAInit();
                }
            }
            // A value of 0 in IsCAInit, and later in IsCertInit, means failure.
            if (IsCAInit == 0)
            {
                if (BasicDB.Instance.CAModeType != BasicDB.EpCAModeType.XMLCASModeType)
                    MsgBoxA.ShowInformation("证书初始化失败，请联系管理员！");
                CertUnitName = "";
                return false;
            }
            // The certificate is read only after initialization has succeeded.
            base.EpCertInit();
            if (IsCertInit == 0)
            {
                if (BasicDB.Instance.CAModeType != BasicDB.EpCAModeType.XMLCASModeType)
                    MsgBoxA.ShowInformation("证书读取失败，请联系管理员！");
                CertUnitName = "";
                return false;
            }
            return true;
        }
    }
}
