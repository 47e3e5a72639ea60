/*
 * Builds a bid package by preparing working folders under the template path and writing an XML
 * manifest, TB.xml, then zipping the manifest together with the files in those folders into
 * xmlPath. The manifest holds project attributes, a check hash built from the total price, machine
 * key and end time, one entry per bid document, recent log lines, key/value info and extra
 * entries. The generation mode genType decides which folders are kept, which document rows are
 * skipped and whether the price enters the hash. GetTBZJ reads a total price from a pricing XML by
 * project type. GenExternFile runs after the zip list is built and can add a personnel file to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Data;
using System.IO;

using NorvoBex;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Entities;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Data;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.克州
{
    /// <summary>
    /// Regional variant of the bid manager. It overrides manifest creation, total price reading and
    /// the hook that runs just before zipping, and keeps no state of its own beyond what the base
    /// class holds.
    /// </summary>
    public class BiaoShuManage : TorveRex.Bizlogic.global.BiaoShuManage
    {
        /// <summary>
        /// Only forwards the context to the base class; all shared state (TBContext, TempPath,
        /// genType) lives there.
        /// </summary>
        public BiaoShuManage(TorveRex.Bizlogic.global.TBContext TBContext)
            : base(TBContext)
        {

        }

        /// <summary>
        /// Returns HashNumber exactly as computed, while the manifest stores its lowercase form, so
        /// callers comparing the two must ignore case.
        /// </summary>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            // TempPath must be set before any sub-path is built, because every working folder
            // below and the GenExternFile call are rooted on it.
            TempPath = TBContext.TemplateTmpKBPath;
            Common.DirectoryOpi.Exists(TempPath, true);

            string tempPath = TempPath + "\\TB.xml";
            string tempPathXM = TempPath + "\\JingJibiao";
            // In 投标签章 mode the JingJibiao folder is removed so no pricing files reach the package.
            // Other modes only create it when missing, so files already placed there by earlier
            // steps are kept.
            if (this.genType!= GenType.投标签章)
            {
                if (!Directory.Exists(tempPathXM))
                {
                    Directory.CreateDirectory(tempPathXM);
                }
            }
            else if (Directory.Exists(tempPathXM))
            {
                Directory.Delete(tempPathXM, true);
            }
            string tempPathBS = TempPath + "\\BiaoShu";
            // BiaoShu is wiped and recreated on every run so files from an earlier generation
            // cannot end up in the zip. TechDoc and Attachment are treated the same way below.
            if (Directory.Exists(tempPathBS)) { Directory.Delete(tempPathBS, true); }
            Directory.CreateDirectory(tempPathBS);
            string tempPathSM = TempPath + "\\ScanFileList";//投标人提供的证照扫描件目录
            // ScanFileList and YingJiFile are only created when missing, never cleared, so files
            // the bidder placed there beforehand survive and are zipped.
            if (!Directory.Exists(tempPathSM))
            {
                Directory.CreateDirectory(tempPathSM);
            }
            string tempPathYJ = TempPath + "\\YingJiFile";//投标人提供的应急备案压缩包目录
            if (!Directory.Exists(tempPathYJ))
            {
                Directory.CreateDirectory(tempPathYJ);
            }

            string tempPathSJ = TempPath + "\\TechDoc";//文档设计文件目录
            if (Directory.Exists(tempPathSJ)) { Directory.Delete(tempPathSJ, true); }
            Directory.CreateDirectory(tempPathSJ);
            string tempPathFJ = TempPath + "\\Attachment";//附件目录
            if (Directory.Exists(tempPathFJ)) { Directory.Delete(tempPathFJ, true); }
            Directory.CreateDirectory(tempPathFJ);

            XmlDocument xmldoc = new XmlDocument();
          

            XmlNode xmlnode = null;

            XmlNode xmldecl;

            // The document is still empty here, so ChildNodes[0] is null and InsertBefore with a
            // null reference appends the declaration as the first node.
            xmldecl = xmldoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xmldecl = xmldoc.InsertBefore(xmldecl, xmldoc.ChildNodes[0]);

            string TBDW = TBContext.TBDW;

            // Falls back to the bidder name stored in QyXinYongList when the context value is
            // "none", empty or null. If that is also empty or "none", a single space is used so
            // the TBDW attribute is never empty.
            if (TBDW == "none" || TBDW == "" || TBDW == null)
            {
                TBDW = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList", null);
                if (string.IsNullOrEmpty(TBDW) || TBDW == "none")
                {
                    TBDW = " ";
                }
            }


            XmlNode xmlNodeRoot = xmldoc.CreateElement("XiangMuInfo");


            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "TBDW",TBDW ));

            // The same machine key call is reused for DogNum below when no dongle number is
            // present, so both values match in that case.
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "MachineKey", TBContext.CAContext.GetCurrentMachineKey((AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.HashString))));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "SoftWare", "示例"));
            // Written empty here and replaced at the end by the encrypted hash. Appending an
            // attribute with an existing name to an XmlAttributeCollection replaces the old one.
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "CheckNo", ""));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            xmlNodeRoot.Attributes.Append(CreateAttrib(xmldoc, "ZipContent", "1"));
            //小开本文件投标总价处理 合并csv软件报价信息
            string zjcs = "";
            // When the spreadsheet merge returns false, pricing data comes from the stored file of
            // type "990", or "330" if that is absent, and ComBineJingJiBiao30 returns the total
            // price string. When the merge succeeds, zjcs stays empty and is filled from KBYLB
            // further down.
            if (!ComBineEecelQingDan(xmldoc, xmlNodeRoot))
            {
                string condiPath = "";
                byte[] len = TBContext.ProjectFileInfo.GetFileByFileType("990", out condiPath, 0);
                if (len == null)
                    len = TBContext.ProjectFileInfo.GetFileByFileType("330", out condiPath, 0);
                zjcs = this.ComBineJingJiBiao30(xmldoc, xmlNodeRoot, len, KBYLB);
            }
            // The root is attached to the document early, and the later
            // SelectSingleNode("XiangMuInfo") call depends on the root being part of the document.
            xmldoc.AppendChild(xmlNodeRoot); 

            xmlnode = xmldoc.CreateElement("BiaoShu");

            DateTime dt=DateTime.Now ;
            // If parsing fails, TryParse sets dt to DateTime.MinValue rather than keeping Now. For
            // example, an unparsable CreateDate gives 0001-01-01, which is below the 1999 bound
            // and so becomes "1999-01-01T00:00:00".
            DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out dt);
            string CreatBiaoShuDate = dt.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            if (dt < new DateTime(1999, 1, 1) || dt > new DateTime(2999, 1, 1))
            {
                CreatBiaoShuDate = "1999-01-01T00:00:00";
            }

            xmlnode.Attributes.Append(CreateAttrib(xmldoc, "CreatBiaoShuDate", CreatBiaoShuDate));
            // This exact string is both written as an attribute and fed into the hash, so anyone
            // recomputing JiaoYanNumber must use the attribute value, not a fresh time.
            string EndBiaoShuDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);

            xmlnode.Attributes.Append(CreateAttrib(xmldoc, "EndBiaoShuDate", EndBiaoShuDate));
            string Dognum = TBContext.DogNum;
            if (String.IsNullOrEmpty(TBContext.DogNum))
            {
                Dognum = TBContext.CAContext.GetCurrentMachineKey((AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.HashString));
            }
            xmlnode.Attributes.Append(CreateAttrib(xmldoc, "DogNum", Dognum));
            //小开本文件投标总价处理
            if (string.IsNullOrEmpty(zjcs) && KBYLB != null) //如果投标总价未空 则从 投标控制列表中取值
            {
                zjcs = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(zjcs))
                {
                    zjcs = GetExtValue(KBYLB, "投标报价");
                    if (string.IsNullOrEmpty(zjcs))
                    {
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                        {
                            zjcs = KBYLB.DefaultView[0]["Value"].ToString();
                        }

                    }
                }
            }
            // Clearing the price after the lookups means the hash in this mode covers only the
            // dongle number and end time, hashed with an empty price.
            if (this.genType == GenType.投标签章)
            {
                zjcs = ""; //终标不处理
            }
            // The price string is hashed first. That hash is then joined with Dognum and
            // EndBiaoShuDate, and the joined string is hashed again, both times in UTF-8 with the
            // MD5 mode. The same value is logged, encrypted into CheckNo and returned.
            string HashNumber = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(zjcs, Encoding.UTF8, (AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.MD5)) + Dognum + EndBiaoShuDate, Encoding.UTF8, (AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.MD5));

            xmlnode.Attributes.Append(CreateAttrib(xmldoc, "JiaoYanNumber", HashNumber.ToLower()));

            // A GUID is generated once and written back to ProjectInfor, so later generations for
            // the same project reuse the same CreateGuid.
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
                
            }
            xmlnode.Attributes.Append(CreateAttrib(xmldoc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
             
            // The network file section is optional. When CreatXMLNetFileInfo returns null, no
            // element is added and generation continues.
            TBContext.FireDoProcess("网上资料", 40); XmlElement wangshangelt = CreatXMLNetFileInfo(xmldoc);
            if (wangshangelt != null)
            {
                xmlnode.AppendChild(wangshangelt);
            }
            TBContext.FireDoProcess("文件结点", 50);
            //文件结点
            foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                // DisplayType "24" rows are always skipped. In 投标签章 mode, only "-1" rows and rows
                // with FileLX "9" or "7" are kept. In 投标密封 mode, non "-1" rows with FileLX "9" or
                // "7" are dropped. The two modes therefore take complementary sets of the non "-1"
                // rows.
                if (drv["DisplayType"].ToString() == "24" || (this.genType == GenType.投标签章 && drv["DisplayType"].ToString() != ("-1")
                    && drv["FileLX"].ToString() != "9" && drv["FileLX"].ToString() != "7") || (this.genType == GenType.投标密封 && drv["DisplayType"].ToString() != "-1"
                    && (drv["FileLX"].ToString() == "9" || drv["FileLX"].ToString() == "7")))
                {
                    continue;
                }
                if (drv["DisplayType"].ToString() == "-1")//不支持的类型的文档暂时不处理
                {
                    // The entry is written with placeholder attributes only: signature, key,
                    // binary and hash fields hold a single space and no file is produced for it.
                    XmlElement projelt = xmldoc.CreateElement("TBFiles");
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileName", drv["FileName"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", drv["FileLX"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", drv["FileCatalog"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                    xmlnode.AppendChild(projelt);
                }
                else if (drv["DisplayType"].ToString() == "10")//一组文件文档
                {
                    // Quotes in the catalog and name are doubled so they stay valid inside the SQL
                    // literals. Every TBFiles row matching both values becomes its own entry.
                    DataView dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + drv["FileCatalog"].ToString().Replace("'", "''") + "' and RealName='" + drv["FileName"].ToString().Replace("'", "''") + "'");
                    for (int i = 0; i < dvResult.Count; i++)
                    {
                        XmlNode tempNode = CreatXMLElt(xmldoc, dvResult[i]["RealName"].ToString(), dvResult[i]["FileLX"].ToString(), drv["DisplayType"].ToString(), dvResult[i]["FileCatalog"].ToString(), tempPathBS);
                        if (tempNode != null)
                        {
                            xmlnode.AppendChild(tempNode);
                        }
                    }
                }
                else if (drv["DisplayType"].ToString() == "37" || drv["DisplayType"].ToString() == "2"||drv["DisplayType"].ToString()=="17")//造价软件第一个文件和工艺设计概述//BIM软件文档第一个文件
                {
                    // The main document is written first, then child entries from the two tech
                    // tree tables. Children are numbered by appending ".1", ".2" and so on to the
                    // parent catalog, so catalog "3" gives "3.1", "3.2".
                    XmlNode tempNode = CreatXMLElt(xmldoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), tempPathBS);
                    if (tempNode != null)
                    {
                        xmlnode.AppendChild(tempNode);
                    }

                    DataView dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                    for (int i = 0; i < dvResult.Count; i++)
                    {
                        XmlNode tempNode1 = CreatTechOtherXMLElt(xmldoc, dvResult[i]["NodeName"].ToString(), dvResult[i]["FileName"].ToString(), drv["FileCatalog"] + "." + (i + 1), drv["FileLX"].ToString(), tempPathBS);
                        if (tempNode1 != null)
                        {
                            xmlnode.AppendChild(tempNode1);//NodeType=2value  NodeDepth =1 value
                        }
                    }
                    dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < dvResult.Count; i++)
                    {
                        XmlNode tempNode1 = CreatTechOtherXMLElt(xmldoc, dvResult[i]["TreeName"].ToString(), dvResult[i]["FileName"].ToString(), drv["FileCatalog"] + "." + (i + 1), drv["FileLX"].ToString(), tempPathBS);
                        if (tempNode1 != null)
                        {
                            xmlnode.AppendChild(tempNode1);//NodeType=2value  NodeDepth =1 value
                        }
                    }
                }
                else if (drv["DisplayType"].ToString() == "1")//造价软件协议书
                {
                    // A header entry with no file is written for the agreement itself, and the
                    // tree nodes below hang under its catalog.
                    XmlElement projelt = xmldoc.CreateElement("TBFiles");

                    projelt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileName", drv["FileName"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", drv["FileLX"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", drv["FileCatalog"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                    xmlnode.AppendChild(projelt);

                    // Depth-2 chapter nodes of types 2 and 3 are preferred. When there are none,
                    // the query falls back to the depth-1 nodes.
                    DataView dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (dvResult.Count == 0)
                    {
                        dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }
                    for (int i = 0; i < dvResult.Count; i++)
                    {
                        // Each chapter gets the parent catalog plus its 1-based position, and its
                        // files get one more level. For example, parent "5", second chapter, third
                        // file gives "5.2.3".
                        string TempFileCatalog = drv["FileCatalog"] + "." + (i + 1);
                        string TempFileLX = drv["FileLX"].ToString();

                        XmlElement projelt2 = xmldoc.CreateElement("TBFiles");

                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileName", dvResult[i]["NodeName"]));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", drv["FileLX"]));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", TempFileCatalog));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                        xmlnode.AppendChild(projelt2);
                        // Files are linked to a chapter by TreeName equal to the chapter's
                        // NodeName, with quotes doubled for the SQL literal.
                        DataView dvResultTechTreeList1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + dvResult[i]["NodeName"].ToString().Replace("'", "''") + "' ");
                        for (int j = 0; j < dvResultTechTreeList1.Count; j++)
                        {
                            XmlNode tempFNode = CreatTechOtherXMLElt(xmldoc, dvResultTechTreeList1[j]["PFDInTree"].ToString(), dvResultTechTreeList1[j]["FileName"].ToString(), TempFileCatalog + "." + (j + 1), TempFileLX, tempPathBS);
                            if (tempFNode != null)
                            {
                                xmlnode.AppendChild(tempFNode);//NodeType=2value  NodeDepth =1 value
                            }
                        }
                    }
                    // When neither query found any tree nodes, the agreement document itself is
                    // written through CreatXMLElt so the entry is not left without a file.
                    if (dvResult.Count == 0)
                    {
                        dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                        XmlNode tempNode = CreatXMLElt(xmldoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), tempPathBS);
                        if (tempNode != null)
                        {
                            xmlnode.AppendChild(tempNode);
                        }
                    }

                }
                else if (drv["DisplayType"].ToString() == "30")//BIM软件协议书
                {
                    XmlElement projelt = xmldoc.CreateElement("TBFiles");

                    projelt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileName", drv["FileName"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", drv["FileLX"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", drv["FileCatalog"]));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                    projelt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                    xmlnode.AppendChild(projelt);

                    // Same structure as the pricing agreement branch, but built from the BIM tree
                    // tables.
                    DataView dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (dvResult.Count == 0)
                    {
                        dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList where NodeDepth=1 ");
                    }
                    XmlDocument pbDoc = new XmlDocument();
                    // Load throws if the file at PbzbPath cannot be read or parsed, which aborts
                    // the whole generation.
                    pbDoc.Load(TBContext.ProjectFileInfo.PbzbPath);//加载成功Load Pbzb.xml
                    for (int i = 0; i < dvResult.Count; i++)
                    {
                        string TempFileCatalog = drv["FileCatalog"] + "." + (i + 1);
                        string TempFileLX = drv["FileLX"].ToString();

                        XmlElement projelt2 = xmldoc.CreateElement("TBFiles");
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileName", dvResult[i]["NodeName"]));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", drv["FileLX"]));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", TempFileCatalog));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                        projelt2.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                        xmlnode.AppendChild(projelt2);
                        DataView dvResultTechTreeList1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList1 where TreeName ='" + dvResult[i]["NodeName"].ToString().Replace("'", "''") + "' ");
                        for (int j = 0; j < dvResultTechTreeList1.Count; j++)
                        {
                            // BIM child files go through CreateBIMOtherXMLElt instead of the tech
                            // variant, with the same two-level catalog numbering.
                            XmlNode tempFNode = CreateBIMOtherXMLElt(xmldoc, dvResultTechTreeList1[j]["PFDInTree"].ToString(), dvResultTechTreeList1[j]["FileName"].ToString(), TempFileCatalog + "." + (j + 1), TempFileLX, tempPathBS);
                            if (tempFNode != null)
                            {
                                xmlnode.AppendChild(tempFNode);//NodeType=2value  NodeDepth =1 value
                            }
                        }
                    }
                    if (dvResult.Count == 0)
                    {
                        dvResult = TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList where NodeDepth=1 ");
                        XmlNode tempNode = CreatXMLElt(xmldoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), tempPathBS);
                    }
                }
                else
                {
                    // All other display types produce one entry through CreatXMLElt, which may
                    // return null to mean nothing is written.
                    XmlNode tempNode = CreatXMLElt(xmldoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), tempPathBS);
                    if (tempNode != null)
                    {
                        xmlnode.AppendChild(tempNode);
                    }
                }
                // Runs for every row that was not skipped, including "-1" placeholders and grouped
                // rows, so extra elements can be added to BiaoShu per row.
                CreatExternXMLElt(xmldoc, xmlnode, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), "");
                TBContext.FireDoProcess("文件结点", 50);
            }
            //复制附件目录到 根目录下 
            TBContext.ProjectFileInfo.CopyAttachmentFile(TempPath);

            // The generation log records the same HashNumber that the manifest and the return
            // value carry.
            TBContext.ProjectFileInfo.GenProjectInfoLog(TBContext.OperateStep.创建标书, HashNumber);

            //把标书生成时信息录制 到xml
            if (Common.FileOpi.Exists(TBContext.TemplateTBInfoLogPath + "tbInfo.json"))
            {
                TBInfoList tbinfos = Common.JSONHelper.DeserializeObject<TBInfoList>(File.ReadAllText(TBContext.TemplateTBInfoLogPath + "tbInfo.json", Encoding.UTF8));
                int currid = 0;
                // Only the last 20 log items are written. For example, with 25 items currid is 5,
                // items 5 to 24 are emitted and Xh runs from 1 to 20. The CheckContent element is
                // only added when at least one item exists.
                if (tbinfos.TBInfoLogItem.Count > 20)
                {
                    currid = tbinfos.TBInfoLogItem.Count - 20;
                }
                XmlNode checkcontNode = xmldoc.CreateElement("CheckContent");
                int xh = 1;
                for (int i = currid; i < tbinfos.TBInfoLogItem.Count; i++)
                {
                    XmlNode checkcontMXNode = xmldoc.CreateElement("CheckContentMx");
                    checkcontMXNode.Attributes.Append(CreateAttrib(xmldoc, "Xh", xh.ToString()));
                    checkcontMXNode.Attributes.Append(CreateAttrib(xmldoc, "CheckContent", tbinfos.TBInfoLogItem[i]));
                    checkcontNode.AppendChild(checkcontMXNode);
                    xmlnode.AppendChild(checkcontNode);
                    xh += 1;
                }
            } 

            // BiaoShu is attached to the root only after all its children are built, so it follows
            // the pricing nodes added by the merge step.
            xmlNodeRoot.AppendChild(xmlnode);
            if (this.genType != GenType.投标签章)
            {

                // One TBInfo element is written per control-list row with a 1-based Xh. KeyType is
                // written only when the table has an AttributeBeiZhu column.
                if (KBYLB != null)
                {

                    for (int i = 0; i < KBYLB.Rows.Count; i++)
                    {
                        xmlnode = xmldoc.CreateElement("TBInfo");

                        xmlnode.Attributes.Append(CreateAttrib(xmldoc, "Xh", (i + 1).ToString()));
                        xmlnode.Attributes.Append(CreateAttrib(xmldoc, "Key", KBYLB.Rows[i]["Key"].ToString()));
                        xmlnode.Attributes.Append(CreateAttrib(xmldoc, "Value", KBYLB.Rows[i]["Value"].ToString()));
                        xmlnode.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            xmlnode.Attributes.Append(CreateAttrib(xmldoc, "KeyType", KBYLB.Rows[i]["AttributeBeiZhu"].ToString()));
                        }
                        xmlNodeRoot.AppendChild(xmlnode);
                    }
                }


            }
            else 
            {
                // In 投标签章 mode a single bidder entry replaces the control list. It reads
                // TBContext.TBDW directly, not the local TBDW that had the QyXinYongList fallback.
                xmlnode = xmldoc.CreateElement("TBInfo");

                xmlnode.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                xmlnode.Attributes.Append(CreateAttrib(xmldoc, "Key", "投标单位"));
                xmlnode.Attributes.Append(CreateAttrib(xmldoc, "Value", TBContext.TBDW));
                xmlnode.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", " "));
                xmlnode.Attributes.Append(CreateAttrib(xmldoc, "KeyType", " "));

                xmlNodeRoot.AppendChild(xmlnode); 
            }
            int xhi = 0;
            XmlNode tbextinfo = xmldoc.CreateElement("TBExtInfo");
            // Extra project info is written only for project type "1". xhi counts those rows so
            // the machine key entry always takes the next number: 3 extra rows give it Xh 4, and
            // none gives Xh 1.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                //附加信息
                foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx"))
                {
                    XmlNode xmlNodeExt = xmldoc.CreateElement("TBExtInfoMX");

                    xmlNodeExt.Attributes.Append(CreateAttrib(xmldoc, "Xh", (xhi + 1).ToString()));
                    xmlNodeExt.Attributes.Append(CreateAttrib(xmldoc, "Key", drv["KeyName"].ToString()));
                    xmlNodeExt.Attributes.Append(CreateAttrib(xmldoc, "Value", drv["KeyValue"].ToString()));
                    xmlNodeExt.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", ""));
                    tbextinfo.AppendChild(xmlNodeExt);
                    xhi++;
                }
            }
            xmlNodeRoot.AppendChild(tbextinfo); 
            XmlNode machinekeyelt = xmldoc.CreateElement("TBExtInfoMX");
            machinekeyelt.Attributes.Append(CreateAttrib(xmldoc, "Xh", (xhi + 1).ToString()));
            machinekeyelt.Attributes.Append(CreateAttrib(xmldoc, "Key", "MachineKey"));
            // This entry uses GetCurrentMachineKey2, a different call from the one behind the root
            // MachineKey attribute.
            machinekeyelt.Attributes.Append(CreateAttrib(xmldoc, "Value", TBContext.CAContext.GetCurrentMachineKey2()));
            machinekeyelt.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", ""));
            tbextinfo.AppendChild(machinekeyelt);

            xmldoc.AppendChild(xmlNodeRoot); 
            // EncryptStr receives the hash before lowercasing, and the result replaces the empty
            // CheckNo placeholder on the root.
            string sign = TBContext.CAContext.EncryptStr(HashNumber);
            //设置校验码
            xmlnode = xmldoc.SelectSingleNode("XiangMuInfo");
            xmlnode.Attributes.Append(CreateAttrib(xmldoc, "CheckNo", sign)); 
            // The manifest must be saved before validation, because CheckXML reads it from
            // tempPath.
            xmldoc.Save(tempPath);

            if (!String.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                ComFunction comfun = new ComFunction();
                string errormsg = comfun.CheckXML(TBContext, tempPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!String.IsNullOrEmpty(errormsg))
                {
                    // Long validation messages are cut to 300 characters plus "..." before being
                    // thrown, so the error stays a readable size.
                    if (errormsg.Length > 300)
                    {
                        errormsg = errormsg.Substring(0, 300) + "...";
                    }
                    throw new Exception("生成的投标文件存在问题:\r\n" + errormsg);
                }
            }
            if (this.genType != GenType.投标签章)
            {
            // In the modes that keep JingJibiao, a missing pricing or document folder stops
            // generation before an incomplete package is zipped.
            if (!Directory.Exists(tempPathXM) || !Directory.Exists(tempPathBS))
            {
                //文件为空时候
                throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
            }
            }
            // TB.xml goes first in the list. Directory.GetFiles returns only the top-level files
            // of each folder, so subfolders are not packed.
            ArrayList lst = new ArrayList();
            lst.Add(tempPath);
            if (this.genType == GenType.投标密封 || this.genType == GenType.标书制作)
            {
                // Pricing files are packed only in 投标密封 and 标书制作 modes. In other modes the folder
                // may exist, but its files are not added.
                lst.AddRange(Directory.GetFiles(tempPathXM));
            }
            lst.AddRange(Directory.GetFiles(tempPathBS));
            lst.AddRange(Directory.GetFiles(tempPathSM));//投标人提供的证照扫描件目录
            lst.AddRange(Directory.GetFiles(tempPathYJ));//投标人提供的应急备案压缩包目录
            lst.AddRange(Directory.GetFiles(tempPathSJ)); //文档设计文件目录
            lst.AddRange(Directory.GetFiles(tempPathFJ));//附件文件目录 

            // The hook gets the same list object, so any file it adds is zipped along with the
            // rest.
            GenExternFile(TempPath, lst);

            // Entries are stored relative to TempPath with its trailing backslash, and the archive
            // is written to xmlPath.
            TBContext.ZipFile.MakeZipFile(TempPath + "\\", lst.ToArray(typeof(string)) as string[], xmlPath, 5, "", "", true, false);
            return HashNumber;
        }

        /// <summary>
        /// 获取投标总价
        /// </summary>
        /// <param name="strFilePath">计价文件路径</param>
        /// <returns></returns>
        public override string GetTBZJ(string strFilePath)
        {
            try
            {
                // The decompressed copy is written to a fixed name under TemplateTmpPath and
                // overwritten on every call.
                var tempPath = this.TBContext.TemplateTmpPath + "解密清单.xml";

                //layer标加密后经过压缩，要先解压，再处理。
                try
                {
                    // If decompression fails, the error is swallowed and the original path is
                    // loaded as plain XML, so both compressed and uncompressed pricing files are
                    // accepted.
                    DelSole.DotZLibCompressor.DotZLib.Decompress(strFilePath, tempPath);
                    strFilePath = tempPath;
                }
                catch
                {
                }

                var xmlDoc = new XmlDocument();
                xmlDoc.Load(strFilePath);
                // The project type picks the node holding Tbzj: type "1" uses TouBiaoXx, type "2"
                // uses Qdhz or falls back to the JingJiBiao root, and type "3" uses Gczj. A
                // missing node or attribute, or any other type, yields an empty string.
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    XmlNode xmlNode = xmlDoc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    if (xmlNode == null)
                        return "";
                    if (xmlNode.Attributes["Tbzj"] == null)
                        return "";
                    return xmlNode.Attributes["Tbzj"].Value;
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    XmlNode xmlNode = xmlDoc.SelectSingleNode("/JingJiBiao/Qdhz");
                    if (xmlNode == null)
                    {
                        XmlNode xmlNode1 = xmlDoc.SelectSingleNode("/JingJiBiao");
                        if (xmlNode1 == null)
                            return "";
                        if (xmlNode1.Attributes["Tbzj"] == null)
                            return "";
                        return xmlNode1.Attributes["Tbzj"].Value;
                    }
                    if (xmlNode.Attributes["Tbzj"] == null)
                        return "";
                    return xmlNode.Attributes["Tbzj"].Value;
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    XmlNode xmlNode = xmlDoc.SelectSingleNode("/JingJiBiao/Gczj");
                    if (xmlNode == null)
                        return "";
                    if (xmlNode.Attributes["Tbzj"] == null)
                        return "";
                    return xmlNode.Attributes["Tbzj"].Value;
                }
                return "";
            }
            catch (Exception ex)
            {
                // Any load or parse failure is logged and returns an empty string, so callers
                // treat an unreadable file the same as a file with no price.
                Golobal.Log.Error("报价读取失败", ex);
                return "";
            }
        }
        //在生成xml文件前可以给相应的文件上做出相应的处理
        protected override void GenExternFile(string TempPath, ArrayList lst)
        {
            //人员基本情况(按项目)
            if ("KZYTHFJSZ".Equals(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode))
            {
                // A file left from a previous run is deleted first, so the written file always
                // reflects the current selection.
                string tempPathFJ = TempPath + "\\QyPmInfo.xml"; //克州通河法检生作文件中 需要项目人员但是系统系统中存的是企业人员 所以 生成文件时 进行特俗处理
                if (File.Exists(tempPathFJ))
                {
                    File.Delete(tempPathFJ);
                }
                // Only leaf rows (IsNode=0) that are selected (IsChoose=True) are written, in ID
                // order.
                DataTable dt = TBContext.ProjectFileInfo.ExecuteDataView(
                     "select Guid,Name,ZhiWu,ZhiChen,ZhengShuMingCheng, " +
                     "JiBie,ZhengHao,ZhuangYe from QyXMManageList where IsNode=0 and IsChoose=True order by ID").ToTable();
                dt.TableName = "QyPmInfo";
                // WriteSchema embeds the table schema in the file, so a reader can rebuild column
                // names and types without a separate definition.
                dt.WriteXml(tempPathFJ, XmlWriteMode.WriteSchema);
                // Adding the path to the shared list is what puts the file into the package, since
                // the zip is built from this list after the hook returns.
                lst.Add(tempPathFJ);
            }
        }

    }
}
