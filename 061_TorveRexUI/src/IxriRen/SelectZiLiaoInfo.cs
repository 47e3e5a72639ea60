/*
 * Handles picking a material entry from the list box. On a new pick it asks the hosted selector to
 * close. For an unresolved item it resolves the material code and file catalog, loads the HTML
 * page, waits for it and caches the result in the item's Tag. It can then check the where part
 * against the checked-node list in Sys.json, and finally hosts a new ZiLiaoSelector2 built from
 * those values. oldItem, selector, isLoadComplete and tblwhere are shared between selections and
 * the page load. The member-info button opens a module form through frmHomeBase.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Model;
using TorveRex.UI.HyZiLiao;
using LorroLin;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using System;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// Zaltadex override of the base material selector, registered under UI code "-207"; list items
    /// cache their resolved material code in Tag so the HTML page is only loaded once per item.
    /// </summary>
    [TBUIAttribute("-207", true)]
    public class SelectZiLiaoInfo : HyZiLiao.SelectZiLiaoInfo
    {
        /// <summary>
        /// Opens the module form described by the EpModule built here through frmHomeBase, then
        /// refreshes button state; ShowLoad is called both before and after.
        /// </summary>
        public override void btnHuiYuan_Click(object sender, EventArgs e)
        {
            this.ShowLoad();
            EpModule epModule = new EpModule();
            epModule.ModuleCode = "M_GetHYInfo";
            epModule.AssemblyName_Form = "LorroLin";
            epModule.FullClassName_Form = "LorroLin.GetHuiYuanInfo";
            epModule.ModuleName = "选择身份类型";
            base.frmHomeBase.OpenCustomForm(epModule, null);
            SetbtnStatus();//设置按钮
            this.ShowLoad();
        }
        protected override void epListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The opaque layer covers mainPanel while the selection is processed, and every early
            // return below hides it again.
            base.ShowOpaqueLayer(mainPanel, 125, true);
            EpListBoxItem epListBoxItem = epListBox.Items[epListBox.SelectedIndex];
            if (controlHost.Controls.Count > 0 && selector != null)
            {
                // If the hosted selector refuses to close, the selection change is abandoned and
                // the current panel stays.
                if (!selector.OnPrepareClose())
                {
                    base.HideOpaqueLayer();
                    return;
                }
                // Hosted controls are cleared only when a different item was picked, so
                // reselecting the same item keeps them.
                if (oldItem != epListBoxItem)
                    controlHost.Controls.Clear();
            }
            RefreshNodeState();
            // A null item, or the item already shown, ends here with no reload.
            if (epListBoxItem == null || oldItem == epListBoxItem)
            {
                base.HideOpaqueLayer();
                return;
            }
            // oldItem is cleared so that a failure below leaves no item marked as shown.
            oldItem = null;
            // A null Tag means the item is not resolved yet; after success Tag holds
            // "code★catalog" or "code★catalog★where".
            if (epListBoxItem.Tag == null)
            {
                var dt = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + "NetZiLiao" + " order by " + Bizlogic.MaterialHelper.MaterialNumberColumn, null);
                var filecatalog = TBContext.ProjectFileInfo.ExecuteToString("select FileCatalog from TBFileForm where DisplayType = 24 and FileName=@FileName", new { FileName = epListBoxItem.Text });
                // For the three listed area names, unless UseZBTempCode is "CZJLZBFB", the catalog
                // is looked up by FileName alone, without the DisplayType = 24 condition.
                if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhou" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhouXin"
                    || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQHuaiAnGGZYNew")
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CZJLZBFB")
                    {
                        filecatalog = TBContext.ProjectFileInfo.ExecuteToString("select FileCatalog from TBFileForm where FileName=@FileName", new { FileName = epListBoxItem.Text });
                    }
                }
                // CL_BM falls back to the item text when no NetZiLiao row has CLMC equal to the
                // catalog; otherwise the first row in material-number order supplies it.
                var CL_BM = epListBoxItem.Text;
                dt.RowFilter = "CLMC='" + filecatalog + "'";
                if (dt.Count > 0)
                    CL_BM = dt[0][Bizlogic.MaterialHelper.MaterialNumberColumn].ToString();
                // isLoadComplete and tblwhere are reset before the page loads, because the wait
                // loop and the Tag suffix read them afterwards.
                isLoadComplete = false;
                tblwhere = "";
                string htmlFile;
                // A failure to get the HTML path aborts the selection with Tag still null, so the
                // next click tries again.
                try
                {
                    htmlFile = TBContext.ProjectFileInfo.GetHTMLPath(TBContext.TemplateTmpPath, epListBoxItem.Text, CL_BM, filecatalog);
                }
                catch
                {
                    base.HideOpaqueLayer();
                    return;
                }
                // Only .htm or .html paths create a browser; any other result aborts, so the wait
                // loop never runs without one.
                if (htmlFile.EndsWith("htm") || htmlFile.EndsWith("html"))
                {
                    this.webBrowser = new WebBrowser();
                    this.webBrowser.Url = new Uri(htmlFile);
                    this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
                }
                else
                {
                    base.HideOpaqueLayer();
                    return;
                }
                // Busy-waits on the message pump until webBrowser_DocumentCompleted sets
                // isLoadComplete; it is only reached once a browser was created.
                while (!isLoadComplete)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                //防止HTML中的数据量转换出问题
                CL_BM = new HyZhiLiaoManage().GetCLBMByTableName(TableName);
                epListBoxItem.Tag = CL_BM + "★" + filecatalog;
                if (!string.IsNullOrEmpty(tblwhere))
                {
                    epListBoxItem.Tag += "★" + tblwhere;
                }
            }
            oldItem = epListBoxItem;
            // Example: Tag "A01★cat.htm★x=1" splits into three parts and gives where "x=1"; a
            // two-part Tag gives an empty where.
            string[] strArr = epListBoxItem.Tag.ToString().Split('★');
            var where = strArr.Length == 3 ? strArr[2] : "";
            // When nodeCount is positive, the item opens only if its where value is in the
            // checked-node list read from Sys.json in CLFileFolder; otherwise a message is shown
            // and oldItem is cleared so it can be retried.
            if (nodeCount > 0)
            {
                //添加json处理
                string CLNodeFile = string.Format("{0}Sys.json", TBContext.ProjectFileInfo.CLFileFolder);
                var list = new HyZhiLiaoBLL().ReadCheckedNodeFromFile(CLNodeFile);
                if (!list.Contains(where))
                {
                    base.HideOpaqueLayer();
                    MsgBox.ShowInformation(string.Format("没有需要选择的[{0}]章节！", epListBoxItem.Text));
                    oldItem = null;
                    return;
                }
            }
            NodeType = strArr[0];
            SubNodeName = epListBoxItem.Text;
            // NodeFileCatalog changes only when the Tag has a catalog part; otherwise the previous
            // value is kept.
            if (epListBoxItem.Tag.ToString().Split('★').Length > 1)
                NodeFileCatalog = strArr[1];
            selector = new ZiLiaoSelector2();
            selector.TBContext = this.TBContext;
            selector.DisplayType = this.DisplayType;
            selector.CLBM = NodeType;
            selector.tbwhere = where;
            // A NodeFileCatalog without a dot is used whole as the file catalog.
            int dotIndex = NodeFileCatalog.LastIndexOf('.');
            selector.FileCatalog = dotIndex >= 0 ? NodeFileCatalog.Substring(0, dotIndex) : NodeFileCatalog;
            (selector as ZiLiaoSelector2).NodeFileCatalog = NodeFileCatalog;
            // The selector's panel is added to controlHost before ShowLoad fills it.
            controlHost.Controls.Add(selector.GetMailPanel());
            selector.ShowLoad();
            base.HideOpaqueLayer();
        }
    }
}
