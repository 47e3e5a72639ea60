using Alvorio.ZTB.QingBiao;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.GaoNengLiang;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Common;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.lorvenia
{
    /// <summary>
    /// 文件浏览表格的帮助类
    /// </summary>
    public class FileViewHelper : Helper.FileViewHelper
    {
        /// <summary>
        /// 改写生成投标文件
        /// </summary>
        protected override string GenTBFilePDF()
        {
            // These rows feed both the table of contents and the merge list. FileCatalog holds a
            // dotted outline number, and the loop only adds rows whose catalog has exactly one
            // dot, such as "3.1", which splits into two parts.
            DataView dvTbFile = tbFileInfo.GetTBFileTender();
            string fileName = "投标文件(预览).pdf";
            string pdfFilePath = TempPathAll + "\\" + fileName;
            // If a preview file already exists it is returned unchanged, so row changes are not
            // merged in while that file exists.
            if (File.Exists(pdfFilePath))
            {
                return pdfFilePath;
            }
            TBContext.Instance.FireDoProcess("生成投标文件目录中...", 20M);
            //生成目录
            string dirPDF = GenDirectoryPDFFile(dvTbFile);
            //文件合并
            string fileStr = "<files>";
            // The table of contents goes first, with id 0, only when GenDirectoryPDFFile produced
            // a file on disk.
            if (File.Exists(dirPDF))
            {
                fileStr += "<file id='" + 0 + "' " +
                   "bname='目录'>" + dirPDF + "</file>";
            }

            TBContext.Instance.FireDoProcess("准备生成投标文件内容...", 30M);
            ArrayList ary = new ArrayList();
            // showMG keeps the display name of the last entry added and also feeds the progress
            // text, so a row that adds nothing repeats the previous name in its progress message.
            string showMG = "";
            for (int i = 0; i < dvTbFile.Count; i++)
            {
                // First branch: a type 7 row with an empty TenderName at a one-dot catalog acts as
                // a group heading. Instead of the heading itself, every row under it whose
                // TenderName names a PDF is added.
                if (dvTbFile[i]["TBFileLx"].ToString() == "7" && dvTbFile[i]["TenderName"].ToString().Trim() == "" && (dvTbFile[i]["FileCatalog"].ToString().Split('.').Length == 2))
                {
                    string parFileName = dvTbFile[i]["FileName"].ToString();
                    // The filter runs on a copy, so dvTbFile and the outer index are not affected.
                    // The LIKE prefix match selects the heading and every catalog that begins with
                    // its number.
                    DataView dvindex = dvTbFile.ToTable().Copy().DefaultView;
                    dvindex.RowFilter = " TBFileLx=7 and FileCatalog like '" + dvTbFile[i]["FileCatalog"] + "%'";
                    foreach (DataRowView row in dvindex)
                    {
                        if (row["TenderName"].ToString().Contains(".pdf"))
                        {
                            string fileCatalog = row["FileCatalog"].ToString();
                            string parFileName1 = "";
                            foreach (DataRowView row1 in dvindex)
                            {
                                if (row1["FileCatalog"].ToString() == fileCatalog.Substring(0, fileCatalog.LastIndexOf('.')))
                                {
                                    parFileName1 = row1["FileName"].ToString();
                                    break;
                                }
                            }
                            string tender_path = TempPathAll + "\\BiaoShu\\" + row["TenderName"].ToString();
                            // The bookmark reads heading-parent-file. When no parent row was
                            // found, the parent part and its dash are dropped, and any "|"
                            // characters are removed from the file name.
                            showMG = parFileName + "-" + (parFileName1 != string.Empty ? parFileName1 + "-" : parFileName1) + row["FileName"].ToString().Replace("|", "");
                            fileStr += "<file id='" + i + "' " +
                           "bname='" + ComFunction.ReplaceZhunYiFileName(showMG) + "'>" + ComFunction.ReplaceZhunYiFileName(tender_path) + "</file>";

                        }
                    }
                }
                else if (dvTbFile[i]["TenderName"].ToString().Contains(".pdf") && dvTbFile[i]["FileCatalog"].ToString().Split('.').Length == 2)
                {
                    // Second branch: a one-dot row whose TenderName names a PDF is taken by that
                    // name from the BiaoShu folder under TempPathAll.
                    string tender_path = TempPathAll + "\\BiaoShu\\" + dvTbFile[i]["TenderName"].ToString();
                    showMG = ComFunction.ReplaceZhunYiFileName(dvTbFile[i]["FileName"].ToString());
                    fileStr += "<file id='" + i + "' " +
                    "bname='" + ComFunction.ReplaceZhunYiFileName(showMG) + "'>" + ComFunction.ReplaceZhunYiFileName(tender_path) + "</file>";
                    ary.Add(dvTbFile[i]["FileName"].ToString());
                }
                else if (dvTbFile[i]["FileType"].ToString() == "0" || dvTbFile[i]["FileType"].ToString() == "1") //生成或上传的文件
                {
                    // Third branch: rows with FileType 0 or 1 are expected as FileName plus ".pdf"
                    // directly in TempPathAll, again only at one-dot catalogs. Any other row adds
                    // nothing to the list.
                    if (dvTbFile[i]["FileCatalog"].ToString().Split('.').Length == 2)
                    {
                        string tender_path = TempPathAll + "\\" + dvTbFile[i]["FileName"].ToString() + ".pdf";
                        showMG = ComFunction.ReplaceZhunYiFileName(dvTbFile[i]["FileName"].ToString());
                        fileStr += "<file id='" + i + "' " +
                        "bname='" + ComFunction.ReplaceZhunYiFileName(showMG) + "'>" + ComFunction.ReplaceZhunYiFileName(tender_path) + "</file>";
                        ary.Add(dvTbFile[i]["FileName"].ToString());
                    }
                }
                // 50 / dvTbFile.Count is worked out in integers before the decimal multiply, e.g.
                // with 4 rows the step is 12, so row 3 reports 30 + 36 = 66.
                TBContext.Instance.FireDoProcess(showMG + "生成中...", 30M + 50 / dvTbFile.Count * i);
            }
            fileStr += "</files>";

            TBContext.Instance.FireDoProcess("投标文件合成中，请耐心等待...", 80M);
            string message;
            // PdfOpenType "156" goes straight to MergePdfFilesOverloadXML. Otherwise a
            // mixed-signature set uses MergePDF with true, and only then are the IsXSPDF, IsDJPDF
            // and IsH5PDF checks tried, in that order, before plain MergePDF.
            if (BasicDB.Instance.PdfOpenType == "156")
            {
                message = MergePdfFiles.MergePdfFilesOverloadXML(pdfFilePath, fileStr, false);
            }
            else
            {
                if (MixedSignature(dvTbFile))
                {
                    message = MergePdfFiles.MergePDF(pdfFilePath, fileStr, true);
                }
                else if (MergePdfFiles.IsXSPDF(BasicDB.Instance.PdfOpenType))
                {
                    message = MergePdfFiles.MergePDFWidhQZandLog(pdfFilePath, fileStr, false);
                }
                else if (MergePdfFiles.IsDJPDF(BasicDB.Instance.PdfOpenType))
                {
                    message = MergePdfFiles.MergePDFWidhQZ4DJ(pdfFilePath, fileStr, false);
                }
                else if (MergePdfFiles.IsH5PDF(BasicDB.Instance.PdfOpenType))
                {
                    message = MergePdfFiles.MergePdfFilesOverloadXML(pdfFilePath, fileStr, false);
                }
                else
                {
                    message = MergePdfFiles.MergePDF(pdfFilePath, fileStr, false);
                }
            }
            // A non-empty message from the merge routine means failure: it is shown in the GZ012
            // tip dialog, and an empty string is returned in place of the path.
            if (!string.IsNullOrEmpty(message))
            {
                new MsgTips("GZ012",new Dictionary<string, string>() { { "Message", message }, { "_solutionTitle", "解决方法：" } }).ShowDialog();
                return string.Empty;
            }
            return pdfFilePath;

        }
        /// <summary>
        /// 导出招标文件或答疑文件
        /// </summary>
        /// <param name="fileName"></param>
        public override void ExpZBOrDYFile(string fileName)
        {
            // Cancelling the dialog returns before any temp folder exists, so nothing is left to
            // clean up.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择解开后招标文件存放目录";
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string expPath = folderBrowserDialog.SelectedPath;
            // A new GUID folder under FileViewTemp keeps each unpack apart from others.
            string temppath = TBContext.Instance.GetApplicationStartupPath() + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(temppath);
            // SeparateZBFile writes the package parts under temppath\ZB, and every XML read and
            // file copy below relies on that folder.
            @global.ZBFileInfo zbfileInfo = ZBFileInfo.CreateInstance(BasicDB.Instance.SoftWareArea, temppath);
            zbfileInfo.InitFormFile(fileName);
            zbfileInfo.SeparateZBFile();

            // The output folder is named with the current time as HHmmss, a dash and the project
            // name passed through ReplaceAndSubFileName with 50, e.g. "142305-" plus the name. The
            // folder is handed to DirectoryOpi.Exists with true before anything is written there.
            string fileDir = Path.Combine(expPath, DateTime.Now.ToString("HHmmss") + "-" + ComFunction.ReplaceAndSubFileName(zbfileInfo.XiangMuMC, 50));
            DirectoryOpi.Exists(fileDir, true);
           
            // The bill of quantities is exported only for BiaoDuanType "1" and only when PBZB.xml
            // has no ZBFile with TenderLx 99. The braced block after this if runs for every
            // BiaoDuanType.
            if (zbfileInfo.BiaoDuanType == "1")
            {
                // The extension falls back to "xml" when EconZBFileFilter is null and gets a
                // leading dot, so "xml" becomes ".xml". Only the last fallback copy below uses it.
                string strEconFilter = BasicDB.Instance.EconZBFileFilter ?? "xml";
                if (!strEconFilter.StartsWith("."))
                {
                    strEconFilter = "." + strEconFilter;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(temppath + "\\ZB\\PBZB.xml");
                XmlNode xmlNode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile[@TenderLx='99']");
                if (xmlNode == null)
                {
                    // For ProjectType "3", both ZBInfoMx markers are read from PBZB.xml before
                    // xmldoc is loaded again with EcoMain.xml, because Load replaces the
                    // document's content.
                    if (zbfileInfo.ProjectType == "3")
                    {
                        XmlNode xmlFeileMS1 = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='IsBaiShengSL']");
                        XmlNode xmlIsyznkz = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='Isyznkz']");
                        xmldoc.Load(temppath + "\\ZB\\EcoMain.xml");
                        // In EcoMain.xml, JingJiBiao may sit under XiangMuInfo or be the root, so
                        // both paths are tried.
                        xmlNode = xmldoc.SelectSingleNode("XiangMuInfo/JingJiBiao");
                        if (xmlNode == null)
                        {
                            xmlNode = xmldoc.SelectSingleNode("JingJiBiao");
                        }
                        // The FileBase64 attribute carries the whole bill file; when it is empty,
                        // nothing is written for this project type.
                        string strJJDataText = ((XmlElement)xmlNode).GetAttribute("FileBase64");
                        if (!string.IsNullOrEmpty(strJJDataText))
                        {
                            byte[] buffer = Convert.FromBase64String(strJJDataText);
                            // An IsBaiShengSL marker or template code HANTJSWFB gives .jsslzb. An
                            // Isyznkz marker whose MarkValue is "true" in any letter case gives
                            // .yznkz, and anything else gives .slzb.
                            if (xmlFeileMS1 != null || zbfileInfo.UseZBTempCode == "HANTJSWFB")
                            {
                                File.WriteAllBytes(fileDir + "\\工程量清单.jsslzb", buffer);
                            }
                            else if (xmlIsyznkz != null && (xmlIsyznkz.Attributes["MarkValue"].Value.ToLower().Equals("true")))
                            {
                                File.WriteAllBytes(fileDir + "\\工程量清单.yznkz", buffer);
                            }
                            else
                            {
                                File.WriteAllBytes(fileDir + "\\工程量清单.slzb", buffer);
                            }
                        }
                    }
                    else
                    {
                        xmldoc.Load(temppath + "\\ZB\\EcoMain.xml");
                        xmlNode = xmldoc.SelectSingleNode("XiangMuInfo/JingJiBiao");
                        if (xmlNode == null)
                        {
                            xmlNode = xmldoc.SelectSingleNode("JingJiBiao");
                        }
                        // Each known Version value maps to its own extension. The element is
                        // imported into a new document, so the saved file has JingJiBiao as its
                        // root, without the XiangMuInfo wrapper.
                        if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "限价试点3.2")
                        {
                            XmlDocument docNew = new XmlDocument();
                            XmlNode xmln1 = docNew.ImportNode(xmlNode, true);
                            docNew.AppendChild(xmln1);
                            docNew.Save(fileDir + "\\工程量清单.jsxjzb");
                        }
                        else if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "全费用1.0")
                        {
                            XmlDocument docNew = new XmlDocument();
                            XmlNode xmln1 = docNew.ImportNode(xmlNode, true);
                            docNew.AppendChild(xmln1);
                            docNew.Save(fileDir + "\\工程量清单.qfyjz");
                        }
                        else if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "泰州3.2")
                        {
                            XmlDocument docNew = new XmlDocument();
                            XmlNode xmln1 = docNew.ImportNode(xmlNode, true);
                            docNew.AppendChild(xmln1);
                            docNew.Save(fileDir + "\\工程量清单.13tzzb");
                        }
                        else if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "泰州4.0")
                        {
                            XmlDocument docNew = new XmlDocument();
                            XmlNode xmln1 = docNew.ImportNode(xmlNode, true);
                            docNew.AppendChild(xmln1);
                            docNew.Save(fileDir + "\\工程量清单.24tzzb");
                        }
                        else if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "4.0")
                        {
                            XmlDocument docNew = new XmlDocument();
                            XmlNode xmln1 = docNew.ImportNode(xmlNode, true);
                            docNew.AppendChild(xmln1);
                            docNew.Save(fileDir + "\\工程量清单.24jz");
                        }
                        else if (xmlNode.Attributes["DataType"] != null)
                        {
                            // With no known Version, a DataType of "zip" means the element text is
                            // a Base64 archive, written out as 工程量清单.zip. Any other DataType
                            // writes nothing.
                            if (xmlNode.Attributes["DataType"].Value == "zip")
                            {
                                byte[] buffer = Convert.FromBase64String(xmlNode.InnerText);
                                File.WriteAllBytes(fileDir + "\\工程量清单.zip", buffer);
                            }
                        }
                        else
                        {
                            // As a last resort, EcoMain.xml is read as a DataSet. It is copied
                            // under the configured extension unless its JingJiBiao table is
                            // missing or has QdCS as its only column.
                            System.Data.DataSet dscs = new System.Data.DataSet();
                            dscs.ReadXml(temppath + "\\ZB\\EcoMain.xml");
                            if (dscs.Tables["JingJiBiao"] != null)
                            {
                                if (!(dscs.Tables["JingJiBiao"] != null && dscs.Tables["JingJiBiao"].Columns.Count == 1 && dscs.Tables["JingJiBiao"].Columns.Contains("QdCS")))
                                {
                                    File.Copy(temppath + "\\ZB\\EcoMain.xml", fileDir + "\\工程量清单" + strEconFilter);
                                }
                            }
                        }

                    }
                }
            }
            {
                // Every row of the tender view is copied from the ZB folder under its stored name.
                // PathInFolder rejects names that resolve outside either folder, and File.Copy
                // without overwrite throws if a target already exists.
                DataView view = zbfileInfo.GetZBFileTender();
                foreach (DataRowView view2 in view)
                {
                    File.Copy(PathInFolder(temppath + @"\ZB", view2["FileName"].ToString()), PathInFolder(fileDir, view2["FileName"].ToString()));
                }

                // The main body document is copied on its own when present, overwriting any file
                // of the same name.
                if (System.IO.File.Exists(temppath + "\\ZB\\招标文件正文.doc"))
                {
                    System.IO.File.Copy(temppath + "\\ZB\\招标文件正文.doc", fileDir + "\\招标文件正文.doc", true);
                }
            }
            // The temp folder is removed after the message, and Explorer opens the output folder.
            MsgBox.ShowInformation("文件解开成功!\r\n请查看" + fileDir + "目录");
            Directory.Delete(temppath, true);
            System.Diagnostics.Process.Start("Explorer", fileDir);
        }
        /// <summary>
        /// Unpacks a control-price package much like ExpZBOrDYFile, but through SeparateBDFile. It
        /// handles two layouts, chosen by whether BD\bd.xml exists.
        /// </summary>
        public override void ExpBDFile(string fileName)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择解开后招标文件存放目录";
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string expPath = folderBrowserDialog.SelectedPath;
            string temppath = TBContext.Instance.GetApplicationStartupPath() + @"\FileViewTemp\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(temppath);
            @global.ZBFileInfo zbfileInfo = ZBFileInfo.CreateInstance(BasicDB.Instance.SoftWareArea, temppath);
            zbfileInfo.InitFormFile(fileName);
            zbfileInfo.SeparateBDFile();


            string fileDir = Path.Combine(expPath, DateTime.Now.ToString("HHmmss") + "-" + ComFunction.ReplaceAndSubFileName(zbfileInfo.XiangMuMC, 50));
            DirectoryOpi.Exists(fileDir, true);

            // EconBDFileFilter is preferred, and EconTBFileFilter is used when it is null or
            // empty; a leading dot is added as above.
            string strEconFilter = String.IsNullOrEmpty(BasicDB.Instance.EconBDFileFilter) ? BasicDB.Instance.EconTBFileFilter : BasicDB.Instance.EconBDFileFilter;
            if (!strEconFilter.StartsWith("."))
            {
                strEconFilter = "." + strEconFilter;
            }
            if (File.Exists(temppath + "\\BD\\bd.xml"))
            {
                // From here on, temppath points at the BD subfolder, so every later path,
                // including the folder deleted at the end, is relative to BD.
                temppath += "\\BD";
                DataView dv = zbfileInfo.GetBDFileTender(temppath + @"\bd.xml");
                foreach (DataRowView view in dv)
                {
                    // Each listed file is copied from BD\BiaoShu, with PathInFolder keeping both
                    // ends inside their folders.
                    File.Copy(PathInFolder(temppath + "\\BiaoShu", view["FileName"].ToString()), PathInFolder(fileDir, view["FileName"].ToString()));
                }
                // The filter is set on the same view only after the copy loop, so every row has
                // already been copied.
                dv.RowFilter = "TenderLx='99'";
                if (dv.Count == 0)//解开内没有标底文件时，解开经济标文件
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(temppath + @"\JingJibiao\Echo.xml");
                    XmlNode xmlNode = doc.SelectSingleNode("JingJiBiao");
                    // The root's Version replaces the extension for the copied Echo.xml; a missing
                    // or unknown Version keeps the configured one, and the copy overwrites.
                    if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "全费用1.0")
                    {
                        strEconFilter = ".qfyjk";
                    }
                    else if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "泰州3.2")
                    {
                        strEconFilter = ".13tzkzj";
                    }
                    else if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "泰州4.0")
                    {
                        strEconFilter = ".24tzkzj";
                    }
                    else if (xmlNode.Attributes["Version"] != null && xmlNode.Attributes["Version"].Value == "4.0")
                    {
                        strEconFilter = ".24jk";
                    }                    
                    File.Copy(temppath + @"\JingJibiao\Echo.xml", fileDir + @"\标底文件" + strEconFilter, true);
                }
            }
            else
            {
                // In the second layout, bd.xml is read from the temp root itself.
                DataView dv = zbfileInfo.GetBDFileTender(temppath + @"\bd.xml");
                dv.RowFilter = "TenderLx='99'";
                // bd.xml is exported as 标底文件.xml only when no row has TenderLx 99. The filter is
                // then cleared, so every row is unpacked.
                if (dv.Count == 0)
                {
                    File.Copy(temppath + @"\bd.xml", fileDir + @"\标底文件.xml", true);
                }
                dv.RowFilter = "";
                foreach (DataRowView view in dv)
                {
                    // Each row's BinFile bytes are written under its FileName inside the temp
                    // folder. ZipFile.UnZipFile then extracts that archive into the output folder.
                    byte[] buffer = view["BinFile"] as byte[];
                    string fileName1 = view["FileName"].ToString().Replace(".pdf",".zip");
                    string zipName = PathInFolder(temppath, view["FileName"].ToString());
                    File.WriteAllBytes(zipName, buffer);
                    new ZipFile().UnZipFile(zipName, fileDir, "");
                }
            }
            // The temp folder is removed after the message, and Explorer opens the output folder.
            MsgBox.ShowInformation("控制价文件解开成功!\r\n请查看" + fileDir + "目录");
            Directory.Delete(temppath, true);
            System.Diagnostics.Process.Start("Explorer", fileDir);
        }

        /// <summary>
        /// Resolves name against folder and returns the full path. It throws IOException when the
        /// result is not inside folder, so names like "..\x" or a rooted path are refused.
        /// </summary>
        private static string PathInFolder(string folder, string name)
        {
            // The trailing separator keeps a sibling folder from passing the check, e.g.
            // "C:\ZB2\a" does not start with "C:\ZB\". The comparison ignores case, as Windows
            // paths do.
            string baseDir = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(folder, name));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("文件名无效：" + name);
            }
            return fullPath;
        }
    }
}
