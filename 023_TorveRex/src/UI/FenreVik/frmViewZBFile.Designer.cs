using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;
namespace TorveRex.UI.FenreVik
{
    partial class frmViewZBFile
    {
        /// <summary>
        /// Load
        /// </summary>
        public override void ShowLoad()
        {
            if (!TBContext.CanExpQD || TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                toolbtnExpQD.Visible = false;
                this.toolStripSeparator1.Visible = false;
                this.linkImportDY.Location = new Point(linkImportDY.Location.X - 96, linkImportDY.Location.Y);
            }
            this.toolbtnExpQD.Visible = false;
            tvZBFile.Nodes.Clear();
            int iMaxZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

            //判断是否是根据答疑文件创建的项目
            bool isCreate = TBContext.ProjectFileInfo.ExecuteToInt("SELECT count(*) from tbfiles where filetype=107 and zbdytimes=0") > 0;
            //生成招标文件树形
            for (int i = iMaxZBDYTimes; i >= 0; i--)
            {
                string RootName = "";
                if (i == 0)
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                        RootName = "资格审查文件";
                    else
                        RootName = "招标文件";
                    if (isCreate)
                        RootName = "答疑文件";
                }
                else
                {
                    RootName = "答疑文件（第" + i.ToString() + "次）";
                }
                //添加节点
                TreeNode rootNode = tvZBFile.Nodes.Add(RootName);
                rootNode.ImageIndex = 0;
                rootNode.Tag = i;

                TreeNode bannerNode = new TreeNode();
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    bannerNode.Text = "项目基本信息";
                else
                    bannerNode.Text = "招标基本信息";
                bannerNode.Tag = "ProjectInfor★★" + i;
                bannerNode.ImageIndex = 1;
                bannerNode.SelectedImageIndex = 1;
                rootNode.Nodes.Add(bannerNode);


                if (BasicDB.Instance.IsShowPBBF != "1")
                {
                    TreeNode pbbfNode = new TreeNode();
                    pbbfNode.Text = "评标办法";
                    pbbfNode.ImageIndex = 1;
                    pbbfNode.SelectedImageIndex = 1;
                    pbbfNode.Tag = "PBBF★PBZB.xml★" + i;
                    rootNode.Nodes.Add(pbbfNode);
                }

                foreach (DataRowView dr in TBContext.ProjectFileInfo.GetZBFileForm(i))
                {
                    TreeNode fileNode = new TreeNode();

                    string sFileName = dr["FileName"].ToString();
                    if (sFileName.ToLower().EndsWith(".xml")) continue;
                    if (sFileName.Contains("."))
                        sFileName = sFileName.Substring(0, sFileName.LastIndexOf("."));
                    fileNode.Text = sFileName;
                    fileNode.Tag = "TbFiles★" + dr["RealName"].ToString() + "★" + i;
                    fileNode.ImageIndex = 1;
                    fileNode.SelectedImageIndex = 1;
                    rootNode.Nodes.Add(fileNode);

                }

                System.Data.DataView tuzhidv = TBContext.ProjectFileInfo.ExecuteDataView("select * from CADFile");
                tuzhidv.RowFilter = "NodeDepth=2 and ZBDYTimes='" + i + "'";
                if (tuzhidv.Count > 0)
                {
                    TreeNode nodeZBFileTuzhi = rootNode.Nodes.Add("设计图纸");
                    nodeZBFileTuzhi.ImageIndex = 1;
                    nodeZBFileTuzhi.SelectedImageIndex = 1;
                    tuzhidv.RowFilter = "";
                    BindTuZhiTree(tuzhidv, nodeZBFileTuzhi, i);
                }
            }

            tvZBFile.ExpandAll();
            tvZBFile.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            tvZBFile.SelectedNode = tvZBFile.Nodes[0].Nodes[0];

            if (BasicDB.Instance.T_SHOW_QUrl == "1")
            {
                linkImportDY.Visible = false;
            }


            if (TBContext.OpenModel == TBContext.OCType.否)
                return;

            TBContext.OpenModel = TBContext.OCType.否;
            toolbtnImportDY_Click(null, null);

        }
    }
}
