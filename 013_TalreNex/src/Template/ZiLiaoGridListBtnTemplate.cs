/*
 * Fills a grid-list cell with a single "查看" button that fills the whole cell. On load, an empty or
 * null cell value turns it into a disabled "暂无" button in a muted colour. A click sends the cell
 * value through SendTask.
 */
using System;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using System.ComponentModel;
using System.Drawing;

namespace TalreNex.Template
{
    public class ZiLiaoGridListBtnTemplate : DSkinGirdListCellTemplate
    {
        /// <summary>
        /// btnOperate is docked to Fill, so its Location and Size are overridden by the cell's
        /// bounds.
        /// </summary>
        public DuiButton btnOperate;

        public ZiLiaoGridListBtnTemplate()
        {
            InitializeComponent();
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// descripe：初始化列（本控件）属性
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOperate = new DSkin.DirectUI.DuiButton();
            this.SuspendLayout();
            // 
            // btnOperate
            // 
            this.btnOperate.BaseColor = System.Drawing.Color.Transparent;
            this.btnOperate.ButtonBorderColor = System.Drawing.Color.Empty;
            this.btnOperate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOperate.DesignModeCanMove = false;
            this.btnOperate.DesignModeCanResize = false;
            this.btnOperate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOperate.Font = new System.Drawing.Font("苹方-简", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOperate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.btnOperate.HoverColor = System.Drawing.Color.Empty;
            this.btnOperate.Location = new System.Drawing.Point(0, 0);
            this.btnOperate.Name = "btnOperate";
            this.btnOperate.PressColor = System.Drawing.Color.Empty;
            this.btnOperate.Radius = 0;
            this.btnOperate.ShowBorder = false;
            this.btnOperate.Size = new System.Drawing.Size(120, 40);
            this.btnOperate.Text = "查看";
            this.btnOperate.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOperate.MouseClick += new EventHandler<DuiMouseEventArgs>(this.btnOperate_MouseClick);
            // 
            // ZiLiaoGridListBtnTemplate
            // 
            this.BackColor = System.Drawing.Color.Empty;
            this.Controls.Add(this.btnOperate);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(120, 40);
            this.Load += new System.EventHandler(this.ComboBoxGridCell_Load);
            this.ResumeLayout();
        }
        #endregion
        private void ComboBoxGridCell_Load(object sender, EventArgs e)
        {
           // Convert.ToString maps a null value to empty, so a missing value and an empty string
           // both take this branch.
           if(string.IsNullOrEmpty(Convert.ToString(Cell.Value)))
            {
                btnOperate.Text = "暂无";
                btnOperate.Enabled = false;
                btnOperate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(212)))), ((int)(((byte)(201)))));
            }
        }
        private void btnOperate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // The cell value is converted to a string and passed as both SendTask arguments.
            // Unlike the other templates, the mouse button is not checked here.
            this.SendTask(Cell.Value.ToString(), Cell.Value.ToString());
        }
    }
}
