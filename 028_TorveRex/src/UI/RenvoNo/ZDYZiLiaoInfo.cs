/*
 * Adapts the material info page for this build. ShowLoad hides the side panel and the message
 * panel for four template codes. The select button opens a material picker for the selected tree
 * node, then rebuilds and shows that node's HTML page. Each node's Tag holds the material code,
 * optionally followed by ★ and a file name.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System;
using TorveRex.UI.HyZhiLiao;
using System.Windows.Forms;
using System.IO;
using TorveRex.DoOperation;
using Alvorio.Data.LocalDatabase;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.UI.RenvoNo
{
    [TBUI("23", true)]
    public class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {
        public override void ShowLoad()
        {
            base.ShowLoad();
            // For these four template codes the tree docks to fill the space the hidden panels
            // leave.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KZGLGCWFN" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KZYTHSLSDJL" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KZYTHSLSDSG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KZFJSZSG2024")
            {
                panel3.Visible = false;
                treeView.Dock = DockStyle.Fill;

                panMsg.Visible = false;
            }

        }
        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return;
            }

            // Split on ★ always yields at least one part, so a Tag without ★ gives the whole Tag
            // as CLBM; "A5★Title" gives CLBM "A5".
            string CLBM = treeView.SelectedNode.Tag.ToString().Split('★')[0];
            var FileLX = TBContext.ProjectFileInfo.GetFileLX(SubNodeName, NodeFileCatalog, 0);
            // Nodes that have a file tag, or whose file type is "6", take an imported document and
            // have nothing to pick.
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetFileTagByFileLx(FileLX)) || FileLX == "6")
            {
                MsgBoxA.ShowWarning("此节点无需挑选材料，请直接通过【导入文档】按钮将编制好的文档进行导入！");
                return;
            }

            // The picker shows rows synced into QyXinYongList, so an empty table stops here with a
            // prompt to sync first.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                MsgBoxA.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }

            // Codes that do not start with "A" can only be picked when TableName is set; otherwise
            // the node is a form to fill in directly.
            if (string.IsNullOrEmpty(CLBM) || !CLBM.StartsWith("A"))
            {
                if (string.IsNullOrEmpty(TableName))
                {
                    MsgBoxA.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }

            }
            BaseForm frm = null;
            // The "mirror" check ignores case because the setting is lower-cased first; only
            // ZhiLiaoSelector also receives the node text as TagName.
            if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                frm = new ZhiLiaoSelector2();
                frm.TBContext = TBContext;
                ((ZhiLiaoSelector2)frm).CLBM = CLBM;
                ((ZhiLiaoSelector2)frm).TableName = this.TableName;
                ((ZhiLiaoSelector2)frm).tbwhere = tblwhere;
            }
            else
            {
                frm = new ZhiLiaoSelector();
                frm.TBContext = TBContext;
                ((ZhiLiaoSelector)frm).CLBM = CLBM;
                ((ZhiLiaoSelector)frm).TagName = treeView.SelectedNode.Text;
                ((ZhiLiaoSelector)frm).TableName = this.TableName;
                
                ((ZhiLiaoSelector)frm).tbwhere = tblwhere;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0");
                var FileName = "";
                // The display name is taken from the Tag's part after ★, else CLMC from NetZiLiao,
                // else fileCatalog from TBFileForm, else CLBM itself; a Tag of "A5" with no row in
                // either table gives "A5".
                if (treeView.SelectedNode.Tag.ToString().Split('★').Length>1)
                {
                    FileName = treeView.SelectedNode.Tag.ToString().Split('★')[1];
                }
                else
                    {
                    FileName = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + CLBM + "'");
                    if (FileName == "")
                    FileName = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + CLBM + "'");
                    if(string.IsNullOrEmpty(FileName))
                        FileName = CLBM;
                }
                String strTempPath = TBContext.TemplateTmpPath;
                if (!Directory.Exists(strTempPath))
                    Directory.CreateDirectory(strTempPath);
                var path = GetHTMLPath(strTempPath, treeView.SelectedNode.Text.ToString(), CLBM, FileName);
              
                // Styles are copied into place before the browser navigates to the generated page,
                // and the file is saved again once it is shown.
                TBContext.CopyTempCtyle();
                webBrowser.Url = new Uri(path);
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0");
                
            }
        }


    }
}
