/*
 * Shows a commitment page in an embedded browser and lets the user accept or cancel it, reporting
 * the choice through DialogResult as Yes or Cancel. On load the accept button starts disabled and
 * pale. The page file is written from an embedded resource when it is missing. The accept button
 * is re-enabled either by ticking the checkbox or by the countdown in Timer1_Tick reaching zero,
 * and both paths restore the button's blue colors.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using Newtonsoft.Json;
using System.Web;
using System.Drawing;
using Newtonsoft.Json.Linq;
using System.Drawing.Drawing2D;
using TorveRex.UI.IxriRen.Properties;

namespace TorveRex.UI.DQChangZhouXin
{
    public partial class frmAgree : TorveRex.BaseForm
    {
        public TBContext tbContext;
        public string SourceType;
        public frmAgree()
        {
            InitializeComponent();
        }
        public frmAgree(TBContext context)
        {
            this.tbContext = context;
            InitializeComponent();
        }
        /// <summary>
        /// Seconds left in the countdown shown on the accept button; Timer1_Tick counts it down to
        /// zero.
        /// </summary>
        private int LimitSecond;
        private void FrmAgree_Load(object sender, EventArgs e)
        {
            // Accept stays locked until the checkbox is ticked or the countdown ends, and the pale
            // color marks it as unavailable.
            btnAgree.Enabled = false;
            btnAgree.BaseColor = btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(179, 214, 249);
            SourceType = "Html";
            {
                CtrBrowser browser = new CtrBrowser(GetHtmlPath());
                browser.Dock = DockStyle.Fill;
                this.panelBrowser.Controls.Add(browser);
            }
        }

        public string GetHtmlPath()
        {
            // The page lives under the startup directory, in the subfolder named by
            // BasicDB.Instance.SoftWareArea.
            string filePath = Path.Combine(Path.Combine(Application.StartupPath, BasicDB.Instance.SoftWareArea), "投标工具友情提醒_常州.html");
            try
            {
                // An existing file is reused as is, so the resource is written only when the file
                // is absent.
                if (!File.Exists(filePath))
                {
                    // 文件不存在，创建新文件并写入内容
                    File.WriteAllText(filePath, Resources.投标工具友情提醒_常州, Encoding.UTF8);
                }
                return filePath;
            }
            catch(Exception ex)
            {
                // If the file cannot be checked or written, the form's result is set to Yes as if
                // the user had accepted, and an empty path goes to the browser.
                this.DialogResult = DialogResult.Yes;
                return string.Empty;
            }
        }

        private void BtnAgree_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }

        private void WhiteGrayButton1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Example: starting at 3, the ticks show 3s, 2s and 1s; the fourth tick finds 0, stops
            // the timer and enables the button.
            if (LimitSecond >= 1)
            {
                btnAgree.Text = $"同意使用({LimitSecond}s)";
                LimitSecond--;
            }
            else
            {
                timer1.Stop();
                timer1.Enabled = false;
                btnAgree.BaseColor = btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                btnAgree.Enabled = true;
                btnAgree.Text = "同意使用";
            }
        }

        /// <summary>
        /// Unticking disables accept again, even after the countdown has enabled it.
        /// </summary>
        private void ckbAgree_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbAgree.Checked)
            {
                btnAgree.BaseColor = btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                btnAgree.Enabled = true;
            }
            else
            {
                btnAgree.Enabled = false;
                btnAgree.BaseColor = btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(179, 214, 249);
            }

        }
    }
}
