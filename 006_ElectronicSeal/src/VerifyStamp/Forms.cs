using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace VerifyStamp
{
    /// <summary>Written from its caller (phElectronicSeal.SOF_VerifySeal): shows the result of a seal check.</summary>
    public class Verify : Form
    {
        public Verify(string fileName, string detail, string detail1, string detail2, string sealcomp, string supinfo,
            string integrity, string sealtime, string isstamp, string validper, string validflag, string verifyTime,
            string result, int businessType, string sealimg)
        {
            Text = "验证结果";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(520, 420);
            var text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            text.Text = string.Join(Environment.NewLine, new[] {
                "文件：" + fileName, detail, detail1, detail2,
                "签章单位：" + sealcomp, "签章人信息：" + supinfo, "文档完整性：" + integrity,
                "签章时间：" + sealtime, "是否含时间戳：" + isstamp, "有效期：" + validper,
                "有效性：" + validflag, "验证时间：" + verifyTime, "结果：" + result });
            Controls.Add(text);
            if (!string.IsNullOrEmpty(sealimg))
            {
                try
                {
                    var pic = new PictureBox { Dock = DockStyle.Top, Height = 160, SizeMode = PictureBoxSizeMode.Zoom };
                    pic.Image = Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(sealimg)));
                    Controls.Add(pic);
                }
                catch (Exception) { }
            }
        }
    }

    /// <summary>Written from its caller (phElectronicSeal.SOF_GetLoginQR): asks which kind of user logs in ("0" or "1").</summary>
    public class GetLogType : Form
    {
        public string bussnessType = "0";

        public GetLogType()
        {
            Text = "选择登录类型";
            Size = new Size(320, 140);
            var b0 = new Button { Text = "法人登录", Location = new Point(30, 30), Width = 110 };
            var b1 = new Button { Text = "经办人登录", Location = new Point(160, 30), Width = 110 };
            b0.Click += (s, e) => { bussnessType = "0"; DialogResult = DialogResult.OK; };
            b1.Click += (s, e) => { bussnessType = "1"; DialogResult = DialogResult.OK; };
            Controls.Add(b0);
            Controls.Add(b1);
        }
    }

    /// <summary>Written from its caller (phElectronicSeal.SOF_VerifySeal): shows an error code and its message.</summary>
    public class errorInfo : Form
    {
        public errorInfo(string errcodestr, string errmess)
        {
            Text = "消息提示";
            Size = new Size(460, 200);
            Controls.Add(new Label { Text = errcodestr + Environment.NewLine + errmess, Dock = DockStyle.Fill });
        }
    }

    /// <summary>
    /// Written from its caller (phElectronicSeal.SOF_GetLoginQR): runs a job on a worker thread while a modal
    /// "please wait" box is up, and closes itself when the job ends or after maxWaitTime milliseconds.
    /// </summary>
    public class frmWaitingBox : Form
    {
        public string Message = "";
        public bool _IsShown = true;
        private readonly EventHandler<EventArgs> method;
        private readonly int maxWaitTime;

        public frmWaitingBox(EventHandler<EventArgs> method, int maxWaitTime, string waitMessage, bool cancelEnable, bool timerVisable)
        {
            this.method = method;
            this.maxWaitTime = maxWaitTime;
            Text = "请稍候";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(360, 120);
            ControlBox = cancelEnable;
            Controls.Add(new Label { Text = waitMessage, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Thread t = new Thread(() =>
            {
                try { method(this, EventArgs.Empty); }
                catch (Exception ex) { Message = ex.Message; }
                try { BeginInvoke(new Action(Close)); } catch (InvalidOperationException) { }
            });
            t.IsBackground = true;
            t.Start();
            var timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, maxWaitTime) };
            timer.Tick += (s, a) => { timer.Stop(); Message = "超时"; Close(); };
            timer.Start();
        }

        public void closemain()
        {
            if (!IsDisposed) Close();
        }
    }
}
