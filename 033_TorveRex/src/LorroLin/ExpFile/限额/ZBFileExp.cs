/*
 * Lets the user pick a tender or clarification file and a target folder, then unpacks the file
 * into a fresh temporary folder. The parts found there are copied into a timestamped folder under
 * the section name. The business object parses the file and separates it into TmpPath\ZB, from
 * which the bill of quantities, tender files, main document and drawings are copied. File names
 * taken from the file pass through PathUnder so they cannot point outside their folders. At the
 * end the temporary folder is deleted and Explorer is opened on the result.
 */
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.IO;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;

using AlvorioWinLib.Common;

namespace LorroLin.ExpFile.限额
{
    [TBUIAttribute("M_ExpZBFile", true)]
    public class ZBFileExp : LorroLin.ExpFile.ZBFileExp
    {
        public override void ExpZBORDYFile(string FileType)
        {
            //开始:选择文件
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
            openDialog.Title = "选择文件";
            // Only "ZB" and "DY" set a filter; any other FileType leaves the dialog unfiltered.
            if (FileType.Equals("ZB"))
            {
                openDialog.Filter = "招标文件、资格审查文件|*" + TBContext.BasicDB.FileFilter + "ZF;" + "*" + TBContext.BasicDB.FileFilter + "ZS";
            }
            else if (FileType.Equals("DY"))
            {
                openDialog.Filter = "答疑文件、资审澄清文件|*" + TBContext.BasicDB.FileFilter + "CF;" + "*" + TBContext.BasicDB.FileFilter + "CS";
            }
            if (openDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            //开始:选择要存放文件的目录
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "请选择解开后文件存放目录";
            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            //开始:创建临时目录
            string TmpPath = Application.StartupPath + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            DirectoryOpi.Exists(TmpPath, true);

            //开始:分离文件
            ZBFileInfo ZBFile = ZBFileInfo.CreateInstance(TBContext.Area, TmpPath);
            ZBFile.InitFormFile(openDialog.FileName);
            ZBFile.SeparateZBFile();

            //开始:导出目录为 所选目录\标段名称\日期-时间（日期格式：年-月-日）
            string ExpFilePath = PathUnder(folderDialog.SelectedPath, ZBFile.BiaoDuanMC) + "\\" + System.DateTime.Now.ToString("yyyy-MM-dd") + "-" + System.DateTime.Now.ToString("HHmmss");
            DirectoryOpi.Exists(ExpFilePath, true);
            if (ZBFile.BiaoDuanType == "1")
            {
                // 导出工程量清单文件
                System.Xml.XmlDocument doc = new XmlDocument();
                doc.Load(TmpPath + "\\ZB\\PBZB.xml");
                // A ZBFile entry with TenderLx 99 in PBZB.xml skips the bill-of-quantities export
                // entirely.
                XmlNode QdbNoh = doc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile[@TenderLx='99']");

                if (QdbNoh == null)
                {
                    // The configured extension is normalised: "jszb" becomes ".xml", and "18ezb"
                    // becomes ".18ezb".
                    string Econfilter = TBContext.BasicDB.EconZBFileFilter;
                    if (Econfilter == "jszb")
                    { Econfilter = "xml"; }
                    if (!Econfilter.StartsWith("."))
                    {
                        Econfilter = "." + Econfilter;
                    }
                    System.Xml.XmlDocument EconDoc = new XmlDocument();
                    EconDoc.Load(TmpPath + "\\ZB\\EcoMain.xml");
                    if (ZBFile.ProjectType == "3")
                    {
                        //安装工程类 强制输出*.slzb文件
                        Econfilter = ".slzb";
                        // For ProjectType 3 the bill is not EcoMain.xml itself but the bytes
                        // Base64-encoded in the FileBase64 attribute of the JingJiBiao root. These
                        // are written with the .slzb extension whatever the configuration says.
                        byte[] newbytes = Convert.FromBase64String(((System.Xml.XmlElement)EconDoc.SelectSingleNode("/JingJiBiao")).GetAttribute("FileBase64"));
                        File.WriteAllBytes(ExpFilePath + "\\工程量清单" + Econfilter, newbytes);
                    }
                    else
                    {

                        XmlNode QdbNode = EconDoc.SelectSingleNode("/JingJiBiao");
                        // Nothing is written when the root is missing, has no children, or starts
                        // with a QdCS node.
                        if (QdbNode != null && QdbNode.ChildNodes.Count >= 1 && !QdbNode.FirstChild.Name.Equals("QdCS"))
                        {
                            // 根据配置文件判断是否需要压缩*-* 仅针对JSQX
                            if (Econfilter == ".18ezb")
                            {
                                DelSole.DotZLibCompressor.DotZLib.Compress(TmpPath + "\\ZB\\EcoMain.xml", ExpFilePath + "\\工程量清单" + Econfilter);
                            }
                            else
                            {
                                System.IO.File.Copy(TmpPath + "\\ZB\\EcoMain.xml", ExpFilePath + "\\工程量清单" + Econfilter, true);
                            }
                        }
                    }
                }
            }
            //复制标书文件
            foreach (DataRowView _item in ZBFile.GetZBFileTender())
            {
                string TenderFileName = Convert.ToString(_item["FileName"]);
                // Both ends go through PathUnder, so a FileName like "..\..\x" raises
                // InvalidDataException rather than reading or writing outside either folder.
                File.Copy(PathUnder(TmpPath + "\\ZB", TenderFileName), PathUnder(ExpFilePath, TenderFileName), true);
            }
            //复制招标文件
            if (File.Exists(TmpPath + "\\ZB\\招标文件正文.doc"))
            {
                File.Copy(TmpPath + "\\ZB\\招标文件正文.doc", ExpFilePath + "\\招标文件正文.doc", true);
            }

            //复制示意图
            foreach (XmlNode _item in ZBFile.GetZBFileCAD().ChildNodes)
            {
                foreach (XmlNode CADItem in _item.ChildNodes)
                {
                    string CADFile = PathUnder(TmpPath + "\\ZB", CADItem.Attributes["CADTenderName"].Value);
                    if (System.IO.File.Exists(CADFile))
                    {
                        File.Copy(CADFile, PathUnder(ExpFilePath, CADItem.Attributes["CADTenderName"].Value), true);
                    }

                }
            }
            MsgBox.ShowInformation("文件解开成功!\r\n请查看" + ExpFilePath + "目录");

            //删除临时目录
            if (Directory.Exists(TmpPath))
            {
                Directory.Delete(TmpPath, true);
            }
            ComFunction.CallAppExRun("Explorer", ExpFilePath);
        }

        /// <summary>
        /// Resolves name under basePath and rejects results outside it, for example "..\\x" from
        /// "C:\\a" becoming "C:\\x". The trailing separator on both sides stops "C:\\ab" matching
        /// base "C:\\a", and lets the base itself match.
        /// </summary>
        private static string PathUnder(string basePath, string name)
        {
            // Trimming and then adding one separator makes "C:\a" and "C:\a\" both give "C:\a\".
            string baseFull = Path.GetFullPath(basePath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(basePath + "\\" + name);
            // OrdinalIgnoreCase follows the case-insensitive way Windows compares paths.
            if (!(full + Path.DirectorySeparatorChar).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("文件名无效: " + name);
            }
            return full;
        }

    }

}
