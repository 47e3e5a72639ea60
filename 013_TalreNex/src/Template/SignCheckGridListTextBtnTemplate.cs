/*
 * Grid list cell template with two flat hand-cursor buttons: btnView docked left and lblMsgContent
 * filling the remaining width. On Load it labels lblMsgContent from the column's Tag, and keeps
 * btnView only when the row's fourth cell reads "审核中" and the row is not read-only. A left click
 * on btnView sends a task named by its text with no payload, while a left click on lblMsgContent
 * opens a modal MsgTextBoxForm showing the cell value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.DirectUI.Controls;
using TalreNex.Properties;

namespace TalreNex.Template
{
    public class SignCheckGridListTextBtnTemplate : DSkinGirdListCellTemplate
    {
        private System.ComponentModel.IContainer components;
        public DSkin.DirectUI.DuiButton btnView;
        private DSkin.DirectUI.DuiButton lblMsgContent;

        public SignCheckGridListTextBtnTemplate()
        {
            InitializeComponent();
        }

        private void btnView_MouseClick(object send, DuiMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The task name is the text set in Load, so changing that text changes the task that
            // handlers receive.
            this.SendTask(this.btnView.Text, null);
        }

        private void lblMsgContent_MouseClick(object send, DuiMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            MsgTextBoxForm msg = new MsgTextBoxForm("服务结果", this.Cell.Value.ToString());
            msg.ShowDialog();
        }

        /// <summary>
        /// 数据绑定加载时增加按钮文字和tip的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SignCheckGridListTextBtnTemplate_Load(object sender, EventArgs e)
        {
            var cellIndex = this.Cell.DSkinGridListRow.Cells.IndexOf(this.Cell);

            var lblContext = this.DSkinGridList.Columns[cellIndex].Tag.ToString();
            // Status is read by fixed position, so the status column has to stay fourth in the
            // row.
            var currentStatus = this.Cell.DSkinGridListRow.Cells[3].Value.ToString();
            // RowData must be a DataRowView with a "只读标识" column whose text Convert.ToBoolean
            // accepts, such as "True" or "False".
            var isReadOnly = Convert.ToBoolean(((DataRowView)this.Cell.DSkinGridListRow.RowData)["只读标识"].ToString());

            this.btnView.Text = this.btnView.ToolTip = "查看对比";
            if (!currentStatus.Equals("审核中") || isReadOnly)
            {
                // Removed rather than hidden, so lblMsgContent, docked to fill, can take the freed
                // width.
                this.Controls.Remove(this.btnView);
            }

            this.lblMsgContent.Text = this.lblMsgContent.ToolTip = lblContext;

            // An empty cell value hides the content button, though its text and tooltip have
            // already been set.
            if (String.IsNullOrEmpty(this.Cell.Value.ToString()))
            {
                this.lblMsgContent.Visible = false;
            }
        }

        private void lblMsgContent_MouseEnter(object send, MouseEventArgs e)
        {
            this.lblMsgContent.ForeColor = Color.FromArgb(77,144,255);
        }

        private void lblMsgContent_MouseLeave(object send, EventArgs e)
        {
            this.lblMsgContent.ForeColor = Color.FromArgb(87, 164, 241);
        }

        private void btnView_MouseEnter(object send, MouseEventArgs e)
        {
            this.btnView.ForeColor = Color.FromArgb(77,144,255);
        }

        private void btnView_MouseLeave(object send, EventArgs e)
        {
            this.btnView.ForeColor = Color.FromArgb(87, 164, 241);
        }

        private void InitializeComponent()
        {
            this.lblMsgContent = new DSkin.DirectUI.DuiButton();
            this.btnView = new DSkin.DirectUI.DuiButton();
            this.SuspendLayout();
            // 
            // lblMsgContent
            // 
            this.lblMsgContent.BaseColor = System.Drawing.Color.Transparent;
            this.lblMsgContent.ButtonBorderColor = System.Drawing.Color.Empty;
            this.lblMsgContent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMsgContent.DesignModeCanMove = false;
            this.lblMsgContent.DesignModeCanResize = false;
            this.lblMsgContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsgContent.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsgContent.ForeColor = System.Drawing.Color.FromArgb(87, 164, 241);
            this.lblMsgContent.HoverColor = System.Drawing.Color.Empty;
            this.lblMsgContent.Image = global::TalreNex.Properties.Resources.magnifier;
            this.lblMsgContent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMsgContent.Location = new System.Drawing.Point(115, 0);
            this.lblMsgContent.Name = "lblMsgContent";
            this.lblMsgContent.PressColor = System.Drawing.Color.Empty;
            this.lblMsgContent.Radius = 0;
            this.lblMsgContent.ShowBorder = false;
            this.lblMsgContent.Size = new System.Drawing.Size(115, 40);
            this.lblMsgContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMsgContent.TextInnerPadding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblMsgContent.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.lblMsgContent_MouseEnter);
            this.lblMsgContent.MouseLeave += new System.EventHandler(this.lblMsgContent_MouseLeave);
            this.lblMsgContent.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.lblMsgContent_MouseClick);
            // 
            // btnView
            // 
            this.btnView.BaseColor = System.Drawing.Color.Transparent;
            this.btnView.ButtonBorderColor = System.Drawing.Color.Empty;
            this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnView.DesignModeCanMove = false;
            this.btnView.DesignModeCanResize = false;
            this.btnView.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnView.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnView.ForeColor = System.Drawing.Color.FromArgb(87, 164, 241);
            this.btnView.HoverColor = System.Drawing.Color.Empty;
            this.btnView.Image = global::TalreNex.Properties.Resources._goto;
            this.btnView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnView.Location = new System.Drawing.Point(0, 0);
            this.btnView.Name = "btnView";
            this.btnView.PressColor = System.Drawing.Color.Empty;
            this.btnView.Radius = 0;
            this.btnView.ShowBorder = false;
            this.btnView.Size = new System.Drawing.Size(115, 40);
            this.btnView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnView.TextInnerPadding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnView.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.btnView_MouseEnter);
            this.btnView.MouseLeave += new System.EventHandler(this.btnView_MouseLeave);
            this.btnView.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.btnView_MouseClick);
            // 
            // SignCheckGridListTextBtnTemplate
            // 
            this.BackColor = System.Drawing.Color.Empty;
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.lblMsgContent);
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(230, 40);
            this.Load += new System.EventHandler(this.SignCheckGridListTextBtnTemplate_Load);
            this.ResumeLayout();
        }
    }
}
