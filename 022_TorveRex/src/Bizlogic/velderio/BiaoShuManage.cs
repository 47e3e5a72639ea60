/*
 * Builds a bid package. CreatXMLFilesV30 resets a set of working folders under TempPath and
 * assembles a TB.xml document describing the project, the price, each bid file and summary
 * entries. It then validates the document and zips the folders' files to xmlPath. Along the way,
 * getPreViwPDF merges a contents page from GenDirectoryPDFFile with each row's PDF into one
 * preview, and CreatXMLElt_PreviewPDF copies that preview into the BiaoShu folder and describes it
 * with a TBFiles node. One catalog-ordered DataView of tbfileform rows drives the contents page,
 * the merged preview and the file nodes, and genType decides which rows and which economic data
 * take part.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using ZtbClient;

using Alvorio.ZTB.QingBiao;
using NorvoBex;
using AlvorioWinLib.Common;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.velderio
{
    /// <summary>
    /// Extends the inherited bid builder. genType, TempPath, CreateAttrib, CreatXMLElt and the
    /// other helpers used below are not declared in this class, so their behaviour comes from the
    /// base type.
    /// </summary>
    public class BiaoShuManage : TorveRex.Bizlogic.@global.BiaoShuManage
    {
        /// <summary>
        /// Adds no state of its own; the context goes straight to the base constructor.
        /// </summary>
        public BiaoShuManage(TorveRex.Bizlogic.@global.TBContext TBContext)
            : base(TBContext)
        {            
        }
        
        /// <summary>
        /// 创建PDF预览文件节点
        /// </summary>
        protected XmlElement CreatXMLElt_PreviewPDF(XmlDocument MainXML, string pdfPath, String strFileLx, String strDisPlayType, String nFileCatalog, string BiaoShuPath="")
        {
            // oldpdf ends up as the path of the copy inside BiaoShuPath. binFilePath is never
            // assigned again, so BinFile is always written as an empty attribute.
            String oldpdf = "";
            String binFilePath = "";
            string ehash = "";
            string strRoot = "TBFiles";
            // The FileName attribute and the copy's name both come from the sanitized stem. The
            // copy always gets a .pdf extension, whatever the source extension was.
            string strFileName = Path.GetFileNameWithoutExtension(pdfPath);
            string sName = ComFunction.ReplaceFileName(strFileName) + ".pdf";
            // GetAvailableFileName picks the target path. TenderName below records
            // Path.GetFileName of whatever path it returns, so the node names the file that is
            // actually zipped.
            oldpdf =FileOpi.GetAvailableFileName(BiaoShuPath + "\\" + sName);

            // File.Copy without the overwrite flag throws if the chosen target already exists. The
            // copy lands in BiaoShuPath, which the caller empties first and whose files it adds to
            // the zip.
            System.IO.File.Copy(pdfPath, oldpdf);
            // The hash is taken from the source PDF rather than the copy; both hold the same bytes
            // right after the copy.
            ehash = FileOpi.HashFile(pdfPath);

            XmlElement TBFiles = MainXML.CreateElement(strRoot);
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "Xh", "1"));
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "FileName", ComFunction.ReplaceFileName(strFileName)));
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "TBFileLx", strFileLx));
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "FileType", "1"));

            TBFiles.Attributes.Append(CreateAttrib(MainXML, "FileCatalog", nFileCatalog));
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "FileSignature", " "));
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "PbSignatureKey", " "));
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "BinFile", binFilePath));
            // Ehash and TenderName are written only when a target folder is given. With the
            // default empty BiaoShuPath, the node carries neither attribute, though the copy above
            // still runs.
            if (!string.IsNullOrEmpty(BiaoShuPath))
            {
                TBFiles.Attributes.Append(CreateAttrib(MainXML, "Ehash",ehash));
                TBFiles.Attributes.Append(CreateAttrib(MainXML, "TenderName",Path.GetFileName(oldpdf)));
            }
            TBFiles.Attributes.Append(CreateAttrib(MainXML, "SignatureType", ""));
            return TBFiles;
        }

        /// <summary>
        /// 生成文档目录页
        /// </summary>
        public virtual string GenDirectoryPDFFile(DataView dv)
        {
            // Builds an HTML contents page, writes it to a temp file and converts it to PDF. The
            // returned path is empty when the conversion reports an error.
            StringBuilder tableHTML = new StringBuilder();
            tableHTML.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
            tableHTML.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            tableHTML.Append("<head id=\"ctl00_Head1\">\r\n");
            tableHTML.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
            tableHTML.Append("    <link type=\"text/css\" href=\"form.css\" rel=\"stylesheet\" media=\"screen\" />\r\n");
            tableHTML.Append("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" media=\"screen\"/>\r\n");
            tableHTML.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
            tableHTML.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");

            tableHTML.Append("</head>\r\n");
            tableHTML.Append("<body>\r\n");
            tableHTML.Append("<p> &nbsp;</p>\r\n");
            tableHTML.Append("<p> &nbsp;</p>\r\n");
            tableHTML.Append("<p> &nbsp;</p>\r\n");
            tableHTML.Append("<p style =\"text-align: center; font-family: '黑体'; font-size: 22pt;\"> 目录</p>\r\n");
            // Every entry uses the same left-aligned paragraph style, indented 160px; only the
            // text differs between entries.
            string formbody = "<p style =\"text-align: left;margin-left: 160px;FONT-SIZE: 16pt;\">";
            string newpage = "<p class=\"newPage\"></p>";
            // pageRow holds the estimated number of text lines already placed on the current page.
            int pageRow = 0;
            int childTitleNumber = 1;//子节点计数
            for (int i = 0; i < dv.Count; i++)
            {
                string title = "";
                // Numbering depends on how many dot-separated parts FileCatalog has. A single part
                // is used verbatim and restarts child numbering. Two parts get the parent prefix
                // plus the running counter, so rows '3', '3.4', '3.9' print as 3, 3.1, 3.2. Three
                // or more parts leave title empty, so the line starts with the dot.
                if (dv[i]["FileCatalog"].ToString().Split('.').Length == 1)
                {
                    title = dv[i]["FileCatalog"].ToString();
                    childTitleNumber = 1;
                }
                else if (dv[i]["FileCatalog"].ToString().Split('.').Length == 2)
                {
                    title = dv[i]["FileCatalog"].ToString().Split('.')[0] + "." + childTitleNumber.ToString();
                    childTitleNumber++;
                }
                //行数
                int row = Convert.ToInt32(Math.Ceiling(Encoding.Default.GetByteCount(title + "." + dv[i]["FileName"].ToString()) / 55.0)) + 1;

                pageRow += row;
                // Once the running total passes 39 lines, a page-break paragraph is inserted
                // before this entry and the count restarts at zero.
                if (pageRow > 39)
                {
                    tableHTML.Append(newpage);
                    pageRow = 0;
                }



                string mname = formbody + title + "." + dv[i]["FileName"]?.ToString() + "</p>\r\n";
                tableHTML.Append(mname);
            }
            tableHTML.Append("</body>\r\n");
            tableHTML.Append("</html>\r\n");
            string htmlText = tableHTML.ToString();
            // Both temp names carry a new GUID, so repeated calls use distinct files.
            // FileMode.CreateNew below would throw if the HTML path already existed.
            string pdfpath = TBContext.TemplateTmpPath + "扫描件PDF" +System.Guid.NewGuid().ToString()+ ".pdf";
            string htmlpath = TBContext.TemplateTmpPath + System.Guid.NewGuid().ToString() + ".html";

            FileStream fs1 = new FileStream(htmlpath, FileMode.CreateNew, FileAccess.Write);
            // The bytes are UTF-8 to match the charset declared in the page's meta tag.
            // Encoding.UTF8.GetBytes writes no byte-order mark.
            byte[] b = Encoding.UTF8.GetBytes(htmlText);
            fs1.Write(b, 0, b.Length); //写新内容
            fs1.Close();
            // Any non-empty return from ConvertFile2PDF counts as failure and blanks the path.
            // getPreViwPDF then finds no file and leaves the contents page out of the merge
            // instead of stopping.
            var funputl = new TorveRex.Bizlogic.Common.ZtbFileExternalProxy().ConvertFile2PDF(htmlpath, pdfpath, true, true);
            if (!string.IsNullOrEmpty(funputl))
            {
                pdfpath = "";
            }

            return pdfpath;
        }

        /// <summary>
        /// Produces the merged preview PDF for the rows in dv and returns its path, or an empty
        /// string after showing a message when merging fails. It builds an XML file list for
        /// MergePdfFilesOverloadXML: the contents page first, then the entries for each row, with
        /// technical-tree rows expanded into their leaf PDFs.
        /// </summary>
        protected string getPreViwPDF(DataView dv)
        {
            string pdfName = "投标文件.pdf";
            TBContext.FireDoProcess("自动生成标书文件目录...", 40);
            string pdfPath1 = GenDirectoryPDFFile(dv);
            TBContext.FireDoProcess("文件转换准备中...", 60);
            // mergefiles is built by plain string concatenation. Bookmark names and paths pass
            // through ReplaceZhunYiFileName before they are placed in the markup.
            string mergefiles = "<files>";
            if (File.Exists(pdfPath1))
            {
                // The contents page enters the list only when its PDF exists, under the bookmark
                // name 目录.
                mergefiles += "<file id='" + 0 + "' bname='目录'>" + pdfPath1 + "</file>";
            }
            // usedPDFFile records the FileName values already handled. Rows dropped by the filter
            // below, or by a missing PDF, are never added to it.
            ArrayList usedPDFFile = new ArrayList();
            int index = 0;
            foreach (DataRowView dr in dv)
            {
                // With RowDispear, only top-level rows (DisplayType -1) and rows whose FileLX is 9
                // or 7 go into the preview. CreatXMLFilesV30 applies the same test to its file
                // nodes.
                if (genType == GenType.RowDispear)
                {
                    if (dr["DisplayType"].ToString() != "-1" && dr["FileLX"].ToString() != "9" && dr["FileLX"].ToString() != "7")
                    {
                        continue;
                    }
                }
                // For a FileName seen before, the temp PDF with that name is moved to a free name.
                // Every earlier reference to it in mergefiles is then rewritten to the new path.
                if (usedPDFFile.Contains(dr["FileName"].ToString()))
                {
                    string pdfpathi = TBContext.TemplateTmpPath + dr["FileName"].ToString() + ".pdf";
                    string pdfpathc = FileOpi.GetAvailableFileName(pdfpathi);

                    System.IO.File.Move(pdfpathi, pdfpathc);
                    mergefiles = mergefiles.Replace(pdfpathi, pdfpathc);
                }
                // Rows of this technical type contribute several PDFs. The tree nodes are the
                // depth-2 nodes of TechTreeList, or the depth-1 nodes when none exist at depth 2.
                // For each node, only its TechTreeList1 children with NodeType '1' are used.
                if (TBContext.ProjectFileInfo.GetTechMakeType(dr["DisplayType"].ToString()) == TBContext.TechMakeType.中文通用技术标)
                {
                    DataView techList = TBContext.ProjectFileInfo.ExecuteDataView("select *,(select FileType from TechPDFFile where FileName=TechTreeList.FileName) as RealType from TechTreeList  order by ID");
                    techList.RowFilter = "NodeDepth=2";
                    if (techList.Count == 0)
                    {
                        techList.RowFilter = "NodeDepth=1";
                    }
                    foreach (DataRowView row in techList)
                    {
                        DataView techList1_2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName=@TreeName", new { TreeName = row["NodeName"].ToString() });
                        foreach (DataRowView row1 in techList1_2)
                        {
                            if (row1["NodeType"].ToString() == "1")
                            {
                                string pdfFile12 = TBContext.ProjectFileInfo.GetTechPDFFile(row1["FileName"].ToString());
                                // The bookmark name joins the row's FileName, TreeName and
                                // PFDInTree with hyphens and drops '|' characters. The ids come
                                // from the index counter shared with the other branch.
                                mergefiles += "<file id='" + (index++) + "' bname='" + ComFunction.ReplaceZhunYiFileName(dr["FileName"]?.ToString()+"-"+ row1["TreeName"]?.ToString()+"-"+row1["PFDInTree"]?.ToString()).Replace("|", "") + "'>" + ComFunction.ReplaceZhunYiFileName(pdfFile12) + "</file>";
                            }
                        }
                    }
                }
                else
                {
                    // Other rows contribute one PDF. When GetPDFFile gives no existing file, the
                    // row is skipped entirely, including the usedPDFFile record below.
                    string pdfName1 = TBContext.ProjectFileInfo.GetPDFFile(dr["FileName"].ToString(), dr["FileCatalog"].ToString(), true);
                    if (!FileOpi.Exists(pdfName1))
                    {
                        continue;
                    }
                    mergefiles += "<file id='" + (index++) + "' bname='" + ComFunction.ReplaceZhunYiFileName(dr["FileName"].ToString()) + "'>" + ComFunction.ReplaceZhunYiFileName(pdfName1) + "</file>";
                }
                usedPDFFile.Add(dr["FileName"].ToString());
            }
            mergefiles += "</files>";
            TBContext.FireDoProcess("文件转换PDF格式中，请耐心等待...", 70);
            // The merged result always goes to the same fixed file name in TemplateTmpPath.
            string strResultPDFPath = TBContext.TemplateTmpPath + pdfName;
            // A non-empty return is an error text. It is shown in a GZ012 dialog, progress is set
            // to 100 and an empty path is returned, which makes CreatXMLFilesV30 throw.
            string errMessage = MergePdfFiles.MergePdfFilesOverloadXML(strResultPDFPath, mergefiles, false, true, "", "");
            if (!string.IsNullOrEmpty(errMessage))
            {
                new MsgTips("GZ012", new Dictionary<string, string>() { { "Message", errMessage }, { "_solutionTitle", "解决方法：" } })?.ShowDialog();
                TBContext.FireDoProcess("", 100);
                return "";
            }

            return strResultPDFPath;
        }
        /// <summary>
        /// Builds TB.xml and the package zip at xmlPath, and returns the JiaoYanNumber checksum
        /// also stored in TB.xml. The steps run in order: folders are reset, XiangMuInfo and the
        /// economic part are filled, and BiaoShu gets its file nodes while files are copied into
        /// the folders. TBInfo, TBExtInfo and CheckNo follow, then the document is saved and
        /// validated, and only then are the folder contents gathered and zipped. KBYLB may be null;
        /// when present, it needs Key, Value, KeyExt and GenType columns.
        /// </summary>
        public override string CreatXMLFilesV30(string xmlPath, System.Data.DataTable KBYLB)
        {
            TempPath = TBContext.TemplateTmpKBPath;
            DirectoryOpi.Exists(TempPath, true);
            DirectoryOpi.Exists(TBContext.TemplateTmpTBXmlPath, true);//存放文件
            // TB.xml is saved here and is always the first entry of the zip list.
            string TBxmlPath = TempPath + "\\" + "TB.xml";

            string JingJibiaoPath = TempPath + "\\" + "JingJibiao";
            // JingJibiao is created when missing for non-RowDispear builds, and kept if it already
            // exists. A RowDispear build removes it with its contents. Its files enter the zip
            // only for LeftDocName and Normal builds.
            if (genType != GenType.RowDispear && !Directory.Exists(JingJibiaoPath))
            {
                Directory.CreateDirectory(JingJibiaoPath);
            }
            if (genType == GenType.RowDispear && Directory.Exists(JingJibiaoPath))
            {
                Directory.Delete(JingJibiaoPath, true);
            }
            // BiaoShu, TechDoc, Tech, the attachment folder, HyData, Intelligent and TechRelate
            // are deleted and recreated, so only files from this run are zipped from them.
            // ScanFileList and YingJiFile are created only when missing, so files already in them
            // stay and are zipped too.
            string BiaoShuPath = TempPath + "\\" + "BiaoShu";
            if (Directory.Exists(BiaoShuPath))
            {
                Directory.Delete(BiaoShuPath, true);
            }
            Directory.CreateDirectory(BiaoShuPath);
            string ScanFileListPath = TempPath + "\\" + "ScanFileList";
            if (!Directory.Exists(ScanFileListPath))
            {
                Directory.CreateDirectory(ScanFileListPath);
            }
            string YingJiFilePath = TempPath + "\\" + "YingJiFile";
            if (!Directory.Exists(YingJiFilePath))
            {
                Directory.CreateDirectory(YingJiFilePath);
            }
            string TechDocPath = TempPath + "\\TechDoc";
            if (Directory.Exists(TechDocPath))
            {
                Directory.Delete(TechDocPath, true);
            }
            Directory.CreateDirectory(TechDocPath);

            string TechPath = TempPath + "\\Tech";
            if (Directory.Exists(TechPath))
            {
                Directory.Delete(TechPath, true);
            }
            Directory.CreateDirectory(TechPath);

            string AttachmentPath = TempPath + "\\" + TBContext.BasicDB.AttachmentName;
            if (Directory.Exists(AttachmentPath))
            {
                Directory.Delete(AttachmentPath, true);
            }
            Directory.CreateDirectory(AttachmentPath);
            string HyDataPath = TempPath + "\\HyData";
            if (Directory.Exists(HyDataPath))
            {
                Directory.Delete(HyDataPath, true);
            }
            Directory.CreateDirectory(HyDataPath);
            string intelligentPath = TempPath + "\\Intelligent";
            if (Directory.Exists(intelligentPath))
            {
                Directory.Delete(intelligentPath, true);
            }
            Directory.CreateDirectory(intelligentPath);
            //手动生成
            string orderPath = TempPath + "\\" + "PaymentOrder";
            // PaymentOrder is reset through DirectoryOpi rather than the delete-and-create
            // pattern; its files are added to the zip at the end.
            DirectoryOpi.TruncateDirPath(orderPath, true);

            string TechRelatePath = TempPath + "\\TechRelate";
            if (Directory.Exists(TechRelatePath))
            {
                Directory.Delete(TechRelatePath, true);
            }
            Directory.CreateDirectory(TechRelatePath);



            XmlDocument themeDoc = new XmlDocument();
            XmlNode SendOut,
                XiangMuInfo,
                BaseInfo,
                BiaoShu;
            // The declaration is inserted before any element, so Save writes it at the top of
            // TB.xml.
            XmlNode dec = themeDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            dec = themeDoc.InsertBefore(dec, themeDoc.ChildNodes[0]);

            string tbdw = TBContext.TBDW;
            // The bidder name falls back to DWName from QyXinYongList when the context holds
            // 'none', empty or null. If that lookup is also empty or 'none', it becomes a single
            // space. tbdw is reused by the TBInfo fallback entries in RowDispear builds.
            if (tbdw == "none" || tbdw == "" || tbdw == null)
            {
                tbdw = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
                if (string.IsNullOrEmpty(tbdw) || tbdw == "none")
                {
                    tbdw = " ";
                }
            }

            XiangMuInfo = themeDoc.CreateElement("XiangMuInfo");
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "TBDW", tbdw));


            //CA信息结点
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "MachineKey", TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.Enterprise))));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "SoftWare", "belrevio"));
            // CheckNo starts empty and is replaced near the end. XmlAttributeCollection.Append
            // removes an existing attribute with the same name, so the encrypted value ends up as
            // the only CheckNo.
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "CheckNo", ""));
            // Version is the data file version with every 'V' character removed.
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            XiangMuInfo.Attributes.Append(CreateAttrib(themeDoc, "ZipContent", "1"));

            //生成基本投标信息
            string withdrawFileFname = "";
            // A stored file of type 369, when present and non-empty, is written into TechRelate
            // under its stored name, replacing any file with that name. That puts it in the
            // package.
            byte[] withdrawFile = TBContext.ProjectFileInfo.GetFileByFileType("369", out withdrawFileFname);
            if (withdrawFile != null && withdrawFile.Length != 0)
            {
                string withdrawFilePath = TechRelatePath + "\\" + withdrawFileFname;
                FileOpi.Delete(withdrawFilePath);
                File.WriteAllBytes(withdrawFilePath, withdrawFile);
            }

            string BiaoJia = "";
            //生成经济指标信息
            if (!ComBineEecelQingDan(themeDoc, XiangMuInfo))
            {
                // In the 清单和工程量清单必填 mode, the economic source is the file of type 990 when
                // SendOutOrgTBEcon is set, falling back to type 330 when that gives nothing.
                // ComBineJingJiBiao30 then returns the price.
                if (TBContext.MQDType.Equals(TBContext.MultiQDType.清单和工程量清单必填))
                {
                    string filePath = "";
                    if (TBContext.BasicDB.SendOutOrgTBEcon)
                    {
                        filePath = TBContext.ProjectFileInfo.GetFilePathByFileType("990", out _);
                    }
                    if (string.IsNullOrEmpty(filePath))
                    {
                        filePath = TBContext.ProjectFileInfo.GetFilePathByFileType("330", out _);
                    }
                    BiaoJia = ComBineJingJiBiao30(themeDoc, XiangMuInfo, filePath, KBYLB);

                    
               
                }
                else 
                {
                    // In the other modes, an empty JingJiBiao element is added and BiaoJia stays
                    // empty. Outside RowDispear, the file of type 3000, if any, is first copied
                    // over Echo.xml in the JingJiBiao folder.
                    if (genType != GenType.RowDispear)
                    {
                        string eeoPath = TempPath + "\\JingJiBiao\\" + "Echo.xml";
                        string filePath = TBContext.ProjectFileInfo.GetFilePathByFileType("3000", out _);
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            TBContext.FileOpi.Copy(filePath, eeoPath, true);
                        }

                    }
                    XmlElement JingJiBiaoelt = null;
                    JingJiBiaoelt = themeDoc.CreateElement("JingJiBiao");
                    XiangMuInfo.AppendChild(JingJiBiaoelt);
                    BiaoJia = "";
                }
            }

            // XiangMuInfo becomes the document element now. BiaoShu, TBInfo and TBExtInfo are
            // attached to it later.
            themeDoc.AppendChild(XiangMuInfo);
            BiaoShu = themeDoc.CreateElement("BiaoShu");
            //投标制作时间
            DateTime beginTime = DateTime.Now;
            // TryParse assigns beginTime even when it fails, leaving DateTime.MinValue. That falls
            // below the lower bound checked next, so the fixed fallback string is used. The same
            // happens for parsed dates outside the range.
            DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out beginTime);
            string bTime = beginTime.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);////2013-05-30T17:09:39
            if (beginTime < new DateTime(1999, 1, 1) || beginTime > new DateTime(2999, 1, 1))
            {
                bTime = "1999-01-01T00:00:00";
            }
            BiaoShu.Attributes.Append(CreateAttrib(themeDoc, "CreatBiaoShuDate", bTime));
            //投标完成时间
            DateTime endTime = DateTime.Now;
            // The invariant format keeps both timestamps independent of the machine's culture.
            // eTime also feeds JiaoYanNumber, so each run produces a different checksum.
            string eTime = endTime.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);////2013-05-30T17:09:39
            BiaoShu.Attributes.Append(CreateAttrib(themeDoc, "EndBiaoShuDate", eTime));
            //投标锁号
            string DogNum = TBContext.DogNum;
            // Without a dog number, the machine key serves as DogNum. DogNum goes into both the
            // attribute and the checksum.
            if (string.IsNullOrEmpty(TBContext.DogNum))
            {
                DogNum = TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.Enterprise));
            }
            BiaoShu.Attributes.Append(CreateAttrib(themeDoc, "DogNum", DogNum));
            // When the economic step gave no price, KBYLB is searched by the key '投标报价' as a
            // second choice, then for the first row whose AttributeBeiZhu is 'tbzj'.
            if (string.IsNullOrEmpty(BiaoJia) && KBYLB != null)
            {
                BiaoJia = GetExtValue(KBYLB, "投标总价");//投标总价▲
                if (string.IsNullOrEmpty(BiaoJia))
                {
                    BiaoJia = GetExtValue(KBYLB, "投标报价");
                    if (string.IsNullOrEmpty(BiaoJia))
                    {
                        // This RowFilter stays on KBYLB.DefaultView after the method returns. The
                        // later KBYLB.Select calls are not affected by it, since Select works on
                        // the table's rows.
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                        {
                            BiaoJia = KBYLB.DefaultView[0]["Value"].ToString();
                        }
                    }
                }
            }
            // RowDispear builds always hash an empty price, whatever was found above.
            if (genType == GenType.RowDispear)
            {
                BiaoJia = "";
            }
            // JiaoYanNumber is HashString of (HashString of BiaoJia) + DogNum + eTime, using UTF-8
            // and the Zero hash mode both times. Only the attribute is lowercased; the returned
            // value, the logged value and the CheckNo input keep the case HashString produced.
            string JiaoYanNumber = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(BiaoJia, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.Zero)) + DogNum + eTime, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.Zero));
            BiaoShu.Attributes.Append(CreateAttrib(themeDoc, "JiaoYanNumber", JiaoYanNumber.ToLower()));
            // CreateGuid is made once per project and saved to ProjectInfor, so later builds of
            // the same project reuse it.
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid=@CreateGuid", new { CreateGuid = TBContext.ProjectFileInfo.CurrentProject.CreateGuid });
            }
            BiaoShu.Attributes.Append(CreateAttrib(themeDoc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
            //网上资料
            TBContext.FireDoProcess("网上资料", 40, "", (int)TBContext.FinshState.TBFiles);

            // CreateChooseXMLNetFileInfo runs before CreatXMLNetFileInfo when HyData sending is
            // enabled. A null node from CreatXMLNetFileInfo adds nothing.
            if (TBContext.BasicDB.SendOutHyData)
            {
                CreateChooseXMLNetFileInfo(BiaoJia);
            }

            XmlElement NetFileInfo = CreatXMLNetFileInfo(themeDoc);// 含有网上资料时，此处创建文件结点
            if (NetFileInfo != null)
            {
                BiaoShu.AppendChild(NetFileInfo);
            }
            //文件结点
            TBContext.FireDoProcess("文件结点", 50, "", (int)TBContext.FinshState.TBFiles);


            // One query feeds both the preview and the file nodes, ordered by
            // GetFileCatalogOrderStr, so preview pages and nodes follow the same catalog order.
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by " + TBContext.ProjectFileInfo.GetFileCatalogOrderStr());
            //预览文件
            string PDFPath = getPreViwPDF(dv);
            // An empty or missing preview path is logged, and the whole build then stops with an
            // exception.
            if (!FileOpi.Exists(PDFPath))
            {
                Golobal.Log.Info("预览合并文档失败");
                throw new Exception("拼接文档失败，请尝试重新生成投标文件！\r\n");
            }
            // The preview node uses TBFileLx 12 and FileCatalog 0.0. It comes right after any
            // online-material node and before every row node.
            XmlElement ReadFilesNode = CreatXMLElt_PreviewPDF(themeDoc, PDFPath, "12", "", "0.0", BiaoShuPath);
            if (ReadFilesNode != null)
            {
                BiaoShu.AppendChild(ReadFilesNode);
            }

            // Each row passes the mode filters, then exactly one branch below decides its nodes.
            // CreatExternXMLElt runs for every row that gets past the filters.
            foreach (DataRowView dr in dv)
            {
                //隐藏文件不生文件结点
                if (dr["DisplayType"].ToString() == "24")
                {
                    continue;
                }
                // RowDispear keeps only DisplayType -1 rows and rows with FileLX 9 or 7.
                // LeftDocName below keeps the complement, dropping FileLX 9 and 7 unless
                // DisplayType is -1. The other modes keep every row except DisplayType 24.
                if (genType == GenType.RowDispear)
                {
                    if (dr["DisplayType"].ToString() != "-1" && dr["FileLX"].ToString() != "9" && dr["FileLX"].ToString() != "7")
                    {
                        continue;
                    }
                }
                if (genType == GenType.LeftDocName)
                {
                    if (dr["DisplayType"].ToString() != "-1" && (dr["FileLX"].ToString() == "9" || dr["FileLX"].ToString() == "7"))
                    {
                        continue;
                    }
                }

                //新增一级目录
                if (dr["DisplayType"].ToString() == "-1")
                {
                    XmlElement TBFiles = themeDoc.CreateElement("TBFiles");
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileName", dr["FileName"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TBFileLx", dr["FileLX"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileType", "1"));

                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileCatalog", dr["FileCatalog"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileSignature", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "PbSignatureKey", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "BinFile", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Ehash", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TenderName", " "));
                    BiaoShu.AppendChild(TBFiles);
                }
                else if (dr["DisplayType"].ToString() == "10")
                {
                    //子文件夹
                    DataView childDataView = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog=@FileCatalog and RealName=@RealName", new { FileCatalog = dr["FileCatalog"], RealName = dr["FileName"] });
                    // A DisplayType 10 row expands into one node per TBFiles record with the same
                    // FileCatalog and a RealName equal to this row's FileName. Each node uses this
                    // row's DisplayType.
                    for (int i = 0; i < childDataView.Count; i++)
                    {
                        XmlNode FilesNode = CreatXMLElt(themeDoc, childDataView[i]["RealName"].ToString(), childDataView[i]["FileLX"].ToString(), dr["DisplayType"].ToString(), childDataView[i]["FileCatalog"].ToString(), ScanFileListPath);
                        if (FilesNode != null)
                        {
                            BiaoShu.AppendChild(FilesNode);
                        }
                    }
                }
                else if ((TBContext.ProjectFileInfo.GetTechMakeType(dr["DisplayType"].ToString()) == TBContext.TechMakeType.诺云技术标
                    || dr["DisplayType"].ToString() == "2" || dr["DisplayType"].ToString() == "17"))
                {
                    XmlNode FilesNode = CreatXMLElt(themeDoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), ScanFileListPath);
                    if (FilesNode != null)
                    {
                        BiaoShu.AppendChild(FilesNode);
                    }
                    //生成二级以下列表结点
                    DataView techList2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                    for (int i = 0; i < techList2.Count; i++)
                    {
                        string title = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlNode TechFilesNode = CreatTechOtherXMLElt(themeDoc, techList2[i]["NodeName"].ToString(), techList2[i]["FileName"].ToString(), title, dr["FileLX"].ToString(), ScanFileListPath, dr["DisplayType"].ToString());
                        if (TechFilesNode != null)
                        {
                            BiaoShu.AppendChild(TechFilesNode);
                        }
                    }
                    techList2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < techList2.Count; i++)
                    {
                        string title = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlNode TechFilesNode = CreatTechOtherXMLElt(themeDoc, techList2[i]["TreeName"].ToString(), techList2[i]["FileName"].ToString(), title, dr["FileLX"].ToString(), ScanFileListPath, dr["DisplayType"].ToString());
                        if (TechFilesNode != null)
                        {
                            BiaoShu.AppendChild(TechFilesNode);
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.GetTechMakeType(dr["DisplayType"].ToString()) == TBContext.TechMakeType.中文通用技术标)
                {
                    // 中文通用技术标 rows produce a catalog-only parent node, then a catalog-only node
                    // per tree node, then file nodes for that tree node's TechTreeList1 children.
                    // With FileCatalog 4, the second tree node is 4.2 and its third child is
                    // 4.2.3.
                    XmlElement TBFiles = themeDoc.CreateElement("TBFiles");
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileName", dr["FileName"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TBFileLx", dr["FileLX"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileType", "1"));

                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileCatalog", dr["FileCatalog"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileSignature", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "PbSignatureKey", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "BinFile", ""));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Ehash", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TenderName", " "));
                    BiaoShu.AppendChild(TBFiles);
                    // The same depth-2, then depth-1 fallback as the preview. The single-node call
                    // below runs only when both are empty, and its result is added to BiaoShu.
                    DataView techList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (techList.Count == 0)
                    {
                        techList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }
                    for (int i = 0; i < techList.Count; i++)
                    {
                        string title = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        string fileLx = dr["FileLX"].ToString();
                        TBFiles = themeDoc.CreateElement("TBFiles");
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileName", techList[i]["NodeName"]));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TBFileLx", dr["FileLX"]));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileType", "1"));

                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileCatalog", title));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileSignature", " "));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "PbSignatureKey", " "));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "BinFile", ""));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Ehash", " "));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TenderName", " "));
                        BiaoShu.AppendChild(TBFiles);
                        //生成子目录
                        DataView childList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName=@TreeName", new { TreeName = techList[i]["NodeName"].ToString() });
                        for (int j = 0; j < childList.Count; j++)
                        {
                            string title1 = title + "." + (j + 1).ToString();
                            XmlNode TechFilesNode = CreatTechOtherXMLElt(themeDoc, childList[j]["PFDInTree"].ToString(), childList[j]["FileName"].ToString(), title1, fileLx, ScanFileListPath, dr["DisplayType"].ToString());
                            if (TechFilesNode != null)
                            {
                                BiaoShu.AppendChild(TechFilesNode);
                            }
                        }
                    }
                    if (techList.Count == 0)
                    {
                        techList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                        XmlNode FilesNode = CreatXMLElt(themeDoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), ScanFileListPath);
                        if (FilesNode != null)
                        {
                            BiaoShu.AppendChild(FilesNode);
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.GetTechMakeType(dr["DisplayType"].ToString()) == TBContext.TechMakeType.中文通用扩展)
                {
                    // In TB.xml, 中文通用扩展 rows appear as a single catalog node with TBFileLx 77.
                    // Their structure goes into a separate Tech.xml in the Tech folder, which is
                    // zipped with the rest.
                    XmlElement TBFiles = themeDoc.CreateElement("TBFiles");
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileName", dr["FileName"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TBFileLx", "77"));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileType", "1"));

                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileCatalog", dr["FileCatalog"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileSignature", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "PbSignatureKey", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "BinFile", ""));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Ehash", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TenderName", " "));
                    BiaoShu.AppendChild(TBFiles);
                    //生成通用技术标Tech.xml
                    XmlDocument techMain = new XmlDocument();
                    XmlProcessingInstruction techdec = techMain.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
                    techMain.InsertBefore(techdec, techMain.ChildNodes[0]);
                    XmlNode TechFile = techMain.CreateElement("TechFile");
                    TechFile.Attributes.Append(CreateAttrib(techMain, "FileName", dr["FileName"]));
                    TechFile.Attributes.Append(CreateAttrib(techMain, "TBFileLx", "77"));
                    TechFile.Attributes.Append(CreateAttrib(techMain, "FileCatalog", dr["FileCatalog"]));
                    DataView techList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (techList.Count == 0)
                    {
                        techList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }
                    for (int i = 0; i < techList.Count; i++)
                    {
                        string title = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlElement TBTechNode = techMain.CreateElement("TBTechNode");
                        TBTechNode.Attributes.Append(CreateAttrib(techMain, "Xh", (i + 1)));
                        TBTechNode.Attributes.Append(CreateAttrib(techMain, "NodeName", techList[i]["NodeName"]));
                        TBTechNode.Attributes.Append(CreateAttrib(techMain, "FileCatalog", title));
                        DataView allDataView = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1");
                        int extendOrderIndex = 1;
                        // A TechTreeList1 row belongs to every node named in its split TreeName,
                        // so one row can appear under several nodes. extendOrderIndex advances
                        // only when a node is produced, which keeps the numbers gap-free: 4.1.1,
                        // 4.1.2 even if a matching row in between gives null.
                        foreach (DataRowView rowView in allDataView)
                        {
                            //如果包含此节点
                            if (ComFunction.GetSplitList(rowView["TreeName"].ToString()).Contains(techList[i]["NodeName"].ToString()))
                            {
                                string title1 = title + "." + extendOrderIndex.ToString();
                                XmlNode TechFilesNode = CreatTechExtendXMLElt(techMain, rowView["PFDInTree"].ToString(), rowView["FileName"].ToString(), title1, dr["FileLX"].ToString(), TechPath, dr["DisplayType"].ToString());
                                if (TechFilesNode != null)
                                {
                                    TBTechNode.AppendChild(TechFilesNode);
                                    extendOrderIndex++;
                                }
                            }
                        }
                        TechFile.AppendChild(TBTechNode);
                    }
                    if (techList.Count == 0)
                    {
                        CreatXMLElt(themeDoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), ScanFileListPath);
                    }
                    techMain.AppendChild(TechFile);
                    // Tech.xml is saved to the same path each time a 中文通用扩展 row is processed.
                    techMain.Save(TechPath + "\\Tech.xml");
                }
                else if (dr["DisplayType"].ToString() == "-109")
                {
                    //生成二级目录结点
                    XmlElement TBFiles = themeDoc.CreateElement("TBFiles");
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileName", dr["FileName"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TBFileLx", dr["FileLX"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileType", "1"));

                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileCatalog", dr["FileCatalog"]));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileSignature", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "PbSignatureKey", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "BinFile", ""));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Ehash", " "));
                    TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TenderName", " "));
                    BiaoShu.AppendChild(TBFiles);
                    DataView techList = TBContext.ProjectFileInfo.ExecuteDataView("select * from Attachment where FileCatalog=@FileCatalog", new { FileCatalog = dr["FileCatalog"]?.ToString() });
                    // Each Attachment row sharing this FileCatalog becomes a child node numbered
                    // catalog.i. A row with a recorded Ehash must still exist under
                    // TemplateSavaPath and hash to the same value; otherwise the build stops with
                    // a message asking for it to be re-imported.
                    for (int i = 0; i < techList.Count; i++)
                    {
                        //获取文件
                        string sFilePath = TBContext.TemplateSavaPath + techList[i]["FilePath"].ToString();
                        if (!(string.IsNullOrEmpty(techList[i]["Ehash"].ToString()) || System.IO.File.Exists(sFilePath)))
                        {
                            throw new System.Exception("请重新导入'" + techList[i]["FileName"]?.ToString() + "'，检查到文件是否存在！");
                        }
                        string newEhash = FileOpi.HashFile(sFilePath);
                        string oldEhash = techList[i]["Ehash"].ToString();
                        if (newEhash != oldEhash)
                        {
                            throw new System.Exception("请重新导入'" + techList[i]["FileName"]?.ToString() + "'，检查文件是否改变！");
                        }

                        string title = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        TBFiles = themeDoc.CreateElement("TBFiles");
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileName", techList[i]["FileName"].ToString()));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TBFileLx", dr["FileLX"]));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileType", "1"));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileCatalog", title));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "FileSignature", " "));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "PbSignatureKey", " "));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "BinFile", ""));
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "Ehash", techList[i]["Ehash"]));
                        // TenderName is the row's FileGuid plus the source extension, while the
                        // copy into ScanFileList keeps the source file name. The copy is made with
                        // overwrite set to false.
                        TBFiles.Attributes.Append(CreateAttrib(themeDoc, "TenderName", techList[i]["FileGuid"]?.ToString() + Path.GetExtension(sFilePath)));
                        BiaoShu.AppendChild(TBFiles);
                        TBContext.FileOpi.Copy(sFilePath, ScanFileListPath + "\\" + Path.GetFileName(sFilePath), false);
                    }
                }
                else
                {
                    //其他扫描件生成单节点
                    XmlNode FilesNode = CreatXMLElt(themeDoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), ScanFileListPath);
                    if (FilesNode != null)
                    {
                        BiaoShu.AppendChild(FilesNode);
                    }
                }

                //生成自定义文件节点
                CreatExternXMLElt(themeDoc, BiaoShu, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
                // Progress is reported at 70 after every row, so the bar does not advance within
                // this loop.
                TBContext.FireDoProcess("文件结点", 70, "", (int)TBContext.FinshState.TBFiles);
            }
            // These copies fill folders under TempPath that were emptied at the start, before
            // their contents are gathered for the zip.
            TBContext.ProjectFileInfo.CopyAttachmentFile(TempPath);
            TBContext.ProjectFileInfo.CopyintelligentFile(TempPath);
            TBContext.ProjectFileInfo.CopyPaymentOrderFile(TempPath);

            // The build log records the JiaoYanNumber of this run.
            TBContext.ProjectFileInfo.GenProjectInfoLog(TBContext.OperateStep.BuildTB, JiaoYanNumber);


            // When tbInfo.json exists, at most its last 20 entries become CheckContentMx children,
            // numbered from 1. With 25 entries, c is 5, entries 5 to 24 are used and Xh runs from
            // 1 to 20.
            if (FileOpi.Exists(TBContext.TemplateTBInfoLogPath + "tbInfo.json"))
            {
                TBInfoList tbInfoList = JSONHelper.DeserializeObject<TBInfoList>(File.ReadAllText(TBContext.TemplateTBInfoLogPath + "tbInfo.json", Encoding.UTF8));
                int c = 0;
                if (tbInfoList.TBInfoLogItem.Count > 20)
                {
                    c = tbInfoList.TBInfoLogItem.Count - 20;
                }
                XmlNode CheckContentNode = themeDoc.CreateElement("CheckContent");
                int checkIndex = 1;
                for (int i = c; i < tbInfoList.TBInfoLogItem.Count; i++)
                {
                    XmlNode CheckContentMx = themeDoc.CreateElement("CheckContentMx");
                    CheckContentMx.Attributes.Append(CreateAttrib(themeDoc, "Xh", checkIndex.ToString()));
                    CheckContentMx.Attributes.Append(CreateAttrib(themeDoc, "CheckContent", tbInfoList.TBInfoLogItem[i]));
                    CheckContentNode.AppendChild(CheckContentMx);
                    BiaoShu.AppendChild(CheckContentNode);
                    checkIndex++;
                }
            }
            XiangMuInfo.AppendChild(BiaoShu);
            // TBInfo entries come from KBYLB rows filtered by GenType. Non-RowDispear builds take
            // rows whose GenType is not 'Tech' or is null; RowDispear builds take 'Tech' or 'All'
            // rows. Without usable rows, a single bidder entry is written instead, and Xh counts
            // from 1 over the selected rows.
            if (genType != GenType.RowDispear)
            {
                if (KBYLB != null && KBYLB.Rows.Count > 0)
                {
                    DataRow[] KBYLBArr = KBYLB.Select("GenType <> 'Tech' or GenType is null");
                    for (int i = 0; i < KBYLBArr.Length; i++)
                    {
                        BaseInfo = themeDoc.CreateElement("TBInfo");
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Xh", (i + 1).ToString()));
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Key", KBYLBArr[i]["Key"].ToString()));
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Value", KBYLBArr[i]["Value"].ToString()));
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyExt", KBYLBArr[i]["KeyExt"].ToString()));
                        // KeyType is added only when KBYLB has an AttributeBeiZhu column.
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyType", KBYLBArr[i]["AttributeBeiZhu"].ToString()));
                        }
                        XiangMuInfo.AppendChild(BaseInfo);
                    }
                }
                else
                {
                    // This fallback writes KeyType Tbdw and takes its Value from TBContext.TBDW as
                    // is. The RowDispear fallbacks below use the resolved tbdw and a blank
                    // KeyType.
                    BaseInfo = themeDoc.CreateElement("TBInfo");
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Key", "投标单位"));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Value", TBContext.TBDW));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyExt", " "));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyType", "Tbdw"));
                    XiangMuInfo.AppendChild(BaseInfo);
                }
            }
            else
            {
                if (KBYLB != null && KBYLB.Rows.Count > 0)
                {
                    DataRow[] KBYLBArr = KBYLB.Select("GenType = 'Tech' or GenType = 'All'");
                    if (KBYLBArr.Length > 0)
                    {
                        for (int i = 0; i < KBYLBArr.Length; i++)
                        {
                            BaseInfo = themeDoc.CreateElement("TBInfo");
                            BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Xh", (i + 1).ToString()));
                            BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Key", KBYLBArr[i]["Key"].ToString()));
                            BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Value", KBYLBArr[i]["Value"].ToString()));
                            BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyExt", KBYLBArr[i]["KeyExt"].ToString()));
                            if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                            {
                                BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyType", KBYLBArr[i]["AttributeBeiZhu"].ToString()));
                            }
                            XiangMuInfo.AppendChild(BaseInfo);
                        }
                    }
                    else
                    {
                        BaseInfo = themeDoc.CreateElement("TBInfo");
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Key", "投标单位"));
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Value", tbdw));
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyExt", " "));
                        BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyType", " "));
                        XiangMuInfo.AppendChild(BaseInfo);
                    }
                }
                else
                {
                    BaseInfo = themeDoc.CreateElement("TBInfo");
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Xh", "1"));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Key", "投标单位"));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "Value", tbdw));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyExt", " "));
                    BaseInfo.Attributes.Append(CreateAttrib(themeDoc, "KeyType", " "));
                    XiangMuInfo.AppendChild(BaseInfo);
                }
            }

            // TBExtInfo lists ProjectInforEx rows only for XMType '1', numbered from 1. It always
            // ends with a MachineKey entry that continues the numbering: Xh 4 after three rows,
            // otherwise Xh 1.
            int ItemXH = 0;
            XmlNode TBExtInfoMX = themeDoc.CreateElement("TBExtInfo");
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                DataView ProInfo = TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx");
                foreach (DataRowView row in ProInfo)
                {
                    XmlNode ItemNode = themeDoc.CreateElement("TBExtInfoMX");
                    ItemNode.Attributes.Append(CreateAttrib(themeDoc, "Xh", (ItemXH + 1).ToString()));
                    ItemNode.Attributes.Append(CreateAttrib(themeDoc, "Key", row["KeyName"].ToString()));
                    ItemNode.Attributes.Append(CreateAttrib(themeDoc, "Value", row["KeyValue"].ToString()));
                    ItemNode.Attributes.Append(CreateAttrib(themeDoc, "KeyExt", ""));
                    // KeyType is set only when payment orders are needed and the key is found in
                    // GlobalVariable.PaymentOrderKey; it then takes the mapped value.
                    if (TBContext.BasicDB.IsNeedPaymentOrder && GlobalVariable.PaymentOrderKey.ContainsKey(row["KeyName"].ToString()))
                    {
                        ItemNode.Attributes.Append(CreateAttrib(themeDoc, "KeyType", GlobalVariable.PaymentOrderKey[row["KeyName"].ToString()]));
                    }
                    TBExtInfoMX.AppendChild(ItemNode);
                    ItemXH++;
                }
            }
            XiangMuInfo.AppendChild(TBExtInfoMX);

            //CA信息写入扩展项目信息
            XmlNode CAInfoNode = themeDoc.CreateElement("TBExtInfoMX");
            CAInfoNode.Attributes.Append(CreateAttrib(themeDoc, "Xh", (ItemXH + 1).ToString()));
            CAInfoNode.Attributes.Append(CreateAttrib(themeDoc, "Key", "MachineKey"));
            CAInfoNode.Attributes.Append(CreateAttrib(themeDoc, "Value", TBContext.CAContext.GetCurrentMachineKey2()));
            CAInfoNode.Attributes.Append(CreateAttrib(themeDoc, "KeyExt", ""));
            TBExtInfoMX.AppendChild(CAInfoNode);
            // AddTBExtInfo receives ItemXH as counted before the MachineKey entry was added.
            AddTBExtInfo(themeDoc, ItemXH, TBExtInfoMX, CAInfoNode);
            themeDoc.AppendChild(XiangMuInfo);

            // CheckNo carries JiaoYanNumber encrypted by the CA context. SelectSingleNode finds
            // the root, because XiangMuInfo is the document element.
            string returnCheckNo = TBContext.CAContext.EncryptStr(JiaoYanNumber);
            SendOut = themeDoc.SelectSingleNode("XiangMuInfo");
            SendOut.Attributes.Append(CreateAttrib(themeDoc, "CheckNo", returnCheckNo));
            // TB.xml is saved before validation. A failed check leaves the saved file on disk, and
            // the exception stops the zip step.
            themeDoc.Save(TBxmlPath);

            TBContext.FireDoProcess("XSD校验", 90, "", (int)TBContext.FinshState.TBFiles);

            // Schema validation runs only when an XSD area is configured. Longer messages are cut
            // to 300 characters, so a 450-character message becomes its first 300 characters
            // followed by '...'.
            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                //检查xsd
                string errorMessage = new ComFunction().CheckXML(TBContext, TBxmlPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    if (errorMessage.Length > 300)
                    {
                        errorMessage = errorMessage.Substring(0, 300) + "...";
                    }
                    throw new Exception("生成的投标文件存在问题:\r\n" + errorMessage);
                }
            }

            // Outside RowDispear, both JingJibiao and BiaoShu must still exist before zipping.
            if (genType != GenType.RowDispear)
            {
                if (!(Directory.Exists(JingJibiaoPath) && Directory.Exists(BiaoShuPath)))
                {
                    throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
                }
            }

            ArrayList arrayList = new ArrayList();
            arrayList.Add(TBxmlPath);
            // Directory.GetFiles without a search option lists only the top level of each folder,
            // so files in subfolders are not added.
            if (genType == GenType.LeftDocName || genType == GenType.Normal)
            {
                arrayList.AddRange(Directory.GetFiles(JingJibiaoPath));
            }
            arrayList.AddRange(Directory.GetFiles(BiaoShuPath));
            arrayList.AddRange(Directory.GetFiles(ScanFileListPath));
            arrayList.AddRange(Directory.GetFiles(YingJiFilePath));
            arrayList.AddRange(Directory.GetFiles(TechDocPath));
            arrayList.AddRange(Directory.GetFiles(AttachmentPath));
            arrayList.AddRange(Directory.GetFiles(TechPath));
            arrayList.AddRange(Directory.GetFiles(intelligentPath));
            arrayList.AddRange(Directory.GetFiles(HyDataPath));
            arrayList.AddRange(Directory.GetFiles(orderPath));
            arrayList.AddRange(Directory.GetFiles(TechRelatePath));
            // GenExternFile receives the working folder and the list just before the zip is made.
            GenExternFile(TempPath, arrayList);
            // A copy of TB.xml, named after the target package file, is kept in
            // TemplateTmpTBXmlPath and overwrites any earlier copy.
            System.IO.File.Copy(TBxmlPath, TBContext.TemplateTmpTBXmlPath + Path.GetFileName(xmlPath), true);
            // The zip is written to xmlPath from the paths in arrayList, with TempPath plus a
            // trailing backslash passed alongside them.
            TBContext.ZipFile.MakeZipFile(TempPath + "\\", arrayList.ToArray(typeof(string)) as string[], xmlPath, 5, "", "", true, false);
            return JiaoYanNumber;
        }
    }
}
