// The rest of AlvorioWinLib.Common.MessageForm (016's MessageForm.cs holds the form): the options
// its callers pass (title, button texts, size, centred text), written from those calls, e.g.
// new MessageForm("修复完成", 2, null, "保证系统稳定运行。", "", "", 0, 0, true).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlvorioWinLib.Common
{
    public partial class MessageForm
    {
        private Timer countDownTimer;

        /// <summary>An information box (one confirm button).</summary>
        public MessageForm(string msg)
            : this(msg, 3)
        {
        }

        /// <summary>
        /// Empty texts keep the type's own captions; a width or height of 0 keeps the form's size.
        /// autoCenter centres the message text in its label.
        /// </summary>
        public MessageForm(string msg, int type, Exception ex, string title, string btn1Text = "", string btn2Text = "", int width = 0, int height = 0, bool autoCenter = false)
            : this(msg, type, ex)
        {
            if (!string.IsNullOrEmpty(title))
            {
                lblTitle.Text = title;
            }
            SetButtonTexts(btn1Text, btn2Text, "");
            if (width > 0 || height > 0)
            {
                int w = width > 0 ? width : this.Width;
                int h = height > 0 ? height : this.Height;
                int dw = w - this.Width;
                int dh = h - this.Height;
                this.ClientSize = new Size(this.ClientSize.Width + dw, this.ClientSize.Height + dh);
                panTop.Width += dw;
                panTopMenu.Left += dw;
                lblInfo.Size = new Size(lblInfo.Width + dw, lblInfo.Height + dh);
                foreach (Control c in panelBottom.Controls)
                {
                    c.Left += dw / 2;
                }
            }
            if (autoCenter)
            {
                lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            }
        }

        internal void SetButtonTexts(string btn1Text, string btn2Text, string btn3Text)
        {
            if (!string.IsNullOrEmpty(btn1Text))
            {
                btn1.Text = btn1Text;
            }
            if (!string.IsNullOrEmpty(btn2Text))
            {
                btn2.Text = btn2Text;
            }
            if (!string.IsNullOrEmpty(btn3Text))
            {
                btn3.Text = btn3Text;
            }
        }

        /// <summary>
        /// The first button counts the seconds down in its caption; at zero the form closes with
        /// the given result.
        /// </summary>
        internal void StartCountDown(int seconds, DialogResult result)
        {
            string caption = btn1.Text;
            int left = seconds;
            btn1.Text = caption + "(" + left + ")";
            countDownTimer = new Timer();
            countDownTimer.Interval = 1000;
            countDownTimer.Tick += (s, e) =>
            {
                left--;
                btn1.Text = caption + "(" + left + ")";
                if (left <= 0)
                {
                    countDownTimer.Stop();
                    this.DialogResult = result;
                    this.Close();
                }
            };
            this.FormClosed += (s, e) => countDownTimer.Stop();
            countDownTimer.Start();
        }
    }
}
