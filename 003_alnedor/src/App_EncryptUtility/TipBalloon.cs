// Written from its callers (FormMain, FormScanQRCode): the two hint balloons of the user panel
// (where to get the phone app; the service telephone). Arrowhead tells on which side the balloon points.
using System.Drawing;
using System.Windows.Forms;

namespace App_EncryptUtility
{
    public class TipBalloonDnLdApp : UserControl
    {
        public AnchorStyles Arrowhead { get; set; } = AnchorStyles.Left;

        public TipBalloonDnLdApp()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "请在应用商店搜索下载 CA共享互认APP";
            Controls.Add(label);
            label.Click += (s, e) => Visible = false;
        }
    }

    public class TipBalloonTel : UserControl
    {
        public AnchorStyles Arrowhead { get; set; } = AnchorStyles.Left;

        public TipBalloonTel()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "客服电话";
            Controls.Add(label);
            label.Click += (s, e) => Visible = false;
        }
    }
}
