/*
 * Builds a warning dialog with OK and Cancel buttons. The constructor lays out the form, then
 * appends a fourth tip to the default three for one area name. Each button closes the form with
 * its own DialogResult.
 */
using DSkin.Controls;
using TalreNex;
using TalreNex.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    public class frmMessage : EpBaseForm
    {
        private IContainer components;
        private Label label3;
        private DSkinPictureBox picTips;
        private BlueButton btnOK;
        private BlueButton btnCancel;
        private DSkinPanel panButton;
        private ContentLabel contentLabel1;
        private ContentLabel contentTips;

        public frmMessage(string AreaName)
        {
            // Must run first, because it creates contentTips with the three default tips that the
            // branch below extends.
            InitializeComponent();
            this.ShowMinButton = false;
            this.ShowMaxButton = false;
            // The comparison is exact and case-sensitive, and a null AreaName throws here.
            if (AreaName.Equals("DQChangZhou"))
            {
                string ss = contentTips.Text;
                ss += "\r\n4、生成文件前请仔细检查投标文件中诚信库链接电子件可以正常查看，否则责任自负！";
                contentTips.Text = ss;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.OK;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        public string areaName = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panButton docks to the bottom of mainPanel, so its 48-pixel height fills y 318 to 366 of
        /// the 366-pixel panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMessage));
            this.label3 = new Label();
            this.picTips = new DSkinPictureBox();
            this.btnOK = new BlueButton();
            this.btnCancel = new BlueButton();
            this.panButton = new DSkinPanel();
            this.contentLabel1 = new ContentLabel();
            this.contentTips = new ContentLabel();
            this.mainPanel.SuspendLayout();
            this.panButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new Size(747, 46);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.contentTips);
            this.mainPanel.Controls.Add(this.contentLabel1);
            this.mainPanel.Controls.Add(this.panButton);
            this.mainPanel.Controls.Add(this.picTips);
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Location = new Point(0, 46);
            this.mainPanel.Size = new Size(747, 366);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(34, 126);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0, 16);
            this.label3.TabIndex = 2;
            // 
            // picTips
            // 
            this.picTips.Image = Properties.Resources.Tips;
            this.picTips.Images = new Image[] { Properties.Resources.Tips };
            this.picTips.Location = new Point(259, 17);
            this.picTips.Name = "picTips";
            this.picTips.Size = new Size(74, 79);
            this.picTips.TabIndex = 54;
            // 
            // btnOK
            // 
            this.btnOK.AutoSize = false;
            this.btnOK.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnOK.ButtonBorderWidth = 1;
            this.btnOK.Cursor = Cursors.Hand;
            this.btnOK.DialogResult = DialogResult.None;
            this.btnOK.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnOK.DuiBackgroundRender.Radius = 4;
            this.btnOK.DuiBackgroundRender.RenderBorders = true;
            this.btnOK.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnOK.HoverImage = null;
            this.btnOK.Location = new Point(253, 5);
            this.btnOK.Margin = new Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.PressColor = Color.FromArgb(72, 128, 255);
            this.btnOK.PressedImage = null;
            this.btnOK.Radius = 4;
            this.btnOK.ShowButtonBorder = true;
            this.btnOK.Size = new Size(74, 34);
            this.btnOK.TabIndex = 55;
            this.btnOK.Text = "确定";
            this.btnOK.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOK.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnOK.TextPadding = 0;
            this.btnOK.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = false;
            this.btnCancel.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DialogResult = DialogResult.None;
            this.btnCancel.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.DuiBackgroundRender.Radius = 4;
            this.btnCancel.DuiBackgroundRender.RenderBorders = true;
            this.btnCancel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new Point(401, 5);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = Color.FromArgb(72, 128, 255);
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.ShowButtonBorder = true;
            this.btnCancel.Size = new Size(74, 34);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnCancel.TextPadding = 0;
            this.btnCancel.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panButton
            // 
            this.panButton.BackColor = Color.WhiteSmoke;
            this.panButton.Controls.Add(this.btnOK);
            this.panButton.Controls.Add(this.btnCancel);
            this.panButton.Dock = DockStyle.Bottom;
            this.panButton.Location = new Point(0, 318);
            this.panButton.Margin = new Padding(0);
            this.panButton.Name = "panButton";
            this.panButton.RightBottom = ((Image)(resources.GetObject("panButton.RightBottom")));
            this.panButton.Size = new Size(747, 48);
            this.panButton.TabIndex = 57;
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new Font("微软雅黑", 18F, FontStyle.Bold);
            this.contentLabel1.ForeColor = Color.FromArgb(246, 144, 11);
            this.contentLabel1.Location = new Point(336, 33);
            this.contentLabel1.Margin = new Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new Size(133, 49);
            this.contentLabel1.TabIndex = 58;
            this.contentLabel1.Text = "重要提示";
            this.contentLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // contentTips
            // 
            this.contentTips.AutoEllipsis = true;
            this.contentTips.AutoSize = false;
            this.contentTips.BackColor = Color.FromArgb(248, 248, 248);
            this.contentTips.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.contentTips.ForeColor = Color.FromArgb(92, 92, 92);
            this.contentTips.Location = new Point(28, 111);
            this.contentTips.Margin = new Padding(0);
            this.contentTips.Name = "contentTips";
            this.contentTips.Size = new Size(689, 162);
            this.contentTips.TabIndex = 59;
            this.contentTips.Text = "1、请投标单位仔细查看您的电子标书相关文档，\r\n2、务必确认每一份pdf文件是否都显示正常、内容是否正确、pdf文件里的超链接是否正常，\r\n3、如出现问题请及时联系软件公司，以免影响评标结果！";
            this.contentTips.TextAlign = ContentAlignment.MiddleLeft;
            this.contentTips.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // frmMessage
            // 
            this.ClientSize = new Size(747, 412);
            this.CloseBox.Size = new Size(45, 45);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMessage";
            this.Text = "提示信息";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.panButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
