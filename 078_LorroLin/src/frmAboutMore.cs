// Own code of LorroLin written for the build: the "more" page of the About window (opened by frmAbout and 081's
// frmSetting). Its layout is not in the repository; it shows the product, version and the component
// list of the AboutZuJian setting, which frmAbout shortens to one line.
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace LorroLin
{
    public partial class frmAboutMore : DSkin.Forms.DSkinForm
    {
        readonly TextBox txtInfo = new TextBox();
        readonly Button btnClose = new Button();

        public frmAboutMore()
        {
            Text = "关于";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            MaximizeBox = false;
            MinimizeBox = false;
            txtInfo.Multiline = true;
            txtInfo.ReadOnly = true;
            txtInfo.ScrollBars = ScrollBars.Vertical;
            txtInfo.SetBounds(12, 12, 396, 196);
            btnClose.Text = "关闭";
            btnClose.SetBounds(320, 220, 88, 28);
            btnClose.Click += (s, e) => Close();
            Controls.Add(txtInfo);
            Controls.Add(btnClose);
            Load += frmAboutMore_Load;
        }

        void frmAboutMore_Load(object sender, EventArgs e)
        {
            string zuJian = ConfigurationManager.AppSettings["AboutZuJian"] ?? "";
            try
            {
                txtInfo.Text = BasicDB.Instance.SysName + " " + BasicDB.Instance.BanBenHao + Environment.NewLine
                    + zuJian.Replace(";", Environment.NewLine).Replace("；", Environment.NewLine);
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("读取版本信息出错", ex);
                txtInfo.Text = zuJian;
            }
        }
    }
}
