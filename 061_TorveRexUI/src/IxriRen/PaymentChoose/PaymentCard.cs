// Written from frmPaymentChoose, its only caller: one selectable payment option (title, price with
// unit, a description line and a link), drawn with a rounded border that is blue while selected.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.PaymentChoose
{
    public class PaymentCard : UserControl
    {
        private readonly Label lblTitle = new Label { AutoSize = true, Font = new Font("微软雅黑", 12f, FontStyle.Bold), Location = new Point(16, 14) };
        private readonly Label lblPrice = new Label { AutoSize = true, Font = new Font("微软雅黑", 22f, FontStyle.Bold), ForeColor = Color.FromArgb(24, 144, 255), Location = new Point(16, 48) };
        private readonly Label lblUnit = new Label { AutoSize = true, Font = new Font("微软雅黑", 10f) };
        private readonly Label lblDesc = new Label { AutoSize = true, Font = new Font("微软雅黑", 9f), ForeColor = Color.FromArgb(102, 102, 102), Location = new Point(16, 100) };
        private readonly LinkLabel lnk = new LinkLabel { AutoSize = true, Font = new Font("微软雅黑", 9f), Location = new Point(16, 126) };
        private bool _isSelected;
        private int _cornerRadius;

        /// <summary>Raised when the card's link is clicked (frmPaymentChoose refreshes the remaining count).</summary>
        public event EventHandler LinkClicked;

        public PaymentCard()
        {
            DoubleBuffered = true;
            Controls.AddRange(new Control[] { lblTitle, lblPrice, lblUnit, lblDesc, lnk });
            lnk.LinkClicked += (s, e) => LinkClicked?.Invoke(this, EventArgs.Empty);
            // A click anywhere on the card selects it, as on the card itself.
            foreach (Control c in new Control[] { lblTitle, lblPrice, lblUnit, lblDesc })
            {
                c.Click += (s, e) => OnClick(e);
            }
        }

        public string Title { get => lblTitle.Text; set => lblTitle.Text = value; }
        public string PriceText { get => lblPrice.Text; set { lblPrice.Text = value; PlaceUnit(); } }
        public string UnitText { get => lblUnit.Text; set { lblUnit.Text = value; PlaceUnit(); } }
        public string DescText { get => lblDesc.Text; set => lblDesc.Text = value; }
        public string LinkText { get => lnk.Text; set { lnk.Text = value; lnk.Visible = !string.IsNullOrEmpty(value); } }

        public int CornerRadius
        {
            get => _cornerRadius;
            set { _cornerRadius = value; Invalidate(); }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set { _isSelected = value; Invalidate(); }
        }

        private void PlaceUnit()
        {
            lblUnit.Location = new Point(lblPrice.Right + 2, lblPrice.Bottom - lblUnit.PreferredHeight - 6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            int d = Math.Max(1, _cornerRadius * 2);
            using (GraphicsPath path = new GraphicsPath())
            using (Pen pen = new Pen(_isSelected ? Color.FromArgb(24, 144, 255) : Color.FromArgb(230, 233, 237), _isSelected ? 2f : 1f))
            {
                path.AddArc(r.X, r.Y, d, d, 180, 90);
                path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
                path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
                path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
                path.CloseFigure();
                e.Graphics.DrawPath(pen, path);
            }
        }
    }
}
