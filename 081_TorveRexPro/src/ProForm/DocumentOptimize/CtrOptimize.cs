using System;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    /// <summary>
    /// The third step of frmDocumentOptimize (文件整理). The window loads it through
    /// TBContext.GetExtType by the area's type name, so an area subclass can replace DoOptimize;
    /// this base lists each checked file with the number of findings the check step left on it,
    /// and offers the way back to the check step.
    /// </summary>
    public class CtrOptimize : DSkinUserControl
    {
        public TBContext TBContext;

        /// <summary>
        /// 模板文件
        /// </summary>
        public string TemplateFilePath = null;

        /// <summary>
        /// 父窗体
        /// </summary>
        public frmDocumentOptimize SourceForm;

        /// <summary>
        /// 上一步点击
        /// </summary>
        public event EventHandler btnBackClick;

        protected NormalGridList gridResult;
        protected WhiteBlueButton btnBack;

        public CtrOptimize()
        {
            this.gridResult = new NormalGridList();
            this.gridResult.Dock = DockStyle.Fill;
            this.gridResult.Columns.Add(new DSkinGridListColumn() { Name = "FileName", HeaderText = "文件名称", Width = 600, DataPropertyName = "FileName" });
            this.gridResult.Columns.Add(new DSkinGridListColumn() { Name = "ErrorCount", HeaderText = "问题数", Width = 150, DataPropertyName = "ErrorCount" });

            this.btnBack = new WhiteBlueButton();
            this.btnBack.Text = "上一步";
            this.btnBack.Dock = DockStyle.Bottom;
            this.btnBack.Click += new EventHandler(this.BtnBack_Click);

            this.Controls.Add(this.gridResult);
            this.Controls.Add(this.btnBack);
        }

        /// <summary>
        /// Runs when the step is first shown (or shown again after being relocked); the window has
        /// put up its loading view, which this closes.
        /// </summary>
        public virtual void DoOptimize()
        {
            gridResult.DataSource = SourceForm.lstFile;
            gridResult.DataBind();
            SourceForm.FinishLoad();
        }

        public void BtnBack_Click(object sender, EventArgs e)
        {
            if (btnBackClick != null) btnBackClick(this, EventArgs.Empty);
        }
    }
}
