/*
 * Grid-list cell template that shows the cell value as a file name beside a status image chosen
 * from the third cell of the same row; all of this work happens in the Load handler wired up in
 * InitializeComponent.
 */
using System;
using TalreNex.Properties;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.Controls;
using System.Windows.Forms;

namespace TalreNex.Template
{
    /// <summary>
    /// 带图标和文本的style
    /// </summary>
    public class GridImgAndTextTemplate : DSkinGirdListCellTemplate
    {
        private DuiLabel fileName;
        private DuiPictureBox signImg;
        public GridImgAndTextTemplate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.signImg = new DSkin.DirectUI.DuiPictureBox();
            this.fileName = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // signImg
            // 
            this.signImg.AutoSize = false;
            this.signImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.signImg.DesignModeCanMove = false;
            this.signImg.DesignModeCanResize = false;
            this.signImg.Dock = System.Windows.Forms.DockStyle.Left;
            this.signImg.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.signImg.Images = null;
            this.signImg.Location = new System.Drawing.Point(0, 0);
            this.signImg.Name = "signImg";
            this.signImg.Size = new System.Drawing.Size(30, 40);
            this.signImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // fileName
            // 
            this.fileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileName.AutoEllipsis = true;
            this.fileName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.fileName.Location = new System.Drawing.Point(29, 10);
            this.fileName.Name = "fileName";
            this.fileName.Size = new System.Drawing.Size(165, 22);
            this.fileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // this
            // 
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            this.Controls.Add(this.signImg);
            this.Controls.Add(this.fileName);
            this.Size = new System.Drawing.Size(200, 40);
            this.Load += new System.EventHandler(this.GridCellImgTemplate_Load);
            this.ResumeLayout();
        }
        private void GridCellImgTemplate_Load(object sender, EventArgs e)
        {
            // Reads the verification status from the third cell of the same row; a null value
            // in either cell is read as an empty string.
            string verify = Convert.ToString(this.Cell.DSkinGridListRow.Cells[2].Value);
            fileName.Text = Convert.ToString(this.Cell.Value);
            // The tooltip repeats the full name because the label uses AutoEllipsis and may cut
            // the name off.
            fileName.ToolTip = fileName.Text;
            switch (verify)
            {
                case "已通过":
                    signImg.Image = Resources.matchFileOK;
                    break;
                case "未通过":
                    signImg.Image = Resources.matchFileError;
                    break;
                case "待验证":
                    signImg.Image = Resources.matchFileWarn;
                    break;
                // Any other status leaves the image as it was.
                default:
                    break;
            }
        }
    }
}
