using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using TalreNex;
using TalreNex.Entities;

namespace TalreNex.Template
{
    /// <summary>
    /// 表格文字输入框模板
    /// </summary>
    public partial class GridListTextScopeTemplate
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        #region 窗体控件，初始化变量
        DuiTextBox duiTextBoxEx1;

        DuiTextBox duiTextBoxEx2;
        private DuiLabel duiLabelEx1;

        private void InitializeComponent()
        {
            this.duiTextBoxEx1 = new DSkin.DirectUI.DuiTextBox();
            this.duiTextBoxEx2 = new DSkin.DirectUI.DuiTextBox();
            this.duiLabelEx1 = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // duiTextBoxEx1
            // 
            this.duiTextBoxEx1.AllowPasteImage = false;
            this.duiTextBoxEx1.AutoSize = false;
            this.duiTextBoxEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(253)))), ((int)(((byte)(255)))));
            this.duiTextBoxEx1.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx1.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx1.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx1.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx1.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx1.Controls.Add(this.duiTextBoxEx1.InnerScrollBar);
            this.duiTextBoxEx1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duiTextBoxEx1.FocusedBorderColor = System.Drawing.Color.Empty;
            this.duiTextBoxEx1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiTextBoxEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.duiTextBoxEx1.Location = new System.Drawing.Point(2, 6);
            this.duiTextBoxEx1.Name = "duiTextBoxEx1";
            this.duiTextBoxEx1.Size = new System.Drawing.Size(100, 28);
            this.duiTextBoxEx1.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.duiTextBoxEx1.WaterFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiTextBoxEx1.WaterText = "起始页";
            this.duiTextBoxEx1.WaterTextOffset = new System.Drawing.Point(3, 7);
            this.duiTextBoxEx1.TextChanged += new System.EventHandler(this.DuiTextBoxEx1_TextChanged);
            this.duiTextBoxEx1.KeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.DuiTextBoxEx1_KeyPress);
            // 
            // duiTextBoxEx2
            // 
            this.duiTextBoxEx2.AllowPasteImage = false;
            this.duiTextBoxEx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.duiTextBoxEx2.AutoSize = false;
            this.duiTextBoxEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(253)))), ((int)(((byte)(255)))));
            this.duiTextBoxEx2.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx2.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx2.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx2.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx2.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(226)))), ((int)(((byte)(240)))));
            this.duiTextBoxEx2.Controls.Add(this.duiTextBoxEx2.InnerScrollBar);
            this.duiTextBoxEx2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duiTextBoxEx2.FocusedBorderColor = System.Drawing.Color.Empty;
            this.duiTextBoxEx2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiTextBoxEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.duiTextBoxEx2.Location = new System.Drawing.Point(120, 6);
            this.duiTextBoxEx2.Name = "duiTextBoxEx2";
            this.duiTextBoxEx2.Size = new System.Drawing.Size(100, 28);
            this.duiTextBoxEx2.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.duiTextBoxEx2.WaterFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiTextBoxEx2.WaterText = "末页";
            this.duiTextBoxEx2.WaterTextOffset = new System.Drawing.Point(3, 7);
            this.duiTextBoxEx2.TextChanged += new System.EventHandler(this.DuiTextBoxEx2_TextChanged);
            this.duiTextBoxEx2.KeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.DuiTextBoxEx2_KeyPress);
            // 
            // duiLabelEx1
            // 
            this.duiLabelEx1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.duiLabelEx1.AutoSize = true;
            this.duiLabelEx1.DesignModeCanResize = false;
            this.duiLabelEx1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiLabelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.duiLabelEx1.Location = new System.Drawing.Point(104, 9);
            this.duiLabelEx1.Name = "duiLabelEx1";
            this.duiLabelEx1.Size = new System.Drawing.Size(12, 22);
            this.duiLabelEx1.Text = "→";
            //
            // GridListTextScopeTemplate
            // 

            this.BackColor = System.Drawing.Color.Empty;
            this.Controls.Add(this.duiTextBoxEx1);
            this.Controls.Add(this.duiTextBoxEx2);
            this.Controls.Add(this.duiLabelEx1);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(222, 40);
            this.SizeChanged += new System.EventHandler(this.GridListTextScopeTemplate_SizeChanged);
            this.Load += new System.EventHandler(this.GridListTextScopeTemplate_Load);
            this.ResumeLayout();



        }
        #endregion
    }
}
