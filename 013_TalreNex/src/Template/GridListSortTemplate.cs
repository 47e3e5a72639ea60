/*
 * Shows a grid-list cell as a pair of up and down arrow images that reorder rows by the cell's
 * numeric sort value. On load, the value is compared with the grid's row count to choose a shallow
 * image for a direction the row cannot move and a deep image otherwise. A left click on an arrow
 * sends a task carrying the direction and the value, together with the cell's row, unless the row
 * is already at that end. The up image is kept at half the cell width on load and on every resize,
 * and the down image fills the rest.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


using DSkin.Controls;
using DSkin.DirectUI;

namespace TalreNex.Template
{
    public class GridListSortTemplate : DSkinGirdListCellTemplate
    {
        /// <summary>
        /// Docked left at half the cell width; a click on it asks for the row to move up.
        /// </summary>
        private DuiPictureBox pic_Up;
        private DuiPictureBox pic_Down;
        private System.ComponentModel.IContainer components = null;

        public GridListSortTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化的时候置值
        /// </summary>
        void GridListSortTemplate_Load(object sender, EventArgs e)
        {
            // The designer's 117 of 248 is not half, so the width is set again here; a 248-wide
            // cell gives each image 124.
            this.pic_Up.Width = this.Width / 2;
            if (this.Value != null)
            {
                // The value is read as a 1-based position; text that is not an integer makes
                // Convert.ToInt32 throw FormatException.
                int number = Convert.ToInt32(this.Value.ToString());
                // A single row can move neither way, so both arrows get the shallow image. This
                // test must come first because value 1 would otherwise also equal RowCount and
                // match only one end.
                if (DSkinGridList.RowCount == 1)
                {
                    pic_Up.BackgroundImage = TalreNex.Properties.Resources.Upshallow;
                    pic_Up.ToolTip = "无法上移";
                    pic_Down.BackgroundImage = TalreNex.Properties.Resources.Downshallow;
                    pic_Down.ToolTip = "无法下移";
                    return;
                }
                if (number == 1)
                {
                    // First row: up is shallow and only down stays deep.
                    pic_Up.BackgroundImage = TalreNex.Properties.Resources.Upshallow;
                    pic_Up.ToolTip = "无法上移";
                    pic_Down.BackgroundImage = TalreNex.Properties.Resources.Downdeep;
                    pic_Down.ToolTip = "无法下移";
                }
                else if (number == DSkinGridList.RowCount)
                {
                    // Last row, e.g. value 5 with 5 rows: up stays deep and down turns shallow.
                    pic_Up.BackgroundImage = TalreNex.Properties.Resources.Updeep;
                    pic_Up.ToolTip = "无法上移";
                    pic_Down.BackgroundImage = TalreNex.Properties.Resources.Downshallow;
                    pic_Down.ToolTip = "无法下移";
                }
                else
                {
                    // Middle rows can move both ways, so both images are deep.
                    pic_Up.BackgroundImage = TalreNex.Properties.Resources.Updeep;
                    pic_Up.ToolTip = "无法上移";
                    pic_Down.BackgroundImage = TalreNex.Properties.Resources.Downdeep;
                    pic_Down.ToolTip = "无法下移";
                }
            }
        }

        /// <summary>
        /// 单击向上移动列表工具栏事件响应
        /// </summary>
        void PictureUp_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int number = Convert.ToInt32(this.Value.ToString());
                // Row 1 cannot rise, so nothing is sent, in line with its shallow up image.
                if (number == 1)
                {
                    return;
                }
                else
                {
                    // The task text joins a fixed prefix with the position, so position 3 yields
                    // the prefix followed by "3". The row is passed so the receiver knows which
                    // record to move.
                    SendTask("移动排序上去" + number.ToString(), this.Cell.DSkinGridListRow);
                }
            }
        }

        /// <summary>
        /// 单击向下移动列表工具栏事件响应
        /// </summary>
        void PictureDown_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int number = Convert.ToInt32(this.Value.ToString());
                // At the last position, e.g. 5 of 5 rows, the click sends nothing.
                if (number == DSkinGridList.RowCount)
                {
                    return;
                }
                else
                {
                    SendTask("移动排序下去" + number.ToString(), this.Cell.DSkinGridListRow);
                }
            }
        }

        void GridListSortTemplate_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the half split after any resize; with an odd width such as 249, the up image
            // gets 124 and the filled down image gets 125.
            this.pic_Up.Width = this.Width / 2;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pic_Up = new DSkin.DirectUI.DuiPictureBox();
            this.pic_Down = new DSkin.DirectUI.DuiPictureBox();
            this.SuspendLayout();
            // 
            // pic_Up
            // 
            this.pic_Up.AutoSize = false;
            this.pic_Up.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pic_Up.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_Up.DesignModeCanMove = false;
            this.pic_Up.DesignModeCanResize = false;
            this.pic_Up.Dock = System.Windows.Forms.DockStyle.Left;
            this.pic_Up.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pic_Up.Images = null;
            this.pic_Up.Location = new System.Drawing.Point(0, 0);
            this.pic_Up.Name = "pic_Up";
            this.pic_Up.Size = new System.Drawing.Size(117, 84);
            this.pic_Up.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.pic_Up.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.PictureUp_MouseClick);
            //
            // pic_Down
            //
            this.pic_Down.AutoSize = false;
            this.pic_Down.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pic_Down.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_Down.DesignModeCanMove = false;
            this.pic_Down.DesignModeCanResize = false;
            this.pic_Down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_Down.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pic_Down.Images = null;
            this.pic_Down.Location = new System.Drawing.Point(117, 0);
            this.pic_Down.Name = "pic_Down";
            this.pic_Down.Size = new System.Drawing.Size(131, 84);
            this.pic_Down.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.pic_Down.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.PictureDown_MouseClick);
            //
            // GridListSortTemplate
            //
            this.Controls.Add(this.pic_Up);
            this.Controls.Add(this.pic_Down);
            this.Size = new System.Drawing.Size(248, 84);
            this.SizeChanged += new System.EventHandler(this.GridListSortTemplate_SizeChanged);
            this.Load += new System.EventHandler(this.GridListSortTemplate_Load);
            this.ResumeLayout();
        }
        #endregion 组件设计器生成的代码。
    }
}
