/*
 * Shows a status value as a picture, a colored label and an icon inside one grid-list cell.
 * InitializeComponent builds the child controls and hooks the Load handler. On Load the template
 * sizes itself to its cell and reads the cell's value, optionally written as "label★mark". The
 * handler maps the label to display text, a text color and an image. Labels it does not know are
 * shown as-is, and the mark alone picks their color and image.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Pro.Module;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 图文状态表格单元格Template
    /// </summary>
    public class ImgTextTemplate : DSkinGirdListCellTemplate
    {
        /// <summary>
        /// Status icon; it is laid out here but never added to Controls, so the Load handler does
        /// not touch it.
        /// </summary>
        private DuiIcon iconCell;
        /// <summary>
        /// Disabled text box that shows the status label; the Load handler sets its Text and, for
        /// most states, its ForeColor.
        /// </summary>
        private DuiTextBox txtCell;
        /// <summary>
        /// Picture docked to the left edge; the Load handler swaps its Image for each status.
        /// </summary>
        private DuiPictureBox picCell;

        //构造函数1：使用默认的参数构造新对象
        public ImgTextTemplate()
        {
            InitializeComponent();
        }
        //构造函数2：向容器添加新的对象
        public ImgTextTemplate(IContainer container)
        {
            // Registers the template with the container before the child controls exist.
            container.Add(this);
            InitializeComponent();

            // Right-aligns the icon against the text box and centers it vertically. With the sizes
            // set above, x = 100 - 75 - 13 = 12 and y = (40 - 12) / 2 = 14, the same point
            // InitializeComponent already gave it.
            this.iconCell.Location = new Point(this.Width - this.txtCell.Width - this.iconCell.Width, (this.Height - this.iconCell.Height) / 2);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            //Define Componet
            this.txtCell = new DuiTextBox();
            this.iconCell = new DuiIcon();
            this.picCell = new DuiPictureBox();

            this.SuspendLayout();

            //Cell1
            this.txtCell.AutoSize = false;
            this.txtCell.Controls.Add(this.txtCell.InnerScrollBar);
            this.txtCell.Cursor = Cursors.IBeam;
            this.txtCell.DesignModeCanMove = false;
            this.txtCell.DesignModeCanResize = false;
            this.txtCell.Enabled = false;
            this.txtCell.FocusedBorderColor = Color.Empty;
            this.txtCell.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtCell.ForeColor = Color.Black;
            this.txtCell.Location = new Point(30, 9);
            this.txtCell.Name = "txtCell";
            this.txtCell.Size = new Size(75, 20);
            this.txtCell.Text = "等待中";
            this.txtCell.WaterFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCell.WaterText = "";
            this.txtCell.WaterTextOffset = new System.Drawing.Point(0, 0);

            //Cell2
            this.iconCell.DesignModeCanResize = false;
            this.iconCell.Icon = DSkin.Common.FontAwesomeChars.fa_circle;
            this.iconCell.IconSize = 8F;
            this.iconCell.Location = new Point(12, 14);
            this.iconCell.Name = "iconCell";
            this.iconCell.Size = new Size(13, 12);
            this.iconCell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //Cell3
            this.picCell.AutoSize = false;
            this.picCell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picCell.DesignModeCanMove = false;
            this.picCell.DesignModeCanResize = false;
            this.picCell.Dock = DockStyle.Left;
            this.picCell.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picCell.Images = null;
            this.picCell.Location = new Point(0, 0);
            this.picCell.Name = "picCell";
            this.picCell.Size = new Size(30, 40);
            this.picCell.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;

            //Template
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            this.Controls.Add(this.picCell);
            this.Controls.Add(this.txtCell);
            this.Size = new Size(100, 40);
            this.Load += new System.EventHandler(this.GridCellTextAndImgTemplate_Load);

            this.ResumeLayout();
        }

        /// <summary>
        /// 窗体加载后，执行的操作
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件源</param>
        private void GridCellTextAndImgTemplate_Load(System.Object sender, System.EventArgs e)
        {
            // Takes the cell's content size at load time, so the docked picture and the text
            // follow the grid's real cell size rather than the 100 x 40 design size.
            this.Width = this.Cell.ContentSize.Width;
            this.Height = this.Cell.ContentSize.Height;

            // A null or empty cell value becomes "", which matches no case and reaches the default
            // branch with an empty label.
            String str = String.IsNullOrEmpty(Convert.ToString(this.Cell.Value)) ? "" : Convert.ToString(this.Cell.Value);

            // The mark stays COLOR_BLACK unless the value carries a "★" suffix; only the default
            // branch reads it.
            string mark = Constants.COLOR_BLACK;

            // 解析文本内容
            if (str.Contains("★"))
            {
                // Splitting "xyz★m" gives "xyz" as the label and "m" as the mark. Any text after a
                // second "★" is dropped, and "xyz★" gives an empty mark.
                string[] strs = str.Split('★');
                mark = strs[1];
                str = strs[0];
            }

            // Known labels fix their own color and image and ignore the mark. Blue with state_wait
            // marks a pending step, gray with loading one in progress, red with state_error a
            // failure, and green with sign_success a finished step.
            switch (str)
            {
                // The five upload cases below leave ForeColor as InitializeComponent set it and
                // only change the image.
                case "等待中":
                    this.txtCell.Text = "等待中";
                    this.picCell.Image = Properties.Resources.checkwait;
                    break;

                case "上传中":
                    this.txtCell.Text = "上传中";
                    this.picCell.Image = Properties.Resources.loading;
                    break;

                case "上传成功":
                    this.txtCell.Text = "上传成功";
                    this.picCell.Image = Properties.Resources.checksuccess;
                    break;

                case "上传失败":
                    this.txtCell.Text = "上传失败";
                    this.picCell.Image = Properties.Resources.checkerror;
                    break;

                case "已取消":
                    this.txtCell.Text = "已取消";
                    this.picCell.Image = Properties.Resources.checkcancel;
                    break;

                case "已创建":
                    this.txtCell.Text = "已创建";
                    this.txtCell.ForeColor = Color.FromArgb(56, 121, 247);
                    this.picCell.Image = Properties.Resources.state_wait;
                    break;

                case "创建失败":
                    this.txtCell.Text = "创建失败";
                    this.txtCell.ForeColor = Color.FromArgb(224, 44, 44);
                    this.picCell.Image = Properties.Resources.state_error;
                    break;

                case "正在制作":
                    this.txtCell.Text = "正在制作";
                    this.txtCell.ForeColor = Color.FromArgb(140, 140, 140);
                    this.picCell.Image = Properties.Resources.loading;
                    break;

                case "制作完成":
                    this.txtCell.Text = "制作完成";
                    this.txtCell.ForeColor = Color.FromArgb(13, 178, 129);
                    this.picCell.Image = Properties.Resources.sign_success;
                    break;

                case "通知等待":
                    this.txtCell.Text = "通知等待";
                    this.txtCell.ForeColor = Color.FromArgb(56, 121, 247);
                    this.picCell.Image = Properties.Resources.state_wait;
                    break;

                case "通知失败":
                    this.txtCell.Text = "通知失败";
                    this.txtCell.ForeColor = Color.FromArgb(224, 44, 44);
                    this.picCell.Image = Properties.Resources.state_error;
                    break;

                case "通知成功":
                    this.txtCell.Text = "通知成功";
                    this.txtCell.ForeColor = Color.FromArgb(13, 178, 129);
                    this.picCell.Image = Properties.Resources.sign_success;
                    break;

                // The matched label "确认绑定" is shown as "确认成功", the only case whose shown text
                // differs from its key.
                case "确认绑定":
                    this.txtCell.Text = "确认成功";
                    this.txtCell.ForeColor = Color.FromArgb(13, 178, 129);
                    this.picCell.Image = Properties.Resources.sign_success;
                    break;

                case "创建项目":
                    this.txtCell.Text = "创建项目";
                    this.txtCell.ForeColor = Color.FromArgb(56, 121, 247);
                    this.picCell.Image = Properties.Resources.state_wait;
                    break;

                case "创建项目中":
                    this.txtCell.Text = "创建项目中";
                    this.txtCell.ForeColor = Color.FromArgb(140, 140, 140);
                    this.picCell.Image = Properties.Resources.loading;
                    break;

                case "创建项目失败":
                    this.txtCell.Text = "创建项目失败";
                    this.txtCell.ForeColor = Color.FromArgb(224, 44, 44);
                    this.picCell.Image = Properties.Resources.state_error;
                    break;

                case "创建项目完成":
                    this.txtCell.Text = "创建项目完成";
                    this.txtCell.ForeColor = Color.FromArgb(13, 178, 129);
                    this.picCell.Image = Properties.Resources.sign_success;
                    break;

                case "上传文件":
                    this.txtCell.Text = "上传文件";
                    this.txtCell.ForeColor = Color.FromArgb(56, 121, 247);
                    this.picCell.Image = Properties.Resources.state_wait;
                    break;

                case "上传文件中":
                    this.txtCell.Text = "上传文件中";
                    this.txtCell.ForeColor = Color.FromArgb(140, 140, 140);
                    this.picCell.Image = Properties.Resources.loading;
                    break;

                case "上传文件失败":
                    this.txtCell.Text = "上传文件失败";
                    this.txtCell.ForeColor = Color.FromArgb(224, 44, 44);
                    this.picCell.Image = Properties.Resources.state_error;
                    break;

                case "上传文件完成":
                    this.txtCell.Text = "上传文件完成";
                    this.txtCell.ForeColor = Color.FromArgb(13, 178, 129);
                    this.picCell.Image = Properties.Resources.sign_success;
                    break;

                case "处理等待":
                    this.txtCell.Text = "处理等待";
                    this.txtCell.ForeColor = Color.FromArgb(56, 121, 247);
                    this.picCell.Image = Properties.Resources.state_wait;
                    break;

                case "处理中":
                    this.txtCell.Text = "处理中";
                    this.txtCell.ForeColor = Color.FromArgb(140, 140, 140);
                    this.picCell.Image = Properties.Resources.loading;
                    break;

                case "处理失败":
                    this.txtCell.Text = "处理失败";
                    this.txtCell.ForeColor = Color.FromArgb(224, 44, 44);
                    this.picCell.Image = Properties.Resources.state_error;
                    break;

                case "处理完成":
                    this.txtCell.Text = "处理完成";
                    this.txtCell.ForeColor = Color.FromArgb(13, 178, 129);
                    this.picCell.Image = Properties.Resources.sign_success;
                    break;

                default:
                    // Unknown labels are shown verbatim, and the mark then chooses color and image
                    // with the same pairs the named cases use.
                    this.txtCell.Text = str;

                    if (mark == Constants.COLOR_BLUE)
                    {
                        this.txtCell.ForeColor = Color.FromArgb(56, 121, 247);
                        this.picCell.Image = Properties.Resources.state_wait;
                    }
                    else if (mark == Constants.COLOR_GRAY)
                    {
                        this.txtCell.ForeColor = Color.FromArgb(140, 140, 140);
                        this.picCell.Image = Properties.Resources.loading;
                    }
                    else if (mark == Constants.COLOR_RED)
                    {
                        this.txtCell.ForeColor = Color.FromArgb(224, 44, 44);
                        this.picCell.Image = Properties.Resources.state_error;
                    }
                    else
                    {
                        // Any mark that is not COLOR_BLUE, COLOR_GRAY or COLOR_RED ends here,
                        // shown green with the success image.
                        this.txtCell.ForeColor = Color.FromArgb(13, 178, 129);
                        this.picCell.Image = Properties.Resources.sign_success;
                    }
                    break;

            }
        }
    }
}
