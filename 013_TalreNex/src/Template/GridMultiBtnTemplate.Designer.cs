using System.ComponentModel;

namespace TalreNex.Template
{
    partial class GridMultiBtnTemplate
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        #region 窗体控件，初始化变量


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GridMultiBtnTemplate
            // 

            this.BackColor = System.Drawing.Color.Empty;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(120, 40);
            this.Load += new System.EventHandler(this.GridMultiBtnTemplate_Load);
            this.ResumeLayout();
        }
        #endregion
    }
}
