/*
 * Builds a packaged bid file. It writes an XML manifest, collects files from working folders under
 * the template path, and zips them to the requested path. CreatXMLFilesV30 resets those folders
 * according to genType and fills the XiangMuInfo root with project fields, file entries from
 * tbfileform and the tree tables, and key/value blocks. It also writes a check number and an
 * encrypted copy of it, validates the manifest, and returns the check number.
 * ComBineJingJiBiaoItem writes ItemEcho.xml from EconHWQingDanCS, and first calls
 * GetCaiGouItemRowGuid when rows still lack a TBCanShu value. GetCaiGouItemRowGuid fetches those
 * values from a web service and writes them back to the project database.
 */
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.UI.IxroRio.whwebservice;
using Alvorio.Data;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace TorveRex.Bizlogic.万华
{
    /// <summary>
    /// Extends the shared BiaoShuManage. It overrides the XML/zip generation and adds the item-list
    /// helpers that the override calls.
    /// </summary>
    public class BiaoShuManage : TorveRex.Bizlogic.global.BiaoShuManage
    {
        /// <summary>
        /// All state, including TBContext, TempPath and genType, lives in the base class; this
        /// constructor only forwards the context.
        /// </summary>
        public BiaoShuManage(TBContext TBContext) : base(TBContext)
        {
        }

        /// <summary>
        /// Returns the lower-case check number stored as JiaoYanNumber, and writes the zip to
        /// xmlPath. KBYLB supplies the price fallbacks and the TBInfo rows; it may be null, in
        /// which case both are skipped.
        /// </summary>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            // TempPath is shared with ComBineJingJiBiaoItem, which builds its folder paths from
            // it, so it must be set before that method runs.
            TempPath = base.TBContext.TemplateTmpKBPath;
            DirectoryOpi.Exists(TempPath, true);
            string text = TempPath + "\\TB.xml";
            string text2 = TempPath + "\\JingJibiao";
            // JingJibiao exists only when the package includes it. The noJingJibiao mode removes a
            // folder left by an earlier run so none of its files carry over.
            if (genType != TorveRex.Bizlogic.global.BiaoShuManage.GenType.noJingJibiao && !Directory.Exists(text2))
            {
                Directory.CreateDirectory(text2);
            }
            if (genType == TorveRex.Bizlogic.global.BiaoShuManage.GenType.noJingJibiao && Directory.Exists(text2))
            {
                Directory.Delete(text2, true);
            }
            // BiaoShu and TechDoc are deleted and recreated on every run, so they start empty.
            // ScanFileList and YingJiFile are only created when absent, so their existing contents
            // are kept and zipped.
            string text3 = TempPath + "\\BiaoShu";
            if (Directory.Exists(text3))
            {
                Directory.Delete(text3, true);
            }
            Directory.CreateDirectory(text3);
            string path = TempPath + "\\ScanFileList";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string path2 = TempPath + "\\YingJiFile";
            if (!Directory.Exists(path2))
            {
                Directory.CreateDirectory(path2);
            }
            string text4 = TempPath + "\\TechDoc";
            if (Directory.Exists(text4))
            {
                Directory.Delete(text4, true);
            }
            Directory.CreateDirectory(text4);
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode xmlNode = null;
            // The UTF-8 declaration is inserted before any other node so it stays first when the
            // document is saved.
            XmlNode xmlNode2 = xmlDocument.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xmlNode2 = xmlDocument.InsertBefore(xmlNode2, xmlDocument.ChildNodes[0]);
            string value = base.TBContext.TBDW;
            XmlNode xmlNode3 = xmlDocument.CreateElement("XiangMuInfo");
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "XiangMuMC", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "BiaoDuanBM", base.TBContext.ProjectFileInfo.CurrentProject.GCBH));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "BiaoDuanMC", base.TBContext.ProjectFileInfo.CurrentProject.GCMC));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "ZhaoBiaoDL", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "JianSheDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "TBDW", value));
            // The machine key is taken with the SHA1 hash mode here; the TBExtInfo block near the
            // end adds a second key from GetCurrentMachineKey2.
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "MachineKey", base.TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.SHA1))));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "SoftWare", "belrevio"));
            // CheckNo starts empty and is replaced once the check number exists. Append swaps out
            // an attribute with the same name, so the element keeps a single CheckNo.
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "CheckNo", ""));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "Version", base.TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "ZipContent", "1"));
            // text5 holds the price text that feeds the check-number hash. It stays empty unless a
            // step below fills it.
            string text5 = "";
            // When ComBineEecelQingDan returns false, the fallback combines the file stored under
            // type "330" and takes text5 from ComBineJingJiBiao30. The item list is written only
            // when ProjectInforEx already has a '行项目数量' row.
            if (!ComBineEecelQingDan(xmlDocument, xmlNode3))
            {
                string fileLX = "";
                byte[] fileByFileType = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileLX);
                text5 = ComBineJingJiBiao30(xmlDocument, xmlNode3, fileByFileType, KBYLB);
                if (base.TBContext.ProjectFileInfo.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '行项目数量'") > 0)
                {
                    ComBineJingJiBiaoItem();
                }
            }
            // The root is attached here and appended again before saving. Appending a node that is
            // already in place moves it rather than duplicating it.
            xmlDocument.AppendChild(xmlNode3);
            xmlNode = xmlDocument.CreateElement("BiaoShu");
            DateTime result = DateTime.Now;
            // TryParse sets result to DateTime.MinValue when CreateDate cannot be parsed, so the
            // DateTime.Now start value is lost. MinValue then fails the range check and the fixed
            // fallback string is written.
            DateTime.TryParse(base.TBContext.ProjectFileInfo.CurrentProject.CreateDate, out result);
            string value2 = result.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            if (result < new DateTime(1999, 1, 1) || result > new DateTime(2999, 1, 1))
            {
                value2 = "1999-01-01T00:00:00";
            }
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "CreatBiaoShuDate", value2));
            DateTime now = DateTime.Now;
            // text6 is the same timestamp used in the hash below, so EndBiaoShuDate and
            // JiaoYanNumber stay consistent.
            string text6 = now.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "EndBiaoShuDate", text6));
            // DogNum falls back to the SHA1 machine key when no value is set, and the chosen value
            // goes into both the attribute and the hash.
            string text7 = base.TBContext.DogNum;
            if (string.IsNullOrEmpty(base.TBContext.DogNum))
            {
                text7 = base.TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.SHA1));
            }
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "DogNum", text7));
            // When no price came from the combine step, the value is searched in this order: the
            // KBYLB entry for "投标总价", then "投标报价", then the first row whose AttributeBeiZhu is
            // 'tbzj'.
            if (string.IsNullOrEmpty(text5) && KBYLB != null)
            {
                string extValue = GetExtValue(KBYLB, "投标总价");
                if (!string.IsNullOrEmpty(extValue))
                {
                    text5 = extValue;
                }
                else
                {
                    string extValue2 = GetExtValue(KBYLB, "投标报价");
                    if (!string.IsNullOrEmpty(extValue2))
                    {
                        text5 = extValue2;
                    }
                    else
                    {
                        // This filter stays set on DefaultView. The TBInfo loop further down reads
                        // KBYLB.Rows, so it still sees every row.
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                        {
                            text5 = KBYLB.DefaultView[0]["Value"].ToString();
                        }
                    }
                }
            }
            // In noJingJibiao mode the price is dropped even if one was found, so the hash is
            // built from an empty price.
            if (genType == TorveRex.Bizlogic.global.BiaoShuManage.GenType.noJingJibiao)
            {
                text5 = "";
            }
            // Check number: HashString in MD5 mode over text5, then again over that digest
            // followed by DogNum and the end timestamp. Changing any of the three changes
            // JiaoYanNumber and the encrypted CheckNo.
            string value3 = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(text5, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.MD5)) + text7 + text6, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.MD5));
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "JiaoYanNumber", value3.ToLower()));
            // CreateGuid is generated once and written back to ProjectInfor, so later generations
            // of the same project reuse it.
            if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
            }
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "CreateGuid", base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
            // FireDoProcess reports progress; the second argument is the percentage shown for the
            // named step.
            base.TBContext.FireDoProcess("网上资料", 40m);
            XmlElement xmlElement = CreatXMLNetFileInfo(xmlDocument);
            if (xmlElement != null)
            {
                xmlNode.AppendChild((XmlNode)xmlElement);
            }
            base.TBContext.FireDoProcess("文件结点", 50m);
            // Rows are read in FileCatalog order, and the entries are appended in that order under
            // BiaoShu. Each kept row also gets CreatExternXMLElt at the end of the loop body.
            foreach (DataRowView item in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                // DisplayType "24" rows are left out in every mode.
                if (item["DisplayType"].ToString() == "24")
                {
                    continue;
                }
                // noJingJibiao keeps only DisplayType "-1" rows and rows whose FileLX is "9" or
                // "7". noTechDoc removes those FileLX rows, except ones with DisplayType "-1".
                if (genType == TorveRex.Bizlogic.global.BiaoShuManage.GenType.noJingJibiao && item["DisplayType"].ToString() != "-1" && item["FileLX"].ToString() != "9" && item["FileLX"].ToString() != "7")
                {
                    continue;
                }
                if (genType == TorveRex.Bizlogic.global.BiaoShuManage.GenType.noTechDoc && item["DisplayType"].ToString() != "-1" && (item["FileLX"].ToString() == "9" || item["FileLX"].ToString() == "7"))
                {
                    continue;
                }
                // DisplayType "-1" rows get a TBFiles entry with blank-space attributes and no
                // file is produced for them. It differs from the "1" and "30" header entries only
                // in BinFile, which is " " here and "" there.
                if (item["DisplayType"].ToString() == "-1")
                {
                    XmlElement xmlElement2 = xmlDocument.CreateElement("TBFiles");
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "FileName", item["FileName"]));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", item["FileCatalog"]));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", " "));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                    xmlElement2.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                    xmlNode.AppendChild((XmlNode)xmlElement2);
                }
                else if (item["DisplayType"].ToString() == "10")
                {
                    // Each TBFiles row matching both the catalog and RealName becomes its own
                    // entry. Quotes are doubled so names containing ' still fit the SQL literal.
                    DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + item["FileCatalog"]?.ToString().Replace("'", "''") + "' and RealName='" + item["FileName"]?.ToString().Replace("'", "''") + "'");
                    for (int i = 0; i < dataView.Count; i++)
                    {
                        // CreatXMLElt receives the BiaoShu folder, and a null result means no
                        // entry is added.
                        XmlNode xmlNode4 = CreatXMLElt(xmlDocument, dataView[i]["RealName"].ToString(), dataView[i]["FileLX"].ToString(), item["DisplayType"].ToString(), dataView[i]["FileCatalog"].ToString(), text3);
                        if (xmlNode4 != null)
                        {
                            xmlNode.AppendChild(xmlNode4);
                        }
                    }
                }
                else if (item["DisplayType"].ToString() == "37" || item["DisplayType"].ToString() == "2" || item["DisplayType"].ToString() == "17")
                {
                    XmlNode xmlNode5 = CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                    if (xmlNode5 != null)
                    {
                        xmlNode.AppendChild(xmlNode5);
                    }
                    // Example: row catalog "4" with two matching nodes gives catalogs "4.1" and
                    // "4.2". The TechTreeList1 loop below starts again at ".1", so both lists
                    // produce the same catalog suffixes.
                    DataView dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                    for (int j = 0; j < dataView2.Count; j++)
                    {
                        string fileCatalog = item["FileCatalog"].ToString();
                        string text8 = ".";
                        int num = j + 1;
                        string fileCatalog2 = fileCatalog + text8 + num.ToString();
                        XmlNode xmlNode6 = CreatTechOtherXMLElt(xmlDocument, dataView2[j]["NodeName"].ToString(), dataView2[j]["FileName"].ToString(), fileCatalog2, item["FileLX"].ToString(), text3);
                        if (xmlNode6 != null)
                        {
                            xmlNode.AppendChild(xmlNode6);
                        }
                    }
                    dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int k = 0; k < dataView2.Count; k++)
                    {
                        string fileCatalog3 = item["FileCatalog"].ToString();
                        string text9 = ".";
                        int num = k + 1;
                        string fileCatalog4 = fileCatalog3 + text9 + num.ToString();
                        XmlNode xmlNode7 = CreatTechOtherXMLElt(xmlDocument, dataView2[k]["TreeName"].ToString(), dataView2[k]["FileName"].ToString(), fileCatalog4, item["FileLX"].ToString(), text3);
                        if (xmlNode7 != null)
                        {
                            xmlNode.AppendChild(xmlNode7);
                        }
                    }
                }
                else if (item["DisplayType"].ToString() == "1")
                {
                    XmlElement xmlElement3 = xmlDocument.CreateElement("TBFiles");
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "FileName", item["FileName"]));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", item["FileCatalog"]));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                    xmlElement3.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                    xmlNode.AppendChild((XmlNode)xmlElement3);
                    // When no depth-2 nodes of type 2 or 3 exist, the depth-1 nodes are used
                    // instead. If that is empty too, the row is emitted through CreatXMLElt after
                    // the loop.
                    DataView dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (dataView3.Count == 0)
                    {
                        dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }
                    for (int l = 0; l < dataView3.Count; l++)
                    {
                        // Example: row catalog "3", second node gives "3.2", and that node's first
                        // child gives "3.2.1".
                        string fileCatalog5 = item["FileCatalog"].ToString();
                        string text10 = ".";
                        int num = l + 1;
                        string fileCatalog6 = fileCatalog5 + text10 + num.ToString();
                        string fileLX = item["FileLX"].ToString();
                        XmlElement xmlElement4 = xmlDocument.CreateElement("TBFiles");
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileName", dataView3[l]["NodeName"]));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", fileCatalog6));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                        xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                        xmlNode.AppendChild((XmlNode)xmlElement4);
                        // Children are matched by TreeName equal to the node name, with quotes
                        // doubled for the SQL literal. PFDInTree is passed as the display name.
                        DataView dataView4 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + dataView3[l]["NodeName"].ToString().Replace("'", "''") + "' ");
                        for (int m = 0; m < dataView4.Count; m++)
                        {
                            string fileCatalog7 = fileCatalog6;
                            string text11 = ".";
                            num = m + 1;
                            string fileCatalog8 = fileCatalog7 + text11 + num.ToString();
                            XmlNode xmlNode8 = CreatTechOtherXMLElt(xmlDocument, dataView4[m]["PFDInTree"].ToString(), dataView4[m]["FileName"].ToString(), fileCatalog8, fileLX, text3);
                            if (xmlNode8 != null)
                            {
                                xmlNode.AppendChild(xmlNode8);
                            }
                        }
                    }
                    // This runs only when the tree is empty, so the row itself is still added
                    // through CreatXMLElt.
                    if (dataView3.Count == 0)
                    {
                        XmlNode xmlNode16 = CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                        if (xmlNode16 != null)
                        {
                            xmlNode.AppendChild(xmlNode16);
                        }
                    }
                }
                else if (item["DisplayType"].ToString() == "30")
                {
                    XmlElement xmlElement5 = xmlDocument.CreateElement("TBFiles");
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileName", item["FileName"]));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", item["FileCatalog"]));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                    xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                    xmlNode.AppendChild((XmlNode)xmlElement5);
                    DataView dataView5 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (dataView5.Count == 0)
                    {
                        dataView5 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList where NodeDepth=1 ");
                    }
                    XmlDocument xmlDocument2 = new XmlDocument();
                    // The document at PbzbPath is loaded before the loop, so a missing or
                    // malformed file stops generation here with an exception.
                    xmlDocument2.Load(base.TBContext.ProjectFileInfo.PbzbPath);
                    for (int n = 0; n < dataView5.Count; n++)
                    {
                        string fileCatalog9 = item["FileCatalog"].ToString();
                        string text12 = ".";
                        int num = n + 1;
                        string fileCatalog10 = fileCatalog9 + text12 + num.ToString();
                        string fileLX2 = item["FileLX"].ToString();
                        XmlElement xmlElement6 = xmlDocument.CreateElement("TBFiles");
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "FileName", dataView5[n]["NodeName"]));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", fileCatalog10));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                        xmlElement6.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                        xmlNode.AppendChild((XmlNode)xmlElement6);
                        DataView dataView6 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList1 where TreeName ='" + dataView5[n]["NodeName"].ToString().Replace("'", "''") + "' ");
                        for (int num2 = 0; num2 < dataView6.Count; num2++)
                        {
                            string fileCatalog11 = fileCatalog10;
                            string text13 = ".";
                            num = num2 + 1;
                            string fileCatalog12 = fileCatalog11 + text13 + num.ToString();
                            XmlNode xmlNode9 = CreateBIMOtherXMLElt(xmlDocument, dataView6[num2]["PFDInTree"].ToString(), dataView6[num2]["FileName"].ToString(), fileCatalog12, fileLX2, text3);
                            if (xmlNode9 != null)
                            {
                                xmlNode.AppendChild(xmlNode9);
                            }
                        }
                    }
                    if (dataView5.Count == 0)
                    {
                        CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                    }
                }
                else
                {
                    XmlNode xmlNode10 = CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                    if (xmlNode10 != null)
                    {
                        xmlNode.AppendChild(xmlNode10);
                    }
                }
                // CreatExternXMLElt receives the BiaoShu element itself and runs for every row
                // that passed the filters, whatever its DisplayType.
                CreatExternXMLElt(xmlDocument, xmlNode, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), "");
                base.TBContext.FireDoProcess("文件结点", 50m);
            }
            // The check number is logged with the GenBiaoShu step before tbInfo.json is read.
            base.TBContext.ProjectFileInfo.GenProjectInfoLog(TBContext.OperateStep.GenBiaoShu, value3);
            if (FileOpi.Exists(base.TBContext.TemplateTBInfoLogPath + "tbInfo.json"))
            {
                TBInfoList tBInfoList = JSONHelper.DeserializeObject<TBInfoList>(File.ReadAllText(base.TBContext.TemplateTBInfoLogPath + "tbInfo.json", Encoding.UTF8));
                int num3 = 0;
                // Only the last 20 log items are copied. Example: 25 items gives a start index of
                // 5, so items 5–24 are written with Xh 1–20.
                if (tBInfoList.TBInfoLogItem.Count > 20)
                {
                    num3 = tBInfoList.TBInfoLogItem.Count - 20;
                }
                // One CheckContent element collects every CheckContentMx. Repeated AppendChild
                // calls only move it back to the end of BiaoShu.
                XmlNode xmlNode11 = xmlDocument.CreateElement("CheckContent");
                int num4 = 1;
                for (int num5 = num3; num5 < tBInfoList.TBInfoLogItem.Count; num5++)
                {
                    XmlNode xmlNode12 = xmlDocument.CreateElement("CheckContentMx");
                    xmlNode12.Attributes.Append(CreateAttrib(xmlDocument, "Xh", num4.ToString()));
                    xmlNode12.Attributes.Append(CreateAttrib(xmlDocument, "CheckContent", tBInfoList.TBInfoLogItem[num5]));
                    xmlNode11.AppendChild(xmlNode12);
                    xmlNode.AppendChild(xmlNode11);
                    num4++;
                }
            }
            // BiaoShu goes under the root before TBInfo and TBExtInfo, which sets their order in
            // the saved file.
            xmlNode3.AppendChild(xmlNode);
            if (genType != TorveRex.Bizlogic.global.BiaoShuManage.GenType.noJingJibiao)
            {
                if (KBYLB != null)
                {
                    // Each KBYLB row becomes a TBInfo with a 1-based Xh. KeyType is written only
                    // when the table has an AttributeBeiZhu column.
                    for (int num6 = 0; num6 < KBYLB.Rows.Count; num6++)
                    {
                        xmlNode = xmlDocument.CreateElement("TBInfo");
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Xh", (num6 + 1).ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Key", KBYLB.Rows[num6]["Key"].ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Value", KBYLB.Rows[num6]["Value"].ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", KBYLB.Rows[num6]["KeyExt"].ToString()));
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", KBYLB.Rows[num6]["AttributeBeiZhu"].ToString()));
                        }
                        xmlNode3.AppendChild(xmlNode);
                    }
                }
            }
            else
            {
                // Without the economic part, a single TBInfo carries only the bidding unit taken
                // from TBDW.
                xmlNode = xmlDocument.CreateElement("TBInfo");
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Key", "投标单位"));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Value", base.TBContext.TBDW));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", " "));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", " "));
                xmlNode3.AppendChild(xmlNode);
            }
            DataView dataView7 = null;
            int num7 = 0;
            XmlNode xmlNode13 = xmlDocument.CreateElement("TBExtInfo");
            // ProjectInforEx rows are copied only when XMType is "1". The MachineKey entry is
            // always added and numbered after them. Example: 3 rows give Xh 1–3, MachineKey gets
            // Xh 4, and it gets Xh 1 when no rows are copied.
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                dataView7 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx");
                foreach (DataRowView item2 in dataView7)
                {
                    XmlNode xmlNode14 = xmlDocument.CreateElement("TBExtInfoMX");
                    xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "Xh", (num7 + 1).ToString()));
                    xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "Key", item2["KeyName"].ToString()));
                    xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "Value", item2["KeyValue"].ToString()));
                    xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", ""));
                    xmlNode13.AppendChild(xmlNode14);
                    num7++;
                }
            }
            // TBExtInfo is attached before its MachineKey child is added; the node is held by
            // reference, so the later child still ends up in the saved file.
            xmlNode3.AppendChild(xmlNode13);
            XmlNode xmlNode15 = xmlDocument.CreateElement("TBExtInfoMX");
            xmlNode15.Attributes.Append(CreateAttrib(xmlDocument, "Xh", (num7 + 1).ToString()));
            xmlNode15.Attributes.Append(CreateAttrib(xmlDocument, "Key", "MachineKey"));
            xmlNode15.Attributes.Append(CreateAttrib(xmlDocument, "Value", base.TBContext.CAContext.GetCurrentMachineKey2()));
            xmlNode15.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", ""));
            xmlNode13.AppendChild(xmlNode15);
            xmlDocument.AppendChild(xmlNode3);
            // CheckNo holds the encrypted form of the same JiaoYanNumber. The root is looked up
            // again so the replacement lands on the attached XiangMuInfo.
            string value4 = base.TBContext.CAContext.EncryptStr(value3);
            xmlNode3 = xmlDocument.SelectSingleNode("XiangMuInfo");
            xmlNode3.Attributes.Append(CreateAttrib(xmlDocument, "CheckNo", value4));
            xmlDocument.Save(text);
            // The saved TB.xml is validated only when an XSD check area is configured. Projects
            // whose UseZBTempCode is "YTSGSXF" pass "0" as the area instead.
            if (!string.IsNullOrEmpty(base.TBContext.BasicDB.XSDCheckArea))
            {
                string xSDCheckArea = base.TBContext.BasicDB.XSDCheckArea;
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YTSGSXF")
                {
                    xSDCheckArea = "0";
                }
                string text14 = new ComFunction().CheckXML(base.TBContext, text, xSDCheckArea, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType);
                // A non-empty result is treated as a validation failure. Texts over 300 characters
                // are cut to 300 plus "...", then raised as an exception, so no zip is written.
                if (!string.IsNullOrEmpty(text14))
                {
                    if (text14.Length > 300)
                    {
                        text14 = text14.Substring(0, 300) + "...";
                    }
                    throw new Exception("生成的投标文件存在问题:\r\n" + text14);
                }
            }
            // Both folders are created at the start; this check stops packaging if either has gone
            // missing since then.
            if (genType != TorveRex.Bizlogic.global.BiaoShuManage.GenType.noJingJibiao && (!Directory.Exists(text2) || !Directory.Exists(text3)))
            {
                throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
            }
            // TB.xml always comes first in the list. JingJibiao files are included only for
            // noTechDoc and Nor, and the other four folders are always included.
            ArrayList arrayList = new ArrayList();
            arrayList.Add(text);
            if (genType == TorveRex.Bizlogic.global.BiaoShuManage.GenType.noTechDoc || genType == TorveRex.Bizlogic.global.BiaoShuManage.GenType.Nor)
            {
                arrayList.AddRange(Directory.GetFiles(text2));
            }
            arrayList.AddRange(Directory.GetFiles(text3));
            arrayList.AddRange(Directory.GetFiles(path));
            arrayList.AddRange(Directory.GetFiles(path2));
            arrayList.AddRange(Directory.GetFiles(text4));
            // GenExternFile receives the assembled list before zipping, so anything it adds to the
            // list is zipped too.
            GenExternFile(TempPath, arrayList);
            // Paths are given relative to TempPath plus a trailing backslash, which is passed as
            // the zip base folder.
            base.TBContext.ZipFile.MakeZipFile(TempPath + "\\", (string[])arrayList.ToArray(typeof(string)), xmlPath, 5, "", "", true, false);
            return value3;
        }

        /// <summary>
        /// Writes JingJibiao\ItemEcho.xml from EconHWQingDanCS and copies the item price Excel file
        /// next to it. Rows without TBCanShu are first filled by GetCaiGouItemRowGuid. Called from
        /// CreatXMLFilesV30 after TempPath is set.
        /// </summary>
        protected void ComBineJingJiBiaoItem()
        {
            // The folder is recreated here so this method also works when CreatXMLFilesV30 deleted
            // it in noJingJibiao mode.
            string text = TempPath + "\\JingJibiao";
            if (!Directory.Exists(text))
            {
                Directory.CreateDirectory(text);
            }
            string text2 = TempPath + "\\JingJibiao\\ItemEcho.xml";
            if (File.Exists(text2))
            {
                File.Delete(text2);
            }
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode xmlNode = xmlDocument.CreateElement("CaiGouItemList");
            DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("Select * From EconHWQingDanCS");
            // The service is called only when at least one numbered row has a null or empty
            // TBCanShu. The table is then re-read so the new values are written out.
            dataView.RowFilter = "(TBCanShu is null or TBCanShu ='') and ID is not null";
            if (dataView.Count > 0)
            {
                GetCaiGouItemRowGuid();
                dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("Select * From EconHWQingDanCS");
            }
            // The filter is cleared so every row is written, including any that still lack
            // TBCanShu after a failed fetch.
            dataView.RowFilter = "";
            foreach (DataRowView item in dataView)
            {
                XmlNode xmlNode2 = xmlDocument.CreateElement("CaiGouItem");
                // Columns are read in the same layout GetCaiGouItemRowGuid writes: RowGuid in
                // TBCanShu, ItemNo in ZBReMark, ItemName in TBTotal, CaiGouSl in DanWei,
                // ShangPinDw in ZZShName. DanJia and PinPai are set to "" by that method, so Unit
                // and UnitPrice stay empty until the rows are edited.
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "Rowguid", item["TBCanShu"].ToString()));
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "Xh", item["ID"].ToString()));
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "ItemNo", item["ZBReMark"].ToString()));
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "ItemName", item["TBTotal"].ToString()));
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "CaiGouSl", item["DanWei"].ToString()));
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "ShangPinDw", item["ZZShName"].ToString()));
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "Unit", item["DanJia"].ToString()));
                xmlNode2.Attributes.Append(CreateAttrib(xmlDocument, "UnitPrice", item["PinPai"].ToString()));
                xmlNode.AppendChild(xmlNode2);
            }
            xmlDocument.AppendChild(xmlNode);
            xmlDocument.Save(text2);
            // The original Excel file is looked up in the catalog of the tbfileform row with
            // displaytype '4'. Nothing is copied when there is no such row or the stored file does
            // not exist.
            string text3 = base.TBContext.ProjectFileInfo.ExecuteToString("select FileCatalog from tbfileform where displaytype = '4'");
            if (!string.IsNullOrEmpty(text3))
            {
                string file = base.TBContext.ProjectFileInfo.GetFile("行项目报价Excel原始文档", text3);
                string fileLX = base.TBContext.ProjectFileInfo.GetFileLX("行项目报价Excel原始文档", text3);
                string fileTagByFileLx = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
                // The extension comes from the tag mapped to the file's FileLX, so the copy keeps
                // its original type.
                string text4 = TempPath + "\\JingJibiao\\ItemExcel." + fileTagByFileLx;
                if (File.Exists(file))
                {
                    if (File.Exists(text4))
                    {
                        File.Delete(text4);
                    }
                    File.Copy(file, text4, true);
                }
            }
        }

        /// <summary>
        /// Fetches the item list for the project's UseZBFileGuid from the web service and saves the
        /// response as tmp\BiaoDuanInfo.xml. It then sets TBCanShu on the EconHWQingDanCS rows and
        /// records a count under '行项目数量'.
        /// </summary>
        protected void GetCaiGouItemRowGuid()
        {
            string useZBFileGuid = base.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
            // The request token is GetMD5 over the guid wrapped in "**" and "##", and it is sent
            // together with the plain guid.
            string mD = ComFunction.GetMD5("**" + useZBFileGuid + "##");
            try
            {
                // CheckValidationResult is combined into the process-wide callback, so it affects
                // every later HTTPS request in the process.
                ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(CheckValidationResult));
                // The service URL comes from the HuiYuanUrl app setting. Network or service errors
                // reach the outermost catch and are rethrown with the message attached.
                string caiGouItemByBiaoDuan = new ToolWebServiceService
                {
                    Url = ConfigurationManager.AppSettings["HuiYuanUrl"]
                }.GetCaiGouItemByBiaoDuan(mD, useZBFileGuid);
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(caiGouItemByBiaoDuan);
                    // The old file is deleted first. The response is saved only when its root
                    // element is named xmlroot, so any other root leaves no file and the Load
                    // below throws into the inner handler.
                    if (File.Exists(base.TBContext.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml"))
                        File.Delete(base.TBContext.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    foreach (XmlNode item in xmlDocument.SelectNodes("/xmlroot"))
                    {
                        xmlDocument.Save(base.TBContext.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    }
                    xmlDocument = new XmlDocument();
                    xmlDocument.Load(base.TBContext.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    // When the response lists no CaiGouItem, the user is told and the method
                    // returns without changing the database.
                    XmlNode xmlNode = xmlDocument.SelectSingleNode("/xmlroot/BiaoDuanInfo/CaiGouItemList/CaiGouItem");
                    if (!File.Exists(base.TBContext.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml") || xmlNode == null)
                    {
                        MsgBox.ShowInformation("未获取到行项目的相关信息！");
                        return;
                    }
                    DB projectDB = base.TBContext.ProjectFileInfo.GetProjectDB();
                    DataTable table = projectDB.ExecuteDataView("select * from EconHWQingDanCS").Table;
                    try
                    {
                        // New rows go into an empty clone with the same columns, so the existing
                        // table keeps its data until it is rewritten.
                        DataTable dataTable = table.Clone();
                        int num = 0;
                        // The inner XPath is absolute, so for each BiaoDuanInfo node every
                        // CaiGouItem in the document is read. Project fields come from the current
                        // outer node.
                        foreach (XmlNode item2 in xmlDocument.SelectNodes("/xmlroot/BiaoDuanInfo"))
                        {
                            foreach (XmlNode item3 in xmlDocument.SelectNodes("/xmlroot/BiaoDuanInfo/CaiGouItemList/CaiGouItem"))
                            {
                                DataRow dataRow = dataTable.NewRow();
                                dataRow["ID"] = num + 1;
                                dataRow["BookMarkName"] = GetNodeValue(item2, "BiaoDuanGuid");
                                dataRow["DanWeiGcName"] = GetNodeValue(item2, "ProjectName");
                                dataRow["Count"] = GetNodeValue(item2, "ProjectNo");
                                dataRow["GuiGe"] = GetNodeValue(item2, "BiaoDuanNo");
                                dataRow["TBCanShu"] = GetNodeValue(item3, "RowGuid");
                                dataRow["ZBReMark"] = GetNodeValue(item3, "ItemNo");
                                dataRow["TBTotal"] = GetNodeValue(item3, "ItemName");
                                dataRow["DanWei"] = GetNodeValue(item3, "CaiGouSl");
                                dataRow["ZZShName"] = GetNodeValue(item3, "ShangPinDw");
                                dataRow["DanJia"] = "";
                                dataRow["PinPai"] = "";
                                dataRow["Depth"] = DBNull.Value;
                                dataRow["RealXH"] = DBNull.Value;
                                dataRow["ChanDi"] = "";
                                dataRow["QDNO"] = "";
                                dataRow["DanWeiGcNo"] = "";
                                dataRow["BiaoZunOrTuHao"] = "";
                                dataRow["JiaoHuoAddress"] = "";
                                dataRow["ShouHuoRen"] = "";
                                dataRow["JiaoHuoStatus"] = "";
                                dataRow["JiaoHuoTiaoJian"] = "";
                                dataRow["JiaoHuoDate"] = "";
                                dataRow["YZFDanjia"] = "";
                                dataRow["DZDanjia"] = "";
                                dataRow["DZTotal"] = "";
                                dataRow["YunJu"] = "";
                                dataRow["YSzj"] = "";
                                dataRow["ItemGuid"] = "";
                                dataTable.Rows.Add(dataRow);
                            }
                            num++;
                        }
                        // Only TBCanShu is carried over, matched by row position, so the other
                        // columns of the existing rows are kept.
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            table.Rows[i]["TBCanShu"] = dataTable.Rows[i]["TBCanShu"].ToString();
                        }
                        // The table is emptied and re-inserted in full, because the updated rows
                        // are written back as one batch.
                        projectDB.ExecuteNonQuery("delete from EconHWQingDanCS");
                        projectDB.InsertBatch("EconHWQingDanCS", table);
                        // The count is updated when the key exists and inserted otherwise. The
                        // same key decides whether CreatXMLFilesV30 calls ComBineJingJiBiaoItem.
                        if (base.TBContext.ProjectFileInfo.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '行项目数量'") > 0)
                        {
                            base.TBContext.ProjectFileInfo.ExecuteNonQuery("Update ProjectInforEx Set KeyValue = '" + num + "' Where KeyName = '行项目数量'");
                        }
                        else
                        {
                            base.TBContext.ProjectFileInfo.ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue) Values ('行项目数量','" + num + "')");
                        }
                    }
                    catch (Exception exception2)
                    {
                        Golobal.Log.Error("解析行项目信息出错", exception2);
                        MsgBox.ShowError("解析行项目信息出错!");
                    }
                    finally
                    {
                        // The connection from GetProjectDB is closed whether or not the update
                        // succeeded.
                        projectDB.CloseConn();
                    }
                }
                catch (Exception exception3)
                {
                    Golobal.Log.Error("获取的标段信息存在问题", exception3);
                    MsgBox.ShowError("获取的标段信息存在问题!");
                }
            }
            catch (Exception exception4)
            {
                Golobal.Log.Error("与网站服务器交互产生错误，请联系系统管理员！", exception4);
                throw new Exception("与网站服务器交互产生错误，请联系系统管理员：" + exception4.Message);
            }
        }

        /// <summary>
        /// Certificate callback: it accepts a server certificate only when SslPolicyErrors is None.
        /// </summary>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the InnerText of the first direct child whose name matches NodeName ignoring
        /// case, for example "rowguid" matches RowGuid. A null node or no match gives "", never
        /// null.
        /// </summary>
        public string GetNodeValue(XmlNode node, string NodeName)
        {
            if (node == null)
            {
                return "";
            }
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return childNode.InnerText;
                }
            }
            return "";
        }
    }
}
