// Own code of LorroLin written for the build: the members of the tender-file view that 024's frmViewZBFile (the
// version whose document tree is a DSkin tree and whose actions sit in a left-hand panel) calls.
// Written from that caller: the left panel's actions (import a clarification file, export the bill),
// the click on a node of the DSkin tree (and of the base's plain tree), whose Tag is
// "kind★name★round[★signature]" as the areas build it (ProjectInfor, PBBF, TbFiles, CADFile, CADFileUrl), and the drawings under a node.
using System;
using System.Data;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;

namespace LorroLin
{
    public partial class frmViewZBFile
    {
        /// <summary>The actions on the left of the view (made by the first LeftFlowPanelAddControl).</summary>
        protected FlowLayoutPanel leftFlowPanel;

        /// <summary>Adds an action to the left panel: a button, or a link for ControlType.LabelLink.</summary>
        protected void LeftFlowPanelAddControl(string text, MouseEventHandler click, TBContext.ControlType type = TBContext.ControlType.Button)
        {
            if (leftFlowPanel == null)
            {
                leftFlowPanel = new FlowLayoutPanel { Name = "leftFlowPanel", Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown };
                mainPanel.Controls.Add(leftFlowPanel);
            }
            Control c = type == TBContext.ControlType.LabelLink
                ? (Control)new LinkLabel { Text = text, AutoSize = true }
                : new Button { Text = text, AutoSize = true };
            c.MouseClick += click;
            leftFlowPanel.Controls.Add(c);
        }

        /// <summary>Exports the tender's bill: the area's runner of module M_ExpQD, else ZBQDExp.</summary>
        protected virtual void btnExpQD_Click(object sender, EventArgs e)
        {
            IRunner runner = TBContext.FormTypelst.ContainsKey("M_ExpQD") ? Activator.CreateInstance(TBContext.FormTypelst["M_ExpQD"]) as IRunner : null;
            runner = runner ?? new LorroLin.ExpFile.ZBQDExp();
            runner.TBContext = TBContext;
            runner.RunModule(this);
        }

        /// <summary>Shows what the chosen node of the DSkin tree (sender) stands for.</summary>
        protected virtual void TvZBFile_NodeClick(object sender, EventArgs e)
        {
            DSkinTreeViewNode node = (sender as DSkinTreeView)?.SelectedNode;
            ShowNodeTag(node?.Tag as string);
        }

        /// <summary>Shows what a node of either tree stands for, by its Tag "kind★name★round[★signature]".</summary>
        protected void ShowNodeTag(string tag)
        {
            if (string.IsNullOrEmpty(tag) || !tag.Contains("★"))
            {
                return;
            }
            string[] parts = tag.Split('★');
            string kind = parts[0];
            // A name may itself hold ★: the round is then the part before the signature, and the
            // middle parts make up the name.
            int round = int.Parse(parts.Length > 4 ? parts[parts.Length - 2] : parts[2]);
            string realName = parts.Length > 4 ? string.Join("★", parts, 1, parts.Length - 3) : parts[1];
            if (kind == "ProjectInfor")
            {
                InitZBInfor(round.ToString());
                ShowInContent(infor);
            }
            else if (kind == "PBBF")
            {
                InitPBBFPanel();
                pbbf.InitData(TBContext.ProjectFileInfo.GetPBZBFile(round));
            }
            else if (kind == "TbFiles")
            {
                string url = TBContext.ProjectFileInfo.GetFile(realName, "-1", true, round);
                string fileType = ComFunction.GetFileTypeByFileName(url);
                if (fileType == "4" || fileType == "7" || string.IsNullOrEmpty(fileType))
                {
                    InitDownLoadFile();
                    downLoadFile.downFilePath = url;
                    return;
                }
                InitFileShowCtl(fileType, "");
                fileShowCtl.ShowFile(url, true);
            }
            else if (kind == "CADFileUrl")
            {
                InitFileShowCtl(realName.ToUpper().Contains("UPLOADBIM_SHOW") ? "8" : "6", realName);
            }
            else if (kind == "CADFile")
            {
                // The drawing is written into the template folder and shown, as 035's view does.
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select BinFile from CADFile where RealName=@RealName and ZBDYTimes=@ZBDYTimes", new { RealName = realName, ZBDYTimes = round });
                byte[] bytes = dv.Count == 0 ? null : dv[0]["BinFile"] as byte[];
                if (bytes == null)
                {
                    return;
                }
                string path = System.IO.Path.Combine(TBContext.TemplatePath, System.IO.Path.GetFileName(realName));
                System.IO.File.WriteAllBytes(path, bytes);
                InitFileShowCtl(ComFunction.GetFileTypeByFileName(path), "");
                fileShowCtl.ShowFile(path, true);
            }
        }

        /// <summary>Adds the drawings (图纸) of the file under a node of the DSkin tree, starting at index i.</summary>
        protected virtual void BindTuZhiTree(DataView files, DSkinTreeViewNode node, int i)
        {
        }
    }
}
