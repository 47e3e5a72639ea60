// Written from frmPaymentChoose, its only caller: the overlay shown after a package deduction
// succeeded, with the remaining count and a button that raises CloseResult.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.PaymentChoose
{
    public class ResultPanel : UserControl
    {
        private readonly Label lblTitle = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 16f, FontStyle.Bold), Dock = DockStyle.Top, Height = 120, Text = "支付成功" };
        private readonly Label lblRemain = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 11f), ForeColor = Color.FromArgb(102, 102, 102), Dock = DockStyle.Top, Height = 40 };
        private readonly Button btnClose = new Button { Text = "完成", Size = new Size(160, 40), FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(24, 144, 255), ForeColor = Color.White };

        /// <summary>Raised by the close button; frmPaymentChoose then closes with OK.</summary>
        public event EventHandler CloseResult;

        public ResultPanel()
        {
            BackColor = Color.White;
            Controls.Add(btnClose);
            Controls.Add(lblRemain);
            Controls.Add(lblTitle);
            btnClose.Click += (s, e) => CloseResult?.Invoke(this, EventArgs.Empty);
            Resize += (s, e) => btnClose.Location = new Point((Width - btnClose.Width) / 2, lblRemain.Bottom + 30);
        }

        public void Reset()
        {
            lblRemain.Text = "";
        }

        public void ShowResult(int remainCount)
        {
            lblRemain.Text = $"剩余可用次数：{remainCount}次";
        }
    }
}
