/*
 * A grid-list cell template that edits a row's price through one docked text box. Load copies the
 * cell's value into the box, key presses are filtered to digits, backspace, enter and a single
 * decimal point, and losing focus writes the text back to the cell and to the row's
 * ScoreInfo.Price.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.ProForm.Component
{
    public class GridListScoreTemplate : DSkin.Controls.DSkinGirdListCellTemplate
    {
        private IContainer components;
        private DSkin.DirectUI.DuiTextBox txtStart;

        public GridListScoreTemplate()
        {
            this.InitializeComponent();
        }



        public GridListScoreTemplate(string ss)
        {
            this.InitializeComponent();
        }

        private void GridListTextScopeTemplate_Load(object sender, EventArgs e)
        {

            if (this.Cell.Value != null)
            {
                txtStart.Text = this.Cell.Value.ToString();

            }
        }



        private void txtSNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 8 is backspace, 13 is enter and 46 is the decimal point, which is let through only
            // while the text has no point yet, so a second "." in "1.5" is dropped.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 13)
            {
                //小数点
                if (e.KeyChar == 46 && !(((DSkin.DirectUI.DuiTextBox)sender).Text.Contains(".")))
                {

                }
                else
                {
                    e.Handled = true;
                }
            }

        }

        private void GridListTextScopeTemplate_SizeChanged(object sender, EventArgs e)
        {
            txtStart.Width = this.Width - 5;
        }

        private void txtStart_FocusedChanged(object sender, EventArgs e)
        {
            if (!((DSkin.DirectUI.DuiTextBox)sender).Focused)
            {
                this.Cell.Value = txtStart.Text;

                //校验
                decimal price;
                // RowData must be a ScoreInfo or the cast throws; empty text fails TryParse, so
                // clearing the box resets it to "0", sets Price to zero and shows an error.
                if (decimal.TryParse(Convert.ToString(this.Cell.Value), out price))
                {
                    ((ScoreInfo)this.Cell.DSkinGridListRow.RowData).Price = price;

                }
                else
                {
                    txtStart.Text = "0";
                    ((ScoreInfo)this.Cell.DSkinGridListRow.RowData).Price = decimal.Zero;
                    AlvorioWinLib.Common.MsgBox.ShowError("输入的数据有误，请重新输入。");
                }
            }
        }

        private void InitializeComponent()
        {
            this.txtStart = new DSkin.DirectUI.DuiTextBox();
            this.SuspendLayout();
            // 
            // txtStart
            // 
            this.txtStart.AllowPasteImage = false;
            this.txtStart.AutoSize = false;
            this.txtStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(253)))), ((int)(((byte)(255)))));
            this.txtStart.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.txtStart.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.txtStart.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.txtStart.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.txtStart.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.txtStart.Controls.Add(this.txtStart.InnerScrollBar);
            this.txtStart.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtStart.DesignModeCanMove = false;
            this.txtStart.DesignModeCanResize = false;
            this.txtStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStart.FocusedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.txtStart.FocusHideWaterText = true;
            this.txtStart.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.txtStart.Location = new System.Drawing.Point(0, 0);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(103, 39);
            this.txtStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStart.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtStart.WaterFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtStart.WaterText = "请输入";
            this.txtStart.WaterTextOffset = new System.Drawing.Point(3, 7);
            this.txtStart.FocusedChanged += new System.EventHandler(this.txtStart_FocusedChanged);
            this.txtStart.KeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.txtSNum_KeyPress);
            // 
            // GridListScoreTemplate
            // 
            this.BackColor = System.Drawing.Color.Empty;
            this.Controls.Add(this.txtStart);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(103, 39);
            this.SizeChanged += new System.EventHandler(this.GridListTextScopeTemplate_SizeChanged);
            this.Load += new System.EventHandler(this.GridListTextScopeTemplate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
