/*
 * Unpacks a chosen clarification or qualification clarification file into a new folder under a
 * directory the user picks. The file is split into a GUID-named scratch folder under FileTemp. For
 * section type 1 with a template code outside a fixed list, the economic node of EcoMain.xml is
 * saved as a bill file. The listed tender files and the body documents are then copied into the
 * target. IsUnderFolder checks source and target paths built from names in the file, and paths
 * outside are skipped or refused. The scratch folder is deleted and Explorer opens the result.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Export;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Export;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
namespace TorveRex.UI.MIREVEX
{
    [TBUIAttribute("M_ExpDYFile", true)]
    public class DYFileExp : LorroLin.ExpFile.DYFileExp //导出澄清文件
    {
        public override void RunModule(params object[] parameters)
        {
            OpenFileDialog LockFileDialog = new OpenFileDialog();
            LockFileDialog.Title = "选择答疑文件";
            // Both filter patterns use BasicDB.FileFilter with the suffix CF or CS; for example, a
            // FileFilter of "X" gives *XCF and *XCS.
            LockFileDialog.Filter = "答疑文件、资审澄清文件|*" + TBContext.BasicDB.FileFilter + "CF;*" + TBContext.BasicDB.FileFilter + "CS";
            if (LockFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FolderBrowserDialog FilePath = new FolderBrowserDialog();
            FilePath.Description = "请选择解开后招标文件存放目录";
            if (FilePath.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Each run gets its own scratch folder from a new GUID, so repeated runs do not mix
            // files.
            string path = System.Windows.Forms.Application.StartupPath + "\\FileTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(path);
            ZBFileInfo zBInfo = ZBFileInfo.CreateInstance(TBContext.Area, path);
            zBInfo.InitFormFile(LockFileDialog.FileName);
            zBInfo.SeparateZBFile();
            // The target name is the current time as HHmmss followed by the section name from the
            // file, for example "143005" plus the name. If the result resolves outside the chosen
            // folder, the scratch folder is removed and nothing is written.
            string strTargetPath = FilePath.SelectedPath + "\\" + DateTime.Now.ToString("HHmmss") + zBInfo.BiaoDuanMC;
            if (!IsUnderFolder(FilePath.SelectedPath, strTargetPath))
            {
                MsgBox.ShowWarning("答疑文件中的标段名称无效，无法解开！");
                Directory.Delete(path, true);
                return;
            }
            if (!Directory.Exists(strTargetPath))
            {
                Directory.CreateDirectory(strTargetPath);
            }
            if (zBInfo.BiaoDuanType == "1" && zBInfo.UseZBTempCode != "SZZBFB" && zBInfo.UseZBTempCode != "GCZB-JXFW" && zBInfo.UseZBTempCode != "GCZBGC" && zBInfo.UseZBTempCode != "HRGCZB" && zBInfo.UseZBTempCode != "GCZBWJ" && zBInfo.UseZBTempCode != "GCZB-PC" && zBInfo.UseZBTempCode != "GCLZB" && zBInfo.UseZBTempCode != "GCLZB")
            {
                // For the bill file extension, "jszb" becomes "xml" and a leading dot is added if
                // absent. ProjectType "7" overrides this with ".DLZB".
                string filefilter = TBContext.BasicDB.EconZBFileFilter;
                if (filefilter == "jszb")
                {
                    filefilter = "xml";
                }
                if (!filefilter.StartsWith("."))
                {
                    filefilter = "." + filefilter;
                }
                if (zBInfo.ProjectType.Equals("7"))
                {
                    filefilter = ".DLZB";
                }
                XmlDocument xmlDocNewNode = new XmlDocument();
                xmlDocNewNode.Load(path + "\\ZB\\EcoMain.xml");
                // The economic node is looked up under XiangMuInfo first and then as the root, and
                // its KBInfo child is removed before saving.
                XmlNode jjbNode = xmlDocNewNode.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (jjbNode == null)
                {
                    jjbNode = xmlDocNewNode.SelectSingleNode("/JingJiBiao");
                }
                if (jjbNode != null)
                {
                    XmlNode kbInfo = jjbNode.SelectSingleNode("KBInfo");
                    if (kbInfo != null)
                    {
                        jjbNode.RemoveChild(kbInfo);
                    }
                }
                // The document is emptied and rebuilt with only the economic node as root, when
                // that node was found.
                if (jjbNode != null)
                {
                    xmlDocNewNode.RemoveAll();
                    xmlDocNewNode.AppendChild(jjbNode);
                }
                xmlDocNewNode.Save(strTargetPath + "\\工程量清单" + filefilter);
                // The saved bill is compressed onto its own path when the node's Version is "4.0"
                // or the extension is DLZB. The null-conditional operators make a missing node or
                // attribute simply fail the version test.
                if (jjbNode?.Attributes["Version"]?.Value == "4.0" || filefilter.EndsWith("DLZB"))
                {
                    DelSole.DotZLibCompressor.DotZLib.Compress(strTargetPath + "\\工程量清单" + filefilter, strTargetPath + "\\工程量清单" + filefilter);
                }
            }
            foreach (DataRowView dv in zBInfo.GetZBFileTender())
            {
                string srcFile = path + "\\ZB\\" + dv["FileName"];
                // File names come from the unpacked file list, so entries resolving outside the
                // scratch ZB folder or the target folder are skipped.
                if (!IsUnderFolder(path + "\\ZB", srcFile))
                {
                    continue;
                }
                // This PDF is copied under the clarification body name, and every other listed
                // file keeps its own name.
                if (dv["FileName"].Equals("招标文件正文.pdf"))
                {
                    File.Copy(srcFile, strTargetPath + "\\答疑文件正文.pdf");
                }
                else
                {
                    string destFile = strTargetPath + "\\" + dv["FileName"];
                    if (!IsUnderFolder(strTargetPath, destFile))
                    {
                        continue;
                    }
                    File.Copy(srcFile, destFile);
                }
            }
            if (File.Exists(path + "\\ZB\\答疑文件正文.doc"))
            {
                File.Copy(path + "\\ZB\\答疑文件正文.doc", strTargetPath + "\\答疑文件正文.doc");
            }
            if (File.Exists(path + "\\ZB\\招标文件正文.doc"))
            {
                File.Copy(path + "\\ZB\\招标文件正文.doc", strTargetPath + "\\答疑文件正文.doc");
            }
            if (File.Exists(path + "\\ZB\\资审澄清文件正文.doc"))
            {
                File.Copy(path + "\\ZB\\资审澄清文件正文.doc", strTargetPath + "\\资审澄清文件正文.doc");
            }
            MsgBox.ShowInformation("答疑文件解开成功!\r\n请查看" + strTargetPath + "目录");
            // The scratch folder is removed only after the success message is dismissed, and then
            // Explorer is opened on the target.
            Directory.Delete(path, true);
            ComFunction.CallAppExRun("Explorer", strTargetPath);
        }

        private static bool IsUnderFolder(string baseDir, string fullPath)
        {
            // Both paths are normalised with GetFullPath and compared without regard to case.
            // Trimming and then adding one separator stops "C:\a" from matching "C:\ab\x", while
            // "C:\a\x" matches.
            string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            return Path.GetFullPath(fullPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
