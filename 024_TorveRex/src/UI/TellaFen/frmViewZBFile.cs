/*
 * Fills the tender-file viewer. It adds left-panel actions first, then builds one root node for
 * each tender round, from the highest ZBDYTimes down to 0. Each root holds a basic-info node, an
 * optional evaluation-method node, the stored files of that round and any design drawings. Node
 * Tags join a kind, file details and the round number with "★". After the tree is built, the
 * selection handler is attached and the first leaf is selected. In bill-template open mode, the
 * mode is reset and Q&A import starts at once.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using LorroLin;

namespace TorveRex.UI.TellaFen
{
    [TBUIAttribute("-104", true)]
    public partial class frmViewZBFile : LorroLin.frmViewZBFile
    {
        public override void ShowLoad()
        {
            if (!TBContext.BasicDB.HideImportDY)
            {
                LeftFlowPanelAddControl("导入答疑文件", new MouseEventHandler(btnImportDY_Click), TBContext.ControlType.Button);
            }
            if (TBContext.CanExpQD && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
            {
                // The export entry is a Button when the Q&A import button is hidden, and a
                // LabelLink when it is shown.
                LeftFlowPanelAddControl("导出工程量清单", new MouseEventHandler(btnExpQD_Click), TBContext.BasicDB.HideImportDY ? TBContext.ControlType.Button : TBContext.ControlType.LabelLink);
            }

            tvZBFile.Nodes.Clear();
            int ZBTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // Any file of type 107 in round 0 makes that round's root read "答疑文件" instead of the
            // tender or qualification-file title.
            int da = TBContext.ProjectFileInfo.ExecuteToInt(@"SELECT count(*) from tbfiles where filetype=107 and zbdytimes=0");
            //ZBTimes为0的会为招标文件DYtimes，依次递减
            for (int i = ZBTimes; i >= 0; i--)
            {
                string text;
                if (i == 0)
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        text = ResourceCulture.GetString("资格审查文件");
                    }
                    else
                    {
                        text = ResourceCulture.GetString("招标文件");
                    }
                    if (da > 0)
                    {
                        text = ResourceCulture.GetString("答疑文件");
                    }
                }
                else
                {
                    text = "答疑文件（第" + i + "次）";
                }
                DSkinTreeViewNode node3 = new DSkinTreeViewNode
                {
                    Text = text,
                    Tag = i,
                    Template = typeof(FileTreeNodeTemplate)
                };
                DSkinTreeViewNode node5 = new DSkinTreeViewNode
                {
                    Template = typeof(FileTreeNodeTemplate)
                };
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                {
                    node5.Text = ResourceCulture.GetString("项目基本信息");
                }
                else
                {
                    node5.Text = ResourceCulture.GetString("招标基本信息");
                }

                // The middle field is left empty, so round 1 gives the tag "ProjectInfor★★1".
                node5.Tag = "ProjectInfor★★" + i;
                node3.Nodes.Add(node5);
                if (BasicDB.Instance.IsShowPBBF != "1")
                {
                    DSkinTreeViewNode node6 = new DSkinTreeViewNode
                    {
                        Template = typeof(FileTreeNodeTemplate)
                    };
                    node6.Text = ResourceCulture.GetString("评标办法");
                    node6.Tag = "PBBF★PBZB.xml★" + i;
                    node3.Nodes.Add(node6);
                }
                foreach (DataRowView drv in TBContext.ProjectFileInfo.GetZBFileForm(i))
                {
                    DSkinTreeViewNode node7 = new DSkinTreeViewNode
                    {
                        Template = typeof(FileTreeNodeTemplate)
                    };
                    string FileName = drv["FileName"].ToString();
                    // XML files appear only when FileLX is "3"; every other XML file is left out
                    // of the tree.
                    if (FileName.ToLower().EndsWith(".xml") && drv["FileLX"].ToString() != "3")
                    {
                        continue;
                    }
                    string filetype = drv["FileType"].ToString();
                    // For the two named templates, file types 1001 to 1003 are hidden.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HLJSLZHSHY" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HLJFJSLGLZHSHY")
                    {
                        if (filetype == "1001" || filetype == "1002" || filetype == "1003")
                        {
                            continue;
                        }
                    }
                    if (FileName.Contains("."))
                    {
                        // Only the last extension is removed, so "a.b.pdf" is shown as "a.b".
                        FileName = FileName.Substring(0, FileName.LastIndexOf("."));
                    }
                    node7.Text = FileName;
                    // The tag format is "TbFiles★RealName★round★SignatureType".
                    node7.Tag = "TbFiles★" + drv["RealName"].ToString() + "★" + i + "★" + drv["SignatureType"].ToString();
                    node3.Nodes.Add(node7);
                }
                DataView zBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("select * from CADFile");
                // The drawing folder is added only when the round has rows at NodeDepth 2. The
                // filter is cleared before BindTuZhiTree, so the binder gets every CADFile row
                // along with the round number.
                zBFileForm.RowFilter = "NodeDepth=2 and ZBDYTimes='" + i + "'";
                if (zBFileForm.Count > 0)
                {
                    DSkinTreeViewNode node8 = new DSkinTreeViewNode
                    {
                        Template = typeof(FileTreeNodeTemplate),
                        Text = "设计图纸"
                    };
                    zBFileForm.RowFilter = "";
                    node3.Nodes.Add(node8);
                    BindTuZhiTree(zBFileForm, node8, i);
                }
                tvZBFile.Nodes.Add(node3);
            }
            tvZBFile.ExpandAll();
            // The handler is attached after the tree is built, and the initial selection below is
            // made with it already in place.
            tvZBFile.SelectedNodeChanged += new EventHandler(TvZBFile_NodeClick);

            // Each root gets its basic-info node first, so this selects the basic-info node of the
            // newest round.
            if (tvZBFile.Nodes[0] != null && tvZBFile.Nodes[0].Nodes[0] != null)
            {
                tvZBFile.SelectedNode = tvZBFile.Nodes[0].Nodes[0];
            }
            InitCultureUI(this);
            //如果是清单模板打开 则打开是直接打开答疑文件
            if (TBContext.OpenModel == TBContext.OCType.QingDanOpenModel)
            {
                // The mode is switched back before the import, so later loads do not repeat the
                // automatic Q&A import.
                TBContext.OpenModel = TBContext.OCType.ZhaoBiaoOpenmodel;
                btnImportDY_Click(null, null);
            }
        }
    }
}
