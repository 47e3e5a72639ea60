/*
 * Cell template for a DSkin grid list that edits a cell's value in a text box filling the cell. On
 * Load the box shows the cell's current value. When the box loses focus, its text is written back
 * to the cell and to the "typename" column of the row's data.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TalreNex.Controls;
using DSkin.Controls;
using DSkin.DirectUI;


namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 模块列表多行文本输入模板
    /// </summary>
    public class GridListDanWeiTagTemplate : DSkin.Controls.DSkinGirdListCellTemplate
    {
        private System.ComponentModel.IContainer components;
        private DuiTextBox txtStart;

        public GridListDanWeiTagTemplate()
        {
            InitializeComponent();
        }
        #region Method

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridListDanWeiTagTemplate_Load(object sender, EventArgs e)
        {
            // A null value leaves the text box as it is.
            if (this.Cell.Value != null)
            {
                txtStart.Text = this.Cell.Value.ToString();
            }
        }

        private void txtSNum_KeyPress(object sender, KeyPressEventArgs e)
        {
                
        }

        /// <summary>
        /// 大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridListTextScopeTemplate_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the box 5 pixels narrower than the template, so a width of 103 gives 98.
            txtStart.Width = (this.Width - 5);
        }

        /// <summary>
        /// 文本框控件焦点处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtStart_FocusedChanged(object sender, EventArgs e)
        {
            // Only losing focus commits the edit. RowData must be a DataRowView with a typename
            // column, or the cast or the indexer throws.
            if (!((DuiTextBox)sender).Focused)
            {
                this.Cell.Value = txtStart.Text;
                //修改GridList对应的数据显示
                ((DataRowView)this.Cell.DSkinGridListRow.RowData)["typename"] = this.Cell.Value;
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.txtStart = new DuiTextBox();
            this.SuspendLayout();
            // 
            // txtStart
            // 
            this.txtStart.AllowPasteImage = false;
            this.txtStart.AutoSize = false;
            this.txtStart.BackColor = Color.FromArgb(250, 253, 255);
            this.txtStart.Borders.AllColor = Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.BottomColor = Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.LeftColor = Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.RightColor = Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.TopColor = Color.FromArgb(213, 226, 240);
            this.txtStart.Controls.Add(this.txtStart.InnerScrollBar);
            this.txtStart.Cursor = Cursors.IBeam;
            this.txtStart.DesignModeCanMove = false;
            this.txtStart.DesignModeCanResize = false;
            this.txtStart.Dock = DockStyle.Fill;
            this.txtStart.FocusedBorderColor = Color.FromArgb(128, 128, 255);
            this.txtStart.FocusHideWaterText = true;
            this.txtStart.Font = new Font("FONT_NAME", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtStart.ForeColor = Color.FromArgb(92, 92, 92);
            this.txtStart.Location = new Point(0, 0);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new Size(103, 39);
            this.txtStart.WaterColor = Color.FromArgb(214, 214, 214);
            this.txtStart.WaterFont = new Font("FONT_NAME", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtStart.WaterText = "WATER_TEXT";
            this.txtStart.WaterTextOffset = new Point(3, 7);
            this.txtStart.FocusedChanged += new EventHandler(this.txtStart_FocusedChanged);
            this.txtStart.KeyPress += new EventHandler<KeyPressEventArgs>(this.txtSNum_KeyPress);
            // 
            // GridListDanWeiTagTemplate
            // 
            this.BackColor = Color.Empty;
            this.Controls.Add(this.txtStart);
            this.Font = null;
            this.ForeColor = Color.Empty;
            this.Size = new Size(103, 39);
            this.SizeChanged += new EventHandler(this.GridListTextScopeTemplate_SizeChanged);
            this.Load += new EventHandler(this.GridListDanWeiTagTemplate_Load);
            this.ResumeLayout();
        }
    }
}
