/*
 * A home-page user control shows a welcome title, a description, buy and try buttons, and a
 * tooltip that appears while the pointer is over an info icon. On load it sets the title from
 * tBContext and may replace the description from app settings. On resize it keeps the content
 * panel at 60% of the control's width, centred horizontally. Both buttons hand off to parentForm,
 * so tBContext must be set before Load and parentForm before any click.
 */
using DSkin;
using DSkin.Common;
using DSkin.Controls;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common.Enum;
using AlvorioWinLib.Common.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.HomeDesk
{
    public partial class HomeDeskCtlLight : DSkinUserControl
    {
        public frmHomePro parentForm { get; set; }
        public TBContext tBContext { get; set; }
        public HomeDeskCtlLight()
        {
            InitializeComponent();
        }

        private void HomeDeskCtl_Load(object sender, EventArgs e)
        {
            lbl1.Text = "欢迎使用" + tBContext.GetTitle();
            lblDesc.TextAlign = ContentAlignment.TopLeft;
            // A missing or empty setting keeps the description text set at design time.
            if (!String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["Light_HomeDes"]))
            {
                lblDesc.Text = System.Configuration.ConfigurationManager.AppSettings["Light_HomeDes"];
            }
        }

        private void HomeDeskCtlLight_SizeChanged(object sender, EventArgs e)
        {
            // The panel's size limits still apply: a 1000-wide control asks for 600, MinimumSize
            // raises it to 700, and the next line places it at x = (1000 - 700) / 2 = 150.
            pnlContent.Width = Convert.ToInt32(this.Width * 0.6);
            pnlContent.Location = new Point((this.Width - pnlContent.Width) / 2, pnlContent.Location.Y);
        }

        private void PicInfo_MouseEnter(object sender, EventArgs e)
        {
            pnlToolTip.Visible = true;
        }

        private void PicInfo_MouseLeave(object sender, EventArgs e)
        {
            pnlToolTip.Visible = false;
        }
               
        private void BtnBuy_Click(object sender, EventArgs e)
        {
            parentForm.ShowBuyVip("", "");
        }

        private void BtnTry_Click(object sender, EventArgs e)
        {
            // The new-project form is described by assembly and class name, and parentForm opens
            // it in the content panel.
            AlvorioWinLib.Common.Entity.EpModule module = new AlvorioWinLib.Common.Entity.EpModule();
            module.ModuleCode = "M_NewFile";
            module.AssemblyName_Form = "LorroLin";
            module.FullClassName_Form = "LorroLin.frmNew";
            module.ModuleName = "新建工程";
            module.Target = FormTarget.ContentPanel;
            module.IfVIP = BasicDB.Instance.IfProjectCheckVip;
            parentForm.DoItemClick(module);
        }

    }
}
