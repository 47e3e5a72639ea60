// TorveRex.UI: members of the base GenBiaoShu.GenTouBiaoFile that 029's (EvnoVel)
// GenTouBiaoFile reaches while it makes the bid file, written from that caller: the VIP check before
// generation, the certificate checks of the CA context (revoked serial, the tender's encryption
// certificate, the signing certificate before encryption), the gifted right after generation, the bid
// check it offers, the generation log and the file dialogs (_common). The VIP and gifted-right checks ask
// the signed-in user's membership and the platform service; without them they refuse.
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;

namespace TorveRex.UI.GenBiaoShu
{
    public partial class GenTouBiaoFile
    {
        /// <summary>The feature code of generation in BasicDB.VipCheckFunction (chosen: no source names it).</summary>
        protected const string GenVipFunction = "gentoubiaofile";

        TorveRex.Bizlogic.Common.ICommonable m_common;

        /// <summary>The file dialogs (this form unless a test context hands in its own).</summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common
        {
            get { return m_common ?? this; }
            set { m_common = value; }
        }

        /// <summary>
        /// Whether the signed-in account may generate: generation needs VIP where BasicDB.VipCheckFunction
        /// lists it ("gentoubiaofilevipchecked", as the login's feature checks read that list); then the
        /// membership must be in force (ProLoginHelper.IsUseVip_Date), else it refuses.
        /// </summary>
        protected virtual bool CheckVipAccount()
        {
            string functions = TBContext.BasicDB.VipCheckFunction;
            if (string.IsNullOrEmpty(functions) || !functions.ToLower().Contains(GenVipFunction + "vipchecked"))
            {
                return true;
            }
            if (ProLoginHelper.IsUseVip_Date())
            {
                return true;
            }
            MsgBox.ShowInformation("当前账号未开通会员或会员已过期，无法生成投标文件！");
            return false;
        }

        /// <summary>The quick-bid (快投) step before generation; the base has none to check.</summary>
        protected virtual bool CheckQuaiTou()
        {
            return true;
        }

        /// <summary>
        /// Whether the certificate of serial certSN is no longer bound to the key: the CA context reads the
        /// certificate again and it is revoked when none is read or its serial differs.
        /// </summary>
        protected virtual bool CheckCertUnbind(string certSN)
        {
            TBContext.CAContext.EpCertInit();
            if (TBContext.CAContext.IsCertInit != 1)
            {
                return true;
            }
            return !string.Equals(TBContext.CAContext.GetCertSN(), certSN, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Whether the tender's encryption certificate (ZBRPubKey's first row, its bytes cnt) is there, is a
        /// certificate and is in force; else it says so and refuses.
        /// </summary>
        protected virtual bool CheckZbrCert(DataView dv, byte[] cnt)
        {
            if (dv == null || dv.Count == 0 || cnt == null || cnt.Length == 0)
            {
                MsgBox.ShowError("未找到招标人加密证书，无法生成加密投标文件！");
                return false;
            }
            try
            {
                X509Certificate2 cert = new X509Certificate2(cnt);
                if (cert.NotAfter < DateTime.Now)
                {
                    MsgBox.ShowError("招标人加密证书已过期（" + cert.NotAfter.ToString("yyyy-MM-dd") + "），无法生成加密投标文件！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("招标人加密证书无效", ex);
                MsgBox.ShowError("招标人加密证书无效，无法生成加密投标文件！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the certificate that signs the encrypted file is ready (read by the CA context) before
        /// the CA component is asked; else it says so and refuses.
        /// </summary>
        protected virtual bool CheckPINParam(Dictionary<string, string> param)
        {
            if (TBContext.CAContext.IsCertInit != 1)
            {
                TBContext.CAContext.EpCertInit();
            }
            if (TBContext.CAContext.IsCertInit != 1)
            {
                MsgBox.ShowError("未读取到CA证书，请插入CA锁后重新生成！");
                return false;
            }
            return true;
        }

        /// <summary>Adds what the CA context holds to the parameters of CreateTBFile: its CA type.</summary>
        protected virtual void CAParamExtend(Dictionary<string, string> param)
        {
            if (!param.ContainsKey("CAType"))
            {
                param["CAType"] = TBContext.CAContext.CAType.ToString();
            }
        }

        /// <summary>
        /// Where the area gifts a right with generation (BasicDB.GiftedRightSkuGuid), whether the signed-in
        /// unit holds it, as the platform service answers; when not, the form to claim it is shown and the
        /// check refuses. No right configured: nothing to check.
        /// </summary>
        protected virtual bool CheckGiftedRight()
        {
            string sku = TBContext.BasicDB.GiftedRightSkuGuid;
            if (string.IsNullOrEmpty(sku))
            {
                return true;
            }
            var user = AdvanceTBGlobalInfo.gUser;
            string orderUrl = "", msg = "";
            if (user != null && user.IsLogin
                && new Service_Unity().isauthorized(user.UserGuid, user.DanWeiGuid, sku, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, ref orderUrl, ref msg))
            {
                return true;
            }
            using (frmGiftedRights frm = new frmGiftedRights { TBContext = TBContext, frmHomeBase = frmHomeBase })
            {
                frm.ShowDialog();
            }
            return false;
        }

        /// <summary>The bid check offered after generation: the check form (-101) on the project.</summary>
        protected virtual void ExecuteBSCheck()
        {
            using (CheckBSForm frm = new CheckBSForm())
            {
                frm.TBContext = TBContext;
                frm.frmHomeBase = frmHomeBase;
                if (frm.OnPrepareOpen())
                {
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>Logs a generation: project, unit and certificate serial.</summary>
        protected void RecordGenLog()
        {
            RecordGenLog("生成投标文件：" + TBContext.ProjectFileInfo.CurrentProject.GCBH + "，投标单位：" + TBContext.TBDW + "，证书：" + TBContext.CAContext.GetCertSN());
        }
    }
}
