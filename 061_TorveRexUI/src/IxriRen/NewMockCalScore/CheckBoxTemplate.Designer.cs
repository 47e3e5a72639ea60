namespace TalreNex.Template
{
    partial class GridCheckTemplate
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chkbox = new DSkin.DirectUI.DuiCheckBox();
            this.SuspendLayout();
            // 
            // chkbox
            // 
            this.chkbox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkbox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkbox.Checked = false;
            this.chkbox.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(121)))), ((int)(((byte)(247)))));
            this.chkbox.CheckFlagColorDisabled = System.Drawing.Color.White;
            this.chkbox.CheckRectBackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.chkbox.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.chkbox.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.chkbox.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(226)))));
            this.chkbox.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chkbox.CheckRectColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(226)))));
            this.chkbox.CheckRectWidth = 14;
            this.chkbox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkbox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkbox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkbox.InnerPaddingWidth = 2;
            this.chkbox.InnerRectInflate = 3;
            this.chkbox.Location = new System.Drawing.Point(13, 11);
            this.chkbox.Name = "chkbox";
            this.chkbox.Size = new System.Drawing.Size(18, 18);
            this.chkbox.SpaceBetweenCheckMarkAndText = 3;
            this.chkbox.TextColorDisabled = System.Drawing.Color.Gray;
            this.chkbox.CheckedChanged += new System.EventHandler(this.chkbox_CheckedChanged);
            // 
            // GridCheckTemplate
            // 
            this.Controls.Add(this.chkbox);
            this.Size = new System.Drawing.Size(44, 40);
            this.SizeChanged += new System.EventHandler(this.GridCheckTemplate_SizeChanged);
            this.Load += new System.EventHandler(this.GridCheckTemplate_Load);
            this.ResumeLayout();

        }

        #endregion
        private DSkin.DirectUI.DuiCheckBox chkbox;
    }
}
