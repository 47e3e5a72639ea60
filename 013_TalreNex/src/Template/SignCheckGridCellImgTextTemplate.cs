/*
 * Displays a cell's text next to a small 6×6 status dot. The dot image is picked by matching the
 * text against a fixed set of status strings.
 */
using System;
using DSkin.Controls;
using System.Windows.Forms;
using DSkin.DirectUI;
using System.Drawing;
using TalreNex.Properties;

namespace TalreNex.Template
{
    public class SignCheckGridCellImgTextTemplate : DSkinGirdListCellTemplate
    {
        private DuiLabel lblText;
        private DuiPictureBox dpbIcon;

        public SignCheckGridCellImgTextTemplate()
        {
            InitializeComponent();
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// descripe：声明单元的基础UI对象
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new DSkin.DirectUI.DuiLabel();
            this.dpbIcon = new DSkin.DirectUI.DuiPictureBox();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.DesignModeCanResize = false;
            this.lblText.Font = new System.Drawing.Font("苹方-简", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblText.ForeColor = System.Drawing.Color.Black;
            this.lblText.Location = new System.Drawing.Point(14, 10);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(34, 21);
            this.lblText.Text = "状态";
            // 
            // dpbIcon
            // 
            this.dpbIcon.AutoSize = false;
            this.dpbIcon.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dpbIcon.Image = global::TalreNex.Properties.Resources.circle_normal;
            this.dpbIcon.Images = new System.Drawing.Image[] {
        global::TalreNex.Properties.Resources.circle_normal};
            this.dpbIcon.Location = new System.Drawing.Point(4, 17);
            this.dpbIcon.Name = "dpbIcon";
            this.dpbIcon.Size = new System.Drawing.Size(6, 6);
            this.dpbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // SignCheckGridCellImgTextTemplate
            // 
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.dpbIcon);
            this.Size = new System.Drawing.Size(100, 40);
            this.Load += new System.EventHandler(this.CheckGridCellMultiTextImgTemplate_Load);
        }
        #endregion
        /// <summary>
        /// Copies the cell value into the label, then swaps the dot image to match.
        /// Convert.ToString turns a null value into an empty string.
        /// </summary>
        private void CheckGridCellMultiTextImgTemplate_Load(object sender, EventArgs e)
        {
            string valueText = Convert.ToString(Cell.Value);
            lblText.Text = valueText;

            switch (valueText)
            {
                case "状态":
                    dpbIcon.Image = Resources.circle_normal;
                    break;
                case "超出时限":
                    dpbIcon.Image = Resources.circle_warning;
                    break;
                case "欠议定额":
                case "超额预算":
                    dpbIcon.Image = Resources.circle_wrong;
                    break;
                case "状态文字":
                    dpbIcon.Image = Resources.circle_none;
                    break;
                // Text that matches no case keeps the circle_normal image assigned in
                // InitializeComponent.
                default:
                    break;
            }
        }
    }
}
