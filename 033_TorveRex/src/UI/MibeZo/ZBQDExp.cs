/*
 * Exports the project's list file to a folder the user picks. RunModule first looks for a stored
 * type-911 file from the latest ZBDYTimes round and copies it under its recorded name. Only when
 * that file is absent does it load the XML, and then, depending on the root and the project type,
 * it writes Base64 content, compresses the XML or copies it. Each branch that writes a file itself
 * asks before overwriting a file of the same name and uses a GUID-prefixed name if the user
 * declines. It then reports the path and selects the file in Explorer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;

namespace TorveRex.UI.MibeZo
{
    [TBUIAttribute("M_ExpQD", true)]
    public class ZBQDExp : LorroLin.ExpFile.ZBQDExp
    {
        public override void RunModule(params object[] parameters)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.Description = "请选择您要导出清单文件的位置：";
            if (fb.ShowDialog() != DialogResult.OK)
                return;
            string newfile = "";
            // The highest ZBDYTimes picks one round, and that round is used by the path lookup,
            // the file-name query and the XML lookup.
            int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            string filename = "";
            string file = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out filename, times);
            if (Bizlogic.Common.FileOpi.Exists(file))
            {
                filename = TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911 and ZBDYTimes=" + times.ToString());
                newfile = fb.SelectedPath + "\\" + filename;
                if (Bizlogic.Common.FileOpi.Exists(newfile))
                {
                    // If the user accepts, the path stays the same and File.Copy overwrites the
                    // existing file; if the user declines, a new GUID is put in front of the name
                    // so both files remain.
                    if(!MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                        newfile = fb.SelectedPath + "\\" + Guid.NewGuid().ToString() + filename;
                }
                File.Copy(file, newfile, true);
            }
            else
            {
                file = TBContext.ProjectFileInfo.GetFile("工程量清单.xml", "-1", true, times);
                if (!Bizlogic.Common.FileOpi.Exists(file))
                {
                    MsgBox.ShowWarning("清单文件不存在");
                    return;
                }
                // The name is the project name, then the literal name, then the EconZBFileFilter
                // extension without its dot; project "P" with filter ".18ezb" gives
                // "P工程量清单.18ezb".
                filename = "工程量清单." + TBContext.BasicDB.EconZBFileFilter.TrimStart('.');
                filename = TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + filename;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(file);
                XmlNode root = xmlDoc.SelectSingleNode("/JingJiBiao");
                // This fallback and the next one return right after InsertQDZBFile, so the success
                // message and the Explorer call at the end are skipped.
                if (root == null)
                {
                    InsertQDZBFile();//清单文件为单子部分组成，暂不支持，用新格式代替
                    return;
                }
                if(root.ChildNodes.Count<1|| root.FirstChild.Name.Equals("QdCS"))
                {
                    InsertQDZBFile();//清单文件为单子部分组成，暂不支持，用新格式代替
                    return;
                }

                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    filename = filename.Replace("13jz", "slzb");
                    newfile = fb.SelectedPath + "\\" + filename;
                    // The content comes from the root's FileBase64 attribute, not from the XML;
                    // content that is not valid Base64 throws before anything is written.
                    byte[] array = Convert.FromBase64String(((XmlElement)root).GetAttribute("FileBase64"));
                    if (File.Exists(fb.SelectedPath + "\\" + filename))
                    {
                        if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                        {
                            File.WriteAllBytes(fb.SelectedPath + "\\" + filename, array);
                        }
                        else
                        {
                            newfile = fb.SelectedPath + "\\" + Guid.NewGuid().ToString() + filename;
                            File.WriteAllBytes(newfile, array);
                        }
                    }
                    else
                    {
                        File.WriteAllBytes(fb.SelectedPath + "\\" + filename, array);
                    }
                }
                else
                {
                    newfile = fb.SelectedPath + "\\" + filename;
                    if (Bizlogic.Common.FileOpi.Exists(newfile))
                    {
                        if (!MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                            newfile = fb.SelectedPath + "\\" + Guid.NewGuid().ToString() + filename;
                    }
                    // Only names containing ".18ezb" are compressed with DotZLib; any other name
                    // gets a plain copy with overwrite.
                    if (filename.Contains(".18ezb"))
                        DelSole.DotZLibCompressor.DotZLib.Compress(file, newfile);
                    else
                        File.Copy(file, newfile, true);
                }
            }
            // newfile holds whichever path was written; the "/select," argument makes Explorer
            // open the folder with that file highlighted.
            MsgBox.ShowInformation("清单文件导出成功，保存在：" + newfile);
            ComFunction.CallAppExRun("Explorer", "/select," + newfile);     
        }
    }
}
