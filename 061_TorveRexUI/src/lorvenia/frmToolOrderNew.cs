/*
 * Extends the tool-fee order form. When no user is logged in the form closes; otherwise it loads
 * the other orders and then builds the tool-order tab. That tab signs a random number with the
 * current certificate and keeps the result as JSON in caInfo. It then hosts a browser on
 * ToolOrderUrl whose DoCheckCaInfo callback is routed to sendInfo.
 */
namespace TorveRex.UI.lorvenia
{
    using DSkin.DirectUI;
    using DSkin.Forms;
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.Common;
    using TorveRex.Bizlogic.EntityPro;
    using TorveRex.Bizlogic.Helper;
    using TorveRex.Pro.ProForm;
    using AlvorioWinLib.Common;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web.UI.WebControls;
    using System.Windows.Forms;
    // The names this file uses as TorveRex.Bizlogic's (it sits in TorveRex.UI.lorvenia, where they do not resolve).
    using EntityPro = TorveRex.Bizlogic.EntityPro;
    using global = TorveRex.Bizlogic.@global;
    using TBCABase = TorveRex.Bizlogic.@global.TBCABase;
    using TBContext = TorveRex.Bizlogic.@global.TBContext;

    public class frmToolOrderNew : TorveRex.Pro.ProForm.frmToolOrderNew
    {

        public override void ShowLoad()
        {

            if (string.IsNullOrEmpty(EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid))
            {
                this.Close();
                return;
            }

            //其他订单
            base.InitOtherOrder();


            InitOrder_JS();
        }


        protected void InitOrder_JS()
        {
            this.dSkinTabItem1.Text = "工具费订单";
            this.dSkinTabPage1.Controls.Clear();


            // Signing happens only when a CA mode is selected. Otherwise caInfo is used as it
            // already stands, and an empty value stops the tab from loading.
            if (base.TBContext.IsSelectedEntity != global.BasicDB.CAModeSelected.None)
            {
                try
                {
                    byte[] randomBytes = new byte[4];
                    using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                    {
                        rng.GetBytes(randomBytes);
                    }
                    // Masking with int.MaxValue clears the sign bit, giving 0 to 2147483647. For
                    // example, -5 becomes 2147483643.
                    string strOriginalData = (BitConverter.ToInt32(randomBytes, 0) & int.MaxValue).ToString();
                    TBCABase caContext = TBContext.Instance.CAContext;

                    if (string.IsNullOrEmpty(caContext.GetCertSN()))
                    {
                        MsgBox.ShowError("证书信息读取异常，请先进行证书认证。");
                        // The CA mode is reset to None on failure, so the next load skips signing
                        // until the certificate is set up again.
                        base.TBContext.IsSelectedEntity = global.BasicDB.CAModeSelected.None;
                        return;
                    }

                    Dictionary<string, string> dicContents = new Dictionary<string, string> { 
                    {"OrgData", strOriginalData},
                    {"SignCert", caContext.GetCertConext()},
                    {"SignData", caContext.EpSignData(strOriginalData,"")},
                    {"CAType",caContext.CAType.ToString()},
                    {"SoftName", string.IsNullOrEmpty(AppSetting.ConfigGetValue("TP_SoftName"))?"Alvorio":AppSetting.ConfigGetValue("TP_SoftName")}
                    };

                    this.caInfo = JSONHelper.JsonSerializer(dicContents).ToString();
                    Golobal.Log.Info("工具费订单锁信息：" + this.caInfo);
                }
                catch (Exception)
                {
                    MsgBox.ShowError("证书信息读取异常，请先进行证书认证。");
                    base.TBContext.IsSelectedEntity = global.BasicDB.CAModeSelected.None;
                    return;
                }
            }
            if (string.IsNullOrEmpty(this.caInfo))
            {
                MsgBox.ShowError("获取工具费订单需要证书信息，请先进行证书认证！。");
                return;
            }

            JsEvents myObj = new JsEvents();
            // The page's DoCheckCaInfo event is answered by sendInfo.
            myObj.DoCheckCaInfo += new JsFile.DoCheckCaInfo(this.sendInfo);

            CtrBrowser ctrBrowser = new CtrBrowser(this.ToolOrderUrl, myObj, true);
            ctrBrowser.Dock = DockStyle.Fill;
            this.dSkinTabPage1.Controls.Add(ctrBrowser);
            this.WindowState = FormWindowState.Maximized;
        }
    }
}
