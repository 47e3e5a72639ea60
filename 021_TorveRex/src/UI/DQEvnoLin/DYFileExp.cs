/*
 * Unpacks a clarification file or qualification clarification file, chosen by the user, into a new
 * folder under a folder they pick. ZBFileInfo separates the file into a temporary folder under
 * FileTemp, and the tender files listed by GetZBFileTender are copied out. For BiaoDuanType 1
 * without a TenderLx 99 file, the economic bid is also written out as a bill of quantities file.
 * The temporary folder is then deleted and Explorer opens the result.
 */
namespace TorveRex.UI.DQEvnoLin
{
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.@global;
    using LorroLin;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Registered as M_ExpDYFile. RunModule ignores its parameters and does nothing if either
    /// dialog is cancelled.
    /// </summary>
    [TBUIAttribute("M_ExpDYFile", true)]
    public class DYFileExp : LorroLin.ExpFile.DYFileExp
    {
        public override void RunModule(params object[] parameters)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "选择答疑文件";
            // The filter accepts the basic database's FileFilter extension followed by CF or CS.
            dialog.Filter = "答疑文件、资审澄清文件|*" + base.TBContext.BasicDB.FileFilter + "CF;*" + base.TBContext.BasicDB.FileFilter + "CS";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FolderBrowserDialog dialog2 = new FolderBrowserDialog();
                dialog2.Description = "请选择解开后招标文件存放目录";
                if (dialog2.ShowDialog() == DialogResult.OK)
                {
                    // A GUID names the work folder so that runs never share it; the folder is
                    // deleted after the copy.
                    string path = Application.StartupPath + @"\FileTemp\" + Guid.NewGuid().ToString();
                    System.IO.Directory.CreateDirectory(path);
                    ZBFileInfo zBInfo = ZBFileInfo.CreateInstance(base.TBContext.Area, path);
                    zBInfo.InitFormFile(dialog.FileName);
                    zBInfo.SeparateZBFile();
                    // The output folder name is the current time as HHmmss followed by the file
                    // name part of BiaoDuanMC, such as 143005 plus that name.
                    string sPath = dialog2.SelectedPath + @"\" + DateTime.Now.ToString("HHmmss") + System.IO.Path.GetFileName(zBInfo.BiaoDuanMC);
                    if (!System.IO.Directory.Exists(sPath))
                    {
                        System.IO.Directory.CreateDirectory(sPath);
                    }
                    if (zBInfo.BiaoDuanType == "1")
                    {
                        XmlDocument document = new XmlDocument();
                        document.Load(path + @"\ZB\PBZB.xml");
                        // A list file is built from EcoMain.xml only when PBZB.xml lists no ZBFile
                        // with TenderLx 99.
                        if (document.SelectSingleNode("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile[@TenderLx='99']") == null)
                        {
                            string str3 = base.TBContext.BasicDB.EconZBFileFilter;
                            if (str3 == "jszb")
                            {
                                str3 = "xml";
                            }
                            if (!str3.StartsWith("."))
                            {
                                str3 = "." + str3;
                            }
                            byte[] buffer = System.IO.File.ReadAllBytes(path + @"\ZB\EcoMain.xml");
                            MemoryStream stream = new MemoryStream(buffer);
                            XmlDocument document2 = new XmlDocument();
                            document2.Load(stream);
                            // The JingJiBiao element is taken either from under XiangMuInfo or as
                            // the root, and it becomes the only content of the document.
                            XmlNode node = document2.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                            if (node == null)
                            {
                                node = document2.SelectSingleNode("/JingJiBiao");
                            }
                            document2.RemoveAll();
                            document2.AppendChild(node);
                            int num2 = 0;
                            // Counts the 单项工程 children, falling back to 单位工程. A non-zero count
                            // renames the root to 标段 and, with standard version 3.2.2 or 3.2.1,
                            // selects the QTF extension instead of WQTF.
                            num2 = node.SelectNodes("单项工程").Count;
                            if (num2 == 0)
                            {
                                num2 = node.SelectNodes("单位工程").Count;
                            }
                            stream = new MemoryStream();
                            if (num2 != 0)
                            {
                                // The rename is a text replace over the whole XML, so every
                                // occurrence of JingJiBiao changes, not only the element name.
                                document2.InnerXml = document2.InnerXml.Replace("JingJiBiao", "标段");
                            }
                            document2.Save(stream);
                            stream.Position = 0L;
                            buffer = new byte[stream.Length];
                            stream.Read(buffer, 0, buffer.Length);
                            // The same bytes are also kept as 清单.xml in the template folder.
                            System.IO.File.WriteAllBytes(base.TBContext.GetTemplatePath() + @"\清单.xml", buffer);
                            string str4 = node.Attributes["标准版本号"].Value;
                            if (((num2 != 0) && ((str4 == "3.2.2") || (str4 == "3.2.1"))))
                            {
                                str3 = "QTF";
                                if (!str3.StartsWith("."))
                                {
                                    str3 = "." + str3;
                                }
                                System.IO.File.WriteAllBytes(sPath + @"\工程量清单" + str3, buffer);
                            }
                            else
                            {
                                str3 = "WQTF";
                                if (!str3.StartsWith("."))
                                {
                                    str3 = "." + str3;
                                }
                                System.IO.File.WriteAllBytes(sPath + @"\工程量清单" + str3, buffer);
                            }
                        }
                    }
                    foreach (DataRowView view in zBInfo.GetZBFileTender())
                    {
                        string tenderName = view["FileName"]?.ToString();
                        string sourceFile = System.IO.Path.GetFullPath(path + @"\ZB\" + tenderName);
                        string targetFile = System.IO.Path.GetFullPath(sPath + @"\" + tenderName);
                        // A name whose full path falls outside the extraction folder or the output
                        // folder, such as one containing ..\, is skipped rather than copied.
                        if (!IsInFolder(path + @"\ZB", sourceFile) || !IsInFolder(sPath, targetFile))
                        {
                            continue;
                        }
                        // Files that already exist in the output folder are overwritten.
                        System.IO.File.Copy(sourceFile, targetFile, true);
                    }
                    AlvorioWinLib.Common.MsgBox.ShowInformation("答疑文件解开成功!\r\n请查看" + sPath + "目录");
                    System.IO.Directory.Delete(path, true);
                    ComFunction.CallAppExRun("Explorer", sPath);
                }
            }
        }

        private static bool IsInFolder(string folder, string fullPath)
        {
            // Appending the separator makes C:\out match C:\out\a.doc but not C:\output\a.doc; the
            // comparison ignores case.
            string root = System.IO.Path.GetFullPath(folder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
