// Members of the SelectZiLiaoInfo base (node "-207": pick member records category by category) that 061's
// IxriRen.SelectZiLiaoInfo reaches, written from that caller: the list of credential nodes (TBFileForm rows of
// DisplayType 24), the pane the chosen category's record picker is shown in, and the category's page read in
// the background for its member table (the page body's TableName and where, as the credential forms read them).
using System;
using System.Data;
using System.Windows.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic;

namespace TorveRex.UI.HyZiLiao
{
    public partial class SelectZiLiaoInfo
    {
        /// <summary>Holds the chosen category's record picker (selector's main panel).</summary>
        protected Panel controlHost;
        protected TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2 selector;
        /// <summary>The item whose picker is shown.</summary>
        protected EpListBoxItem oldItem;
        /// <summary>The category's page (read for its member table), whether it has loaded, and what it names.</summary>
        protected WebBrowser webBrowser;
        protected bool isLoadComplete;
        protected string TableName = string.Empty;
        protected string tblwhere = string.Empty;
        /// <summary>The chosen category: its material code, name and catalog.</summary>
        protected string NodeType = string.Empty;
        protected string SubNodeName = string.Empty;
        protected string NodeFileCatalog = string.Empty;
        /// <summary>Chapters marked for choosing (the material folder's Sys.json); 0 lets every category be chosen.</summary>
        protected int nodeCount;

        void InitExtControls()
        {
            controlHost = new Panel { Name = "controlHost", Dock = DockStyle.Fill };
            mainPanel.Controls.Add(controlHost);
            controlHost.BringToFront();
        }

        /// <summary>Lists the credential nodes, each with its state, and the chapters marked for choosing.</summary>
        public override void ShowLoad()
        {
            epListBox.Items.Clear();
            foreach (DataRowView row in TBContext.ProjectFileInfo.ExecuteDataView("select FileName from TBFileForm where DisplayType = 24 order by FileCatalog"))
            {
                epListBox.Items.Add(new EpListBoxItem { Text = row["FileName"].ToString() });
            }
            nodeCount = new HyZhiLiaoBLL().ReadCheckedNodeFromFile(TBContext.ProjectFileInfo.CLFileFolder + "Sys.json").Count;
            RefreshNodeState();
            SetbtnStatus();
        }

        /// <summary>Marks each listed node done (Ok) once its document is made, else not started.</summary>
        protected virtual void RefreshNodeState()
        {
            foreach (EpListBoxItem item in epListBox.Items)
            {
                string catalog = TBContext.ProjectFileInfo.ExecuteToString("select FileCatalog from TBFileForm where FileName=@FileName", new { FileName = item.Text });
                item.Process = TBContext.ProjectFileInfo.IsNodeComplete(item.Text, catalog) ? EpListBoxProcessType.Ok : EpListBoxProcessType.NotStart;
            }
            epListBox.Invalidate();
        }

        /// <summary>The member button is there while the project is edited (not while the bid is generated).</summary>
        protected virtual void SetbtnStatus()
        {
            btnHuiYuan.Enabled = !IsOnGen;
        }

        /// <summary>The category's page has loaded: its body names the member table and the records' condition.</summary>
        protected virtual void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser.ReadyState != WebBrowserReadyState.Complete || webBrowser.Document?.Body == null)
            {
                return;
            }
            TableName = webBrowser.Document.Body.GetAttribute("TableName") ?? "";
            tblwhere = webBrowser.Document.Body.GetAttribute("where") ?? "";
            isLoadComplete = true;
        }
    }
}
