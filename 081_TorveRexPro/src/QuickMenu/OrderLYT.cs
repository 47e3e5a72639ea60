/*
 * Opens the online ordering page for the certificate currently plugged in, passing its serial
 * number encoded in the query string. When the caller is the digital-sign home control, it also
 * finds that form's lock control, stores the serial on the global user, and runs that control's
 * login and user load.
 */
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using System;
using TorveRex.Bizlogic.@global;
using System.Windows.Forms;

namespace TorveRex.Pro.QuickMenu
{
    public class OrderLYT : IRunner
    {
        private TBContext m_TBContext;
        public TBContext TBContext
        {
            get
            {
                return m_TBContext;
            }
            set
            {
                m_TBContext = value;
            }
        }

        /// <summary>
        /// 打开订购页面
        /// </summary>
        /// <param name="parameters"></param>
        public void RunModule(params object[] parameters)
        {
            string userCode = TBContext.CAContext.GetCertSN();
            // Both the certificate unit name and the serial must be present; otherwise the user is
            // told to check the lock, and nothing is opened.
            if (string.IsNullOrEmpty(TBContext.CAContext.CertUnitName) || string.IsNullOrEmpty(userCode))
            {
                MsgBox.ShowInformation("请确认您的磐石锁已正确接入系统!");
                return;
            }
            // The serial is turned into bytes with the system default encoding, then Base64. It is
            // URL-encoded because Base64 can contain '+', '/' and '='.
            string byteByString = System.Web.HttpUtility.UrlEncode(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(userCode)));
 
            ComFunction.CallWebBrowserRun(BasicDB.Instance.LYT_DomainName + "/OrderApp/index.html?code=" + byteByString, true);
            // The match is on the runtime type name alone, and the method reads parameters[0], so
            // at least one argument is required.
            if (parameters[0].GetType().Name == "UctDigitalSignTlyt")
            {
                Control[] ctrls = ((AlvorioWinLib.Common.BaseForm.EpHomeBase)parameters[0]).Controls.Find("EpToolStripTlytCtrl", true);
                if (ctrls.Length == 0)
                {
                    return;
                }
                // The serial is written to the shared global user before DoLogin and LoadUser run
                // on the first matching control.
                Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum = userCode;
                Component.CtrLockLYT m_UctDoCtrLockLYT = (Component.CtrLockLYT)(object)ctrls[0];
                m_UctDoCtrLockLYT.DoLogin();
                m_UctDoCtrLockLYT.LoadUser();
            }
        }
    }
}
