/*
 * Shows the item picked in the file tree by reading the node's tag, which holds a kind, a stored
 * name and a times number separated by a star. The handler looks up the file through the project
 * file info and places the matching viewer in panContent. Any open viewer is closed and the panel
 * cleared before the tag is parsed. CAD entries stored as bytes are first written under the
 * template path, and IsInsideFolder checks that location before the write.
 */
using LorroLin;

namespace TorveRex.UI.IxroRio
{
    [TorveRex.Bizlogic.TBUIAttribute("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {
        protected override void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Untagged nodes return before anything is cleared, so the previous content stays
            // visible.
            if (tvZBFile.SelectedNode.Tag == null)
            {
                return;
            }

            if (fileShowCtl != null)
            {
                fileShowCtl.CloseFile();
            }
            panContent.Controls.Clear(); 
            string tag = tvZBFile.SelectedNode.Tag.ToString();
            // A tag without a star leaves the panel empty, since it was already cleared.
            if (!tag.Contains("★"))
            {
                return;
            }

            // For example, "PBBF★a.xml★2" gives type "PBBF", realName "a.xml" and zbdyTimes "2". A
            // tag with fewer than three fields throws here, and a non-numeric third field makes
            // int.Parse throw.
            string type = tag.Split('★')[0];
            string realName= tag.Split('★')[1];
            string zbdyTimes= tag.Split('★')[2];
            TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

            string fileUrl = this.TBContext.ProjectFileInfo.GetFile(realName, "-1", true, int.Parse(zbdyTimes));

            if (type == "ProjectInfor")
            {
                InitZBInfor();
            }
            else if (type == "PBBF")
            {
                InitPBBFPanel();
                this.pbbf.InitData(fileUrl);
            }
            else if (type == "TbFiles")
            {
                // Names ending in this zip suffix are fetched again through the GetFile overload
                // that takes the extra "102" argument.
                if (fileUrl.EndsWith("工程量清单.zip"))
                {
                    fileUrl = this.TBContext.ProjectFileInfo.GetFile(realName,"-1", "102", true, int.Parse(zbdyTimes));
                }

                string fileType = TorveRex.Bizlogic.ComFunction.GetFileTypeByFileName(fileUrl);
                // File types "4" and "7" are not displayed; a download control is given the path
                // and the handler returns.
                if (fileType.Equals("4") || fileType.Equals("7"))
                {
                    this.InitDownLoadFile();
                    downLoadFile.downFilePath = fileUrl;
                    return;
                }

                InitFileShowCtl(fileType, "");
                fileShowCtl.ShowFile(fileUrl, true);
            }
            else if (type == "CADFile")
            {
                //标段段落下的附属cad图
                System.Data.DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView(" select BinFile from CADFile where RealName='" + realName.Replace("'", "''") + "' and ZBDYTimes=" + int.Parse(zbdyTimes));
                string fileUrl1 = "";
                // When no row matches, nothing is shown.
                if (dv.Count != 0)
                {
                    byte[] buffer = dv[0]["BinFile"] as byte[];
                    fileUrl1 = TBContext.TemplatePath + "\\" + realName;
                    // realName comes from the tag, so the joined path can point outside
                    // TemplatePath through ".." or a rooted name; such paths are rejected before
                    // any write.
                    if (!IsInsideFolder(TBContext.TemplatePath, fileUrl1))
                    {
                        return;
                    }
                    // An existing file with the same name is reused only when its content matches
                    // the stored bytes.
                    if (!System.IO.File.Exists(fileUrl1) || !System.Linq.Enumerable.SequenceEqual(System.IO.File.ReadAllBytes(fileUrl1), buffer))
                    {
                        System.IO.File.WriteAllBytes(fileUrl1, buffer);
                    }
                    string fileType = TorveRex.Bizlogic.ComFunction.GetFileTypeByFileName(realName);
                    InitFileShowCtl(fileType, "");
                    fileShowCtl.ShowFile(fileUrl1, true);
                }
            }
            else if(type== "CADFileUrl")
            {
                // The match ignores case because of ToUpper. realName is passed to the viewer
                // instead of a resolved file.
                if (realName.ToUpper().Contains("UPLOADBIM_SHOW"))
                {
                    InitFileShowCtl("8", realName);
                }
                else
                {
                    InitFileShowCtl("6", realName);
                }
            }
        }

 
        private static bool IsInsideFolder(string folder, string path)
        {
            // Adding a separator before normalising gives the same base with or without a trailing
            // slash. It also stops a sibling such as "C:\tplx\a" from matching "C:\tpl".
            string baseDir = System.IO.Path.GetFullPath(folder + "\\");
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += System.IO.Path.DirectorySeparatorChar;
            }
            string fullPath = System.IO.Path.GetFullPath(path);
            // The length test rejects the folder itself. The prefix test ignores case, so base
            // "C:\tpl\" accepts "c:\TPL\a.dwg".
            return fullPath.Length > baseDir.Length
                && fullPath.StartsWith(baseDir, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 加载项目基本信息文档
        /// </summary>
        protected void InitZBInfor()
        {
            // A new info view is created on each call and shares the form's TBContext.
            infor = new ZBInfor();
            infor.Dock = System.Windows.Forms.DockStyle.Fill;
            infor.Location = new System.Drawing.Point(0, 0);
            infor.Name = "infor";
            infor.TBContext= TBContext;
            this.panContent.Controls.Add(infor);
        }
    }
}
