// Members of the record pickers ZhiLiaoSelector2 / HyZiLiao.ZiLiaoSelector2 and of HyZiLiao.ZDYZiLiaoInfo that
// 061's IxriRen.ZiLiaoSelector2 and ZDYZiLiaoInfo reach, written from those callers.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;

namespace TorveRex.UI.HyZhiLiao
{
    public partial class ZhiLiaoSelector2
    {
        /// <summary>The records' tab; the block-chain tab (shown once an area asks for it: the tab is put
        /// into the tab control when first reached under this name).</summary>
        protected TabPage tabBasicInfo;
        protected TabPage tabItemBasicInfo => tabBasicInfo;
        protected TabPage tabItemBC
        {
            get
            {
                if (!tabControl.TabPages.Contains(tabBlockChain))
                {
                    tabControl.TabPages.Add(tabBlockChain);
                }
                return tabBlockChain;
            }
        }
        protected TabPage tabPageBlockChain => tabBlockChain;
        /// <summary>Opens the scan files of the records in the member library.</summary>
        protected LinkLabel linkScanFile;
        /// <summary>The details' choice column (an upload choice where the area allows choosing scans); hidden by default.</summary>
        protected DataGridViewCheckBoxColumn Column4;
        protected DataGridViewCheckBoxColumn 选择 => Column4;
        /// <summary>Name of the window of the local member library; while it is open the records come from the local database.</summary>
        protected string LocalZiLiaoForm = "LocalZiLiaoForm";

        void InitExtControls()
        {
            Column4 = new DataGridViewCheckBoxColumn { Name = "Column4", DataPropertyName = "IsUpload", HeaderText = "选择", Width = 50, Visible = false };
            dataGridView2.Columns.Add(Column4);
            linkScanFile = new LinkLabel { Name = "linkScanFile", Text = "查看扫描件", Dock = DockStyle.Top };
            linkScanFile.LinkClicked += (s, e) => linkScanFile_LinkClicked(s, e);
            mainPanel.Controls.Add(linkScanFile);
        }

        protected virtual void linkScanFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>The texts of the buttons in the current language.</summary>
        protected virtual void ResetControlInfo()
        {
            ResourceCulture.SetButtonUI(mainPanel);
        }

        /// <summary>GetCondition of a record's details (isRecord false).</summary>
        protected string GetCondition(string condition, string danweiGuid, string CLBM, DataTable dt)
        {
            return GetCondition(condition, danweiGuid, CLBM, dt, false);
        }

        /// <summary>The records chosen (IsChoose) as a table of their own.</summary>
        protected DataTable GetSelectDataTable(DataTable source)
        {
            DataTable result = source.Clone();
            if (!source.Columns.Contains("IsChoose"))
            {
                return result;
            }
            foreach (DataRow row in source.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && IsTrue(r["IsChoose"])))
            {
                result.ImportRow(row);
            }
            return result;
        }

        static bool IsTrue(object value)
        {
            string text = Convert.ToString(value);
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace TorveRex.UI.HyZiLiao
{
    public partial class ZiLiaoSelector2
    {
        /// <summary>
        /// Link to a record's material on the block chain's viewer (BasicDB.BCShowZhiLiaoIP), with the same
        /// signed arguments as the member library's link (GetMeterialLink).
        /// </summary>
        public static string GetBlockChainMaterialLink(TorveRex.Bizlogic.@global.TBContext TBContext, string DanWeiGuid, string ClientGuid, string DanWeiType, string CLBM, string FileCode, string TableName)
        {
            string link = GetMeterialLink(TBContext, DanWeiGuid, ClientGuid, DanWeiType, CLBM, FileCode, TableName);
            string libraryUrl = TBContext.BasicDB.ShowZhiLiaoIP ?? "";
            return TBContext.BasicDB.BCShowZhiLiaoIP + link.Substring(libraryUrl.Length);
        }
    }

    public partial class ZDYZiLiaoInfo
    {
        /// <summary>The name of a material category code (NetZiLiao's CLMC), the code itself when the project holds none.</summary>
        public static string GetCLBM(string clbm)
        {
            TorveRex.Bizlogic.@global.TBContext context = TorveRex.Bizlogic.@global.TBContext.Instance;
            string name = null;
            try
            {
                name = context?.ProjectFileInfo?.ExecuteToString("select CLMC from NetZiLiao where CLBM=@CLBM", new { CLBM = clbm });
            }
            catch (Exception)
            {
            }
            return string.IsNullOrEmpty(name) ? clbm : name;
        }
    }
}
