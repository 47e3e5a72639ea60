using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.service;
using ZXing;
using ZXing.QrCode;

namespace hPDEbAY3aOjCvSQRUhY
{
    /// <summary>
    /// Shows the signing QR code (the text MCertService.creatSignQR returned) and asks the
    /// server every two seconds whether the user has signed; closes with OK and the result once
    /// the status is 1. Closing it otherwise gives Cancel.
    /// </summary>
    public class SignQrDialog : Form
    {
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Timer timer = new Timer { Interval = 2000 };
        private string url;
        private MCertService service;
        private SignResult result;

        public SignQrDialog()
        {
            ClientSize = new Size(300, 300);
            Controls.Add(picture);
            picture.DoubleClick += (s, e) => { DialogResult = DialogResult.Cancel; };
            timer.Tick += (s, e) => poll();
            Shown += (s, e) => timer.Start();
        }

        public void setURL(string url)
        {
            this.url = url;
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new QrCodeEncodingOptions { Width = 300, Height = 300, CharacterSet = "UTF-8" } };
            picture.Image = writer.Write(url);
        }

        public void setQRService(MCertService service)
        {
            this.service = service;
        }

        public SignResult getSignResult() => result;

        /// <summary>
        /// The QR text is the server's reply; its qrcodeid names the request, else the whole text.
        /// </summary>
        private void poll()
        {
            string id = url;
            try
            {
                id = (string)JObject.Parse(url)["qrcodeid"] ?? url;
            }
            catch (Exception)
            {
            }
            SignResult r = service.querySignQRResult(id);
            if (r != null && r.status == 1)
            {
                timer.Stop();
                result = r;
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
