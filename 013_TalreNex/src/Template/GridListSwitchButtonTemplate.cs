/*
 * Shows a grid-list cell as a switch button tied to a "True"/"False" string value. On load, the
 * cell value sets the switch state. When the state changes, the same string is written back to the
 * cell and to the bound row's 直接展示 column, and a task named after that column is sent with no row.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;

namespace TalreNex.Template
{
    public class GridListSwitchButtonTemplate : DSkinGirdListCellTemplate
    {
        private System.ComponentModel.IContainer components = null;
        public DuiSwitchButton switchButton;

        public GridListSwitchButtonTemplate()
        {
            InitializeComponent();
        }

        private void GridListSwitchButtonTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                base.SendTask(switchButton.Text, Cell.DSkinGridListRow);
            }
        }

        private void GridListSwitchButtonTemplate_Load(object sender, EventArgs e)
        {
            int index = Cell.DSkinGridListRow.Cells.IndexOf(Cell);
            // The comparison is exact and case-sensitive, so null, "true" or any other text leaves
            // the switch off.
            if (Convert.ToString(Cell.Value) == "True")
            {
                switchButton.Checked = true;
            }
            else
            {
                switchButton.Checked = false;
            }
        }

        /// <summary>
        /// Virtual, so a subclass may override it. Writing the new state's string into both the
        /// cell and the data row keeps them in step; switching on stores "True" in each.
        /// </summary>
        protected virtual void switchButton_CheckedChange(object sender, EventArgs e)
        {
            //获取当前行
            DataRowView row = (DataRowView)(Cell.DSkinGridListRow.RowData);
            // RowData must be a DataRowView, so the grid must be bound to DataView rows; otherwise
            // the cast above throws InvalidCastException.
            if (switchButton.Checked)
            {
                Cell.Value = "True";
                row["直接展示"] = "True";
                // The row argument is null, so a receiver learns only which column changed, not
                // which row.
                this.SendTask("直接展示", null);
            }
            else
            {
                Cell.Value = "False";
                row["直接展示"] = "False";
                this.SendTask("直接展示", null);
            }

        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.switchButton = new TalreNex.Controls.DuiSwitchButton();
            this.switchButton.SuspendLayout();
            // 
            // switchButton
            // 
            this.switchButton.AutoSize = false;
            this.switchButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.switchButton.BackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.switchButton.BackgroundRender.Radius = 15;
            this.switchButton.BackgroundRender.RenderBorders = true;
            this.switchButton.Checked = false;
            this.switchButton.CheckedBlackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(144)))), ((int)(((byte)(235)))));
            this.switchButton.CheckedBlackBorderWidth = 1;
            this.switchButton.CheckedBlackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(144)))), ((int)(((byte)(235)))));
            this.switchButton.CheckedBlockBorderColor = System.Drawing.Color.White;
            this.switchButton.CheckedBlockBorderWidth = 1;
            this.switchButton.CheckedBlockColor = System.Drawing.Color.White;
            this.switchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.switchButton.EnableAnimation = true;
            this.switchButton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.switchButton.Location = new System.Drawing.Point(17, 9);
            this.switchButton.Name = "switchButton";
            this.switchButton.NotCheckedBlackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.switchButton.NotCheckedBlackBorderWidth = 1;
            this.switchButton.NotCheckedBlackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.switchButton.NotCheckedBlockBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.switchButton.NotCheckedBlockBorderWidth = 1;
            this.switchButton.NotCheckedBlockColor = System.Drawing.Color.White;
            this.switchButton.RoundSize = 15;
            this.switchButton.Size = new System.Drawing.Size(33, 16);
            this.switchButton.Text = "switchButton";
            this.switchButton.CheckedChange += new System.EventHandler(this.switchButton_CheckedChange);
            //
            // GridListSwitchButtonTemplate
            //
            this.BackColor = System.Drawing.Color.Empty;
            this.Controls.Add(this.switchButton);
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(70, 37);
            this.Load += new System.EventHandler(this.GridListSwitchButtonTemplate_Load);
            this.switchButton.ResumeLayout();
        }
        #endregion 组件设计器生成的代码。
    }
}
