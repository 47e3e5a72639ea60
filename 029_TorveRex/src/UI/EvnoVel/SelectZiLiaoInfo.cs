/*
 * Switches the panel shown for the selected list item. The current selector is asked to close
 * first, and a refusal cancels the switch. An item whose Tag is still null is resolved once: its
 * code is looked up, its HTML page is copied to disk and loaded in a WebBrowser, and the UI thread
 * is pumped until isLoadComplete is set. The result is then cached in Tag as "code★catalog" or
 * "code★catalog★filter". A new ZiLiaoSelector2 is then built from the Tag parts, added to
 * controlHost and loaded. The opaque overlay raised at the start is hidden on every exit path.
 */
using TalreNex;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.HyZiLiao;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.UI.EvnoVel
{
    [TBUI("-207", true)]
    public class SelectZiLiaoInfo : TorveRex.UI.HyZiLiao.SelectZiLiaoInfo
    {
        protected override void epListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.ShowOpaqueLayer(this.mainPanel, 125, true);
            EpListBoxItem newItem = epListBox.Items[epListBox.SelectedIndex];
            
            if (controlHost.Controls.Count > 0 && selector != null)
            {

                // A false result leaves the old panel in place and cancels the switch.
                if (!selector.OnPrepareClose())
                {
                    this.HideOpaqueLayer();
                    return;
                }

                // Reselecting the same item keeps the existing panel and skips the rebuild below.
                if (oldItem != newItem)
                {
                    controlHost.Controls.Clear();
                }
            }

            this.RefreshNodeState();
            if (newItem == null || oldItem == newItem)
            {
                this.HideOpaqueLayer();
                return;
            }
            // oldItem stays null if loading fails below, so selecting the same item again is not
            // treated as unchanged and the load is retried.
            oldItem = null;


            // A null Tag means the item was never loaded; the Tag written at the end makes later
            // selections skip the page load.
            if (newItem.Tag == null)
            {
                DataView dataView = TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLMC order by ClBM", null);

                string showName = TBContext.ProjectFileInfo.ExecuteToString("select FileCatalog from TBFileForm where DisplayType = 24 and FileName=@FileName", new { FileName = newItem.Text });

                string clmc = newItem.Text;
                // The first row whose CLMC equals showName supplies CLBM. If no row matches, clmc
                // stays as the item text.
                dataView.RowFilter = "CLMC='" + showName + "'";
                if (dataView.Count > 0)
                {
                    clmc = dataView[0]["CLBM"].ToString();
                }

                isLoadComplete = false;
                // Reset so that only a filter set during this load is appended to the Tag.
                tblwhere = "";

                string htmlPath;
                try
                {
                    //将数据库中最新的网页资料HTML复制到本机磁盘
                    htmlPath = TBContext.ProjectFileInfo.GetHTMLPath(TBContext.TemplateTmpPath, newItem.Text, clmc, showName);
                }
                catch
                {
                    // The overlay is hidden before returning so the panel is not left blocked.
                    this.HideOpaqueLayer();
                    return;
                }

                if ((htmlPath.EndsWith("htm") || htmlPath.EndsWith("html")))
                {
                    webBrowser = new WebBrowser();
                    webBrowser.Url = new Uri(htmlPath);
                    webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
                }
                else
                {
                    // Tag stays null here, so the next selection of this item tries the load
                    // again.
                    this.HideOpaqueLayer();
                    return;
                }

                // Blocks the UI thread until the page handler sets isLoadComplete. The loop only
                // exits if the handler runs, so it is only reached once a browser was created.
                while (!isLoadComplete)
                {
                    //必须加上这条语句,不然webBrowser不能及时加载网页
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                // clmc is recomputed from TableName after the page loads, replacing the value
                // passed to GetHTMLPath.
                clmc = new HyZhiLiaoManage().GetCLBMByTableName(TableName);
                newItem.Tag = clmc + "★" + showName;
                if (!string.IsNullOrEmpty(tblwhere))
                {
                    newItem.Tag += "★" + tblwhere;
                }

            }

            oldItem = newItem;
            // values[0] is the code, values[1] the file catalog, and values[2] the optional row
            // filter.
            string[] values = newItem.Tag.ToString().Split('★');
            string tbwhere = values.Length == 3 ? values[2] : "";

            NodeType = values[0];
            SubNodeName = newItem.Text;
            // With a single-part Tag, NodeFileCatalog keeps whatever value it had before.
            if (newItem.Tag.ToString().Split('★').Length > 1)
            {
                NodeFileCatalog = values[1];
            }


            selector = new ZiLiaoSelector2();
            selector.TBContext = TBContext;
            selector.DisplayType = DisplayType;
            selector.CLBM = NodeType;
            selector.tbwhere = tbwhere;
            // A NodeFileCatalog without a dot is used whole as the file catalog. It is null, and
            // this throws, only if the Tag had a single part.
            int dotIndex = NodeFileCatalog.LastIndexOf('.');
            // The catalog is cut at its last dot, so "spec.v2.htm" becomes "spec.v2".
            selector.FileCatalog = dotIndex >= 0 ? NodeFileCatalog.Substring(0, dotIndex) : NodeFileCatalog;
            controlHost.Controls.Add(selector.GetMailPanel());

            selector.ShowLoad();

            this.HideOpaqueLayer();

        }

    }
}
