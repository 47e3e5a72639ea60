// TorveRex.UI.TBFileUpOperLst, the window of a bid's upload log (the base 034's area
// window derives from: it fetches the log from its region's service in ShowData and binds it to the
// grid). Written from that caller: the grid's columns are the ones it fills (uploader, file, date, the
// receipt button, remark), the bid's tender and dongle come in as properties.
using System;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;

namespace TorveRex.UI
{
    public class TBFileUpOperLst : BaseForm
    {
        protected Button btnExp;
        protected DataGridView dataGridView1;
        protected DataGridViewTextBoxColumn Column1 = new DataGridViewTextBoxColumn { Name = "Column1", DataPropertyName = "UPR_Name", HeaderText = "上传人" };
        protected DataGridViewTextBoxColumn Column2 = new DataGridViewTextBoxColumn { Name = "Column2", DataPropertyName = "TBFileName", HeaderText = "投标文件", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
        protected DataGridViewTextBoxColumn Column3 = new DataGridViewTextBoxColumn { Name = "Column3", DataPropertyName = "UPR_Date", HeaderText = "上传时间", Width = 150 };
        protected DataGridViewButtonColumn Column4 = new DataGridViewButtonColumn { Name = "Column4", HeaderText = "回执", CellTemplate = new Alvorio.Controls.EpDataGridViewButtonCell() };
        protected DataGridViewTextBoxColumn Column5 = new DataGridViewTextBoxColumn { Name = "Column5", DataPropertyName = "ReMark", HeaderText = "备注" };

        public string UseZBFileGuid { get; set; }
        public string DogNum { get; set; }

        public TBFileUpOperLst()
        {
            Text = "上传记录";
            Width = 800;
            Height = 450;
            dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false };
            dataGridView1.Columns.AddRange(Column1, Column2, Column3, Column4, Column5);
            btnExp = new Button { Name = "btnExp", Text = "导出", Dock = DockStyle.Bottom };
            mainPanel.Controls.Add(dataGridView1);
            mainPanel.Controls.Add(btnExp);
            Load += (s, e) => ShowData();
        }

        /// <summary>Fetches the upload log and binds it to the grid (per area).</summary>
        public virtual void ShowData()
        {
        }

        /// <summary>The text of node's first child named NodeName (any case); "" when none.</summary>
        public static string GetNodeValue(XmlNode node, string NodeName)
        {
            return TorveRex.Bizlogic.CheckBS.CheckBSFunction.GetNodeValue(node, NodeName);
        }
    }
}
