// Own code of TorveRex.Pro written for the build: the seal check after batch signing (BatchSignPDF with
// BasicDB.ShowSignCheckDetail). Written from that caller: one row per file with the seals placed in
// it (SignCountList, in the files' order), the check's result and its detail.
using System.Collections.Generic;
using System.Windows.Forms;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Pro.ProForm
{
    public class PDFSignCheckResult : BaseForm
    {
        private DataGridView gridResult;

        /// <summary>The check's result per file name (CheckBSManage.CheckPDFSign).</summary>
        public Dictionary<string, SealCheckDetail> dicCheckResult { get; set; }

        /// <summary>The seals placed in each file, in the order of the files.</summary>
        public List<int> SignCountList { get; set; }

        public PDFSignCheckResult()
        {
            this.Size = new System.Drawing.Size(640, 420);
            this.Text = "签章检测结果";
            gridResult = new DataGridView { Name = "gridResult", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            gridResult.Columns.Add("FileName", "文件名");
            gridResult.Columns.Add("SignCount", "签章数");
            gridResult.Columns.Add("Result", "检测结果");
            gridResult.Columns.Add("Detail", "详情");
            this.mainPanel.Controls.Add(gridResult);
            this.Load += (s, e) => BindResult();
        }

        private void BindResult()
        {
            gridResult.Rows.Clear();
            if (dicCheckResult == null)
            {
                return;
            }
            int i = 0;
            foreach (KeyValuePair<string, SealCheckDetail> item in dicCheckResult)
            {
                string count = SignCountList != null && i < SignCountList.Count ? SignCountList[i].ToString() : "";
                gridResult.Rows.Add(item.Key, count, item.Value == null ? "" : item.Value.SignCheckResult.ToString(), item.Value == null ? "" : item.Value.Detail);
                i++;
            }
        }
    }
}
