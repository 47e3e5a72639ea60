/*
 * Shows a bidder-commitment page in an embedded browser and sets DialogResult to Yes only through
 * the accept button, or Cancel through the gray button. On load the accept button is disabled and
 * tinted pale. Checking ckbAgree enables it in the normal blue, and unchecking disables it again.
 * GetHtmlPath supplies the page, writing an area-specific embedded HTML resource to disk when the
 * file is absent. Timer1_Tick is a countdown alternative that re-enables the button once
 * LimitSecond runs out.
 */
using DSkin;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.IxriRen.Properties;
using AlvorioWinLib.Common;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.DQXuZhou
{
    public partial class frmAgree : TorveRex.BaseForm
    {
        /// <summary>
        /// GetHtmlPath reads AreaAliasName from this only when the page file is missing, so with
        /// the parameterless constructor it must be assigned before Load unless that file already
        /// exists.
        /// </summary>
        public TBContext tbContext;
        public string SourceType;

        /// <summary>
        /// 限制秒数
        /// </summary>
        private int LimitSecond;

        public frmAgree()
        {
            InitializeComponent();
        }

        public frmAgree(TBContext context)
        {
            tbContext = context;
            InitializeComponent();
        }

        private void FrmAgree_Load(object sender, EventArgs e)
        {
            this.btnAgree.Enabled = false;
            // 179,214,249 is the pale disabled tint and 46,108,249 in the other handlers is the
            // active blue; BaseColor and border are always set together.
            this.btnAgree.BaseColor = this.btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(179, 214, 249);
            this.SourceType = "Html";
            // GetHtmlPath may set DialogResult to Yes when no page exists for this area, which
            // closes a modally shown dialog as if the user had accepted.
            TorveRex.Bizlogic.CtrBrowser ctrBrowser = new TorveRex.Bizlogic.CtrBrowser(GetHtmlPath());
            ctrBrowser.Dock = DockStyle.Fill;
            this.panelBrowser.Controls.Add(ctrBrowser);
        }

        private void BtnAgree_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }

        public string GetHtmlPath()
        {
            string tipPath = Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea + "\\投标人承诺.html";
            // The resource is written only when no file exists, so an existing file is shown
            // unchanged; alias names not listed below write nothing and leave the file missing.
            if (!File.Exists(tipPath))
            {
                switch (tbContext.BasicDB.AreaAliasName)
                {
                    case "标桥（江苏省版）":
                    case "标桥（泰州目录外系统版）":
                    case "新点投标文件制作软件（江苏省版）":
                        File.WriteAllText(tipPath, TorveRex.UI.IxriRen.Properties.Resources.投标人承诺_标桥);
                        break;
                    case "蔓延投保通":
                    case "蔓延工具（淮安版）":
                        File.WriteAllText(tipPath, TorveRex.UI.IxriRen.Properties.Resources.投标人承诺_蔓延);
                        break;
                    case "诚公工具":
                        File.WriteAllText(tipPath, TorveRex.UI.IxriRen.Properties.Resources.投标人承诺_诚公);
                        break;
                }
            }

            if (!File.Exists(tipPath))
            {
                this.DialogResult = DialogResult.Yes;
            }

            return tipPath;
        }

        private void WhiteGrayButton1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Counts down one step per tick (Interval is 1000 ms). With LimitSecond 3 the button
            // reads 3s, 2s, then 1s, and the fourth tick stops the timer and enables the button.
            if (LimitSecond >= 1)
            {
                this.btnAgree.Text = "同意使用(" + LimitSecond.ToString() + "s)";
                LimitSecond--;
            }
            else
            {
                timer1.Stop();
                timer1.Enabled = false;
                this.btnAgree.BaseColor = this.btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                this.btnAgree.Enabled = true;
                this.btnAgree.Text = "同意使用";
            }
        }

        private void ckbAgree_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbAgree.Checked)
            {
                this.btnAgree.BaseColor = this.btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                this.btnAgree.Enabled = true;
            }
            else
            {
                this.btnAgree.Enabled = false;
                this.btnAgree.BaseColor = this.btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(179, 214, 249);
            }

        }
    }
}
