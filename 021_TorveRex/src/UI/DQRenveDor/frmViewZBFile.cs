/*
 * Fills the file tree of the tender viewer with one root per ZBDYTimes, from the highest down to
 * 0. Each root holds a basic-info node, that round's tender file forms and, when present, its
 * design drawings. Node tags carry ★-separated fields that the AfterSelect handler receives. Once
 * built, the tree selects the first child of the newest round and, if the context was opened to
 * unpack a clarification file, starts that import.
 */
namespace TorveRex.UI.DQRenveDor
{
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.@global;
    using TorveRex.Bizlogic.Common;
    using LorroLin;
    using System;
    using System.Data;
    using System.Windows.Forms;

    [TBUIAttribute("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {
        public override void ShowLoad()
        {
            // The list export button and its separator are hidden when the context does not allow
            // list export, and always for qualification pre-review projects.
            if (!base.TBContext.CanExpQD)
            {
                this.toolbtnExpQD.Visible = false;
                this.toolStripSeparator2.Visible = false;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                this.toolbtnExpQD.Visible = false;
                this.toolStripSeparator2.Visible = false;
                this.toolStripSeparator1.Visible = false;
            }
            this.tvZBFile.Nodes.Clear();
            int all = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // A type 107 file in round 0 relabels round 0 as a clarification file instead of the
            // tender or qualification file.
            bool bDYF = base.TBContext.ProjectFileInfo.ExecuteToInt("SELECT count(*) from tbfiles where filetype=107 and zbdytimes=0") > 0;
            for (int i = all; i >= 0; i--)
            {
                string text = "";
                if (i == 0)
                {
                    if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        text = ResourceCulture.GetString("资格审查文件");
                    }
                    else
                    {
                        text = ResourceCulture.GetString("招标文件");
                    }
                    if (bDYF)
                    {
                        text = ResourceCulture.GetString("答疑文件");
                    }
                }
                else
                {
                    // Later rounds are labelled by number, so round 2 shows 答疑文件（第2次）.
                    text = "答疑文件（第" + i.ToString() + "次）";
                }
                TreeNode node = this.tvZBFile.Nodes.Add(text);
                node.ImageIndex = 0;
                node.Tag = i;
                TreeNode treeNode = new TreeNode();
                if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                {
                    treeNode.Text = ResourceCulture.GetString("项目基本信息");
                }
                else
                {
                    treeNode.Text = ResourceCulture.GetString("招标基本信息");
                }
                // Tag ProjectInfor★★ plus the round number, such as ProjectInfor★★2, with an empty
                // middle field.
                treeNode.Tag = "ProjectInfor★★" + i.ToString();
                treeNode.ImageIndex = 1;
                treeNode.SelectedImageIndex = 1;
                node.Nodes.Add(treeNode);
                foreach (DataRowView view in base.TBContext.ProjectFileInfo.GetZBFileForm(i))
                {
                    if (!view["FileType"].ToString().Equals("911"))
                    {
                        TreeNode node3 = new TreeNode();
                        string text2 = view["FileName"].ToString();
                        // A name ending in .xml is listed only when FileLX is 3, while other names
                        // are always listed; form type 911 is never shown.
                        if (!text2.ToLower().EndsWith(".xml") || !(view["FileLX"].ToString() != "3"))
                        {
                            if (text2.Contains("."))
                            {
                                text2 = text2.Substring(0, text2.LastIndexOf("."));
                            }
                            string str2 = view["Realname"].ToString();
                            if (str2.Contains("."))
                            {
                                str2 = str2.Substring(0, str2.LastIndexOf("."));
                            }
                            // Replacing the whole string with str2 means the node shows RealName
                            // without its extension, not FileName.
                            text2 = text2.Replace(text2, str2);
                            node3.Text = text2;
                            // Tag fields: TbFiles, RealName with its extension, round number and
                            // SignatureType.
                            node3.Tag = "TbFiles★" + view["RealName"].ToString() + "★" + i.ToString() + "★" + view["SignatureType"].ToString();
                            node3.ImageIndex = 1;
                            node3.SelectedImageIndex = 1;
                            node.Nodes.Add(node3);
                        }
                    }
                }
                DataView obj2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from CADFile");
                // Drawings are looked for at depth 2 of this round. The filter is then cleared, so
                // BindTuZhiTree gets every CADFile row together with the round number.
                obj2.RowFilter = "NodeDepth=2 and ZBDYTimes='" + i.ToString() + "'";
                if (obj2.Count > 0)
                {
                    TreeNode node4 = node.Nodes.Add("设计图纸");
                    node4.ImageIndex = 1;
                    node4.SelectedImageIndex = 1;
                    obj2.RowFilter = "";
                    base.BindTuZhiTree(obj2, node4, i);
                }
            }
            this.tvZBFile.ExpandAll();
            // The handler is attached before the selection is set, so selecting the first child
            // fires AfterSelect and shows the newest round's basic info.
            this.tvZBFile.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            this.tvZBFile.SelectedNode = this.tvZBFile.Nodes[0].Nodes[0];
            if ((TorveRex.Bizlogic.@global.BasicDB.Instance.T_SHOW_QUrl == "1") || ResourceCulture.GetDefaultLanguageType().Equals(ResourceCulture.LanguageType.English))
            {
                this.linkImportDY.Visible = false;
            }
            base.InitCultureUI(this);
            // OpenModel is reset to 查看 before the import runs, so the import starts only on this
            // load.
            if (base.TBContext.OpenModel == TBContext.OCType.答疑文件解压)
            {
                base.TBContext.OpenModel = TBContext.OCType.查看;
                this.toolbtnImportDY_Click(null, null);
            }
        }
    }
}
