/*
 * Shows one or two clickable text buttons in a grid-list cell, chosen by the cell's status text.
 * The Load handler maps the status to a list of captions, placing the column's Tag as the caption
 * for "运行" when it is set. It then lays the buttons out left to right with a 20 px gap. Each click
 * sends the caption and the row through SendTask.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DSkin.Controls;
using DSkin;
using DSkin.DirectUI;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Template
{
    public class GridMultiTextBtnTemplate :DSkinGirdListCellTemplate
    {
        public GridMultiTextBtnTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the buttons once, on load. The column is found by the cell's index in its row, so
        /// row cells and grid columns must correspond.
        /// </summary>
        private void GridMultiTextBtnTemplate_Load(object sender, EventArgs e)
        {
            List<string> btnTextList = new List<string>();

            int Index = Cell.DSkinGridListRow.Cells.IndexOf(Cell);
            string Tag = DSkinGridList.Columns[Index].Tag != null ? DSkinGridList.Columns[Index].Tag.ToString() : "";
        
            // Cell.Value is taken with 'as string'. A non-string or null value therefore becomes
            // null, falls to default, and leaves the cell without buttons.
            switch (Cell.Value as string)
            {
                case "运行":
                    // For "运行" a non-empty column Tag replaces the default caption "进度查询".
                    if (Tag != "")btnTextList.Add(Tag);
                    else btnTextList.Add("进度查询");
                    break;
                case "受理":
                    btnTextList.Add("撤诉申请");
                    btnTextList.Add("进度查询");
                    break;
                case "撤诉":
                    btnTextList.Add("按钮文字");
                    btnTextList.Add("进度查询");
                    break;
                // The list is still empty at this point, so "无" produces no buttons, the same as
                // an unknown status.
                case "无":
                    btnTextList.Clear();
                    break;
                default:
                    break;
            }

            int tempIndex = 1;
            foreach (var btnText in btnTextList)
            {

                DuiButton btn = new DuiButton();
                btn.BaseColor = System.Drawing.Color.Transparent;
                btn.ButtonBorderColor = System.Drawing.Color.Empty;
                btn.Cursor = System.Windows.Forms.Cursors.Hand;
                btn.AutoSize = true;
                btn.DesignModeCanMove = false;
                btn.DesignModeCanResize = false;
                btn.Font = new System.Drawing.Font("苹方-简", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(113)))), ((int)(((byte)(255)))));
                btn.HoverColor = System.Drawing.Color.Empty;
                btn.Name = "label" + tempIndex;
                btn.Text = btnText;
                // Each button is placed 20 px after the previous one, assuming every button has
                // the current button's auto-sized width. With width 60 the first lands at x = 20
                // and the second at 40 + 60 = 100. Nothing repositions the buttons when the cell
                // is resized.
                btn.Location = new System.Drawing.Point(20*tempIndex+btn.Width * (tempIndex - 1), (Height - btn.Height) / 2);
                btn.PressColor = System.Drawing.Color.Empty;
                btn.Radius = 0;
                btn.ShowBorder = false;
                btn.TextAlign = ContentAlignment.MiddleCenter;
                btn.MouseEnter += BtnMouseEnter;
                btn.MouseLeave += BtnMouseLeave;
                btn.MouseClick += BtnMouseClick;
                Controls.Add(btn);
                tempIndex++;
            }
        }

        private void BtnMouseEnter(object sender, MouseEventArgs e)
        {
            (sender as DuiBaseControl).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
        }

        private void BtnMouseLeave(object sender, EventArgs e)
        {
            (sender as DuiBaseControl).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(113)))), ((int)(((byte)(255)))));
        }

        private void BtnMouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a left click dispatches. The caption doubles as the action name and is sent
                // with the owning row.
                this.SendTask((sender as DuiButton).Text, Cell.DSkinGridListRow);
            }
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
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Empty;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(120, 40);
            this.Load += new System.EventHandler(this.GridMultiTextBtnTemplate_Load);
            this.ResumeLayout();
        }
        #endregion
    }
}
