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
        /// <summary>
        /// Makes at most two attempts to get a login QR code, and only a decoded image ends the
        /// loop. An empty reply waits one second before the next attempt and shows a message only
        /// after the second one. A reply that cannot be parsed or converted shows the fallback
        /// image and retries at once, with no message.
        /// </summary>
        private async void RefreshQRImage()
        {
            // The token is refreshed once per call, so both attempts send the same serialized
            // request.
            request.RefreshToken();
            for (var i = 0; i < 2; i++)
            {
                var resultss = ComFunction.PostMsg(string.Format(@"{0}guohongqrlogin/createqrcode", STR_MP_SERVERURL), Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(request)));
                RtnMsg rtnMsg;
                if (string.IsNullOrEmpty(resultss))
                {
                    rtnMsg = RtnMsg.Error("", "生成二维码失败！");
                }
                else
                {
                    rtnMsg = new RtnMsg("ok", resultss);
                }
                if (rtnMsg.IsGood)
                {
                    try
                    {
                        var caqrResp = JsonConvert.DeserializeObject<TBFileCAQRResponse>(rtnMsg.RtnContent);
                        strQRInfoCode = caqrResp.custom.qrcodeid;
                        string content;
                        // Without inline image content, the code id is wrapped as a PNG data URI
                        // for ConvertImage.
                        if (caqrResp.custom.content is null)
                        {
                            content = @"data:image/png;base64," + strQRInfoCode + ",";
                        }
                        else {
                            content = caqrResp.custom.content.ToString();
                        }
                        
                        picQR.Image = TBContext.LoginManage.ConvertImage(content);
                        // Enabled is only switched on here, never reset, so repeated refreshes
                        // leave it running.
                        if (!picTime.Enabled)
                        {
                            picTime.Enabled = true;
                        }
                        break;
                    }
                    catch (Exception ex)
                    {
                        Golobal.Log.Error(ex.Message);
                        picQR.Image = Resources.hasnonetwork;
                    }
                }
                else
                {
                    // Awaiting rather than blocking keeps the UI thread responsive between
                    // attempts.
                    await Task.Delay(1000);
                    if (i == 1)
                    {
                        MsgBox.ShowInformation($"获取组织机构代码失败，请检查保安客户端服务{STR_MP_SERVERURL}是否正常启动！");
                    }
                }
            }
        }
    }
}
