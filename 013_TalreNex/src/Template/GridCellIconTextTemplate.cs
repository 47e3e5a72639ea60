/*
 * Renders a grid-list cell as a small coloured circle icon beside a read-only, centred status
 * text. When the host raises Load, the handler sizes the template to the cell's content area and
 * maps the cell value to a label and an icon colour. The container constructor also places the
 * icon directly to the left of the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TalreNex.Template
{
    /// <summary>
    /// 列表中单元格 带图标的文本style
    /// </summary>
    public class GridCellIconTextTemplate : DSkinGirdListCellTemplate
    {
        private DuiIcon ctlIcon;
        private DuiTextBox ctlText;

        public GridCellIconTextTemplate()
        {
            InitializeComponent();
        }

        public GridCellIconTextTemplate(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            // With the designer sizes this gives x = 100 - 75 - 13 = 12 and y = (40 - 12) / 2 =
            // 14, the same point InitializeComponent sets. It reads the widths set there, so it
            // must come after that call.
            ctlIcon.Location = new Point(this.Width - ctlText.Width - ctlIcon.Width, (this.Height - ctlIcon.Height) / 2);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlText = new DuiTextBox();
            this.ctlIcon = new DuiIcon();
            this.SuspendLayout();
            // 
            // ctlText
            // 
            this.ctlText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlText.AutoSize = false;
            this.ctlText.Controls.Add(this.ctlText.InnerScrollBar);
            this.ctlText.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ctlText.Enabled = false;
            this.ctlText.FocusedBorderColor = System.Drawing.Color.Empty;
            this.ctlText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ctlText.ForeColor = System.Drawing.Color.Black;
            this.ctlText.Location = new System.Drawing.Point(25, 0);
            this.ctlText.Name = "ctlText";
            this.ctlText.Size = new System.Drawing.Size(75, 40);
            this.ctlText.Text = "test test";
            this.ctlText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ctlText.WaterFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctlText.WaterText = "";
            this.ctlText.WaterTextOffset = new System.Drawing.Point(0, 0);
            // 
            // ctlIcon
            // 
            this.ctlIcon.Icon = DSkin.Common.FontAwesomeChars.icon_circle;
            this.ctlIcon.IconSize = 8F;
            this.ctlIcon.Location = new System.Drawing.Point(12, 14);
            this.ctlIcon.Name = "ctlIcon";
            this.ctlIcon.Size = new System.Drawing.Size(13, 12);
            this.ctlIcon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // this
            // 
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            this.Controls.Add(this.ctlText);
            this.Controls.Add(this.ctlIcon);
            this.Size = new System.Drawing.Size(100, 40);


            this.Load += new System.EventHandler(this.GridCellTemplate_Load);

            this.ResumeLayout();

        }

        private void GridCellTemplate_Load(object sender, EventArgs e)
        {
            this.Width = this.Cell.ContentSize.Width;
            this.Height = this.Cell.ContentSize.Height;

            // A null value becomes an empty string, which falls through to the default case.
            string cellValue = Convert.ToString(this.Cell.Value == null ? "" : this.Cell.Value);
            switch (cellValue)
            {
                case "待打印":
                    this.ctlText.Text = "待打印";
                    this.ctlIcon.ForeColor = Color.Gray;
                    break;
                case "已打印":
                    this.ctlText.Text = "已打印";
                    this.ctlIcon.ForeColor = Color.Blue;
                    break;
                case "已完成":
                    this.ctlText.Text = "已完成";
                    this.ctlIcon.ForeColor = Color.Green;
                    break;
                case "已失败":
                    this.ctlText.Text = "已失败";
                    this.ctlIcon.ForeColor = Color.Red;
                    break;
                case "其他状态":
                    this.ctlText.Text = "其他状态";
                    this.ctlIcon.ForeColor = Color.Red;
                    break;
                // Any other value, including empty, keeps the designer text "test test" and the
                // designer icon colour.
                default:
                    break;
            }
        }
    }
}
