/*
 * Shows one check category as a card with a title, a description picked by a type code, and a
 * result line with a small status icon over a full-size background picture. Callers move the card
 * between states through changeItemPic: index 1 shows it as in progress, 0 marks it passed, and 2
 * marks it failed. The failed state sticks through the isfalse flag, so later 0 or 1 calls leave a
 * failed card unchanged. A pass only shows after the result label has text, which the in-progress
 * call writes first.
 */
using DSkin.DirectUI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Detection.Properties;

namespace TorveRex.Detection.Component
{
    public class NewCheckMainItem : DSkinUserControl
    {
        /// <summary>
        /// Set to true by changeItemPic(2) and never reset in this class, so the warning look stays
        /// for the life of the control.
        /// </summary>
        private bool isfalse = false;
        /// <summary>
        /// Only stored and returned; nothing in this class reads it.
        /// </summary>
        private string _GroupName;

        public NewCheckMainItem()
        {
            InitializeComponent();
        }

        public string GroupName
        {
            get
            {
                return _GroupName;
            }
            set
            {
                _GroupName = value;
            }
        }


        /// <summary>
        /// 设置左边的文本
        /// </summary>
        /// <param name="txt"></param>
        public void setLblTitle(string txt)
        {
            // Only the exact text "1" is replaced with a fixed label; any other input, including
            // empty, is shown as given.
            if (txt == "1")
            {
                txt = "正常";
            }
            lblTitle.Text = txt;
        }

        /// <summary>
        /// 设置类型
        /// </summary>
        public void setLblContext(string type)
        {
            // Raises the labels and the small icon to the top of the z-order among panCheckTop's
            // children each time a type is set.
            lblTitle.BringToFront();
            lblContext.BringToFront();
            lblResult.BringToFront();
            pictureBox.BringToFront();

            // Codes "2" to "5" each pick a fixed sentence; "1" and any unknown code clear the
            // text, so setLblContext("9") leaves an empty description.
            switch (type)
            {
                case "1":
                    lblContext.Text = "";
                    break;
                case "2":
                    lblContext.Text = "内存维护不到位，会导致系\r\n统运行缓慢";
                    break;
                case "3":
                    lblContext.Text = "系统缺少关键补丁，影响后续插件使用";
                    break;
                case "4":
                    lblContext.Text = "部分系统功能文件缺失无法正常使用";
                    break;
                case "5":
                    lblContext.Text = "后续插件无法正常使用，建议修复解决";
                    break;
                default:
                    lblContext.Text = "";
                    break;
            }
        }

        public void setLblResult(string txt)
        {
            lblResult.Text = txt;
        }

        public void changeItemPic(int index)
        {
            switch (index)
            {
                //检测完成后判断是否通过
                case 0:
                    // Passing needs both no recorded failure and non-empty result text, so calling
                    // changeItemPic(0) on a fresh card does nothing.
                    if (isfalse == false)
                    {
                        if (!string.IsNullOrEmpty(lblResult.Text))
                        {
                            pictureBox.Image = Resources.item_success;
                            picBoxIndetection.Image = Resources.green;
                            setLblResult("合格");
                            lblResult.ForeColor = Color.FromArgb(23, 204, 150);
                        }
                    }
                    break;
                //正在检测
                case 1:
                    if (isfalse == false)
                    {
                        this.Visible = true;
                        pictureBox.Image = Resources.item_ing;

                        // The image is reset on every call, but the label, colour and layout
                        // update only when the label is not already showing the in-progress text.
                        if (lblResult.Text != "正在检测")
                        {
                            picBoxIndetection.Image = Resources.blue;
                            setLblResult("正在检测");
                            lblResult.ForeColor = Color.FromArgb(13, 94, 250);
                            this.ResumeLayout(true);
                        }
                    }
                    break;
                //检测错误
                case 2:
                    // Runs regardless of earlier state, so a failure overrides a pass that was
                    // already shown.
                    isfalse = true;
                    pictureBox.Image = Resources.item_warning;
                    picBoxIndetection.Image = Resources.orange;
                    setLblResult("不合格");
                    lblResult.ForeColor = Color.FromArgb(221, 170, 39);
                    break;
                default:
                    // Any other index clears only the small icon and leaves the background picture
                    // and the result text as they are.
                    pictureBox.Image = null;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panCheckTop is added before picBoxIndetection, which puts it above that full-size
        /// picture in the z-order, so the texts sit on top of the status-coloured background.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewCheckMainItem));
            this.lblTitle = new DSkinLabel();
            this.lblContext = new DSkinLabel();
            this.lblResult = new DSkinLabel();
            this.pictureBox = new DSkinPictureBox();
            this.picBoxIndetection = new DSkinPictureBox();
            this.panCheckTop = new DSkinPanel();
            this.panCheckTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.AutoSize = false;
            this.lblTitle.Font = new Font(SystemFonts.DefaultFont.FontFamily, 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(100, 102, 143);
            this.lblTitle.Location = new Point(12, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(199, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblContext
            // 
            this.lblContext.AutoEllipsis = true;
            this.lblContext.AutoSize = false;
            this.lblContext.Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblContext.ForeColor = Color.FromArgb(100, 102, 143);
            this.lblContext.Location = new Point(12, 48);
            this.lblContext.Name = "lblContext";
            this.lblContext.Size = new Size(199, 127);
            this.lblContext.TabIndex = 2;
            this.lblContext.Text = "";
            // 
            // lblResult
            // 
            this.lblResult.Font = new Font(SystemFonts.DefaultFont.FontFamily, 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblResult.ForeColor = Color.FromArgb(100, 102, 143);
            this.lblResult.Location = new Point(68, 181);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(44, 24);
            this.lblResult.TabIndex = 3;
            this.lblResult.Text = "";
            this.lblResult.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox
            // 
            this.pictureBox.Image = null;
            this.pictureBox.Images = null;
            this.pictureBox.Location = new Point(127, 185);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(18, 18);
            this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox.TabIndex = 4;
            this.pictureBox.TabStop = false;
            // 
            // picBoxIndetection
            // 
            this.picBoxIndetection.Dock = DockStyle.Fill;
            this.picBoxIndetection.Image = null;
            this.picBoxIndetection.Images = new Image[1];
            this.picBoxIndetection.Location = new Point(0, 0);
            this.picBoxIndetection.Name = "picBoxIndetection";
            this.picBoxIndetection.Size = new Size(246, 238);
            this.picBoxIndetection.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picBoxIndetection.TabIndex = 8;
            this.picBoxIndetection.TabStop = false;
            // 
            // panCheckTop
            // 
            this.panCheckTop.BackColor = Color.Transparent;
            this.panCheckTop.Controls.Add(this.lblContext);
            this.panCheckTop.Controls.Add(this.lblTitle);
            this.panCheckTop.Controls.Add(this.pictureBox);
            this.panCheckTop.Controls.Add(this.lblResult);
            this.panCheckTop.Location = new Point(12, 13);
            this.panCheckTop.Name = "panCheckTop";
            this.panCheckTop.RightBottom = (Image)resources.GetObject("panCheckTop.RightBottom");
            this.panCheckTop.Size = new Size(223, 213);
            this.panCheckTop.TabIndex = 18;
            // 
            // NewCheckMainItem
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BackgroundImage = Resources.mainItemBackground;
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.Controls.Add(this.panCheckTop);
            this.Controls.Add(this.picBoxIndetection);
            this.Name = "NewCheckMainItem";
            this.Size = new Size(246, 238);
            this.panCheckTop.ResumeLayout(false);
            this.panCheckTop.PerformLayout();
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private DSkinLabel lblTitle;
        private DSkinLabel lblContext;
        private DSkinLabel lblResult;
        private DSkinPictureBox pictureBox;
        private DSkinPictureBox picBoxIndetection;
        private DSkinPanel panCheckTop;
    }
}
