/*
 * Handles the select-materials button for a materials tree page. It takes a material code from the
 * selected node's tag and stops with a warning when the node only accepts imported documents, when
 * the QyXinYongList table is empty, or when a code not starting with "A" has no TableName.
 * Otherwise it opens one of two selector dialogs, chosen by a configured value. When that dialog
 * returns OK, it saves the node file, works out a display name, builds an HTML page in the
 * template temp folder, shows it in the browser and saves again.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using AlvorioWinLib.Common;
using Alvorio.Data;
using log4net;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.BLL.Entity;
using TorveRex.Bizlogic.Comm.Data;
using TorveRex.Bizlogic.Comm.Comon;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TorveRex.UI.HyZhiLiao;
using Interop.XceedZipLib;
using Alvorio.CtlSkin;

namespace TorveRex.UI.DQSytaVik
{
    [TBUIAttribute("23", true)]
    public class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {
        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return;
            }
            // The tag holds "code★name" and this takes the part before ★: "A1★name" gives "A1",
            // and a tag without ★ gives the whole tag.
            string CLBM = treeView.SelectedNode.Tag.ToString().Split('★')[0];

            string tbNodeLx = TBContext.ProjectFileInfo.GetFileLX(SubNodeName, NodeFileCatalog, 0);
            // A node whose file type has a file tag, or whose type is "6", takes documents only
            // through import.
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetFileTagByFileLx(tbNodeLx)) || tbNodeLx == "6")
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("此节点无需挑选材料，请直接通过【导入文档】按钮将编制好的文档进行导入！");
                return;
            }
            
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }
            
            // Codes starting with "A" always go on to selection; any other code needs a TableName,
            // or there is nothing to pick.
            if (string.IsNullOrEmpty(CLBM) || !CLBM.StartsWith("A"))
            {
                if (string.IsNullOrEmpty(TableName))
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }

            BaseForm frmSel= null;

            // The check ignores case, so "Mirror" also picks ZhiLiaoSelector2; only the other
            // selector receives the node text as TagName.
            if(TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                frmSel = new ZhiLiaoSelector2();
                frmSel.TBContext = TBContext;
                ((ZhiLiaoSelector2)frmSel).CLBM = CLBM;
                ((ZhiLiaoSelector2)frmSel).TableName = TableName;
                ((ZhiLiaoSelector2)frmSel).tbwhere = tblwhere;
            }
            else
            {
                frmSel = new TorveRex.UI.HyZhiLiao.ZhiLiaoSelector();
                frmSel.TBContext = TBContext;
                ((ZhiLiaoSelector)frmSel).CLBM = CLBM;
                ((ZhiLiaoSelector)frmSel).TagName = treeView.SelectedNode.Text;
                ((ZhiLiaoSelector)frmSel).TableName = TableName;
                ((ZhiLiaoSelector)frmSel).tbwhere = tblwhere;
            }
            if (frmSel.ShowDialog() == DialogResult.OK)
            {
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
                string CLMC = "";
                // The name is looked up in this order: the tag part after ★, then NetZiLiao.CLMC,
                // then TBFileForm.fileCatalog, then the code itself; tag "A3" with no row in
                // either table gives "A3".
                if (treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
                {
                    CLMC = treeView.SelectedNode.Tag.ToString().Split('★')[1];
                }
                else
                {
                    // Doubling single quotes keeps a quote in the code from ending the SQL string
                    // literal.
                    string safeCLBM = CLBM.Replace("'", "''");
                    CLMC = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + safeCLBM + "'");
                    // Only an empty string moves on to the form table; the IsNullOrEmpty check
                    // below also catches a null result.
                    if (CLMC == "")
                    {
                        CLMC = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + safeCLBM + "'");
                    }
                    if (string.IsNullOrEmpty(CLMC))
                    {
                        CLMC = CLBM;
                    }
                }

                var folderWordRoot = TBContext.TemplateTmpPath;
                // The folder is created first because GetHTMLPath is given this folder as the root
                // for the page path.
                if (!Directory.Exists(folderWordRoot))
                {
                    Directory.CreateDirectory(folderWordRoot);
                }

                string filepath = GetHTMLPath(folderWordRoot, treeView.SelectedNode.Text.ToString(), CLBM, CLMC);

                TBContext.CopyTempCtyle();
                webBrowser.Url = new Uri(filepath);

                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
            }
        }
    }
}
