using DSkin.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entity;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using NorvoBex.TBFile;
using System.Threading.Tasks;

namespace TorveRex.Pro
{
    public partial class frmLoginPro : DSkinForm
    {
        public delegate void CALoginDelegate();
        public delegate void CloseLoginDelegate();
        public delegate void PwdLoginDelegate();
        public delegate void QRDelegate();

        private void RefreshQR()
        {
            RefreshQRImage();
        }

        private void GetScanLogin()
        {
          GetScanLoginResult();
        }

        private void DoSms()
        {
            DoSmsLogin();
        }

        private void DoPwd()
        {
            DoPwdLogin();
        }

        private void DoAuto()
        {
            DoAutoLogin();
        }

        private void ReLoad()
        {
            ReLoadCA();
        }
        // RefreshQRImage: frmLoginPro.cs declares it too (the no-login QR code that picTime_Tick polls for);
        // that declaration is built, this one was dropped as the repeat.
    }
}
