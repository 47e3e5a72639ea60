/*
 * Builds a bid package. CreatXMLFilesV30 prepares a temp_TB working tree under the template path,
 * writes project, file, bid-info and extra-info data into TB.xml, optionally checks it against an
 * XSD area, and zips TB.xml together with the files in the working subfolders into xmlPath. The
 * helpers fill those subfolders along the way. ComBineJFileDoc copies DisplayType 25 documents
 * into Doc, and the JingJiBiao helpers write QDEcho.xml, ItemEcho.xml and MultiEcho.xml into
 * JingJibiao. ComZBDBJExcel writes a spreadsheet into Doc, and the attachment builder copies files
 * into BiaoShu while returning TBFiles elements. The genType field decides which sections and
 * folders go into the package, and the TempPath value set at the start of CreatXMLFilesV30 is the
 * folder root every helper here builds its paths from. The returned string is the double hash that
 * also becomes JiaoYanNumber, goes into the project log and is encrypted into CheckNo.
 */
using NorvoBex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.UI.MIREVEX;
using AlvorioWinLib.Common;
using log4net;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections;
using System.Data;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.ixtalix
{
    /// <summary>
    /// Overrides the global BiaoShuManage's package generation and adds helpers for extra
    /// documents, sub-section pricing XML and attachments.
    /// </summary>
    public class BiaoShuManage : TorveRex.Bizlogic.@global.BiaoShuManage
    {
        public BiaoShuManage(TBContext TBContext)
          : base(TBContext)
        {
        }
        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal by doubling each quote, so
        /// "it's" becomes "it''s". A null value becomes an empty literal rather than failing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Produces the zipped bid package at xmlPath and returns the verification hash. KBYLB
        /// holds key/value bid summary rows with Key, Value, KeyExt and optionally AttributeBeiZhu
        /// columns. It may be null, in which case the bidder-name fallback, the bid-total fallback
        /// and the TBInfo rows are all skipped.
        /// </summary>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            // Everything below is built under this folder, and the helpers called later derive
            // their own paths from the same TempPath.
            this.TempPath = this.TBContext.GetTemplatePath() + "\\temp_TB";
            while (!Directory.Exists(this.TempPath))
                Directory.CreateDirectory(this.TempPath);
            string path1 = this.TempPath + "\\TB.xml";
            string str1 = this.TempPath + "\\Doc";
            if (!Directory.Exists(str1))
                Directory.CreateDirectory(str1);
            // Runs before the TB.xml content is built, so the Doc folder already holds the
            // DisplayType 25 documents when the folder is zipped.
            this.ComBineJFileDoc(str1);
            string str2 = this.TempPath + "\\JingJibiao";
            // Only DouYin packages leave out the economic folder: it is created for the other
            // types and removed for DouYin. The existence check near the end of this method relies
            // on this.
            if (this.genType != GenType.DouYin && !Directory.Exists(str2))
                Directory.CreateDirectory(str2);
            if (this.genType == GenType.DouYin && Directory.Exists(str2))
                Directory.Delete(str2, true);
            // BiaoShu and TechDoc are emptied on every run, because the attachment copy writes
            // into BiaoShu without overwrite and stale files would otherwise be zipped.
            // ScanFileList, YingJiFile and Doc keep whatever they already hold.
            string path = this.TempPath + "\\BiaoShu";
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            Directory.CreateDirectory(path);
            string str3 = this.TempPath + "\\ScanFileList";
            if (!Directory.Exists(str3))
                Directory.CreateDirectory(str3);
            string str4 = this.TempPath + "\\YingJiFile";
            if (!Directory.Exists(str4))
                Directory.CreateDirectory(str4);
            string str5 = this.TempPath + "\\TechDoc";
            if (Directory.Exists(str5))
                Directory.Delete(str5, true);
            Directory.CreateDirectory(str5);
            XmlDocument doc = new XmlDocument();
            XmlNode node = (XmlNode)null;
            // Adds the UTF-8 declaration as the first child before any element is appended.
            XmlNode newChild1 = (XmlNode)doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            XmlNode childNode = doc.InsertBefore(newChild1, doc.ChildNodes[0]);
            string xmlnttbdw = this.TBContext.TBDW;
            // When the context has no bidder name and the project has IsZGYS set to 1, the name is
            // taken from KBYLB. The key to look for depends on UseZBTempCode. The loop does not
            // break, so if several rows carry the key, the last one wins.
            if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && string.IsNullOrEmpty(xmlnttbdw) && KBYLB != null)
            {
                for (int index = 0; index < KBYLB.Rows.Count; ++index)
                {
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HRSZZBZGYS") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("hrzdzgyswmbfb"))
                    {
                        if (KBYLB.Rows[index]["key"].ToString() == "投标单位名称")
                            xmlnttbdw = KBYLB.Rows[index]["Value"].ToString();
                    }
                    else if (KBYLB.Rows[index]["key"].ToString() == "投标人名称")
                        xmlnttbdw = KBYLB.Rows[index]["Value"].ToString();
                }
            }
            // Root element of TB.xml. Its attributes come from the current project record, the
            // machine key and the data file version with its "V" removed, so "V3.0" becomes "3.0".
            XmlElement element = doc.CreateElement("XiangMuInfo");
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "XiangMuMC", this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BiaoDuanBM", this.TBContext.ProjectFileInfo.CurrentProject.GCBH));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BiaoDuanMC", this.TBContext.ProjectFileInfo.CurrentProject.GCMC));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZhaoBiaoDL", this.TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "JianSheDW", this.TBContext.ProjectFileInfo.CurrentProject.JSDW));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBDW", xmlnttbdw));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "MachineKey", (object)this.TBContext.CAContext.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.SHA1))));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "SoftWare", "belrevio"));
            // CheckNo starts empty. It gets its value only after the hash exists, near the end of
            // this method.
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CheckNo", ""));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Version", this.TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            element.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZipContent", "1"));
            string xmlnt = "";
            // The economic section is built from file types 330 and 333 only when
            // ComBineEecelQingDan reports false. The value kept in xmlnt is the one returned by
            // ComBineJingJiBiao30QD, because it replaces the one just computed.
            if (!this.ComBineEecelQingDan(doc, element))
            {
                string FilePath;
                byte[] FileByFileType = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out FilePath);
                xmlnt = this.ComBineJingJiBiao30(doc, element, FileByFileType, KBYLB);
                xmlnt = this.ComBineJingJiBiao30QD(this.TBContext.ProjectFileInfo.GetFileByFileType("333"));
                // The sub-section outputs (ItemEcho.xml and the Excel sheet) and the itemised
                // MultiEcho.xml are produced only when ProjectInforEx contains the matching key
                // row.
                if (this.TBContext.ProjectFileInfo.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '子标段数量'") > 0)
                {
                    this.ComBineJingJiBiaoItem();
                    this.ComZBDBJExcel(str1);
                }
                if (this.TBContext.ProjectFileInfo.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '标段明细数量'") > 0)
                    this.ComBineJingJiBiaoItem_ZD();
            }
            doc.AppendChild((XmlNode)element);
            node = (XmlNode)doc.CreateElement("BiaoShu");
            // TryParse overwrites result even when it fails, leaving DateTime.MinValue. An
            // unparseable CreateDate therefore falls below the 1999 bound below and is written as
            // 1999-01-01T00:00:00. The same happens to any date after 2999-01-01.
            DateTime result = DateTime.Now;
            DateTime.TryParse(this.TBContext.ProjectFileInfo.CurrentProject.CreateDate, out result);
            string str6 = result.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            if (result < new DateTime(1999, 1, 1) || result > new DateTime(2999, 1, 1))
                str6 = "1999-01-01T00:00:00";
            node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CreatBiaoShuDate", str6));
            // The end date is the current time. It is also part of the hash input, so two runs of
            // the same project produce different JiaoYanNumber values.
            string str7 = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "EndBiaoShuDate", str7));
            // DogNum is preferred. Without it, the same SHA1-mode machine key used on the root
            // element is substituted, and this value is then used in the hash as well.
            string currentMachineKey = this.TBContext.DogNum;
            if (string.IsNullOrEmpty(this.TBContext.DogNum))
                currentMachineKey = this.TBContext.CAContext.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.SHA1));
            node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "DogNum", (object)currentMachineKey));
            // If no bid amount came from the economic files, KBYLB is searched in order: the
            // "投标总价" key, then the "投标报价" key, then the first row whose AttributeBeiZhu is 'tbzj'.
            // The RowFilter stays set on KBYLB.DefaultView afterwards. The TBInfo loop later reads
            // KBYLB.Rows, so it is not affected.
            if (string.IsNullOrEmpty(xmlnt) && KBYLB != null)
            {
                xmlnt = this.GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(xmlnt))
                {
                    xmlnt = this.GetExtValue(KBYLB, "投标报价");
                    if (string.IsNullOrEmpty(xmlnt))
                    {
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                            xmlnt = KBYLB.DefaultView[0]["Value"].ToString();
                    }
                }
            }
            // DouYin packages hash an empty amount whatever was found above.
            if (this.genType == GenType.DouYin)
                xmlnt = "";
            // The amount is hashed first. That hash is joined with the machine key and the end
            // date string, and the result is hashed again. The lower-cased result is stored as
            // JiaoYanNumber and returned by the method.
            string str8 = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(xmlnt, Encoding.UTF8, (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.None)) + currentMachineKey + str7, Encoding.UTF8, (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.None));
            node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "JiaoYanNumber", str8.ToLower()));
            // The GUID is created once and written back to ProjectInfor, so later runs of the same
            // project reuse it.
            if (string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                this.TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                this.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + this.TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
            }
            node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CreateGuid", this.TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
            // Reports progress to listeners at 40 and then 50 while the file entries are built.
            this.TBContext.FireDoProcess("网上资料", 40M);
            XmlElement childNode1 = this.CreatXMLNetFileInfo(doc);
            if (childNode1 != null)
                node.AppendChild((XmlNode)childNode1);
            this.TBContext.FireDoProcess("文件结点", 50M);
            // Rows are visited in FileCatalog order, so the TBFiles entries appear in catalog
            // order. DisplayType 24 rows are always skipped. For DouYin, a row is kept only if its
            // DisplayType is -1 or its FileLX is 9 or 7. For ShangWu, a row is kept only if its
            // DisplayType is -1 or its FileLX is neither 9 nor 7. DisplayType -1 rows are
            // therefore the only ones both types share.
            foreach (DataRowView row in this.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                if (!(row["DisplayType"].ToString() == "24") && (this.genType != GenType.DouYin || !(row["DisplayType"].ToString() != "-1") || row["FileLX"].ToString() == "9" || row["FileLX"].ToString() == "7") && (this.genType != GenType.ShangWu || !(row["DisplayType"].ToString() != "-1") || !(row["FileLX"].ToString() == "9") && !(row["FileLX"].ToString() == "7")))
                {
                    // A DisplayType -1 row becomes a TBFiles entry with only blank signature,
                    // content and hash attributes, and no file is copied for it.
                    if (row["DisplayType"].ToString() == "-1")
                    {
                        XmlElement newChild2 = doc.CreateElement("TBFiles");
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileName", row["FileName"]));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBFileLx", row["FileLX"]));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileType", "1"));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileCatalog", row["FileCatalog"]));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileSignature", " "));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "PbSignatureKey", " "));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BinFile", " "));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Ehash", " "));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TenderName", " "));
                        node.AppendChild((XmlNode)newChild2);
                    }
                    else if (row["DisplayType"].ToString() == "10")
                    {
                        // DisplayType 10 gives one entry per TBFiles row whose RealName matches
                        // the form's FileName. An empty FileLX is set to "0" in the view before it
                        // is passed on.
                        DataView dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + EscapeSql(row["FileCatalog"]?.ToString()) + "' and RealName='" + EscapeSql(row["FileName"]?.ToString()) + "'");
                        for (int index = 0; index < dataView.Count; ++index)
                        {
                            if (string.IsNullOrEmpty(dataView[index]["FileLX"].ToString()))
                                dataView[index]["FileLX"] = "0";
                            XmlNode xmlNode = this.CreatXMLElt(doc, dataView[index]["RealName"].ToString(), dataView[index]["FileLX"].ToString(), row["DisplayType"].ToString(), dataView[index]["FileCatalog"].ToString(), path);
                            if (xmlNode != null)
                                node.AppendChild(xmlNode);
                        }
                    }
                    else if (row["DisplayType"].ToString() == "1" || row["DisplayType"].ToString() == "2" || row["DisplayType"].ToString() == "17")
                    {
                        // DisplayTypes 1, 2 and 17 add the main document first and then one entry
                        // per technical tree node. Each of the two tree loops numbers from .1 on
                        // its own: with FileCatalog "4" and two rows in each table, both produce
                        // "4.1" and "4.2".
                        XmlNode xmlNode1 = this.CreatXMLElt(doc, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), path);
                        if (xmlNode1 != null)
                            node.AppendChild(xmlNode1);
                        DataView dataView1 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                        for (int index = 0; index < dataView1.Count; ++index)
                        {
                            string catalog = row["FileCatalog"].ToString() + "." + (index + 1).ToString();
                            XmlNode xmlNode2 = this.CreatTechOtherXMLElt(doc, dataView1[index]["NodeName"].ToString(), dataView1[index]["FileName"].ToString(), catalog, row["FileLX"].ToString(), path);
                            if (xmlNode2 != null)
                                node.AppendChild(xmlNode2);
                        }
                        DataView dataView2 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                        for (int index = 0; index < dataView2.Count; ++index)
                        {
                            string catalog = row["FileCatalog"].ToString() + "." + (index + 1).ToString();
                            XmlNode xmlNode3 = this.CreatTechOtherXMLElt(doc, dataView2[index]["TreeName"].ToString(), dataView2[index]["FileName"].ToString(), catalog, row["FileLX"].ToString(), path);
                            if (xmlNode3 != null)
                                node.AppendChild(xmlNode3);
                        }
                    }
                    else if (row["DisplayType"].ToString() == "362")
                    {
                        // DisplayType 362 is emitted only when the Attachment table has rows. A
                        // parent entry comes first, followed by one entry per file listed in each
                        // attachment's semicolon-separated FileName.
                        DataView dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from Attachment");
                        if (dataView.Count > 0)
                        {
                            XmlNode xmlNode = this.CreatXMLEltZD(doc, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), path);
                            if (xmlNode != null)
                                node.AppendChild(xmlNode);
                            // index1 advances only when an entry was actually appended, which
                            // keeps the sub-catalogs contiguous. For example, with FileCatalog
                            // "3.2", one row listing "a.pdf;b.pdf" and another listing "c.pdf"
                            // give 3.2.1, 3.2.2 and 3.2.3, unless one of them returns null.
                            int index1 = 0;
                            for (int index2 = 0; index2 < dataView.Count; ++index2)
                            {
                                foreach (string str9 in this.GetPath(dataView[index2]["FileName"].ToString()))
                                {
                                    string catalog = row["FileCatalog"].ToString() + "." + (index1 + 1).ToString();
                                    XmlNode attachmentNode = this.CreatXMLElt_AttachMent(doc, dataView[index2]["OpenNodeName"].ToString(), dataView[index2]["NodeName"].ToString(), row["FileCatalog"].ToString(), catalog, dataView[index2]["ID"].ToString(), str9, path);
                                    if (attachmentNode != null)
                                    {
                                        node.AppendChild(attachmentNode);
                                        ++index1;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        XmlNode xmlNode = this.CreatXMLElt(doc, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), path);
                        if (xmlNode != null)
                            node.AppendChild(xmlNode);
                    }
                    // Called for every kept row, whatever its DisplayType, after that row's own
                    // entries have been appended.
                    this.CreatExternXMLElt(doc, node as XmlElement, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), "");
                }
            }
            // The same hash that is returned is recorded in the project log for the build step.
            this.TBContext.ProjectFileInfo.GenProjectInfoLog(@global.TBContext.OperateStep.BuildTBFile, str8);
            if (FileOpi.Exists(this.TBContext.TemplateTBInfoLogPath + "tbInfo.json"))
            {
                TBInfoList tbInfoList = JSONHelper.DeserializeObject<TBInfoList>(File.ReadAllText(this.TBContext.TemplateTBInfoLogPath + "tbInfo.json", Encoding.UTF8));
                int num2 = 0;
                // Only the last 20 log entries go into CheckContent. With 25 entries, num2 is 5,
                // so indexes 5 to 24 are written with Xh numbered 1 to 20.
                if (tbInfoList.TBInfoLogItem.Count > 20)
                    num2 = tbInfoList.TBInfoLogItem.Count - 20;
                XmlNode xmlNode = doc.CreateElement("CheckContent");
                int num3 = 1;
                for (int i = num2; i < tbInfoList.TBInfoLogItem.Count; i++)
                {
                    XmlNode xmlNode5 = doc.CreateElement("CheckContentMx");
                    xmlNode5.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", num3.ToString()));
                    xmlNode5.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CheckContent", tbInfoList.TBInfoLogItem[i]));
                    xmlNode.AppendChild(xmlNode5);
                    // Appending the same CheckContent node again inside the loop only moves it to
                    // the end of BiaoShu, so it appears once, holding all the entries.
                    node.AppendChild(xmlNode);
                    num3++;
                }
            }
            element.AppendChild(node);
            if (this.genType != GenType.DouYin)
            {
                // Every KBYLB row becomes a TBInfo element numbered from 1, in row order.
                if (KBYLB != null)
                {
                    for (int index = 0; index < KBYLB.Rows.Count; ++index)
                    {
                        node = (XmlNode)doc.CreateElement("TBInfo");
                        node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", (index + 1).ToString()));
                        node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", KBYLB.Rows[index]["Key"].ToString()));
                        // For the XSLZBCPXS template, the row whose AttributeBeiZhu is exactly
                        // "Tbzj" (case-sensitive here) is negated when the Pay key says the bidder
                        // collects from the tenderer. If there are several Pay rows, the last one
                        // decides, because appending a same-named attribute replaces the earlier
                        // one. If there is none, this row gets no Value attribute.
                        if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XSLZBCPXS" && KBYLB.Rows[index]["AttributeBeiZhu"].ToString().Equals("Tbzj"))
                        {
                            foreach (DataRowView dataRowView in this.TBContext.ProjectFileInfo.ExecuteDataView("Select KeyValue From ProjectInforEx Where KeyName = 'Pay'"))
                            {
                                if (dataRowView["KeyValue"].ToString().Equals("（投标人向招标人收取）"))
                                    node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", ("-" + KBYLB.Rows[index]["Value"].ToString())));
                                else
                                    node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", KBYLB.Rows[index]["Value"].ToString()));
                            }
                        }
                        else
                            node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", KBYLB.Rows[index]["Value"].ToString()));
                        node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", KBYLB.Rows[index]["KeyExt"].ToString()));
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                            node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyType", KBYLB.Rows[index]["AttributeBeiZhu"].ToString()));
                        element.AppendChild(node);
                    }
                }
            }
            else
            {
                // DouYin packages get a single TBInfo holding only the context's bidder name.
                node = (XmlNode)doc.CreateElement("TBInfo");
                node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
                node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", "投标单位"));
                node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", this.TBContext.TBDW));
                node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", " "));
                node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyType", " "));
                element.AppendChild(node);
            }
            int num1 = 0;
            XmlNode newChild3 = doc.CreateElement("TBExtInfo");
            // Values longer than 500 characters are skipped, and Xh counts only the entries
            // written. For example, with three rows of which one is too long, the entries are
            // numbered 1 and 2, and the MachineKey entry appended next becomes 3. When IsZGYS is
            // 1, the list holds only the MachineKey entry.
            if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
            {
                foreach (DataRowView row in this.TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx"))
                {
                    if (row["KeyValue"].ToString().Length <= 500)
                    {
                        XmlNode newChild2 = doc.CreateElement("TBExtInfoMX");
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", (num1 + 1).ToString()));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", row["KeyName"].ToString()));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", row["KeyValue"].ToString()));
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", ""));
                        newChild3.AppendChild(newChild2);
                        ++num1;
                    }
                }
            }
            // The container is attached before the MachineKey entry is added to it. Since the same
            // node object is used, that entry still ends up in the saved XML.
            element.AppendChild(newChild3);
            XmlNode newChild4 = doc.CreateElement("TBExtInfoMX");
            newChild4.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", (num1 + 1).ToString()));
            newChild4.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", "MachineKey"));
            newChild4.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", (object)this.TBContext.CAContext.GetCurrentMachineKey2()));
            newChild4.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", ""));
            newChild3.AppendChild(newChild4);
            doc.AppendChild((XmlNode)element);
            // The encrypted hash replaces the empty CheckNo attribute set on the root earlier,
            // because Append replaces an attribute of the same name.
            string CheckNo = this.TBContext.CAContext.EncryptStr(str8);
            XmlNode xmlNode6 = doc.SelectSingleNode("XiangMuInfo");
            xmlNode6.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CheckNo", CheckNo));
            // TB.xml is saved before validation, so the file stays on disk even when the XSD check
            // throws.
            doc.Save(path1);
            // The XSD check runs only when the basic database defines a check area. Its error text
            // is cut to 300 characters plus "..." before being raised as the exception message.
            if (!string.IsNullOrEmpty(this.TBContext.BasicDB.XSDCheckArea))
            {
                ComFunction comFunction = new ComFunction();
                string empty = string.Empty;
                string vErrorInfo = comFunction.CheckXML(TBContext, path1, this.TBContext.BasicDB.XSDCheckArea, this.TBContext.ProjectFileInfo.CurrentProject.XMType, this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, empty);
                if (!string.IsNullOrEmpty(vErrorInfo))
                {
                    if (vErrorInfo.Length > 300)
                        vErrorInfo = vErrorInfo.Substring(0, 300) + "...";
                    throw new Exception("生成的投标文件存在问题:\r\n" + vErrorInfo);
                }
            }
            // For non-DouYin packages, the economic folder and the BiaoShu folder must still exist
            // at this point; otherwise generation is aborted.
            if (this.genType != GenType.DouYin && (!Directory.Exists(str2) || !Directory.Exists(path)))
                throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
            // TB.xml goes first, followed by the files in each working subfolder. Files from the
            // economic folder are added only for ShangWu and Normal packages. GenExternFile
            // receives the list before it is passed to MakeZipFile.
            ArrayList arrayList = new ArrayList();
            arrayList.Add(path1);
            if (this.genType == GenType.ShangWu || this.genType == GenType.Normal)
                arrayList.AddRange(Directory.GetFiles(str2));
            arrayList.AddRange(Directory.GetFiles(path));
            arrayList.AddRange(Directory.GetFiles(str3));
            arrayList.AddRange(Directory.GetFiles(str4));
            arrayList.AddRange(Directory.GetFiles(str1));
            arrayList.AddRange(Directory.GetFiles(str5));
            this.GenExternFile(this.TempPath, arrayList);
            this.TBContext.ZipFile.MakeZipFile(this.TempPath + "\\", (string[])arrayList.ToArray(typeof(string)), xmlPath, 5, "", "", true, false);
            return str8;
        }
        /// <summary>
        /// Writes every DisplayType 25 form document into FileDocPath as FileName plus the
        /// extension mapped from its FileLX. Rows without a tbfiles record are skipped.
        /// </summary>
        private void ComBineJFileDoc(string FileDocPath)
        {
            foreach (DataRowView dataRowView1 in this.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                if (dataRowView1["DisplayType"].ToString() == "25")
                {
                    DataView dataView = new DataView();
                    try
                    {
                        dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("select FileType,FileLX,BinFile,Ehash from tbfiles where  FileCatalog='" + EscapeSql(dataRowView1["FileCatalog"].ToString()) + "'");
                        if (dataView.Count == 0)
                            continue;
                        // Stored binary content is preferred. When it is missing or empty, the
                        // file is read from saveData, then saveDate, then
                        // TemplateSavaPath\FileCatalog\FileName, in that order.
                        byte[] buffer = dataView[0]["BinFile"] as byte[];
                        string str1 = this.TBContext.TemplateSavaPath + dataRowView1["FileCatalog"].ToString() + "\\" + dataRowView1["FileName"].ToString();
                        if (buffer == null || buffer.Length == 0)
                        {
                            if (File.Exists(this.TBContext.GetTemplatePath() + "\\saveData\\" + dataRowView1["FileName"].ToString()))
                            {
                                FileStream fileStream = new FileInfo(this.TBContext.GetTemplatePath() + "\\saveData\\" + dataRowView1["FileName"].ToString()).OpenRead();
                                buffer = new byte[fileStream.Length];
                                // Convert.ToInt32 throws for files over int.MaxValue bytes, and
                                // that throw lands in the catch below.
                                fileStream.Read(buffer, 0, Convert.ToInt32(fileStream.Length));
                            }
                            else if (File.Exists(this.TBContext.GetTemplatePath() + "\\saveDate\\" + dataRowView1["FileName"].ToString()))
                            {
                                FileStream fileStream = new FileInfo(this.TBContext.GetTemplatePath() + "\\saveDate\\" + dataRowView1["FileName"].ToString()).OpenRead();
                                buffer = new byte[fileStream.Length];
                                fileStream.Read(buffer, 0, Convert.ToInt32(fileStream.Length));
                            }
                            else
                            {
                                FileStream fileStream = new FileInfo(str1).OpenRead();
                                buffer = new byte[fileStream.Length];
                                fileStream.Read(buffer, 0, Convert.ToInt32(fileStream.Length));
                            }
                        }
                        if (buffer != null)
                            File.WriteAllBytes(FileDocPath + "\\" + dataRowView1["FileName"].ToString() + "." + this.TBContext.ProjectFileInfo.GetFileTagByFileLx(dataView[0]["FileLX"].ToString()), buffer);
                    }
                    catch (Exception)
                    {
                        string str2 = this.TBContext.TemplateSavaPath + dataRowView1["FileCatalog"].ToString() + "\\" + dataRowView1["FileName"].ToString();
                        if (!File.Exists(str2))
                        {
                            if (File.Exists(this.TBContext.GetTemplatePath() + "\\saveData\\" + dataRowView1["FileName"].ToString()))
                                str2 = this.TBContext.GetTemplatePath() + "\\saveData\\" + dataRowView1["FileName"].ToString();
                            else if (File.Exists(this.TBContext.GetTemplatePath() + "\\saveDate\\" + dataRowView1["FileName"].ToString()))
                                str2 = this.TBContext.GetTemplatePath() + "\\saveDate\\" + dataRowView1["FileName"].ToString();
                        }
                        string str3 = FileDocPath + "\\" + dataRowView1["FileName"].ToString() + "." + this.TBContext.ProjectFileInfo.GetFileTagByFileLx(dataView[0]["FileLX"].ToString());
                        File.Copy(str2, str3, true);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the clearing-list bytes to JingJibiao\QDEcho.xml, replacing any earlier copy, and
        /// returns the total GetTBZJ reads from that file. Null or empty input returns an empty
        /// string and writes nothing.
        /// </summary>
        protected string ComBineJingJiBiao30QD(byte[] bts)
        {
            if (bts == null || bts.Length == 0)
                return "";
            string str1 = this.TempPath + "\\JingJibiao";
            if (!Directory.Exists(str1))
                Directory.CreateDirectory(str1);
            string path = this.TempPath + "\\JingJibiao\\QDEcho.xml";
            if (File.Exists(path))
                File.Delete(path);
            File.WriteAllBytes(path, bts);
            return this.GetTBZJ(path);
        }
        /// <summary>
        /// Writes JingJibiao\ItemEcho.xml with one ZiBiaoDuan element per distinct ZiBiaoDuanGuid
        /// and one ItemNameList child per table row in that group. It always returns an empty
        /// string.
        /// </summary>
        protected string ComBineJingJiBiaoItem()
        {
            string empty = string.Empty;
            string str = this.TempPath + "\\JingJibiao";
            if (!Directory.Exists(str))
                Directory.CreateDirectory(str);
            string path = this.TempPath + "\\JingJibiao\\ItemEcho.xml";
            if (File.Exists(path))
                File.Delete(path);
            XmlDocument doc = new XmlDocument();
            doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            XmlNode node = doc.CreateElement("ZiBiaoDuanList");
            foreach (DataRowView dataRowView in this.TBContext.ProjectFileInfo.ExecuteDataView("Select distinct(ZiBiaoDuanGuid) From EconZiBiaoDuan"))
            {
                XmlNode newChild1 = doc.CreateElement("ZiBiaoDuan");
                // The whole table is re-read for each GUID and narrowed with a RowFilter on that
                // GUID.
                DataView dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("Select * From EconZiBiaoDuan");
                dataView.RowFilter = "ZiBiaoDuanGuid='" + EscapeSql(dataRowView["ZiBiaoDuanGuid"].ToString()) + "'";
                string strValue = "";
                // Only the first row of the group supplies the sub-section attributes and the
                // Summation checked below, which is why the loop breaks after one pass.
                foreach (DataRowView drv in dataView)
                {
                    strValue = drv["Summation"].ToString();
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", drv["XH"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZiBiaoDuanName", drv["ZiBiaoDuanName"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZiBiaoDuanNo", drv["ZiBiaoDuanNo"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZiBiaoDuanGuid", drv["ZiBiaoDuanGuid"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZiBiaoDuanDiscription", drv["ZiBiaoDuanDiscription"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Summation", drv["Summation"].ToString()));
                    break;
                }
                foreach (DataRowView drv in dataView)
                {
                    XmlNode newChild2 = doc.CreateElement("ItemNameList");
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ItemName", drv["BiaoName"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ItemDiscription", drv["BiaoDiscription"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ItemNum", drv["Num"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ItemGuid", drv["ItemGuid"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Unit", drv["Unit"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "UnitPrice", drv["UnitPrice"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TotalPrice", drv["TotalPrice"].ToString()));
                    newChild1.AppendChild(newChild2);
                }
                // A group whose first row has an empty Summation is left out of the file, even
                // though its items were built.
                if (!string.IsNullOrEmpty(strValue))
                    node.AppendChild(newChild1);
            }
            doc.AppendChild(node);
            doc.Save(path);
            return empty;
        }
        /// <summary>
        /// Exports the EconZiBiaoDuan pricing columns to 子标段报价.xlsx in FileDocPath. The distinct XH
        /// values are passed along as a second view.
        /// </summary>
        protected void ComZBDBJExcel(string FileDocPath)
        {
            DataTable dataTable = this.TBContext.ProjectFileInfo.ExecuteDataView("select XH,ZiBiaoDuanName,BiaoName,BiaoDiscription,departureplace , destination ,Num,Unit,UnitPrice,TotalPrice,Summation from EconZiBiaoDuan").ToTable();
            DataView dt1 = this.TBContext.ProjectFileInfo.ExecuteDataView("select  DISTINCT XH FROM EconZiBiaoDuan");
            new NPOIHelper().Export(dataTable, FileDocPath + "\\子标段报价.xlsx", dt1);
        }
        /// <summary>
        /// Copies one attachment file into BiaoShuPath and returns its TBFiles element with
        /// TBFileLx 900 and FileType 10. It returns null when no Attachment row matches
        /// OpenNodeName, NodeName and ID, or when TenderName is empty. It throws when the stored
        /// file is missing.
        /// </summary>
        protected XmlElement CreatXMLElt_AttachMent(
          XmlDocument MainXML,
          string strRealFileName,
          string NodeName,
          string FahterFileCatalog,
          string ChildFileCatalog,
          string id,
          string TenderName,
          string BiaoShuPath = "")
        {
            string tbFilePath = "";
            string fileSignature = "";
            string breviaryStream = "";
            string nodeName = "TBFiles";
            if (this.TBContext.ProjectFileInfo.ExecuteDataView("select * from Attachment where OpenNodeName = '" + EscapeSql(strRealFileName) + "' and NodeName='" + EscapeSql(NodeName) + "' and ID='" + EscapeSql(id) + "'").Count == 0)
                return (XmlElement)null;
            if (string.IsNullOrEmpty(TenderName))
                return (XmlElement)null;
            // Stored attachments live under TemplateSavaPath\Attachment\parent
            // catalog\NodeName\file name.
            string templateSavaPath = this.TBContext.TemplateSavaPath + "Attachment\\" + FahterFileCatalog + "\\" + NodeName + "\\" + TenderName;
            if (!File.Exists(templateSavaPath))
                throw new Exception("请重新导入'" + ComFunction.ReplaceFileName(strRealFileName) + "'，检查出文件有问题！");
            tbFilePath = BiaoShuPath + "\\" + TenderName;
            // The copy does not overwrite. BiaoShu is emptied at the start of CreatXMLFilesV30, so
            // only a file name repeated within one run makes it throw.
            File.Copy(templateSavaPath, tbFilePath);
            breviaryStream = "";
            // The hash is taken from the copied file, so Ehash describes the file that goes into
            // the package.
            string ehash = global::AlvoRioCA.HashFile(tbFilePath);
            string str4 = Path.GetFileNameWithoutExtension(tbFilePath);
            XmlElement xmlElement = MainXML.CreateElement(nodeName);
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "Xh", "1"));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileName", ComFunction.ReplaceFileName(str4)));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "TBFileLx", "900"));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileType", "10"));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileCatalog", ChildFileCatalog));
            if (this.TBContext.IsHaveCAZhengShu)
            {
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileSignature", fileSignature));
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "PbSignatureKey", this.TBContext.CAContext.GetCertConext()));
            }
            else
            {
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileSignature", " "));
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "PbSignatureKey", " "));
            }
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "BinFile", breviaryStream));
            // Ehash and TenderName are written only when a target folder was given.
            if (!string.IsNullOrEmpty(BiaoShuPath))
            {
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "Ehash", ehash));
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "TenderName", Path.GetFileName(tbFilePath)));
            }
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "SignatureType", ""));
            return xmlElement;
        }
        /// <summary>
        /// Builds the parent TBFiles entry for an attachment group. It needs a matching tbfiles row
        /// but copies no file. Every signature, content and hash attribute is blank in both
        /// certificate branches.
        /// </summary>
        protected XmlElement CreatXMLEltZD(
          XmlDocument MainXML,
          string strRealFileName,
          string strFileLx,
          string strDisPlayType,
          string nFileCatalog,
          string BiaoShuPath = "")
        {
            string nodeName = "TBFiles";
            DataView dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("select FileType,FileLX,PDFFile,Ehash,SignatureType from tbfiles where realname = '" + EscapeSql(strRealFileName) + "' and FileCatalog='" + EscapeSql(nFileCatalog) + "'");
            if (dataView.Count == 0)
                return (XmlElement)null;
            XmlElement xmlElement = MainXML.CreateElement(nodeName);
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "Xh", "1"));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileName", ComFunction.ReplaceFileName(strRealFileName)));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "TBFileLx", strFileLx));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileType", "1"));
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileCatalog", nFileCatalog));
            if (this.TBContext.IsHaveCAZhengShu)
            {
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileSignature", " "));
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "PbSignatureKey", " "));
            }
            else
            {
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "FileSignature", " "));
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "PbSignatureKey", " "));
            }
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "BinFile", " "));
            if (!string.IsNullOrEmpty(BiaoShuPath))
            {
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "Ehash", " "));
                xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "TenderName", " "));
            }
            xmlElement.Attributes.Append(BiaoShuManage.CreateAttrib(MainXML, "SignatureType", " "));
            return xmlElement;
        }

        /// <summary>
        /// Writes JingJibiao\MultiEcho.xml with per-sub-section tax totals read from the rendered
        /// bid form. Nothing is done for projects with IsZGYS set to 1. It throws when the bid form
        /// file cannot be found.
        /// </summary>
        protected void ComBineJingJiBiaoItem_ZD()
        {
            if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                return;
            string str1 = this.TempPath + "\\JingJibiao";
            if (!Directory.Exists(str1))
                Directory.CreateDirectory(str1);
            string path = this.TempPath + "\\JingJibiao\\MultiEcho.xml";
            if (File.Exists(path))
                File.Delete(path);
            // The bid form is the first TBFileForm row with FileLX 1. If there is none, a fixed
            // name and catalog are used.
            DataView dataView1 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
            string FilePath;
            if (dataView1.Count > 0)
            {
                FilePath = this.TBContext.ProjectFileInfo.GetFile(dataView1[0][0].ToString(), dataView1[0][1].ToString(), true);
            }
            else
            {
                FilePath = this.TBContext.ProjectFileInfo.GetFile("投标书", "2.01", "0", true);
            }
            if (!File.Exists(FilePath))
                throw new Exception("投标书未找到！");
            // The page is loaded in a WebBrowser control, and messages are pumped every 100 ms
            // until loading completes, so the HTML element values below can be read. The loop has
            // no time limit.
            WebBrowser webBrowser = new WebBrowser();
            webBrowser.Url = new Uri(FilePath);
            while (webBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            int index1 = 1;
            XmlDocument doc = new XmlDocument();
            doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            XmlNode node = doc.CreateElement("ZiBiaoDuanList");
            DataView dataView2 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select distinct(ZiBiaoDuanNo) From EconZiBiaoDuan");
            DataView dataView3 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from Attachment");
            foreach (DataRowView dataRowView in dataView2)
            {
                XmlNode newChild1 = doc.CreateElement("ZiBiaoDuan");
                DataView dataView4 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select * From EconZiBiaoDuan");
                dataView4.RowFilter = "ZiBiaoDuanNo='" + EscapeSql(dataRowView["ZiBiaoDuanNo"].ToString()) + "'";
                // Element IDs use the 1-based position of the distinct ZiBiaoDuanNo in query
                // order. The second number reads Ept_TaxBJ2, Ept_NoTaxBJ2 and Ept_Tax2.
                string ElementID1 = "Ept_TaxBJ" + index1;
                string ElementID2 = "Ept_NoTaxBJ" + index1;
                string ElementID3 = "Ept_Tax" + index1;
                string htmlValue1 = ComFunction.GetHtmlValue(webBrowser.Document, ElementID1);
                string htmlValue2 = ComFunction.GetHtmlValue(webBrowser.Document, ElementID2);
                string htmlValue3 = ComFunction.GetHtmlValue(webBrowser.Document, ElementID3);
                // Only the first row of each group sets the sub-section attributes, and the three
                // HTML values are attached to it.
                foreach (DataRowView drv in dataView4)
                {
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", drv["XH"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZiBiaoDuanName", drv["ZiBiaoDuanName"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZiBiaoDuanNo", drv["ZiBiaoDuanNo"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZiBiaoDuanDiscription", drv["ZiBiaoDuanDiscription"].ToString()));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TaxTotalPrice", htmlValue1));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TaxRate", htmlValue3));
                    newChild1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "NoTaxTotalPrice", htmlValue2));
                    break;
                }
                // Table columns are written under different attribute names: Num as TaxType,
                // TotalPrice as TaxTotalPrice, UnitPrice as TaxRate and Unit as NoTaxTotalPrice.
                foreach (DataRowView drv1 in dataView4)
                {
                    XmlNode newChild2 = doc.CreateElement("ItemNameList");
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ItemGuid", drv1["ItemZiBiaoDuanGuid"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "polinecode", drv1["ZiBiaoDuanGuid"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ItemName", drv1["BiaoName"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ItemDiscription", drv1["BiaoDiscription"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TaxType", drv1["Num"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TaxTotalPrice", drv1["TotalPrice"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TaxRate", drv1["UnitPrice"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "NoTaxTotalPrice", drv1["Unit"].ToString()));
                    newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Summation", drv1["Summation"].ToString()));
                    // The first Attachment row whose NodeName equals the item's ZiBiaoDuanGuid
                    // supplies QDFileName. Without a match the attribute is left out.
                    dataView3.RowFilter = "NodeName='" + EscapeSql(drv1["ZiBiaoDuanGuid"].ToString()) + "'";
                    if (dataView3.Count > 0)
                        newChild2.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "QDFileName", dataView3[0]["FileName"].ToString()));
                    newChild1.AppendChild(newChild2);
                }

                // Unlike ItemEcho.xml, every group is written here, whatever its Summation.
                node.AppendChild(newChild1);
                ++index1;
            }
            doc.AppendChild(node);
            doc.Save(path);
        }
        /// <summary>
        /// Splits a semicolon-separated list after removing CRLF pairs and drops empty pieces.
        /// "a.pdf;\r\nb.pdf;" gives a.pdf and b.pdf, and an empty string gives an empty list.
        /// </summary>
        private ArrayList GetPath(string paths)
        {
            string[] strArray = paths.Replace("\r\n", "").Split(new char[] { ';' });
            ArrayList arrayList = new ArrayList();
            foreach (string str in strArray)
            {
                if (!string.IsNullOrEmpty(str))
                    arrayList.Add(str);
            }
            return arrayList;
        }
    }
}
