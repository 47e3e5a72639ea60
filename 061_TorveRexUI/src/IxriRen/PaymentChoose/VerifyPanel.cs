/*
 * A panel that verifies a user by SMS code against a payment. The host sets payInfo and TBContext
 * and may call SetPhone. "Get code" requests an SMS for the global user's phone and starts a
 * 60-second countdown driven by a 1-second timer. "Verify" sends the typed code and raises
 * VerifySuccess with the remaining count, while the back label raises GoBack. The code box shows
 * placeholder text, tracked by a flag, so handlers can tell it apart from real input. Positions
 * scale with the panel size and are recomputed, along with the rounded input regions, on every
 * resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.IxriRen.Service;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Entities;
using AlvorioWinLib.Common;

namespace TorveRex.UI.IxriRen.PaymentChoose
{
    public partial class VerifyPanel : UserControl
    {
        private static readonly Color InputBorderColor = Color.FromArgb(230, 233, 237);
        private static readonly Color InputDisabledBackColor = Color.FromArgb(245, 247, 250);
        private static readonly Color PlaceholderTextColor = Color.FromArgb(191, 191, 191);
        private static readonly Color InputTextColor = Color.FromArgb(51, 51, 51);
        private static readonly Color ButtonDisabledBackColor = Color.FromArgb(140, 160, 210);
        private static readonly Color ButtonEnabledBackColor = Color.FromArgb(24, 144, 255);
        private static readonly Color ButtonEnabledHoverColor = Color.FromArgb(64, 169, 255);
        private const int InputCornerRadius = 6;
        private const string DefaultPhonePlaceholder = "请输入手机号";
        private const string DefaultCodePlaceholder = "请输入";

        /// <summary>
        /// Ticks once a second while a countdown runs; CodeTimer_Tick decrements _countdown.
        /// </summary>
        private Timer _codeTimer;
        /// <summary>
        /// Seconds left before another code may be requested. Above zero, it blocks
        /// lblGetCode_Click and the hover recolouring.
        /// </summary>
        private int _countdown;
        /// <summary>
        /// Last value given to SetPhone. Reset restores the phone placeholder only when this is
        /// null or empty.
        /// </summary>
        private string _phone = "";
        /// <summary>
        /// True while txtCode holds placeholder text. TextChanged, Enter and the verify click all
        /// check it, so the placeholder never counts as a code.
        /// </summary>
        private bool _showingCodePlaceholder = true;

        /// <summary>
        /// btnVerify_Click reads payInfo and TBContext directly, so the host must set both before
        /// the user can verify.
        /// </summary>
        public PaymentInfo payInfo;
        public TBContext TBContext;

        /// <summary>
        /// Carries the remaining count parsed from the verify response, or 0 when it does not parse
        /// as an integer.
        /// </summary>
        public event Action<int> VerifySuccess;
        public event EventHandler GoBack;

        public VerifyPanel()
        {
            InitializeComponent();
            _codeTimer = new Timer { Interval = 1000 };
            _codeTimer.Tick += CodeTimer_Tick;
            txtCode.TextChanged += TxtCode_TextChanged;
            txtCode.Enter += TxtCode_Enter;
            txtCode.Leave += TxtCode_Leave;
            pnlPhoneBox.Paint += InputPanel_Paint;
            pnlCodeBox.Paint += InputPanel_Paint;
            // The rounded regions are built from the current control sizes, so they must be
            // rebuilt after every relayout.
            this.Resize += (s, e) => { DoLayout(); UpdateInputRegions(); };
            SetPhonePlaceholder();
            // SetCodePlaceholder sets the flag before assigning Text, so the TextChanged it
            // triggers keeps the button in its inactive colours.
            SetCodePlaceholder();
            DoLayout();
            UpdateInputRegions();
            // Only colours change here. The button stays clickable, and btnVerify_Click itself
            // rejects an empty code.
            UpdateVerifyButtonStyle(false);
        }

        /// <summary>
        /// txtPhone is read-only, so this only changes what is displayed. A null or whitespace
        /// value shows the placeholder instead.
        /// </summary>
        public void SetPhone(string phone)
        {
            _phone = phone;
            if (string.IsNullOrWhiteSpace(phone))
            {
                SetPhonePlaceholder();
            }
            else
            {
                txtPhone.ForeColor = Color.FromArgb(140, 140, 140);
                txtPhone.Text = phone;
            }
        }

        /// <summary>
        /// Stops any running countdown and restores the get-code label. The code box returns to its
        /// placeholder, and a phone set earlier is kept.
        /// </summary>
        public void Reset()
        {
            txtCode.Text = "";
            _countdown = 0;
            _codeTimer.Stop();
            lblGetCode.Text = "获取验证码";
            lblGetCode.ForeColor = Color.FromArgb(24, 144, 255);
            lblGetCode.Cursor = Cursors.Hand;
            UpdateVerifyButtonStyle(false);
            if (string.IsNullOrEmpty(_phone))
            {
                SetPhonePlaceholder();
            }
            SetCodePlaceholder();
        }

        /// <summary>
        /// The input row is centred as a block. For w=820 with both field labels 90 wide and
        /// lblGetCode 80, totalWidth = 90+8+250+24+80 = 452, so startX = 184 and inputX = 282.
        /// Vertical positions are fractions of the height: for h=520 the title sits at 114, the
        /// phone row at 182, the code row at 242 and the button at 405.
        /// </summary>
        private void DoLayout()
        {
            int w = this.Width;
            int h = this.Height;

            lblBack.Location = new Point(24, 16);

            lblTitle.Location = new Point(0, (int)(h * 0.22));
            lblTitle.Size = new Size(w, lblTitle.Height);

            int inputW = 250;
            int inputH = 40;
            int leftMargin = Math.Max(lblPhoneLabel.Width, lblCodeLabel.Width);
            int gap = 8;
            int gap2 = 24;
            int lblGetCodeW = lblGetCode.Width;
            int totalWidth = leftMargin + gap + inputW + gap2 + lblGetCodeW;
            int startX = (w - totalWidth) / 2;
            int inputX = startX + leftMargin + gap;
            // Centres the text box vertically in the 40px box, but never with less than 8px above
            // it.
            int inputVerticalPadding = Math.Max(8, (inputH - txtPhone.PreferredHeight) / 2);
            int codeVerticalPadding = Math.Max(8, (inputH - txtCode.PreferredHeight) / 2);

            int phoneY = (int)(h * 0.35);
            lblPhoneLabel.Location = new Point(startX, phoneY + 4);
            pnlPhoneBox.Location = new Point(inputX, phoneY);
            pnlPhoneBox.Size = new Size(inputW, inputH);
            txtPhone.Location = new Point(14, inputVerticalPadding);
            // 28 is the 14px left inset applied to both sides.
            txtPhone.Size = new Size(inputW - 28, 24);
            lblGetCode.Location = new Point(inputX + inputW + gap2, phoneY + 10);

            int codeY = phoneY + 60;
            lblCodeLabel.Location = new Point(startX, codeY + 4);
            pnlCodeBox.Location = new Point(inputX, codeY);
            pnlCodeBox.Size = new Size(inputW, inputH);
            txtCode.Location = new Point(14, codeVerticalPadding);
            txtCode.Size = new Size(inputW - 28, 24);

            btnVerify.Location = new Point((w - btnVerify.Width) / 2, (int)(h * 0.78));
        }

        /// <summary>
        /// Whitespace-only input counts as empty, so the button stays in its inactive colours.
        /// </summary>
        private void TxtCode_TextChanged(object sender, EventArgs e)
        {
            if (_showingCodePlaceholder)
            {
                UpdateVerifyButtonStyle(false);
                return;
            }

            bool hasText = txtCode.Text.Trim().Length > 0;
            UpdateVerifyButtonStyle(hasText);
        }

        private void lblBack_Click(object sender, EventArgs e)
        {
            GoBack?.Invoke(this, EventArgs.Empty);
        }

        private void lblGetCode_Click(object s, EventArgs e)
        {
            // Ignores clicks while a countdown is running.
            if (_countdown > 0) return;
            string msg = "短信（网络）服务异常，请稍后再试！";

            // The SMS goes to AdvanceTBGlobalInfo.gUser.Phone. A status equal to the string "true"
            // starts the countdown; any other status shows the service message.
            var result = Service_Unity_JS.createhwysmsverificode(AdvanceTBGlobalInfo.gUser.Phone, ref msg);
            if (result != null)
            {
                if (result.status == "true")
                {
                    _countdown = 60;
                    lblGetCode.ForeColor = Color.FromArgb(180, 180, 180);
                    lblGetCode.Cursor = Cursors.Default;
                    lblGetCode.Text = _countdown + "s后重新获取";
                    _codeTimer.Start();
                }
                else
                {
                    MsgBox.ShowWarning(result.msg);
                }
            }
            else
            {
                MsgBox.ShowWarning("短信（网络）服务异常，请稍后再试！");
            }
        }

        /// <summary>
        /// When the count reaches zero the timer stops and the label becomes clickable again with
        /// its original text and colour; until then the label shows the seconds left.
        /// </summary>
        private void CodeTimer_Tick(object s, EventArgs e)
        {
            _countdown--;
            if (_countdown <= 0)
            {
                _codeTimer.Stop();
                lblGetCode.Text = "获取验证码";
                lblGetCode.ForeColor = Color.FromArgb(24, 144, 255);
                lblGetCode.Cursor = Cursors.Hand;
            }
            else
            {
                lblGetCode.Text = _countdown + "s后重新获取";
            }
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            string msg = "";
            // While the placeholder is showing, the code is treated as empty, so the placeholder
            // text is never sent.
            string c = _showingCodePlaceholder ? string.Empty : txtCode.Text.Trim();
            if (string.IsNullOrEmpty(c))
            {
                MsgBox.ShowInformation("请输入验证码");
                return;
            }
            string org_name = TBContext.CAContext.CertUnitName;
            string org_num = TBContext.CAContext.GetUnitOrgNum();
            var result = Service_Unity_JS.isauthorized_sms(AdvanceTBGlobalInfo.gUser.Phone, TBContext.DQInfo,
                c, payInfo.PaymentNo, org_num, org_name, ref msg);
            // Only the exact status "SYS.SUCCESS" counts as success. When result is null, the
            // warning shows the prefix alone.
            if (result != null && result.status == "SYS.SUCCESS")
            {
                int remainingCount;
                VerifySuccess?.Invoke(int.TryParse(result.remainingrights.remainingquality, out remainingCount) ? remainingCount : 0);
            }
            else
            {
                MsgBox.ShowWarning("验证失败：" + result?.msg);
            }
        }

        private void lblBack_MouseEnter(object sender, EventArgs e)
        {
            lblBack.ForeColor = Color.FromArgb(24, 144, 255);
        }

        private void lblBack_MouseLeave(object sender, EventArgs e)
        {
            lblBack.ForeColor = Color.FromArgb(80, 80, 80);
        }

        /// <summary>
        /// Hover recolouring applies only outside a countdown, so the grey countdown label stays
        /// grey.
        /// </summary>
        private void lblGetCode_MouseEnter(object sender, EventArgs e)
        {
            if (_countdown <= 0)
                lblGetCode.ForeColor = Color.FromArgb(64, 169, 255);
        }

        private void lblGetCode_MouseLeave(object sender, EventArgs e)
        {
            if (_countdown <= 0)
                lblGetCode.ForeColor = Color.FromArgb(24, 144, 255);
        }

        /// <summary>
        /// On first focus after a placeholder, the flag is cleared before Text is emptied. The
        /// resulting TextChanged then sees real, empty input.
        /// </summary>
        private void TxtCode_Enter(object sender, EventArgs e)
        {
            if (!_showingCodePlaceholder) return;
            _showingCodePlaceholder = false;
            txtCode.Text = "";
            txtCode.ForeColor = InputTextColor;
        }

        /// <summary>
        /// Leaving with blank input puts the placeholder back and sets the flag again.
        /// </summary>
        private void TxtCode_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCode.Text))
            {
                SetCodePlaceholder();
            }
        }

        private void SetPhonePlaceholder()
        {
            txtPhone.ForeColor = PlaceholderTextColor;
            txtPhone.Text = DefaultPhonePlaceholder;
        }

        private void SetCodePlaceholder()
        {
            _showingCodePlaceholder = true;
            txtCode.ForeColor = PlaceholderTextColor;
            txtCode.Text = DefaultCodePlaceholder;
            // Puts the caret at the start of the placeholder text.
            txtCode.SelectionStart = 0;
        }

        /// <summary>
        /// The regions clip each input panel to a rounded rectangle. Invalidate makes the border be
        /// redrawn to match.
        /// </summary>
        private void UpdateInputRegions()
        {
            ApplyRoundRegion(pnlPhoneBox, InputCornerRadius);
            ApplyRoundRegion(pnlCodeBox, InputCornerRadius);
            pnlPhoneBox.Invalidate();
            pnlCodeBox.Invalidate();
        }

        /// <summary>
        /// Changes colours only, including the border. The inactive look uses one colour for base,
        /// hover and press, so hovering shows no change.
        /// </summary>
        private void UpdateVerifyButtonStyle(bool enabled)
        {
            var bg = enabled ? ButtonEnabledBackColor : ButtonDisabledBackColor;
            var hover = enabled ? ButtonEnabledHoverColor : ButtonDisabledBackColor;
            btnVerify.BaseColor = bg;
            btnVerify.HoverColor = hover;
            btnVerify.PressColor = hover;
            btnVerify.DuiBackgroundRender.BorderColor = bg;
        }

        /// <summary>
        /// Skips controls of zero size. Any previous Region is disposed before it is replaced.
        /// </summary>
        private void ApplyRoundRegion(Control control, int radius)
        {
            if (control.Width <= 0 || control.Height <= 0)
                return;

            using (GraphicsPath path = CreateRoundPath(new Rectangle(0, 0, control.Width, control.Height), radius))
            {
                if (control.Region != null)
                    control.Region.Dispose();
                control.Region = new Region(path);
            }
        }

        /// <summary>
        /// Four quarter arcs go clockwise from the top-left; radius 6 gives 12px corner squares.
        /// The extra -1 keeps the right and bottom arcs inside the rectangle.
        /// </summary>
        private GraphicsPath CreateRoundPath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int diameter = radius * 2;
            path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
            path.AddArc(rect.Right - diameter - 1, rect.Top, diameter, diameter, 270, 90);
            path.AddArc(rect.Right - diameter - 1, rect.Bottom - diameter - 1, diameter, diameter, 0, 90);
            path.AddArc(rect.Left, rect.Bottom - diameter - 1, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }

        private void InputPanel_Paint(object sender, PaintEventArgs e)
        {
            var panel = sender as Panel;
            if (panel == null) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The rectangle is shrunk by one pixel so the 1px pen stays inside the panel.
            using (var path = CreateRoundPath(new Rectangle(0, 0, panel.Width - 1, panel.Height - 1), InputCornerRadius))
            using (var pen = new Pen(InputBorderColor))
            {
                e.Graphics.DrawPath(pen, path);
            }
            // The phone box is repainted grey on each paint to show that it is read-only.
            if (panel == pnlPhoneBox)
            {
                panel.BackColor = InputDisabledBackColor;
                txtPhone.BackColor = InputDisabledBackColor;
            }
        }
    }
}
