/*
 * Builds a zipped package from the project database. CreatXMLFilesV30 first resets the working
 * folders under the template temp path. It then assembles a TB.xml manifest from project
 * attributes, a JingJiBiao section, a BiaoShu list of document entries, and TBInfo and TBExtInfo
 * key/value lists, then validates it and zips it with the folder contents to xmlPath. During the
 * build it calls the other overrides here. CreateChooseXMLNetFileInfo and GetOcrNodeInfo write
 * HyData\hyChoose.xml, GenNetFileInfo renders three-level header/detail/scan entries, and
 * GenExternFile adds the FXBJB json just before zipping. Shared state lives in TBContext, its
 * project database and the inherited TempPath and genType, and the folder resets must come before
 * anything writes into those folders.
 */
using NorvoBex;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using static TorveRex.Bizlogic.Common.GlobalVariable;

namespace TorveRex.Bizlogic.中铝
{
    public class BiaoShuManage : TorveRex.Bizlogic.global.BiaoShuManage
    {
        /// <summary>
        /// Only hands the context to the base class; every path and setting is read from it later,
        /// when a build runs.
        /// </summary>
        public BiaoShuManage(TBContext TBContext) : base(TBContext) {
            
        }

        /// <summary>
        /// Returns text16, the SHA1 check number in its original letter case. As side effects it
        /// writes TB.xml, copies it to TemplateTmpTBXmlPath under xmlPath's file name, and writes
        /// the zip at xmlPath. KBYLB may be null. When it has rows it must carry GenType, Key,
        /// Value and KeyExt columns, because DataTable.Select and the row indexers below throw on
        /// unknown columns. Failures are thrown as exceptions with user-facing text.
        /// </summary>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB) {
            // The inherited TempPath is set before anything else because every folder below and
            // the zip base directory are built from it.
            TempPath = base.TBContext.TemplateTmpKBPath;
            DirectoryOpi.Exists(TempPath, true);
            DirectoryOpi.Exists(base.TBContext.TemplateTmpTBXmlPath, true);
            string text = TempPath + "\\TB.xml";
            string text2 = TempPath + "\\JingJibiao";
            // JingJibiao is created for every mode except 网上展开, which deletes it instead. Only
            // 标书浏览 and 默认 add its files to the zip, so in the other modes it exists but is not
            // packaged.
            if (base.genType != GenType.网上展开 && !Directory.Exists(text2))
            {
                Directory.CreateDirectory(text2);
            }
            if (base.genType == GenType.网上展开 && Directory.Exists(text2))
            {
                Directory.Delete(text2, true);
            }
            // BiaoShu, TechDoc, Tech, the attachment-named folder, HyData and Intelligent are
            // deleted and recreated empty on each build. ScanFileList and YingJiFile are only
            // created when missing, so files already in them carry into the zip.
            string text3 = TempPath + "\\BiaoShu";
            if (Directory.Exists(text3))
            {
                Directory.Delete(text3, true);
            }
            Directory.CreateDirectory(text3);
            string text4 = TempPath + "\\ScanFileList";
            if (!Directory.Exists(text4))
            {
                Directory.CreateDirectory(text4);
            }
            string text5 = TempPath + "\\YingJiFile";
            if (!Directory.Exists(text5))
            {
                Directory.CreateDirectory(text5);
            }
            string text6 = TempPath + "\\TechDoc";
            if (Directory.Exists(text6))
            {
                Directory.Delete(text6, true);
            }
            Directory.CreateDirectory(text6);
            string text7 = TempPath + "\\Tech";
            if (Directory.Exists(text7))
            {
                Directory.Delete(text7, true);
            }
            Directory.CreateDirectory(text7);
            string text8 = TempPath + "\\" + base.TBContext.BasicDB.AttachmentName;
            if (Directory.Exists(text8))
            {
                Directory.Delete(text8, true);
            }
            Directory.CreateDirectory(text8);
            string text9 = TempPath + "\\HyData";
            if (Directory.Exists(text9))
            {
                Directory.Delete(text9, true);
            }
            Directory.CreateDirectory(text9);
            string text10 = TempPath + "\\Intelligent";
            if (Directory.Exists(text10))
            {
                Directory.Delete(text10, true);
            }
            Directory.CreateDirectory(text10);
            string text11 = TempPath + "\\PaymentOrder";
            // The PaymentOrder folder's files are listed for the zip with Directory.GetFiles,
            // which throws DirectoryNotFoundException if the folder is absent, so this call must
            // leave it in place.
            DirectoryOpi.TruncateDirPath(text11, true);
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode declaration = xmlDocument.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xmlDocument.InsertBefore(declaration, xmlDocument.ChildNodes[0]);
            string tBDW = base.TBContext.TBDW;
            // Fallback chain for the unit name: the context value, then the DWName query, then a
            // single space. For example, a context value of "none" plus an empty query result
            // gives " ". The TBDW attribute and the fallback TBInfo value are therefore never null
            // or empty.
            if (tBDW == "none" || tBDW == "" || tBDW == null)
            {
                tBDW = base.TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
                if (string.IsNullOrEmpty(tBDW) || tBDW == "none")
                {
                    tBDW = " ";
                }
            }
            XmlNode ret2 = xmlDocument.CreateElement("XiangMuInfo");
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "XiangMuMC", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "BiaoDuanBM", base.TBContext.ProjectFileInfo.CurrentProject.GCBH));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "BiaoDuanMC", base.TBContext.ProjectFileInfo.CurrentProject.GCMC));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "ZhaoBiaoDL", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "JianSheDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "TBDW", tBDW));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "MachineKey", base.TBContext.CAContext.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.MD5))));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "SoftWare", "belrevio"));
            // CheckNo starts empty because the check number does not exist yet. When it is set
            // near the end, XmlAttributeCollection.Append removes the same-named attribute first,
            // so only one CheckNo remains.
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "CheckNo", ""));
            // Every "V" is removed, not only a leading one: a value shaped like "Vx.y" becomes
            // "x.y".
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "Version", base.TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            ret2.Attributes.Append(CreateAttrib(xmlDocument, "ZipContent", "1"));
            string text12 = "";
            // If ComBineEecelQingDan returns true, no JingJiBiao work happens here and text12
            // stays empty. The price is then taken from KBYLB further down.
            if (!ComBineEecelQingDan(xmlDocument, ret2))
            {
                // For DaLu, file type "990" is tried only when SendOutOrgTBEcon is set, with "330"
                // used if that yields no path. The string ComBineJingJiBiao30 returns becomes the
                // price that feeds the check number and the hyChoose TenderPrice.
                if (base.TBContext.MQDType.Equals(TorveRex.Bizlogic.global.TBContext.MultiQDType.DaLu))
                {
                    string text13 = "";
                    if (base.TBContext.BasicDB.SendOutOrgTBEcon)
                    {
                        text13 = base.TBContext.ProjectFileInfo.GetFilePathByFileType("990", out string _);
                    }
                    if (string.IsNullOrEmpty(text13))
                    {
                        text13 = base.TBContext.ProjectFileInfo.GetFilePathByFileType("330", out string _);
                    }
                    text12 = ComBineJingJiBiao30(xmlDocument, ret2, text13, KBYLB);
                }
                else
                {
                    // For other MQDType values, the file of type "3000" is copied as Echo.xml into
                    // the JingJiBiao folder. This is skipped in 网上展开, where that folder was just
                    // deleted. An empty JingJiBiao element is appended and the price is left to
                    // the KBYLB fallback.
                    if (base.genType != GenType.网上展开)
                    {
                        string text14 = TempPath + "\\JingJiBiao\\Echo.xml";
                        string filePathByFileType = base.TBContext.ProjectFileInfo.GetFilePathByFileType("3000", out string _);
                        if (!string.IsNullOrEmpty(filePathByFileType))
                        {
                            base.TBContext.FileOpi.Copy(filePathByFileType, text14, overWrite: true);
                        }
                    }
                    XmlNode newChild = xmlDocument.CreateElement("JingJiBiao");
                    ret2.AppendChild(newChild);
                    text12 = "";
                }
            }
            // The root is attached here and appended again before saving. The second AppendChild
            // moves the node rather than duplicating it, because a node already in the tree is
            // removed before being re-added.
            xmlDocument.AppendChild(ret2);
            XmlNode xmlNode = xmlDocument.CreateElement("BiaoShu");
            DateTime result = DateTime.Now;
            // TryParse overwrites result even when parsing fails, so the DateTime.Now seed is
            // never kept. An empty or unparseable CreateDate becomes DateTime.MinValue, fails the
            // lower bound, and is written as the fixed fallback string.
            DateTime.TryParse(base.TBContext.ProjectFileInfo.CurrentProject.CreateDate, out result);
            string innerText = result.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            if (result < new DateTime(1999, 1, 1) || result > new DateTime(2999, 1, 1))
            {
                innerText = "1999-01-01T00:00:00";
            }
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "CreatBiaoShuDate", innerText));
            DateTime now = DateTime.Now;
            // text15 is formatted once and used both as EndBiaoShuDate and inside the check-number
            // hash. Changing the format of one without the other breaks their agreement. It has
            // one-second resolution, so the check number differs between builds.
            string text15 = now.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "EndBiaoShuDate", text15));
            string dogNum = base.TBContext.DogNum;
            if (string.IsNullOrEmpty(base.TBContext.DogNum))
            {
                dogNum = base.TBContext.CAContext.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.MD5));
            }
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "DogNum", dogNum));
            // The price is looked up in order: "投标总价", then "投标报价", then the first row whose
            // AttributeBeiZhu is 'tbzj'. The RowFilter stays on KBYLB.DefaultView after return.
            // The later KBYLB.Select calls read the table itself and ignore it.
            if (string.IsNullOrEmpty(text12) && KBYLB != null)
            {
                text12 = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(text12))
                {
                    text12 = GetExtValue(KBYLB, "投标报价");
                    if (string.IsNullOrEmpty(text12))
                    {
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                        {
                            text12 = KBYLB.DefaultView[0]["Value"].ToString();
                        }
                    }
                }
            }
            // In 网上展开 the price is blanked even if one was found. The check number then hashes an
            // empty string, and hyChoose's TenderPrice is empty.
            if (base.genType == GenType.网上展开)
            {
                text12 = "";
            }
            // text16 = SHA1(SHA1(price) + dogNum + text15), all in UTF-8, with the hash mode taken
            // from CryptData. For price "100" and dogNum "D", the inner hash h of "100" is
            // computed first, then the hash of h + "D" + text15. Only JiaoYanNumber is lowercased;
            // the return value and the encrypted CheckNo use text16 as produced.
            string text16 = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(text12, Encoding.UTF8, (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.SHA1)) + dogNum + text15, Encoding.UTF8, (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.SHA1));
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "JiaoYanNumber", text16.ToLower()));
            // The GUID is generated only when missing. It is stored both on the in-memory project
            // and in ProjectInfor, so later builds reuse the same CreateGuid.
            if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid=@CreateGuid", new
                {
                    CreateGuid = base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid
                });
            }
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "CreateGuid", base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
            base.TBContext.FireDoProcess("网上资料", 40m, "", 5);
            // HyData was emptied above, so hyChoose.xml written now is the only thing there when
            // the folder is listed for the zip.
            if (base.TBContext.BasicDB.SendOutHyData)
            {
                CreateChooseXMLNetFileInfo(text12);
            }
            // CreatXMLNetFileInfo can return null, in which case BiaoShu gets no net-file child.
            XmlElement xmlElement = CreatXMLNetFileInfo(xmlDocument);
            if (xmlElement != null)
            {
                xmlNode.AppendChild(xmlElement);
            }
            base.TBContext.FireDoProcess("文件节点", 50m, "", 5);
            foreach (DataRowView item in base.TBContext.ProjectFileInfo.GetTBFileForm(hide: false))
            {
                // Rows with DisplayType "24" are always skipped. 网上展开 keeps only DisplayType "-1"
                // rows or rows whose FileLX is "9" or "7". 标书浏览 keeps DisplayType "-1" rows or
                // rows whose FileLX is neither. Every other mode keeps everything else. Example:
                // FileLX "9" with DisplayType "5" is included in 网上展开 but excluded in 标书浏览.
                if (item["DisplayType"].ToString() != "24" && ((base.genType != GenType.网上展开) || (item["DisplayType"].ToString() == "-1") || (item["FileLX"].ToString() == "9" || item["FileLX"].ToString() == "7")) && ((base.genType != GenType.标书浏览) || (item["DisplayType"].ToString() == "-1") || (item["FileLX"].ToString() != "9" && item["FileLX"].ToString() != "7")))
                {
                    // "-1" rows produce only a catalog entry with placeholder " " values. No file
                    // is copied into BiaoShu for them.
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
                        xmlNode.AppendChild(xmlElement2);
                    }
                    else if (item["DisplayType"].ToString() == "10")
                    {
                        // One entry is made per TBFiles row matching both FileCatalog and
                        // RealName. With zero matches the item contributes nothing here, though
                        // CreatExternXMLElt still runs for it afterwards.
                        DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog=@FileCatalog and RealName=@RealName", new
                        {
                            FileCatalog = item["FileCatalog"],
                            RealName = item["FileName"]
                        });
                        for (int i = 0; i < dataView.Count; i++)
                        {
                            XmlNode xmlNode2 = CreatXMLElt(xmlDocument, dataView[i]["RealName"].ToString(), dataView[i]["FileLX"].ToString(), item["DisplayType"].ToString(), dataView[i]["FileCatalog"].ToString(), text3);
                            if (xmlNode2 != null)
                            {
                                xmlNode.AppendChild(xmlNode2);
                            }
                        }
                    }
                    else if (base.TBContext.ProjectFileInfo.GetTechMakeType(item["DisplayType"].ToString()) == TorveRex.Bizlogic.global.TBContext.TechMakeType.BiaoShu || ((item["DisplayType"].ToString() == "2") || (item["DisplayType"].ToString() == "17")))
                    {
                        // The document entry comes first, then children from two tree tables. Each
                        // loop numbers from parent.1 independently. For example, catalog "4" with
                        // two matching TechTreeList nodes and one TechTreeList1 row yields "4.1"
                        // and "4.2", then "4.1" again.
                        XmlNode xmlNode3 = CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                        if (xmlNode3 != null)
                        {
                            xmlNode.AppendChild(xmlNode3);
                        }
                        DataView dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                        for (int j = 0; j < dataView2.Count; j++)
                        {
                            string fileCatalog2 = item["FileCatalog"].ToString() + "." + (j + 1);
                            XmlNode xmlNode4 = CreatTechOtherXMLElt(xmlDocument, dataView2[j]["NodeName"].ToString(), dataView2[j]["FileName"].ToString(), fileCatalog2, item["FileLX"].ToString(), text3, item["DisplayType"].ToString());
                            if (xmlNode4 != null)
                            {
                                xmlNode.AppendChild(xmlNode4);
                            }
                        }
                        dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                        for (int k = 0; k < dataView2.Count; k++)
                        {
                            string fileCatalog3 = item["FileCatalog"].ToString() + "." + (k + 1);
                            XmlNode xmlNode5 = CreatTechOtherXMLElt(xmlDocument, dataView2[k]["TreeName"].ToString(), dataView2[k]["FileName"].ToString(), fileCatalog3, item["FileLX"].ToString(), text3, item["DisplayType"].ToString());
                            if (xmlNode5 != null)
                            {
                                xmlNode.AppendChild(xmlNode5);
                            }
                        }
                    }
                    else if (base.TBContext.ProjectFileInfo.GetTechMakeType(item["DisplayType"].ToString()) == TorveRex.Bizlogic.global.TBContext.TechMakeType.Tech)
                    {
                        // The Tech make type builds a two-level tree in the manifest: a parent
                        // entry with empty BinFile, one entry per level-1 node, then files under
                        // each node.
                        XmlElement xmlElement3 = xmlDocument.CreateElement("TBFiles");//添加一个技术标主节点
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
                        xmlNode.AppendChild(xmlElement3);
                        // Level-1 nodes are NodeType 2 or 3 at depth 2. If there are none, every
                        // depth-1 node is used instead.
                        DataView dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                        if (dataView3.Count == 0)
                        {
                            dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                        }
                        for (int l = 0; l < dataView3.Count; l++)
                        {
                            //添加1级节点
                            string fileCatalog4 = item["FileCatalog"].ToString() + "." + (l + 1);
                            string fileLx4 = item["FileLX"].ToString();
                            XmlElement xmlElement4 = xmlDocument.CreateElement("TBFiles");//添加一个技术标主节点
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileName", dataView3[l]["NodeName"]));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                            // The catalog is the item catalog plus the 1-based node index. For
                            // example, item "3" and the second node (l = 1) give "3.2".
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", fileCatalog4));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                            xmlElement4.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                            xmlNode.AppendChild(xmlElement4);

                            // Level-2 rows are matched by exact TreeName equality with the node
                            // name. The Tech_Extend branch instead accepts rows whose split
                            // TreeName list contains the name.
                            DataView dataView4 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName=@TreeName", new
                            {
                                TreeName = dataView3[l]["NodeName"].ToString()
                            });
                            for (int m = 0; m < dataView4.Count; m++)
                            {
                                //添加2级节点
                                string fileCatalog5 = fileCatalog4 + "." + (m + 1);
                                // A third matching row under "3.2" gets "3.2.3". A null from
                                // CreatTechOtherXMLElt leaves nothing appended, but its index is
                                // still used up.
                                XmlNode xmlNode6 = CreatTechOtherXMLElt(xmlDocument, dataView4[m]["PFDInTree"].ToString(), dataView4[m]["FileName"].ToString(), fileCatalog5, fileLx4, text3, item["DisplayType"].ToString());
                                if (xmlNode6 != null)
                                {
                                    xmlNode.AppendChild(xmlNode6);
                                }
                            }

                        }
                        // dataView3 is reused after the loop, so this test is true only when the
                        // depth-1 fallback also found no rows. The document itself is then
                        // appended to the manifest.
                        if (dataView3.Count == 0)
                        {
                            dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                            XmlNode xmlNode7 = CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                            if (xmlNode7 != null)
                            {
                                xmlNode.AppendChild(xmlNode7);
                            }
                        }

                    }
                    else if (base.TBContext.ProjectFileInfo.GetTechMakeType(item["DisplayType"].ToString()) == TorveRex.Bizlogic.global.TBContext.TechMakeType.Tech_Extend)
                    {
                        // For Tech_Extend the manifest receives one entry whose TBFileLx is forced
                        // to "77" whatever the row's FileLX. The node tree is written to a
                        // separate Tech.xml, and its files go to the Tech folder.
                        XmlElement xmlElement5 = xmlDocument.CreateElement("TBFiles");
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileName", item["FileName"]));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", "77"));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", item["FileCatalog"]));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                        xmlElement5.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                        xmlNode.AppendChild(xmlElement5);
                        XmlDocument xmlDocument2 = new XmlDocument();
                        XmlNode declaration2 = xmlDocument2.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
                        xmlDocument2.InsertBefore(declaration2, xmlDocument2.ChildNodes[0]);
                        XmlNode xmlNode8 = xmlDocument2.CreateElement("TechFile");
                        xmlNode8.Attributes.Append(CreateAttrib(xmlDocument2, "FileName", item["FileName"]));
                        xmlNode8.Attributes.Append(CreateAttrib(xmlDocument2, "TBFileLx", "77"));
                        xmlNode8.Attributes.Append(CreateAttrib(xmlDocument2, "FileCatalog", item["FileCatalog"]));
                        DataView dataView5 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                        if (dataView5.Count == 0)
                        {
                            dataView5 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                        }
                        for (int n = 0; n < dataView5.Count; n++)
                        {
                            string fileCatalog7 = item["FileCatalog"].ToString() + "." + (n + 1);
                            XmlElement xmlElement6 = xmlDocument2.CreateElement("TBTechNode");
                            // Xh here is the 1-based node index, written through CreateAttrib as a
                            // number rather than a string.
                            xmlElement6.Attributes.Append(CreateAttrib(xmlDocument2, "Xh", n + 1));
                            xmlElement6.Attributes.Append(CreateAttrib(xmlDocument2, "NodeName", dataView5[n]["NodeName"]));
                            xmlElement6.Attributes.Append(CreateAttrib(xmlDocument2, "FileCatalog", fileCatalog7));
                            // All TechTreeList1 rows are scanned for each node, so a row listing
                            // several names in TreeName is attached under every matching node. num
                            // advances only when an element is produced. Three matches with a null
                            // in the middle therefore give ".1" and ".2" with no gap.
                            DataView dataView6 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1");
                            int num = 1;
                            foreach (DataRowView item2 in dataView6)
                            {
                                if (ComFunction.GetSplitList(item2["TreeName"].ToString()).Contains(dataView5[n]["NodeName"].ToString()))
                                {
                                    string fileCatalog8 = fileCatalog7 + "." + num;
                                    XmlNode xmlNode9 = CreatTechExtendXMLElt(xmlDocument2, item2["PFDInTree"].ToString(), item2["FileName"].ToString(), fileCatalog8, item["FileLX"].ToString(), text7, item["DisplayType"].ToString());
                                    if (xmlNode9 != null)
                                    {
                                        xmlElement6.AppendChild(xmlNode9);
                                        num++;
                                    }
                                }
                            }
                            xmlNode8.AppendChild(xmlElement6);
                        }
                        if (dataView5.Count == 0)
                        {
                            XmlNode xmlNode10 = CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                        }
                        xmlDocument2.AppendChild(xmlNode8);
                        // Tech.xml has a fixed name in the Tech folder. If several rows take this
                        // branch, the file that remains is the one the last of them saved.
                        xmlDocument2.Save(text7 + "\\Tech.xml");

                    }
                    else if (item["DisplayType"].ToString() == "-109")
                    {
                        // "-109" rows get a parent entry followed by one entry per Attachment row
                        // with the same FileCatalog, numbered parent.1, parent.2 and so on.
                        XmlElement xmlElement7 = xmlDocument.CreateElement("TBFiles");
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "FileName", item["FileName"]));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", item["FileCatalog"]));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", " "));
                        xmlElement7.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", " "));
                        xmlNode.AppendChild(xmlElement7);
                        DataView dataView7 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from Attachment where FileCatalog=@FileCatalog", new
                        {
                            FileCatalog = item["FileCatalog"].ToString()
                        });
                        for (int num2 = 0; num2 < dataView7.Count; num2++)
                        {
                            string text17 = base.TBContext.TemplateSavaPath + dataView7[num2]["FilePath"].ToString();
                            // A missing file is rejected here only when a stored Ehash exists. The
                            // computed hash must then equal the stored Ehash as an exact string,
                            // or the build stops before TB.xml is saved.
                            if (!string.IsNullOrEmpty(dataView7[num2]["Ehash"].ToString()) && !System.IO.File.Exists(text17))
                            {
                                throw new Exception("请重新导入'" + dataView7[num2]["FileName"] + "'，检查到文件是否存在！");
                            }
                            string text18 = FileOpi.HashFile(text17);
                            string text19 = dataView7[num2]["Ehash"].ToString();
                            if (text18 != text19)
                            {
                                throw new Exception("请重新导入'" + dataView7[num2]["FileName"] + "'，检查文件是否改变！");
                            }
                            string filecatalog = item["FileCatalog"].ToString() + "." + (num2 + 1);
                            string fileLx = item["FileLX"].ToString();
                            XmlElement xmlElement8 = xmlDocument.CreateElement("TBFiles");
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "FileName", dataView7[num2]["FileName"].ToString()));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "TBFileLx", item["FileLX"]));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "FileType", "1"));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "FileCatalog", filecatalog));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "FileSignature", " "));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "PbSignatureKey", " "));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "BinFile", ""));
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "Ehash", dataView7[num2]["Ehash"]));
                            // TenderName joins FileGuid with the source file's extension: guid G
                            // and a ".pdf" source give "G.pdf". The copy into BiaoShu keeps the
                            // source file name.
                            xmlElement8.Attributes.Append(CreateAttrib(xmlDocument, "TenderName", dataView7[num2]["FileGuid"] + System.IO.Path.GetExtension(text17)));
                            xmlNode.AppendChild(xmlElement8);
                            base.TBContext.FileOpi.Copy(text17, text3 + "\\" + System.IO.Path.GetFileName(text17), false);
                        }
                    }
                    else
                    {
                        // Every other display type gets one entry from CreatXMLElt; a null result
                        // appends nothing.
                        XmlNode xmlNode11 = CreatXMLElt(xmlDocument, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), text3);
                        if (xmlNode11 != null)
                        {
                            xmlNode.AppendChild(xmlNode11);
                        }
                    }
                    // This runs for every row that passed the filter, after whichever branch
                    // handled it, so extra entries can follow any entry type.
                    CreatExternXMLElt(xmlDocument, xmlNode, item["FileName"].ToString(), item["FileLX"].ToString(), item["DisplayType"].ToString(), item["FileCatalog"].ToString(), "");
                    base.TBContext.FireDoProcess("文件节点", 70m, "", 5);
                }
            }
            // These copies happen after the loop and before the attachment-count check and zip
            // listing, both of which read what they place under TempPath.
            base.TBContext.ProjectFileInfo.CopyAttachmentFile(TempPath);
            base.TBContext.ProjectFileInfo.CopyintelligentFile(TempPath);
            base.TBContext.ProjectFileInfo.CopyPaymentOrderFile(TempPath);
            ret2.AppendChild(xmlNode);
            if (base.genType != GenType.网上展开)
            {
                if (KBYLB != null && KBYLB.Rows.Count > 0)
                {
                    // Rows with a null GenType are matched explicitly because the inequality alone
                    // does not select them. Xh counts over the selected array, so it stays
                    // contiguous: rows [Tech, null, All] give null Xh 1 and All Xh 2.
                    DataRow[] array = KBYLB.Select("GenType <> 'Tech' or GenType is null");
                    for (int n = 0; n < array.Length; n++)
                    {
                        xmlNode = xmlDocument.CreateElement("TBInfo");
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Xh", (n + 1).ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Key", array[n]["Key"].ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Value", array[n]["Value"].ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", array[n]["KeyExt"].ToString()));
                        // KeyType is written only when KBYLB has an AttributeBeiZhu column;
                        // DefaultView.Table is KBYLB itself.
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", array[n]["AttributeBeiZhu"].ToString()));
                        }
                        ret2.AppendChild(xmlNode);
                    }
                }
                else
                {
                    // With no KBYLB rows, a single TBInfo entry carries the unit name under "投标单位"
                    // with KeyType "Tbdw".
                    xmlNode = xmlDocument.CreateElement("TBInfo");
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Key", "投标单位"));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Value", tBDW));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", " "));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", "Tbdw"));
                    ret2.AppendChild(xmlNode);
                }
            }
            else if (KBYLB != null && KBYLB.Rows.Count > 0)
            {
                // 网上展开 keeps only 'Tech' and 'All' rows, and null GenType is excluded. With rows
                // [Tech, null, All], Tech gets Xh 1 and All gets Xh 2. With no such rows, the
                // single unit-name entry is used.
                DataRow[] array2 = KBYLB.Select("GenType = 'Tech' or GenType = 'All'");
                if (array2.Length != 0)
                {
                    for (int num4 = 0; num4 < array2.Length; num4++)
                    {
                        xmlNode = xmlDocument.CreateElement("TBInfo");
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Xh", (num4 + 1).ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Key", array2[num4]["Key"].ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Value", array2[num4]["Value"].ToString()));
                        xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", array2[num4]["KeyExt"].ToString()));
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", array2[num4]["AttributeBeiZhu"].ToString()));
                        }
                        ret2.AppendChild(xmlNode);
                    }
                }
                else
                {
                    xmlNode = xmlDocument.CreateElement("TBInfo");
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Key", "投标单位"));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Value", tBDW));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", " "));
                    xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", "Tbdw"));
                    ret2.AppendChild(xmlNode);
                }
            }
            else
            {
                xmlNode = xmlDocument.CreateElement("TBInfo");
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Xh", "1"));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Key", "投标单位"));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "Value", tBDW));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", " "));
                xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", "Tbdw"));
                ret2.AppendChild(xmlNode);
            }
            int num3 = 0;
            XmlNode xmlNode12 = xmlDocument.CreateElement("TBExtInfo");
            // Project extension rows are listed only for XMType "1" or when a payment order is
            // needed. Otherwise TBExtInfo holds just the MachineKey entry with Xh 1.
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1" || base.TBContext.BasicDB.IsNeedPaymentOrder)
            {
                DataView dataView8 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx");
                foreach (DataRowView item3 in dataView8)
                {
                    XmlNode xmlNode13 = xmlDocument.CreateElement("TBExtInfoMX");
                    xmlNode13.Attributes.Append(CreateAttrib(xmlDocument, "Xh", (num3 + 1).ToString()));
                    xmlNode13.Attributes.Append(CreateAttrib(xmlDocument, "Key", item3["KeyName"].ToString()));
                    xmlNode13.Attributes.Append(CreateAttrib(xmlDocument, "Value", item3["KeyValue"].ToString()));
                    xmlNode13.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", ""));
                    if (base.TBContext.BasicDB.IsNeedPaymentOrder)
                    {
                        if (base.TBContext.ProjectFileInfo.PaymentConfig.Count > 0)
                        {
                            // Each PaymentConfig dictionary is checked for "@" + KeyName. Since
                            // Append replaces a same-named attribute, the last matching dictionary
                            // sets KeyType. PaymentOrderKey is consulted only when PaymentConfig
                            // is empty.
                            foreach (Dictionary<string, string> item4 in base.TBContext.ProjectFileInfo.PaymentConfig)
                            {
                                if (item4.ContainsKey("@" + item3["KeyName"].ToString()))
                                {
                                    xmlNode13.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", item4["@" + item3["KeyName"].ToString()]));
                                }
                            }
                        }
                        else if (PaymentOrderKey.ContainsKey(item3["KeyName"].ToString()))
                        {
                            xmlNode13.Attributes.Append(CreateAttrib(xmlDocument, "KeyType", PaymentOrderKey[item3["KeyName"].ToString()]));
                        }
                    }
                    xmlNode12.AppendChild(xmlNode13);
                    num3++;
                }
            }
            ret2.AppendChild(xmlNode12);
            XmlNode xmlNode14 = xmlDocument.CreateElement("TBExtInfoMX");
            // MachineKey always follows the listed rows: three ProjectInforEx rows get Xh 1 to 3,
            // and MachineKey gets 4.
            xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "Xh", (num3 + 1).ToString()));
            xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "Key", "MachineKey"));
            xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "Value", base.TBContext.CAContext.GetCurrentMachineKey2()));
            xmlNode14.Attributes.Append(CreateAttrib(xmlDocument, "KeyExt", ""));
            xmlNode12.AppendChild(xmlNode14);
            // AddTBExtInfo receives the count of listed rows and the MachineKey node after it is
            // already in TBExtInfo.
            AddTBExtInfo(xmlDocument, num3, xmlNode12, xmlNode14);
            xmlDocument.AppendChild(ret2);
            // CheckNo holds the encrypted text16 in its original case, not the lowercased
            // JiaoYanNumber.
            string encryptString = base.TBContext.CAContext.EncryptStr(text16);
            xmlNode = xmlDocument.SelectSingleNode("XiangMuInfo");
            xmlNode.Attributes.Append(CreateAttrib(xmlDocument, "CheckNo", encryptString));
            // TB.xml is saved before the XSD and folder checks, so a failed check leaves it on
            // disk with no copy or zip produced.
            xmlDocument.Save(text);
            base.TBContext.FireDoProcess("XSD校验", 90m, "", 5);
            if (!string.IsNullOrEmpty(base.TBContext.BasicDB.XSDCheckArea))
            {
                string text20 = new ComFunction().CheckXML(base.TBContext, text, base.TBContext.BasicDB.XSDCheckArea, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!string.IsNullOrEmpty(text20))
                {
                    // Long validation messages are cut: 450 characters become the first 300 plus
                    // "...".
                    if (text20.Length > 300)
                    {
                        text20 = text20.Substring(0, 300) + "...";
                    }
                    throw new Exception("生成的投标文件存在问题:\r\n" + text20);
                }
            }
            // Outside 网上展开, both JingJibiao and BiaoShu must still exist, since their files are
            // listed for the zip.
            if (base.genType != GenType.网上展开 && (!Directory.Exists(text2) || !Directory.Exists(text3)))
            {
                throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
            }
            DataView dataView9 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from attachment");
            string text21 = base.TBContext.TemplateTmpKBPath + "attachment";
            if (Directory.Exists(text21))
            {
                string[] files = Directory.GetFiles(text21);
                // The attachment folder's file count must equal the Attachment row count whenever
                // there are rows. For example, 4 rows and 3 files throws. With no rows, any folder
                // contents pass.
                if (dataView9.Count > 0 && files.Length != dataView9.Count)
                {
                    throw new Exception("标书文件存在问题：附件可能遗漏，请检查后重新生成标书！");
                }
            }
            else if (dataView9.Count > 0)
            {
                throw new Exception("标书文件存在问题：附件可能遗漏，请检查后重新生成标书！");
            }
            // TB.xml is listed first, then the folders. Directory.GetFiles returns only top-level
            // files, so subfolders inside these directories are not zipped.
            ArrayList arrayList = new ArrayList();
            arrayList.Add(text);
            if (base.genType == GenType.标书浏览 || base.genType == GenType.默认)
            {
                arrayList.AddRange(Directory.GetFiles(text2));
            }
            arrayList.AddRange(Directory.GetFiles(text3));
            arrayList.AddRange(Directory.GetFiles(text4));
            arrayList.AddRange(Directory.GetFiles(text5));
            arrayList.AddRange(Directory.GetFiles(text6));
            arrayList.AddRange(Directory.GetFiles(text8));
            arrayList.AddRange(Directory.GetFiles(text7));
            arrayList.AddRange(Directory.GetFiles(text10));
            arrayList.AddRange(Directory.GetFiles(text9));
            arrayList.AddRange(Directory.GetFiles(text11));
            // GenExternFile appends the FXBJB output to the list. If it throws, neither the TB.xml
            // copy nor the zip is produced.
            GenExternFile(TempPath, arrayList);
            // The manifest copy takes xmlPath's file name, placed in the TB xml folder created at
            // the start.
            System.IO.File.Copy(text, base.TBContext.TemplateTmpTBXmlPath + System.IO.Path.GetFileName(xmlPath), overwrite: true);
            base.TBContext.ZipFile.MakeZipFile(TempPath + "\\", arrayList.ToArray(typeof(string)) as string[], xmlPath, 5, "", "", true, false);//压缩入口文件
            return text16;
        }
        /// <summary>
        /// Writes HyData\hyChoose.xml under TemplateTmpKBPath with TBZJ as TenderPrice. The HyData
        /// folder must already exist, because File.Copy and Save throw otherwise. CreatXMLFilesV30
        /// recreates it before calling here.
        /// </summary>
        public override void CreateChooseXMLNetFileInfo(string TBZJ)
        {
            string text = base.TBContext.TemplateTmpKBPath + "\\HyData\\hyChoose.xml";
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement xmlElement = xmlDocument.CreateElement("HyInfo");//创建根节点HyInfo
            xmlDocument.AppendChild(xmlElement);
            // Chosen companies are read in ID order, so their ZhengType roots and SubjectData
            // entries appear in that order.
            DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from QyXinYongList where IsNode=0 and IsChoose=true order by ID");
            for (int i = 0; i < dataView.Count; i++)
            {
                string text2 = dataView[i]["Guid"].ToString();
                string text3 = base.TBContext.TemplateHyDataPath + text2 + ".xml";
                // If one chosen company file is missing, that company is skipped and the
                // rest are still written.
                if (!File.Exists(text3))
                {
                    continue;
                }
                string text4 = base.TBContext.TemplateTmpKBPath + "\\HyData\\" + text2 + ".xml";
                File.Copy(text3, text4);
                string text5 = "";
                // The prefix before ★ is passed on. "abc★x" gives "abc", while a guid without ★
                // gives an empty string, not the guid.
                if (text2.Contains("★"))
                {
                    text5 = text2.Split('★')[0];
                }
                XmlDocument xmlDocument2 = new XmlDocument();
                xmlDocument2.Load(text4);
                // Every Main node must have a Type attribute or its Value access throws.
                // GetChooseNetFileInfo runs before the import, so whatever it adds to the node is
                // part of the deep copy.
                foreach (XmlNode item in xmlDocument2.SelectNodes("/ZhengType/Main"))
                {
                    //添加子节点
                    GetChooseNetFileInfo(item, text5, item.Attributes["Type"].Value);
                }
                XmlNode newChild = xmlDocument.ImportNode(xmlDocument2.DocumentElement, deep: true);
                xmlDocument.DocumentElement.AppendChild(newChild);
                // The temporary copy is removed because File.Copy without overwrite throws when
                // the target exists, and the second pass copies to the same path.
                File.Delete(text4);
            }

            // This second pass appends one SubjectData per existing company file, placed after all
            // imported ZhengType roots.
            for (int i = 0; i < dataView.Count; i++)
            {
                string text2 = dataView[i]["Guid"].ToString();
                string text3 = base.TBContext.TemplateHyDataPath + text2 + ".xml";
                if (File.Exists(text3))
                {
                    string text4 = base.TBContext.TemplateTmpKBPath + "\\HyData\\" + text2 + ".xml";
                    File.Copy(text3, text4);
                    xmlElement.AppendChild(GetOcrNodeInfo(text4, xmlDocument));
                    File.Delete(text4);
                }
            }

            // OrgData is always empty and the validity text is fixed. TenderPrice is TBZJ as
            // passed, which is empty in 网上展开.
            XmlElement newChild2 = xmlDocument.CreateElement("OrgData");
            newChild2.InnerText = "";
            xmlElement.AppendChild(newChild2);
            XmlElement xmlElement2 = xmlDocument.CreateElement("TenderData");
            XmlElement xmlElement3 = xmlDocument.CreateElement("validity");
            xmlElement3.InnerText = "我方承诺投标有效期与招标文件中规定一致。";
            xmlElement2.AppendChild(xmlElement3);
            XmlElement xmlElement4 = xmlDocument.CreateElement("TenderPrice");
            xmlElement4.InnerText = TBZJ;
            xmlElement2.AppendChild(xmlElement4);
            xmlElement.AppendChild(xmlElement2);
            xmlDocument.Save(text);//生成可选企业库对应的xml

        }

        /// <summary>
        /// Builds a SubjectData element in xdLast, so the caller can append it without importing.
        /// It carries OCR json copied from the company-level item and from matching PMItem entries
        /// in tempXmlPath. tradertype is "1" when any OCR data was found and "0" otherwise.
        /// </summary>
        private XmlElement GetOcrNodeInfo(string tempXmlPath, XmlDocument xdLast)
        {
            XmlElement xmlElement = xdLast.CreateElement("SubjectData");
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(tempXmlPath);
            // SelectSingleNode returns only the first DanWeiItem's OcrjsonDatas. A missing or
            // childless node sets tradertype "0", which PM matches below can still raise to "1".
            XmlNode xmlNode = xmlDocument.SelectSingleNode("/ZhengType/Main/DanWeiItem/OcrjsonDatas");
            if (xmlNode == null || xmlNode.ChildNodes.Count == 0)
            {
                xmlElement.SetAttribute("tradertype", "0");
            }
            else
            {
                xmlElement.SetAttribute("tradertype", "1");
                foreach (XmlNode childNode in xmlNode.ChildNodes)
                {
                    if (childNode.Name.Equals("OcrjsonData"))
                    {
                        XmlElement xmlElement2 = xdLast.CreateElement("OcrjsonData");
                        xmlElement2.InnerText = childNode.InnerText;
                        xmlElement.AppendChild(xmlElement2);
                    }
                }
            }
            // PM rows of every chosen company are checked against this one file. Only PMItems
            // present in this file can match, so other companies' rows find nothing here.
            DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from QyXinYongList where IsNode=0 and IsChoose=true order by ID");
            for (int i = 0; i < dataView.Count; i++)
            {
                string text = dataView[i]["Guid"].ToString();
                DataView dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from QyPMList where IsNode=0 and IsChoose=true and danweiguid=@danweiguid order by ID", new
                {
                    danweiguid = text
                });
                foreach (DataRowView item2 in dataView2)
                {
                    // The XPath selects the PMItem whose PMGuid child equals the row's Guid, with
                    // the value inside single quotes.
                    XmlNode xmlNode2 = xmlDocument.SelectSingleNode("/ZhengType/Main/PMItem[PMGuid='" + item2["Guid"].ToString() + "']/OcrjsonDatas");
                    if (xmlNode2 != null && xmlNode2.ChildNodes.Count > 0)
                    {
                        xmlElement.SetAttribute("tradertype", "1");
                        foreach (XmlNode childNode2 in xmlNode2.ChildNodes)
                        {
                            if (childNode2.Name.Equals("OcrjsonData"))
                            {
                                XmlElement xmlElement3 = xdLast.CreateElement("OcrjsonData");
                                xmlElement3.InnerText = childNode2.InnerText;
                                xmlElement.AppendChild(xmlElement3);
                            }
                        }
                    }
                }
            }
            return xmlElement;
        }

        /// <summary>
        /// Appends one TBNetFileBT per chosen header row of TalbeName under ret, each holding
        /// TBNetFileMX detail rows with their TBScanFileMX scan rows. The table must have Mc, Type,
        /// Guid, Isnode, IsChoose, danweiguid, YXQ, FileId and FileGuid columns, plus NameField,
        /// and mytype for QyYeJiList.
        /// </summary>
        protected override void GenNetFileInfo(XmlDocument MainXML, XmlElement ret, string guid, string TalbeName, string NameField, string mytype)
        {
            DataView dataView = null;
            DataView dataView2 = null;
            DataView dataView3 = null;
            XmlNode xmlNode = null;
            XmlNode xmlNode2 = null;
            XmlNode xmlNode3 = null;
            if (guid.Contains("★"))
            {
                // Only the part before ★ is kept, and the LIKE prefix match then accepts any
                // danweiguid starting with it. For example, "abc★x" becomes "abc", which also
                // matches "abc★y".
                guid = guid.Split('★')[0];
            }
            if (TalbeName == "QyYeJiList")
            {
                dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where mytype=@mytype and Isnode=0 and IsChoose=true and danweiguid like @danweiguid order by Id ", new
                {
                    mytype = mytype,
                    danweiguid = guid + "%"
                });
            }
            else
            {
                dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=0 and IsChoose=true and danweiguid like @guid order by Id ", new
                {
                    guid = guid + "%"
                });
            }
            for (int i = 0; i < dataView.Count; i++)
            {
                // Xh here counts from 0, unlike the 1-based TBInfo and TBExtInfo numbering.
                xmlNode = MainXML.CreateElement("TBNetFileBT");
                xmlNode.Attributes.Append(CreateAttrib(MainXML, "Xh", i.ToString()));
                xmlNode.Attributes.Append(CreateAttrib(MainXML, "ZLMC", string.IsNullOrEmpty(dataView[i]["Mc"].ToString()) ? " " : dataView[i]["Mc"].ToString()));
                // An empty Type gives " " in every case. Otherwise mytype is appended after ★ when
                // given, as in Type "A" with mytype "2" giving "A★2". QyPMList rows without mytype
                // append nzbhtrz when it is non-empty, and all others use Type alone.
                if (!string.IsNullOrEmpty(mytype))
                {
                    xmlNode.Attributes.Append(CreateAttrib(MainXML, "ZLLX", string.IsNullOrEmpty(dataView[i]["Type"].ToString()) ? " " : (dataView[i]["Type"].ToString() + "★" + mytype)));
                }
                else if(TalbeName == "QyPMList"&&  !string.IsNullOrEmpty(dataView[i]["nzbhtrz"].ToString()))
                {
                    xmlNode.Attributes.Append(CreateAttrib(MainXML, "ZLLX", string.IsNullOrEmpty(dataView[i]["Type"].ToString()) ? " " : (dataView[i]["Type"].ToString() + "★" + dataView[i]["nzbhtrz"].ToString())));
                }
                else
                {
                    xmlNode.Attributes.Append(CreateAttrib(MainXML, "ZLLX", string.IsNullOrEmpty(dataView[i]["Type"].ToString()) ? " " : dataView[i]["Type"].ToString()));
                }
                xmlNode.Attributes.Append(CreateAttrib(MainXML, "Name", dataView[i][NameField]));
                xmlNode.Attributes.Append(CreateAttrib(MainXML, "NameGuid", dataView[i]["Guid"]));
                // Detail rows share the header's Guid and have Isnode 1.
                dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=1 and IsChoose=true and Guid=@Guid order by Id ", new
                {
                    Guid = dataView[i]["Guid"]
                });
                for (int j = 0; j < dataView2.Count; j++)
                {
                    xmlNode2 = MainXML.CreateElement("TBNetFileMX");
                    xmlNode2.Attributes.Append(CreateAttrib(MainXML, "Xh", j));
                    xmlNode2.Attributes.Append(CreateAttrib(MainXML, "ZLMC", string.IsNullOrEmpty(dataView2[j]["Mc"].ToString()) ? " " : dataView2[j]["Mc"].ToString()));
                    xmlNode2.Attributes.Append(CreateAttrib(MainXML, "ZLLX", dataView2[j]["Type"]));
                    // An empty YXQ gets the fixed literal. Otherwise Convert.ToDateTime parses it
                    // with the current culture and throws FormatException on unparseable text,
                    // which aborts the whole build.
                    string text = dataView2[j]["YXQ"].ToString();
                    if (string.IsNullOrEmpty(text))
                    {
                        text = "2990-01-01T00:00:00";
                    }
                    else
                    {
                        text = Convert.ToDateTime(dataView2[j]["YXQ"].ToString()).ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                    xmlNode2.Attributes.Append(CreateAttrib(MainXML, "ZLYXQ", text));
                    // Scan rows are matched by both the detail row's Guid and its Type, with
                    // Isnode 2.
                    DataView dataView4 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Guid=@Guid and Isnode=2 and Type=@Type order by Id ", new
                    {
                        Guid = dataView2[j]["Guid"],
                        Type = dataView2[j]["Type"]
                    });
                    for (int k = 0; k < dataView4.Count; k++)
                    {
                        xmlNode3 = MainXML.CreateElement("TBScanFileMX");
                        xmlNode3.Attributes.Append(CreateAttrib(MainXML, "Xh", k));
                        xmlNode3.Attributes.Append(CreateAttrib(MainXML, "FileID", dataView4[k]["FileId"]));
                        xmlNode3.Attributes.Append(CreateAttrib(MainXML, "FileGuid", dataView4[k]["FileGuid"]));
                        xmlNode2.AppendChild(xmlNode3);
                    }
                    xmlNode.AppendChild(xmlNode2);
                }
                ret.AppendChild(xmlNode);
                GC.Collect();
            }
        }

        /// <summary>
        /// The FXBJB folder is recreated empty on every call. Its files are added to lst only when
        /// a DisplayType '72' entry exists and both json files are read and written without error.
        /// </summary>
        protected override void GenExternFile(string TempPath, ArrayList lst)
        {
            string text = TempPath + "\\FXBJB";
            if (Directory.Exists(text))
            {
                Directory.Delete(text, recursive: true);
            }
            Directory.CreateDirectory(text);

            // The catalog and name are read only after confirming a '72' row exists, since they
            // build the source path and the error text.
            if (base.TBContext.ProjectFileInfo.ExecuteToInt("Select count(*) From TBFileForm Where DisplayType = '72'") > 0)
            {
                string text2 = base.TBContext.ProjectFileInfo.ExecuteToString("Select FileCatalog From TBFileForm Where DisplayType = '72'");
                string text3 = base.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where DisplayType = '72'");
                string text4 = base.TBContext.TemplateSavaPath + text2 + "\\FXBJ.json";
                string text5 = base.TBContext.TemplateSavaPath + text2 + "\\btFXBJ.json";
                if (System.IO.File.Exists(text4))
                {
                    try
                    {
                        string value = System.IO.File.ReadAllText(text4);
                        string value2 = System.IO.File.ReadAllText(text5);
                        // With btFXBJ.json holding [..] and FXBJ.json holding [..], the text is
                        // {"ExQdCSCloumn":[..],"ExQdCSData":[..]}. SerializeObject on this string
                        // writes it as one quoted JSON string with escaped quotes, not as an
                        // object.
                        string value3 = "{\"ExQdCSCloumn\":" + value2 + ",\"ExQdCSData\":" + value + "}";
                        System.IO.File.WriteAllText(text + "\\FXBJB.json", JsonConvert.SerializeObject(value3));
                    }
                    catch (Exception ex)
                    {
                        // Any read or write failure, including a missing btFXBJ.json, is logged
                        // with the full exception. It is then rethrown as a new message naming the
                        // node, without the original as inner exception.
                        Golobal.Log.Info("复制【" + text3 + "】节点文件出错：" + ex);
                        throw new Exception("【" + text3 + "】节点存在问题，请尝试重新制作！\r\n");
                    }
                    lst.AddRange(Directory.GetFiles(text));
                }
                else
                {
                    // A '72' entry without FXBJ.json stops the build with the same node message,
                    // before the zip is written.
                    throw new Exception("【" + text3 + "】节点存在问题，请尝试重新制作！\r\n");
                }
            }
        }
    }
}
