/*
 * Shows a grid cell's value in a borderless, read-only text box docked over the whole cell. This
 * lets the text be selected and copied with an I-beam cursor instead of being drawn as a plain
 * label. The value and its tooltip are filled once, when the template loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TalreNex.Template
{
    public class GridCanCopyCellTemplate : DSkinGirdListCellTemplate
    {
        private System.ComponentModel.IContainer components;
        public DuiTextBox lblInfo;

        public GridCanCopyCellTemplate()
        {
            DuiThemeManager.CheckThemeValid();
            InitializeComponent();
        }
        /// <summary>
        /// 加载时复制单元格的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCanCopyCellTemplate_Load(object sender, EventArgs e)
        {
            int intCol = this.Cell.DSkinGridListRow.Cells.IndexOf(this.Cell);

            // Convert.ToString turns a null Value into an empty string rather than throwing.
            this.lblInfo.Text = Convert.ToString(this.Cell.Value);
            this.lblInfo.ReadOnly = true;
            this.lblInfo.ToolTip = Convert.ToString(this.Cell.Value);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo = new DuiTextBox();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.DesignModeCanMove = false;
            this.lblInfo.DesignModeCanResize = false;
            this.lblInfo.Dock = DockStyle.Fill;
            this.lblInfo.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = Color.FromArgb(46, 108, 249);
            this.lblInfo.Location = new Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.ShowBorder = false;
            this.lblInfo.Size = new Size(120, 40);
            this.lblInfo.TextAlign = HorizontalAlignment.Center;
            this.lblInfo.Cursor = Cursors.IBeam;
            // 
            // GridCanCopyCellTemplate
            // 
            this.BackColor = Color.Empty;
            this.Controls.Add(this.lblInfo);
            this.Font = null;
            this.ForeColor = Color.Empty;
            this.Size = new Size(120, 40);
            this.Load += GridCanCopyCellTemplate_Load;
            this.ResumeLayout();
        }

        #endregion
    }
}
