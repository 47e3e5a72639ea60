/*
 * Unpacks a bid file or an answer file chosen by the user into a time-stamped folder inside a
 * directory the user picks. ExpZBORDYFile uses ZBFileInfo to separate the file into a GUID-named
 * temp folder, then copies the listed tender files and CAD drawings from its ZB subfolder. It also
 * writes the bill of quantities, with an extension that depends on region, project type and XML
 * flags. CombineInside maps each stored name onto a base folder and drops names that lead outside
 * it. The temp folder is deleted at the end, and Explorer opens on the result.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TalreNex.Controls;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using LorroLin;
using System.Data;
using LorroLin.ExpFile;
using TorveRex.Bizlogic;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("M_ExpZBFile", true)]
    public class ZBFileExp : LorroLin.ExpFile.ZBFileExp
    {
        /// <summary>
        /// FileType "ZB" opens bid or prequalification files and "DY" opens answer or clarification
        /// files; any other value leaves the filter unset.
        /// </summary>
        public override void ExpZBORDYFile(string FileType)
        {
            bool isConvert = true;
            OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
            openFileDialogEx.Title = "选择文件";
            if (FileType.Equals("ZB"))
            {
                // Patterns join the database FileFilter prefix with a suffix, so a prefix ".XX"
                // gives "*.XXZF;*.XXZS".
                openFileDialogEx.Filter = "招标文件、资格审查文件|*" + TBContext.BasicDB.FileFilter + "ZF;*" + TBContext.BasicDB.FileFilter + "ZS";

                // One more extension is allowed when area info exists for this key.
                if (BasicDB.Instance.SoftWameAreaInfo("DQWuXiJGGZ").Count > 0)
                {
                    openFileDialogEx.Filter += ";*.WXZS";
                }
            }
            else if (FileType.Equals("DY"))
            {
                openFileDialogEx.Filter = "答疑文件、资审澄清文件|*" + TBContext.BasicDB.FileFilter + "CF;*" + TBContext.BasicDB.FileFilter + "CS";
                if (BasicDB.Instance.SoftWameAreaInfo("DQWuXiJGGZ").Count > 0)
                {
                    openFileDialogEx.Filter += ";*.WXCS";
                }
            }
            // Cancelling either dialog returns before anything is written.
            if (openFileDialogEx.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择解开后文件存放目录";
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Each run separates into its own GUID folder under FileTemp.
            string path = Application.StartupPath + "\\FileTemp\\";
            path = path + Guid.NewGuid().ToString();
            Directory.CreateDirectory(path);
            ZBFileInfo zBFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, path);
            zBFileInfo.InitFormFile(openFileDialogEx.FileName);
            // After separation, the contents are read from a ZB subfolder of the temp path.
            zBFileInfo.SeparateZBFile();
            // The output folder name is the time as HHmmss followed by the section name, with
            // invalid filename characters replaced by "_". At 14:05:09, a section "A/B" gives
            // "140509A_B", and a null name gives just "140509".
            string path2 = folderBrowserDialog.SelectedPath + "\\" + System.DateTime.Now.ToString("HHmmss") + string.Join("_", (zBFileInfo.BiaoDuanMC ?? "").Split(Path.GetInvalidFileNameChars()));
            if (!Directory.Exists(path2))
            {
                Directory.CreateDirectory(path2);
            }
            // This region reads from path while the other branch reads from zBFileInfo.TmpPath.
            // Here the bill is written only when no ZBFile with TenderLx 99 exists.
            if (TBContext.DQInfo == "DQSuQianX")
            {
                if (zBFileInfo.BiaoDuanType == "1")
                {
                    var doc = new XmlDocument();
                    doc.Load(path + "\\ZB\\" + "PBZB.xml");
                    if (doc.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBFileTender/ZBFile" + "[@TenderLx='99']") == null)
                    {
                        string eleFilter = TBContext.BasicDB.EconZBFileFilter;
                        // The value "jszb" maps to "xml", and a dot is added when missing, so
                        // "xml" becomes ".xml".
                        if (eleFilter == "jszb")
                        {
                            eleFilter = "xml";
                        }
                        if (!eleFilter.StartsWith("."))
                        {
                            eleFilter = "." + eleFilter;
                        }
                        // For ProjectType "3", the bill is decoded from the FileBase64 attribute
                        // on EcoMain.xml's root. It gets ".jsslzb" when IsBaiShengSL is "true" in
                        // any case, and ".slzb" otherwise. Other project types copy EcoMain.xml as
                        // it is.
                        if (zBFileInfo.ProjectType == "3")
                        {
                            XmlDocument docTemp = new XmlDocument();
                            docTemp.Load(zBFileInfo.TmpPath + "\\ZB\\" + "PBZB.xml");
                            var slNode = docTemp.SelectSingleNode("/XiangMuInfo/BiaoShu" + "/ZBInfo" + "/ZBInfoMx[@BookMarkName='IsBaiShengSL']");
                            if (slNode != null && slNode.Attributes["MarkValue"].Value.ToLower() == "true")
                            {
                                eleFilter = ".jsslzb";
                            }
                            else
                            {
                                eleFilter = ".slzb";
                            }
                            XmlDocument doc3 = new XmlDocument();
                            doc3.Load(path + "\\ZB\\" + "EcoMain.xml");
                            byte[] ba = Convert.FromBase64String(((XmlElement)doc3.SelectSingleNode("/JingJiBiao")).GetAttribute("FileBase64"));
                            File.WriteAllBytes(path2 + "\\工程量清单" + eleFilter, ba);
                        }
                        else
                        {
                            File.Copy(path + "\\ZB\\" + "EcoMain.xml", path2 + "\\工程量清单" + eleFilter, true);
                        }
                    }
                }
                // Each tender file row is copied by its FileName; rows whose names resolve outside
                // the folder are skipped.
                foreach (DataRowView row in zBFileInfo.GetZBFileTender())
                {
                    string source = CombineInside(path + "\\ZB", Convert.ToString(row["FileName"]));
                    string target = CombineInside(path2, Convert.ToString(row["FileName"]));
                    if (source != null && target != null)
                    {
                        File.Copy(source, target, true);
                    }
                }
            }
            else
            {
                XmlDocument doc2 = new XmlDocument();
                doc2.Load(zBFileInfo.TmpPath + "\\ZB\\" + "EcoMain.xml");
                // The JingJiBiao node may sit under XiangMuInfo or be the document root.
                XmlNode node = doc2.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (node == null)
                {
                    node = doc2.SelectSingleNode("/JingJiBiao");
                }
                // A "zip" DataType means the node text is a Base64 zip, written out as 工程量清单.zip.
                // Clearing isConvert stops the raw XML copy below.
                if (node.Attributes["DataType"] != null && node.Attributes["DataType"].Value == "zip")
                {
                    byte[] buffer = Convert.FromBase64String(node.InnerText);
                    File.WriteAllBytes(path2 + "\\工程量清单.zip", buffer);
                    isConvert = false;
                }
                // Sets the extension for the raw XML copy: ".13jz" by default, ".jszbx" for
                // Version "2.0", and ".jsxjzb" for the other listed version.
                var ele = ".13jz";
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    if (element.GetAttribute("Version") == "2.0")
                    {
                        ele = ".jszbx";
                    }
                    else if (element.GetAttribute("Version") == "限价试点3.2")
                    {
                        ele = ".jsxjzb";
                    }
                }
                foreach (DataRowView row in zBFileInfo.GetZBFileTender())
                {
                    string source = CombineInside(zBFileInfo.TmpPath + "\\ZB", Convert.ToString(row["FileName"]));
                    string target = CombineInside(path2, Convert.ToString(row["FileName"]));
                    if (source != null && target != null)
                    {
                        File.Copy(source, target, true);
                    }
                    // A tender row that is already the zipped bill also turns off the raw copy.
                    if (row["RealName"].ToString() == "工程量清单" && row["FileName"].ToString() == "工程量清单.zip")
                    {
                        isConvert = false;
                    }
                }
                // Type "1" sections outside ProjectType "3" get EcoMain.xml copied raw while
                // isConvert holds. ProjectType "3" type "1" sections instead get the Base64 bill
                // decoded, whatever isConvert is.
                if (isConvert && zBFileInfo.BiaoDuanType == "1" && zBFileInfo.ProjectType != "3")
                {
                    File.Copy(zBFileInfo.TmpPath + "\\ZB\\" + "EcoMain.xml", path2 + "\\工程量清单" + ele);
                }
                else if (zBFileInfo.ProjectType == "3" && zBFileInfo.BiaoDuanType == "1")
                {
                    byte[] ba = Convert.FromBase64String(((XmlElement)node).GetAttribute("FileBase64"));
                    XmlDocument docTemp = new XmlDocument();
                    docTemp.Load(zBFileInfo.TmpPath + "\\ZB\\" + "PBZB.xml");
                    var slNode = docTemp.SelectSingleNode("/XiangMuInfo/BiaoShu" + "/ZBInfo" + "/ZBInfoMx[@BookMarkName='IsBaiShengSL']");
                    var yznkzNode = docTemp.SelectSingleNode("/XiangMuInfo/BiaoShu" + "/ZBInfo" + "/ZBInfoMx[@BookMarkName='Isyznkz']");
                    // Checks run in order: the 新版水利清单 marker first, then IsBaiShengSL "true" or
                    // the template code or the region, then Isyznkz "true", and ".slzb" otherwise.
                    // Because && binds tighter than ||, the template-code and region tests apply
                    // even when slNode is missing.
                    if (docTemp.SelectSingleNode("/XiangMuInfo/BiaoShu" + "/ZBInfo" + "/ZBInfoMx[@BookMarkName='新版水利清单']") != null)
                    {
                        File.WriteAllBytes(path2 + "\\工程量清单.jsslzb", ba);
                    }
                    else if (slNode != null && slNode.Attributes["MarkValue"].Value.ToLower().Equals("true") || zBFileInfo.UseZBTempCode == "HANTJSWFB" || TBContext.DQInfo == "DQSytaVik")
                    {
                        File.WriteAllBytes(path2 + "\\工程量清单.jsslzb", ba);
                    }
                    else if (yznkzNode != null && yznkzNode.Attributes["MarkValue"].Value.ToLower().Equals("true"))
                    {
                        File.WriteAllBytes(path2 + "\\工程量清单.yznkz", ba);
                    }
                    else
                    {
                        File.WriteAllBytes(path2 + "\\工程量清单.slzb", ba);
                    }
                }
            }
            // CAD drawings are read from the temp "ZB" folder (the TmpPath used above); missing
            // files are skipped.
            foreach (XmlNode item in zBFileInfo.GetZBFileCAD().ChildNodes)
            {
                // Each child of the CAD list holds entries whose CADTenderName names a file; only
                // files that exist are copied.
                foreach (XmlNode item2 in item.ChildNodes)
                {
                    string text = CombineInside(path + "\\ZB", item2.Attributes["CADTenderName"].Value);
                    string target = CombineInside(path2, item2.Attributes["CADTenderName"].Value);
                    if (text != null && target != null && File.Exists(text))
                    {
                        File.Copy(text, target, true);
                    }
                }
            }

            MsgBox.ShowInformation("文件解开成功!\r\n请查看" + path2 + "目录");
            // The recursive delete removes the separated temp files, while the exported copies in
            // path2 remain.
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
            ComFunction.CallAppExRun("Explorer", path2, true);
        }

        /// <summary>
        /// Resolves name inside baseDir and returns the full path, or null when the result lands
        /// outside. With baseDir "C:\out", "a.dwg" gives "C:\out\a.dwg", while "..\a.dwg" or a
        /// rooted path gives null. The trailing separator on root keeps "C:\out2\x" from matching,
        /// and the comparison ignores case.
        /// </summary>
        private static string CombineInside(string baseDir, string name)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, name ?? ""));
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full : null;
        }
    }
}
