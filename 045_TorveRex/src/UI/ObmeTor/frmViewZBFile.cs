/*
 * Shows the tender file selected in the tender file tree inside panContent. Each node's Tag holds
 * fields separated by ★: the file type, the file name, the tender version (ZBDYTimes) and an
 * optional PDF open type. The file type chooses the panel: project info, scoring method, a stored
 * tender file, a CAD URL or a CAD file stored in the database. A stored file is shown through
 * fileShowCtl, or through the download panel when it is an archive or of unknown type. The
 * previous viewer is closed and the panel cleared before each new selection is shown.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace TorveRex.UI.ObmeTor
{
    [TBUIAttribute("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {
        /// <summary>
        /// Builds the project info control and docks it to fill the panel cleared by the selection
        /// handler.
        /// </summary>
        protected void InitZBInfor_yg()
        {
            infor = new ZBInfor();
            infor.Dock = System.Windows.Forms.DockStyle.Fill;
            infor.Location = new System.Drawing.Point(0, 0);
            infor.Name = "infor";
            infor.TBContext = TBContext;
            this.panContent.Controls.Add(infor);
        }

        /// <summary>
        /// Same containment check as the bid summary dialog: the path must resolve under baseFolder
        /// plus a separator, compared without case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            string root = Path.GetFullPath(baseFolder + "\\");
            string full = Path.GetFullPath(filePath);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        protected override void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.tvZBFile.SelectedNode.Tag == null)
            {
                return;
            }
            // The open file is closed before its control is removed from the panel.
            if (fileShowCtl != null)
            {
                fileShowCtl.CloseFile();
            }
            this.panContent.Controls.Clear();
            string type = this.tvZBFile.SelectedNode.Tag.ToString();
            // A tag without ★ leaves the panel empty.
            if (!type.Contains("★"))
            {
                return;
            }
            string fileType = type.Split('★')[0];
            string FileName = type.Split('★')[1];
            // ZBDYTimes must be an integer; int.Parse below throws otherwise.
            string ZBDYTimes = type.Split('★')[2];
            string downLoadType = "";
            if (type.Split('★').Length >= 4)
            {
                downLoadType = type.Split('★')[3];
            }
            TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            string path;
            if (fileType.Equals("PBBF"))
            {
                // The scoring method file comes from its own lookup; every other type is fetched
                // by name for the given version.
                path = TBContext.ProjectFileInfo.GetPBZBFile(int.Parse(ZBDYTimes));
            }
            else
            {
                path = TBContext.ProjectFileInfo.GetFile(FileName, "-1", true, int.Parse(ZBDYTimes));
            }
            if (fileType == "ProjectInfor")
            {
                InitZBInfor_yg();
                return;
            }
            if (fileType == "PBBF")
            {
                InitPBBFPanel();
                pbbf.InitData(path);
                return;
            }

            if (fileType == "TbFiles")
            {

                #region 工程量清单.zip等特殊文件处理
                // The bill of quantities archive is fetched again with file type "102".
                if (path.EndsWith("工程量清单.zip"))
                {
                    path = TBContext.ProjectFileInfo.GetFile(FileName, "-1", "102", true, int.Parse(ZBDYTimes));
                }
                #endregion

                string extension = ComFunction.GetFileTypeByFileName(path);

                if (extension.Equals("4") || extension.Equals("7") || string.IsNullOrEmpty(extension))   //rar、zip等压缩文件提供下载
                {
                    InitDownLoadFile();
                    downLoadFile.downFilePath = path;
                    return;
                }
                // A node-specific open type overrides the PDF mode; otherwise the original mode is
                // restored so that one node's setting does not carry over to the next.
                if (!string.IsNullOrEmpty(downLoadType))
                {
                    BasicDB.Instance.PdfOpenType = downLoadType;
                }
                else
                {
                    BasicDB.Instance.PdfOpenType = BasicDB.Instance.OrgPdfOpenType;
                }

                // Nothing is shown until a certificate authentication mode has been chosen.
                if (TBContext.Instance.IsSelectedEntity == Bizlogic.global.BasicDB.CAModeSelected.None)
                {
                    MsgBoxA.ShowInformation("请先选择证书认证方式！");
                    return;
                }
                InitFileShowCtl(extension, "");
                fileShowCtl.ShowFile(path, true);
            }
            else if (fileType == "CADFileUrl")
            {
                // FileName holds a URL here; URLs containing UPLOADBIM_SHOW, in any case, open
                // with viewer type "8" and all others with "6".
                if (FileName.ToUpper().Contains("UPLOADBIM_SHOW"))
                {
                    InitFileShowCtl("8", FileName);
                }
                else
                {
                    InitFileShowCtl("6", FileName);
                }
            }
            else if(fileType == "CADFile")
            {
                // The name has its quotes doubled and the version is parsed as an integer before
                // both go into the SQL text.
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(
                @" select BinFile from CADFile where RealName='" + FileName.Replace("'", "''") + "' and ZBDYTimes=" + int.Parse(ZBDYTimes)
                );
                string newpath = "";
                // Without a matching row, nothing is shown.
                if (dv.Count != 0)
                {
                    byte[] value = dv[0]["BinFile"] as byte[];                    
                    newpath = TBContext.TemplatePath + "\\" + FileName;
                    // Stops silently when the file name would place the file outside the template
                    // folder.
                    if (!IsInsideFolder(TBContext.TemplatePath, newpath))
                    {
                        return;
                    }
                    // An existing file of the same name is reused only when its content matches.
                    if (!File.Exists(newpath) || !File.ReadAllBytes(newpath).SequenceEqual(value))
                    {
                        File.WriteAllBytes(newpath, value);
                    }
                    string extension = ComFunction.GetFileTypeByFileName(FileName);
                    InitFileShowCtl(extension, "");
                    fileShowCtl.ShowFile(newpath, true);
                }
            }
        }
    }
}
