/*
 * Builds one tender package as a zip. It prepares working folders under the template temp root,
 * can turn evaluation index tables from stored HTML pages into an XML file, and writes TB.xml from
 * project attributes, tbfileform rows, quote key rows and extension info. It then zips TB.xml and
 * the files left in the working folders into the requested path. The genType value steers the
 * whole run: which folders are kept or emptied, which file rows become nodes, whether the price
 * enters the check number, and which folders are packed. The two index builders report problems as
 * message strings, which CreatXMLFilesV30 turns into exceptions, and IsAnBiao gates copying of the
 * original Word documents for three template codes.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.Threading;

namespace TorveRex.Bizlogic.dradarix
{
    /// <summary>
    /// Overrides CreatXMLFilesV30 of the base BiaoShuManage with the package layout built here and
    /// adds the index builders and IsAnBiao; project data, paths, hashing, encryption and zipping
    /// are all reached through TBContext.
    /// </summary>
    public class BiaoShuManage : Bizlogic.@global.BiaoShuManage
    {
        /// <summary>
        /// Holds no state of its own; the context goes to the base constructor and every method
        /// here reads it back through TBContext.
        /// </summary>
        public BiaoShuManage(TBContext TBContext)
            : base(TBContext)
        {
        }

        /// <param name="xmlPath">标书保存路径</param>
        /// <param name="KBYLB">关键字段表</param>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            // Every working folder, TB.xml and the optional index XML are built by appending
            // "\\name" to this root, and the zip step uses the same root as its base, so all
            // packed files must stay beneath it.
            TempPath = TBContext.TemplateTmpKBPath;
            DirectoryOpi.Exists(TempPath, true);
            // Both index paths stay empty unless the template code selects them; the packing step
            // adds each one only under the same template test, so an empty path is never packed.
            string FileHtmlPath = "";
            string SYBFileHtmlPath = "";
            // For this template code the evaluation index XML is mandatory: ComBineJFileHtml
            // returns a non-empty message when either index group is missing or parsing fails, and
            // that message stops generation before any working folder is touched.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJWFBSYB")
            {
                FileHtmlPath = TempPath + "\\html.xml";
                string msg1 = ComBineJFileHtml(FileHtmlPath);
                if (!string.IsNullOrEmpty(msg1))
                {
                    throw new Exception(msg1);
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDBXWJFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDCGWJFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZGYSWJFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZGYSWJFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTCGWJFB")
            {
                // For these eight template codes the review index is optional: ComSYBFileHtml
                // saves SYB.xml only when it appended a root element, and packing adds the file
                // only if it exists, so a copy left by an earlier run is deleted first to keep it
                // out of this zip.
                SYBFileHtmlPath = TempPath + "\\SYB.xml";
                //预先删除
                if (File.Exists(SYBFileHtmlPath)) File.Delete(SYBFileHtmlPath);
                string msg1 = ComSYBFileHtml(SYBFileHtmlPath);
                if (!string.IsNullOrEmpty(msg1))
                {
                    throw new Exception(msg1);
                }
            }
            //投标记录文件路径
            string TBXmlPath = TempPath + "\\TB.xml";
            //静态表目录名
            string JingJiFolderPath = TempPath + "\\JingJibiao";
            // JingJibiao must exist for every run except 现场审核, because a missing folder later
            // stops generation with an error; for 现场审核 it is removed outright. Its files are only
            // packed for 召唤应答 and 详细评审.
            if (genType != GenType.现场审核)
            {
                if (!Directory.Exists(JingJiFolderPath))
                    Directory.CreateDirectory(JingJiFolderPath);
            }
            if (genType == GenType.现场审核)
            {
                if (Directory.Exists(JingJiFolderPath))
                {
                    Directory.Delete(JingJiFolderPath, true);
                }
            }
            //标书文件目录名
            string BiaoShuFolderPath = TempPath + "\\BiaoShu";
            //清理已经存在的标书文件目录
            if (Directory.Exists(BiaoShuFolderPath))
            {
                // BiaoShu is always emptied and recreated, so only the file nodes written during
                // this run end up in the package.
                Directory.Delete(BiaoShuFolderPath, true);
            }
            Directory.CreateDirectory(BiaoShuFolderPath);
            // 扫描件目录名
            string ScanFileFolderPath = TempPath + "\\ScanFileList";
            // Unlike BiaoShu and TechDoc, ScanFileList and YingJiFile are only created when absent
            // and never emptied here, so whatever they already hold is packed as well.
            if (!Directory.Exists(ScanFileFolderPath)) Directory.CreateDirectory(ScanFileFolderPath);

            // YingJiFile目录名
            string YingJiFileFolderPath = TempPath + "\\YingJiFile";
            if (!Directory.Exists(YingJiFileFolderPath)) Directory.CreateDirectory(YingJiFileFolderPath);

            // 3.0技术标文件目录名
            string TechDocFolderPath = TempPath + "\\TechDoc";
            // TechDoc is recreated empty on each run; every file found in it at packing time goes
            // into the zip.
            if (Directory.Exists(TechDocFolderPath))
                Directory.Delete(TechDocFolderPath, true);
            Directory.CreateDirectory(TechDocFolderPath);


            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xn = null;
            // The UTF-8 declaration is a processing instruction; on an empty document
            // ChildNodes[0] is null, so InsertBefore places it as the first child, ahead of the
            // root element appended later.
            XmlNode xmln = xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xmln = xmlDoc.InsertBefore(xmln, xmlDoc.ChildNodes[0]);
            string tbdw = TBContext.TBDW;
            //创建根节点XiangMuInfo
            XmlNode xiangmuinfo = xmlDoc.CreateElement("XiangMuInfo");
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "TBDW", tbdw));
            // This machine key is requested in SHA1 hash mode; a second key from
            // GetCurrentMachineKey2 is written again as the last TBExtInfoMX entry.
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "MachineKey", TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.SHA1))));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "SoftWare", "belrevio"));
            // CheckNo starts empty because its value depends on the check number computed near the
            // end; appending a same-named attribute there replaces this placeholder.
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "CheckNo", ""));
            // Every "V" is stripped from the data file version, for example "V3.0" becomes "3.0".
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            xiangmuinfo.Attributes.Append(CreateAttrib(xmlDoc, "ZipContent", "1"));

            string money = "";
            // The price is taken from ComBineJingJiBiao30 only when ComBineEecelQingDan returns
            // false; the stored file of type "330" is then passed in, and the returned string
            // becomes money. Otherwise money stays empty and is looked up in KBYLB further down.
            if (!ComBineEecelQingDan(xmlDoc, xiangmuinfo))
            {
                string LY;
                byte[] bytes = TBContext.ProjectFileInfo.GetFileByFileType("330", out LY, 0);
                money = ComBineJingJiBiao30(xmlDoc, xiangmuinfo, bytes, KBYLB);//静态表生成
            }
            xmlDoc.AppendChild(xiangmuinfo);
            //创建投标报文文件树
            xn = xmlDoc.CreateElement("BiaoShu");
            DateTime TBSJ = DateTime.Now;
            // The initial DateTime.Now is always overwritten: TryParse stores DateTime.MinValue
            // when CreateDate is empty or unparsable, and the range test below catches that case.
            DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out TBSJ);
            string beggintime = TBSJ.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            // Dates outside the 1999 to 2999 window are replaced by a fixed value; an unparsable
            // CreateDate yields 0001-01-01, which lies before 1999, so "1999-01-01T00:00:00" is
            // written. Invariant formatting keeps the "T" layout independent of the user's
            // culture.
            if (TBSJ < new DateTime(1999, 1, 1) || TBSJ > new DateTime(2999, 1, 1))
            {
                beggintime = "1999-01-01T00:00:00";
            }
            xn.Attributes.Append(CreateAttrib(xmlDoc, "CreatBiaoShuDate", beggintime));
            // endtime is formatted once and used both for EndBiaoShuDate and inside the check
            // number, so the two always carry the identical string.
            string endtime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            xn.Attributes.Append(CreateAttrib(xmlDoc, "EndBiaoShuDate", endtime));
            // DogNum 为空时取机器码
            string dognum = TBContext.DogNum;
            // Without a DogNum, the SHA1-mode machine key stands in, and that same value also
            // enters the check number.
            if (string.IsNullOrEmpty(TBContext.DogNum))
            {
                dognum = TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.SHA1));
            }
            xn.Attributes.Append(CreateAttrib(xmlDoc, "DogNum", dognum));

            //校验码取投标总价（即 投标报价下的 投标总价）
            if (string.IsNullOrEmpty(money) && KBYLB != null)
            {
                // The price is looked up in order: the value from ComBineJingJiBiao30, then
                // KBYLB's 投标总价, then 投标报价, then the first row whose AttributeBeiZhu is 'tbzj'. The
                // first non-empty one wins, and the whole chain is skipped when KBYLB is null.
                money = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(money))
                {
                    money = GetExtValue(KBYLB, "投标报价");

                    if (string.IsNullOrEmpty(money))
                    {
                        // The filter stays set on KBYLB's DefaultView after this method; the
                        // TBInfo loop later reads KBYLB.Rows directly, so all rows are still
                        // written there.
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                        {
                            money = KBYLB.DefaultView[0]["Value"].ToString();
                        }
                    }
                }
            }
            // For 现场审核 the price is blanked even when found, so that check number depends only on
            // dognum and endtime.
            if (genType == GenType.现场审核)
            {
                money = "";
            }
            // The check number is MD5 over the concatenation of MD5(money), dognum and endtime,
            // all hashed as UTF-8. For money "1000" and dognum "D1", the outer hash input is
            // HashString("1000") + "D1" + endtime. The attribute holds the lower-cased form, while
            // the returned and encrypted values keep the case HashString produced.
            string checkno = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(money, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.MD5)) + dognum + endtime, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.MD5));
            xn.Attributes.Append(CreateAttrib(xmlDoc, "JiaoYanNumber", checkno.ToLower()));
            //创建交易管理编码
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                // A CreateGuid is generated only once per project and stored back, so later runs
                // reuse it; the update carries no WHERE clause, so every ProjectInfor row receives
                // the value.
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'", null);
            }
            xn.Attributes.Append(CreateAttrib(xmlDoc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));

            //生成文件过程的进度条
            TBContext.FireDoProcess("网上资料", new decimal(40));

            //创建网上资料的树结点
            XmlElement xnetele = CreatXMLNetFileInfo(xmlDoc);
            // The net file node is optional; a null result simply leaves it out of BiaoShu.
            if (xnetele != null)
            {
                xn.AppendChild(xnetele);
            }
            //生成文件过程的进度条
            TBContext.FireDoProcess("文件结点", new decimal(50));
            // Rows arrive in FileCatalog order, and that order becomes the order of the nodes
            // under BiaoShu.
            DataView fileformdv = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog", null);
            foreach (DataRowView drv in fileformdv)
            {
                if (drv["DisplayType"].ToString() == "24")//动态表不生成
                    continue;
                // For 现场审核 only rows with DisplayType "-1" or FileLX "9" or "7" pass; for 召唤应答
                // exactly those FileLX "9" or "7" rows are dropped unless DisplayType is "-1". For
                // example, a row with DisplayType "3" and FileLX "7" is kept for 现场审核 and dropped
                // for 召唤应答.
                if (genType == GenType.现场审核 &&
                         !(drv["DisplayType"].ToString() == "-1" || drv["FileLX"].ToString() == "9" || drv["FileLX"].ToString() == "7"))
                    continue;
                if (genType == GenType.召唤应答 &&
                    drv["DisplayType"].ToString() != "-1" && (drv["FileLX"].ToString() == "9" || drv["FileLX"].ToString() == "7"))
                    continue;
                // DisplayType "-1" rows get a placeholder TBFiles element whose signature, hash,
                // binary and tender attributes are single spaces; no file is produced for them in
                // BiaoShu.
                if (drv["DisplayType"].ToString() == "-1")
                {
                    //生成证明文件树结点
                    XmlElement zhengmingele = xmlDoc.CreateElement("TBFiles");
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "Xh", "1"));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileName", drv["FileName"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "TBFileLx", drv["FileLX"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileType", "1"));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileCatalog", drv["FileCatalog"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileSignature", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "PbSignatureKey", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "BinFile", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "Ehash", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "TenderName", " "));
                    xn.AppendChild(zhengmingele);
                }
                else if (drv["DisplayType"].ToString() == "10")
                {
                    // DisplayType "10" rows expand to one element per TBFiles row with the same
                    // catalog and RealName. Both values pass through ReplaceSql before being
                    // quoted into the query, and zero matches add nothing.
                    DataView filedv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + ComFunction.ReplaceSql(drv["FileCatalog"].ToString()) + "' and RealName='" + ComFunction.ReplaceSql(drv["FileName"].ToString()) + "'", null);
                    for (int i = 0; i < filedv.Count; i++)
                    {
                        // CreatXMLElt receives the BiaoShu folder as target; a null result means
                        // no element, and the row is passed over without error.
                        XmlNode tbfilesele = CreatXMLElt(xmlDoc, filedv[i]["RealName"].ToString(), filedv[i]["FileLX"].ToString(), drv["DisplayType"].ToString(), filedv[i]["FileCatalog"].ToString(), BiaoShuFolderPath);
                        if (tbfilesele != null)
                        {
                            xn.AppendChild(tbfilesele);
                        }
                    }
                }
                else if (drv["DisplayType"].ToString() == "37" || drv["DisplayType"].ToString() == "2" || drv["DisplayType"].ToString() == "17")
                {
                    // DisplayType "37", "2" and "17" first add the row's own element, then one
                    // element per TechTreeList chapter with NodeType 4 at depth 2, then one per
                    // TechTreeList1 entry with NodeType 2.
                    XmlNode tbfilesele = CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), BiaoShuFolderPath);
                    if (tbfilesele != null)
                    {
                        xn.AppendChild(tbfilesele);
                    }
                    DataView ChapterDv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2", null);
                    for (int i = 0; i < ChapterDv.Count; i++)
                    {
                        // Child catalogs are the parent catalog plus a 1-based index, so parent
                        // "3" gives "3.1", "3.2" and so on, in query order.
                        string PDFFileCata = drv["FileCatalog"].ToString() + "." + (i + 1);
                        XmlNode TechEle = CreatTechOtherXMLElt(xmlDoc, ChapterDv[i]["NodeName"].ToString(), ChapterDv[i]["FileName"].ToString(), PDFFileCata, drv["FileLX"].ToString(), BiaoShuFolderPath);
                        if (TechEle != null)
                        {
                            xn.AppendChild(TechEle);
                        }
                    }
                    ChapterDv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2", null);
                    for (int i = 0; i < ChapterDv.Count; i++)
                    {
                        string OtherFile = drv["FileCatalog"].ToString() + "." + (i + 1);
                        XmlNode TechEle = CreatTechOtherXMLElt(xmlDoc, ChapterDv[i]["TreeName"].ToString(), ChapterDv[i]["FileName"].ToString(), OtherFile, drv["FileLX"].ToString(), BiaoShuFolderPath);
                        if (TechEle != null)
                        {
                            xn.AppendChild(TechEle);
                        }
                    }

                }
                else if (drv["DisplayType"].ToString() == "1") //动态资料组
                {
                    // DisplayType "1" writes a header element for the group itself; unlike the
                    // "-1" placeholder, its BinFile is empty rather than a single space.
                    XmlElement zhengmingele = xmlDoc.CreateElement("TBFiles");
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "Xh", "1"));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileName", drv["FileName"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "TBFileLx", drv["FileLX"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileType", "1"));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileCatalog", drv["FileCatalog"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileSignature", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "PbSignatureKey", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "BinFile", ""));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "Ehash", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "TenderName", " "));
                    xn.AppendChild(zhengmingele);

                    // Chapters come from depth-2 nodes of NodeType 2 or 3; when none exist, the
                    // depth-1 nodes are used instead.
                    DataView ChapterDv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ", null);
                    if (ChapterDv.Count == 0)
                    {
                        ChapterDv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ", null);
                    }
                    for (int i = 0; i < ChapterDv.Count; i++)
                    {
                        // Each chapter gets its own header element with catalog parent.i, followed
                        // by the TechTreeList1 entries whose TreeName equals the chapter's
                        // NodeName, as parent.i.j. For group "5", the second chapter's third entry
                        // gives "5.2" for the header and "5.2.3" for the entry.
                        string fileCatalog = drv["FileCatalog"].ToString() + "." + (i + 1);
                        string fileLX = drv["FileLX"].ToString();
                        XmlElement zhengmingele2 = xmlDoc.CreateElement("TBFiles");
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "Xh", "1"));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileName", ChapterDv[i]["NodeName"]));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "TBFileLx", drv["FileLX"]));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileType", "1"));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileCatalog", fileCatalog));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileSignature", " "));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "PbSignatureKey", " "));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "BinFile", ""));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "Ehash", " "));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "TenderName", " "));
                        xn.AppendChild(zhengmingele2);
                        // The chapter name is escaped with ReplaceSql before quoting; entries
                        // match by exact TreeName, so a chapter whose name no entry carries gets
                        // only its header.
                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + ComFunction.ReplaceSql(ChapterDv[i]["NodeName"].ToString()) + "' ", null);
                        for (int j = 0; j < dv.Count; j++)
                        {
                            string OtherFile = fileCatalog + "." + (j + 1);
                            XmlNode TechEle = CreatTechOtherXMLElt(xmlDoc, dv[j]["PFDInTree"].ToString(), dv[j]["FileName"].ToString(), OtherFile, fileLX, BiaoShuFolderPath);
                            if (TechEle != null)
                            {
                                xn.AppendChild(TechEle);
                            }
                        }
                    }

                    // Only when no chapter row exists at either depth is the group written as one
                    // ordinary element through CreatXMLElt.
                    if (ChapterDv.Count == 0)
                    {
                        XmlNode tbfilesele = CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), BiaoShuFolderPath);
                        if (tbfilesele != null)
                        {
                            xn.AppendChild(tbfilesele);
                        }
                    }

                }
                else if (drv["DisplayType"].ToString() == "30")//BIM技术文档
				{
                    XmlElement zhengmingele = xmlDoc.CreateElement("TBFiles");
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "Xh", "1"));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileName", drv["FileName"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "TBFileLx", drv["FileLX"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileType", "1"));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileCatalog", drv["FileCatalog"]));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "FileSignature", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "PbSignatureKey", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "BinFile", ""));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "Ehash", " "));
                    zhengmingele.Attributes.Append(CreateAttrib(xmlDoc, "TenderName", " "));
                    xn.AppendChild(zhengmingele);

                    // The BIM group follows the same chapter and entry scheme as the DisplayType
                    // "1" group, reading BIMTreeList and BIMTreeList1 and building entries with
                    // CreateBIMOtherXMLElt.
                    DataView ChapterDv = TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList where NodeType in (2,3) and NodeDepth=2 ", null);
                    if (ChapterDv.Count == 0)
                    {
                        ChapterDv = TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList where NodeDepth=1 ", null);
                    }
                    XmlDocument pbzbDoc = new XmlDocument();
                    pbzbDoc.Load(TBContext.ProjectFileInfo.PbzbPath);
                    for (int i = 0; i < ChapterDv.Count; i++)
                    {
                        string fileCatalog = drv["FileCatalog"].ToString() + "." + (i + 1);
                        string fileLX = drv["FileLX"].ToString();
                        XmlElement zhengmingele2 = xmlDoc.CreateElement("TBFiles");
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "Xh", "1"));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileName", ChapterDv[i]["NodeName"]));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "TBFileLx", drv["FileLX"]));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileType", "1"));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileCatalog", fileCatalog));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "FileSignature", " "));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "PbSignatureKey", " "));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "BinFile", ""));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "Ehash", " "));
                        zhengmingele2.Attributes.Append(CreateAttrib(xmlDoc, "TenderName", " "));
                        xn.AppendChild(zhengmingele2);
                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList1 where TreeName ='" + ComFunction.ReplaceSql(ChapterDv[i]["NodeName"].ToString()) + "' ", null);
                        for (int j = 0; j < dv.Count; j++)
                        {
                            string OtherFile = fileCatalog + "." + (j + 1);
                            XmlNode TechEle = CreateBIMOtherXMLElt(xmlDoc, dv[j]["PFDInTree"].ToString(), dv[j]["FileName"].ToString(), OtherFile, fileLX, BiaoShuFolderPath);
                            if (TechEle != null)
                            {
                                xn.AppendChild(TechEle);
                            }
                        }
                    }

                    if (ChapterDv.Count == 0)
                    {
                        CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), BiaoShuFolderPath);
                    }
                }

                else
                {
                    // Every other DisplayType becomes at most one element from CreatXMLElt.
                    XmlNode tbfilesele = CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), BiaoShuFolderPath);
                    if (tbfilesele != null)
                    {
                        xn.AppendChild(tbfilesele);
                    }
                }
                // Runs for every row that passed the filters, whichever branch handled it, and is
                // handed the BiaoShu node itself instead of returning an element.
                CreatExternXMLElt(xmlDoc, xn, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), "");
                // Progress is reported at 40 before the net file node and at 50 for the file
                // nodes; this per-row report repeats 50 and does not advance the bar.
                TBContext.FireDoProcess("文件结点", new decimal(50));
            }
            //投标方保存暗标
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB-JSBAB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB-JSBAB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTCGWJFB-JSBAB")
            {
                // Original Word documents are handled only for these three template codes, when
                // IsAnBiao reports true and the run is not 召唤应答; an empty AnBiaoFileCatalog
                // setting skips the whole step.
                if (IsAnBiao() && genType != GenType.召唤应答)
                {
                    string fileCatalogs = TBContext.ProjectFileInfo.GetProjectInforEx("AnBiaoFileCatalog");//暗标所有节点编码
                    if (!string.IsNullOrWhiteSpace(fileCatalogs))
                    {
                        // templatePath is built by plain concatenation, so TemplateSavaPath must
                        // end with a separator for the folder name to come out right.
                        string templatePath = this.TBContext.TemplateSavaPath + "TechDoc";
                        if (!Directory.Exists(templatePath))
                        {
                            throw new Exception("生成标书异常，技术标原始Word文档目录不存在，请重新导入暗标节点文档！");
                        }
                        // The setting is a semicolon list of catalog codes. Empty pieces are
                        // dropped, and each code is trimmed, wrapped in single quotes with
                        // embedded quotes doubled, and joined for the IN clause. For example,
                        // "1.2; 3'a;" gives '1.2','3''a'.
                        string[] fileCatalog = fileCatalogs.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        string sqlFilter = string.Join(",", Array.ConvertAll(fileCatalog, p => "'" + p.Trim().Replace("'", "''") + "'"));
                        //投标文件的暗标节点（Word）
                        DataView tbAnBiaoWordFileForm = TBContext.ProjectFileInfo.ExecuteDataView("select FileName from TBFileForm where FileCatalog in (" + sqlFilter + ") and DisplayType='25'", null);

                        //投标文件中暗标节点名称（Word）集合
                        HashSet<string> tbAnBiaoNameSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        // Only DisplayType '25' rows among those catalogs count as Word nodes.
                        // Their FileName values are what the template folder must match, compared
                        // case-insensitively as Windows compares file names.
                        foreach (DataRowView drv in tbAnBiaoWordFileForm)
                        {
                            string fileName = drv["FileName"].ToString();
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                tbAnBiaoNameSet.Add(fileName);
                            }
                        }

                        //模板中的文件（Word）名称集合
                        HashSet<string> templateFileNameSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        //模板中投标文件（Word）名称集合
                        List<string> templateWordFiles = new List<string>();
                        // Only files directly inside the template folder with a .doc or .docx
                        // extension count; the extension is lower-cased first, so ".DOCX" also
                        // matches, and subfolders are ignored.
                        foreach (var file in Directory.GetFiles(templatePath))
                        {
                            string extension = Path.GetExtension(file).ToLower();
                            if (extension == ".doc" || extension == ".docx")
                            {
                                templateFileNameSet.Add(Path.GetFileNameWithoutExtension(file));
                                templateWordFiles.Add(file);
                            }
                        }

                        // Word files whose base name no longer matches a node are deleted from the
                        // saved template folder itself, before it is copied.
                        foreach (var file in templateWordFiles)
                        {
                            //目录中存在已经删除的word文件，删除文件
                            if (!tbAnBiaoNameSet.Contains(Path.GetFileNameWithoutExtension(file)))
                            {
                                File.Delete(file);
                            }
                        }

                        //缺少Word文档的暗标节点集合
                        List<string> findElt = new List<string>();

                        // Nodes with an empty FileName or without a same-named document are
                        // collected; an empty name appears as an empty entry in the joined
                        // message.
                        foreach (DataRowView drv in tbAnBiaoWordFileForm)
                        {
                            string fileName = drv["FileName"].ToString();
                            if (string.IsNullOrEmpty(fileName) || !templateFileNameSet.Contains(fileName))
                            {
                                findElt.Add(fileName);
                            }
                        }

                        // When any node lacks its document, the user sees a modal MsgTips listing
                        // the names, then generation stops by exception, so nothing is copied.
                        if (findElt.Count > 0)
                        {
                            string url = "";
                            string MsgTitle = "生成标书异常";
                            string MsgUrlTitle = "";
                            string txt = string.Join("、", findElt) + " 节点重新导入文档。";
                            string desp = "缺少暗标节点的技术标原始Word文档：";

                            new MsgTips(new Dictionary<string, string>()
                            {
                               {"MsgTitle",MsgTitle},
                               {"Msgcontent",txt},
                                 {"MsgDesp",desp},
                               {"MsgUrlTitle",MsgUrlTitle},
                               {"MsgUrl",url},
                            }).ShowDialog();
                            throw new Exception("请重新导入暗标节点文档！");
                        }

                        // The cleaned template folder is copied into TempPath only after every
                        // node has been matched to its document.
                        DirectoryOpi.Copy(templatePath, TempPath, true);

                    }
                }
            }
            // TB.xml is not written until much later, so any exception up to that point leaves no
            // record file from this run.
            xiangmuinfo.AppendChild(xn);

            //创建投标报价的树结点
            if (genType != GenType.现场审核)
            {
                // Each KBYLB row becomes a TBInfo with a 1-based Xh, so the third row gets Xh "3";
                // KeyType is written only when the table has an AttributeBeiZhu column.
                if (KBYLB != null)
                {
                    for (int i = 0; i < KBYLB.Rows.Count; i++)
                    {
                        xn = xmlDoc.CreateElement("TBInfo");
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (i + 1).ToString()));
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "Key", KBYLB.Rows[i]["Key"].ToString()));
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "Value", KBYLB.Rows[i]["Value"].ToString()));
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            xn.Attributes.Append(CreateAttrib(xmlDoc, "KeyType", KBYLB.Rows[i]["AttributeBeiZhu"].ToString()));
                        }
                        xiangmuinfo.AppendChild(xn);
                    }
                }
                else
                {
                    if (KBYLB == null || genType == GenType.现场审核)
                    {
                        xn = xmlDoc.CreateElement("TBInfo");
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (1).ToString()));
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "Key", "投标单位"));
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "Value", TBContext.TBDW));
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", " "));
                        xn.Attributes.Append(CreateAttrib(xmlDoc, "KeyType", " "));
                        xiangmuinfo.AppendChild(xn);
                    }
                }
            }
            else
            {
                // For 现场审核 the quote rows are never written; a single TBInfo carrying TBDW under
                // the key 投标单位 takes their place, the same element used when KBYLB is null.
                xn = xmlDoc.CreateElement("TBInfo");
                xn.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (1).ToString()));
                xn.Attributes.Append(CreateAttrib(xmlDoc, "Key", "投标单位"));
                xn.Attributes.Append(CreateAttrib(xmlDoc, "Value", TBContext.TBDW));
                xn.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", " "));
                xn.Attributes.Append(CreateAttrib(xmlDoc, "KeyType", " "));
                xiangmuinfo.AppendChild(xn);

            }
            // j2 carries across both blocks, so the MachineKey entry always follows the extension
            // rows. With three ProjectInforEx rows other than Remark, they get Xh 1 to 3 and
            // MachineKey gets 4; with XMType other than "1", MachineKey alone gets Xh 1.
            int j2 = 0;
            XmlNode xn3 = xmlDoc.CreateElement("TBExtInfo");//关键字添加扩展信息
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                DataView datas = TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx", null);
                datas.RowFilter = "KeyName <>'Remark'";
                foreach (DataRowView drv in datas)
                {
                    XmlNode xn4 = xmlDoc.CreateElement("TBExtInfoMX");
                    xn4.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (j2 + 1).ToString()));
                    xn4.Attributes.Append(CreateAttrib(xmlDoc, "Key", drv["KeyName"].ToString()));
                    xn4.Attributes.Append(CreateAttrib(xmlDoc, "Value", drv["KeyValue"].ToString()));
                    xn4.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", ""));
                    xn3.AppendChild(xn4);
                    j2++;
                }
            }
            // TBExtInfo is attached before its last child is added; since it is the same object,
            // the MachineKey entry still appears in the saved file.
            xiangmuinfo.AppendChild(xn3);
            XmlNode xn5 = xmlDoc.CreateElement("TBExtInfoMX");
            xn5.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (j2 + 1).ToString()));
            xn5.Attributes.Append(CreateAttrib(xmlDoc, "Key", "MachineKey"));
            xn5.Attributes.Append(CreateAttrib(xmlDoc, "Value", TBContext.CAContext.GetCurrentMachineKey2()));
            xn5.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", ""));
            xn3.AppendChild(xn5);
            xmlDoc.AppendChild(xiangmuinfo);

            // The stored CheckNo is the encrypted, non-lower-cased check number; the document is
            // saved only after this last attribute is set.
            string checkresult = TBContext.CAContext.EncryptStr(checkno);//密码加密
            xn = xmlDoc.SelectSingleNode("XiangMuInfo");
            xn.Attributes.Append(CreateAttrib(xmlDoc, "CheckNo", checkresult));  //校验码最后写入
            xmlDoc.Save(TBXmlPath);//投标记录文件生成

            //如果有XSD校验注册码文件，则进行XSD合规的校验
            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                // XSD validation runs only when an area is configured. Any message cancels
                // generation, shortened to its first 300 characters plus "...", so a 450-character
                // message becomes 303 characters.
                string msg = new ComFunction().CheckXML(TBContext, TBXmlPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!string.IsNullOrEmpty(msg))
                {
                    if (msg.Length > 300)
                    {
                        msg = msg.Substring(0, 300) + "...";
                    }
                    throw new Exception("生成的投标文件存在问题:\r\n" + msg);
                }
            }

            //生成标书内文件失败，则压缩文件失败
            if (genType != GenType.现场审核)
            {
                // Outside 现场审核 both folders must still exist here; otherwise generation stops
                // before anything is zipped.
                if (!System.IO.Directory.Exists(JingJiFolderPath) || !System.IO.Directory.Exists(BiaoShuFolderPath))
                {
                    throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
                }
            }
            // TB.xml is always the first entry; the folder listings that follow are non-recursive,
            // so files in subfolders are never packed.
            ArrayList filepaths = new ArrayList();
            //投标记录文件
            filepaths.Add(TBXmlPath);
            if (genType == GenType.召唤应答 || genType == GenType.详细评审)
            {
                //标书文件
                filepaths.AddRange(Directory.GetFiles(JingJiFolderPath));
            }
            filepaths.AddRange(Directory.GetFiles(BiaoShuFolderPath));
            filepaths.AddRange(Directory.GetFiles(ScanFileFolderPath));
            filepaths.AddRange(Directory.GetFiles(YingJiFileFolderPath));
            filepaths.AddRange(Directory.GetFiles(TechDocFolderPath));

            // html.xml is added without an existence check, because ComBineJFileHtml either saved
            // it or generation has already stopped.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJWFBSYB")
            {
                filepaths.Add(FileHtmlPath);
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDBXWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDCGWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZGYSWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZGYSWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTCGWJFB")
            {
                // SYB.xml can be absent when no index was parsed, so it is added only when
                // present.
                if (File.Exists(SYBFileHtmlPath))
                {
                    filepaths.Add(SYBFileHtmlPath);
                }
            }

            // GenExternFile receives the same root and list that the zip step uses below.
            GenExternFile(TempPath, filepaths);
            // Remove followed by Add keeps exactly one stored list for this genType, holding the
            // paths of this run.
            TBContext.ProjectFileInfo.TBFileList.Remove(genType);
            TBContext.ProjectFileInfo.TBFileList.Add(genType, filepaths);
            TBContext.ZipFile.MakeZipFile(TempPath + "\\", filepaths.ToArray(typeof(string)) as string[], xmlPath, 5, "", "", true, false);
            // The raw check number is returned in the case HashString produced, unlike the
            // lower-cased JiaoYanNumber attribute.
            return checkno;
        }

        #region 索引表
        /// <summary>
        ///  生成评审索引表文件
        /// </summary>
        /// <param name="FileHtmlPath"></param>
        /// <returns></returns>
        private string ComSYBFileHtml(string FileHtmlPath)
        {
            //定义返回消息
            string str1 = "";
            // Any exception while loading or parsing, including a page without the SWPSTb table,
            // ends in the fixed message, which the caller treats as fatal.
            try
            {
                XmlDocument xmlDoc2 = new XmlDocument();
                XmlNode xmln = xmlDoc2.CreateProcessingInstruction("xml", " version=\"1.0\" encoding=\"UTF-8\"");
                xmln = xmlDoc2.InsertBefore(xmln, xmlDoc2.ChildNodes[0]);
                //创建索引表根节点
                XmlNode xmlNode = xmlDoc2.CreateElement("索引表");
                //商务、技术、服务、初步评审及资格审查索引表
                DataView evalDataView = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform where FileName='商务评审索引表'or FileName='技术评审索引表'or FileName='服务评审索引表'or FileName='初步评审索引表'or FileName='资格审查索引表'", null);
                //没有索引表时直接返回
                if (evalDataView.Count == 0) return str1;
                // Only rows with DisplayType "22" are parsed; the name test inside repeats the
                // query's filter.
                foreach (DataRowView drv in evalDataView)
                {
                    //网页类型的文件组信息
                    if (drv["DisplayType"].ToString() == "22")
                    {
                        string indexName = drv["FileName"].ToString();
                        if (indexName == "商务评审索引表"
                                || indexName == "技术评审索引表"
                                || indexName == "服务评审索引表"
                                || indexName == "初步评审索引表"
                                || indexName == "资格审查索引表")
                        {
                            //取索引表文件
                            DataView filedv = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where  FileCatalog='" + ComFunction.ReplaceSql(drv["FileCatalog"].ToString()) + "'", null);
                            // An index without a stored file is skipped silently rather than
                            // reported.
                            if (filedv.Count == 0) continue;
                            //创建索引表节点
                            XmlNode indexNode = xmlDoc2.CreateElement(indexName);
                            // A new WebBrowser control per index loads the stored HTML page;
                            // script errors are suppressed so a faulty page script does not open a
                            // dialog.
                            WebBrowser webBrowser1 = new WebBrowser();
                            webBrowser1.ScriptErrorsSuppressed = true;
                            //获取索引表的html路径
                            string indexHtmlPath = TBContext.ProjectFileInfo.GetFile(filedv[0]["RealName"].ToString(), filedv[0]["FileCatalog"].ToString(), true);
                            webBrowser1.Url = new Uri(indexHtmlPath);
                            //等待页面加载完成
                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                            {
                                // Application.DoEvents pumps the message loop so the control on
                                // this thread can finish loading; without it, ReadyState would not
                                // reach Complete.
                                Thread.Sleep(100); Application.DoEvents();
                            }
                            //解析该文件中table标签为SWPSTb的值，并生成子节点
                            HtmlElement table1 = webBrowser1.Document.GetElementById("SWPSTb");
                            int m = 0;
                            foreach (HtmlElement item in table1.GetElementsByTagName("tr"))
                            {
                                m++;
                                // The first tr is the header row and is skipped.
                                if (m == 1) continue;
                                XmlNode sortnode = xmlDoc2.CreateElement(indexName + "明细");//序号	评审因素	填写要求	应答
                                int n1 = 0;
                                // Cells map by position to 序号, 评审因素, 填写要求 and 应答, and further
                                // cells are ignored. A row with cells a, b, c, d yields 序号="a",
                                // 评审因素="b", 填写要求="c" and 应答="d".
                                foreach (HtmlElement item2 in item.GetElementsByTagName("td"))
                                {
                                    if (n1 == 0) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "序号", item2.InnerText));
                                    if (n1 == 1) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "评审因素", item2.InnerText));
                                    if (n1 == 2) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "填写要求", item2.InnerText));
                                    if (n1 == 3) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "应答", item2.InnerText));
                                    // Appending a node already in the tree moves it, so repeating
                                    // this per cell and per row still leaves each row element once
                                    // under its index node and each index node once under the
                                    // root.
                                    indexNode.AppendChild(sortnode);
                                    n1++;
                                }
                                xmlNode.AppendChild(indexNode);
                            }
                            // Appending the shared root again moves it rather than creating a
                            // second root, so several indexes still share one 索引表 element.
                            xmlDoc2.AppendChild(xmlNode);
                        }
                    }
                }
                //保存XML文件
                if (xmlDoc2.DocumentElement != null)
                {
                    // When no DisplayType "22" index was parsed, the document has no root and is
                    // not saved, so no SYB.xml exists afterwards.
                    xmlDoc2.Save(FileHtmlPath);
                }
            }
            catch (Exception)
            {
                str1 = "索引表存在问题，请确认后再操作！";
            }
            return str1;
        }
        /// <summary>
        /// 生成初步评审及详细评审评标索引表
        /// </summary>
        /// <param name="FileHtmlPath"></param>
        /// <returns></returns>
        private string ComBineJFileHtml(string FileHtmlPath)
        {
            //定义返回消息
            string str1 = "";
            // Missing index groups return their own messages before any parsing; any exception
            // during parsing or saving returns the fixed message at the end.
            try
            {
                XmlDocument xmlDoc2 = new XmlDocument();
                XmlNode xmln = xmlDoc2.CreateProcessingInstruction("xml", " version=\"1.0\" encoding=\"UTF-8\"");
                xmln = xmlDoc2.InsertBefore(xmln, xmlDoc2.ChildNodes[0]);
                //创建评标索引表根节点
                XmlNode xmlNode = xmlDoc2.CreateElement("评标索引表");

                //初步评审评标索引表、详细评审评标索引表文件夹下的索引表
                DataView evalDataView = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform where FileName='初步评审评标索引表'or FileName='详细评审评标索引表'", null);
                // Both index groups must exist in tbfileform: d1 counts 初步评审评标索引表 and d2 counts
                // 详细评审评标索引表. Each missing combination returns its own message, so d1 = 1 and d2 =
                // 0 reports only the detailed index as missing.
                int d1 = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from tbfileform where FileName='初步评审评标索引表'", null);
                int d2 = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from tbfileform where FileName='详细评审评标索引表'", null);
                //缺少索引表时返回提示
                if (d1 == 0 && d2 == 0)
                {
                    str1 = "缺少初步评审评标索引表和详细评审评标索引表，请联系代理处理！";
                    return str1;
                }
                if (d1 == 0 && d2 != 0)
                {
                    str1 = "缺少初步评审评标索引表，请联系代理处理！";
                    return str1;
                }
                if (d2 == 0 && d1 != 0)
                {
                    str1 = "缺少详细评审评标索引表，请联系代理处理！";
                    return str1;
                }

                foreach (DataRowView drv in evalDataView)
                {
                    //网页类型的文件组信息
                    if (drv["DisplayType"].ToString() == "22")
                    {
                        if (drv["FileName"].ToString() == "初步评审评标索引表"
                                || drv["FileName"].ToString() == "详细评审评标索引表")
                        {
                            //取索引表文件
                            DataView filedv = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where  FileCatalog='" + ComFunction.ReplaceSql(drv["FileCatalog"].ToString()) + "'", null);
                            // A group without a stored file is skipped, so html.xml can still be
                            // saved with fewer indexes than groups.
                            if (filedv.Count == 0) continue;
                            if (drv["FileName"].ToString() == "初步评审评标索引表")
                            {
                                //创建初步评审评标索引表节点
                                XmlNode XmlNode = xmlDoc2.CreateElement("初步评审评标索引表");
                                // The preliminary index page is loaded and pumped the same way as
                                // in ComSYBFileHtml, and its CBPSTb table is read into 初步评审评标索引表明细
                                // elements.
                                WebBrowser webBrowser1 = new WebBrowser();
                                webBrowser1.ScriptErrorsSuppressed = true;
                                //获取初步评审评标索引表的html路径
                                string XXPSHtmlPath = TBContext.ProjectFileInfo.GetFile(filedv[0]["RealName"].ToString(), filedv[0]["FileCatalog"].ToString(), true);
                                webBrowser1.Url = new Uri(XXPSHtmlPath);
                                //等待页面加载完成
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100); Application.DoEvents();
                                }
                                //解析初步评审评标索引表，并生成子节点
                                //获取该文件中，table标签为CBPSTb的值
                                HtmlElement table1 = webBrowser1.Document.GetElementById("CBPSTb");
                                int m = 0;
                                foreach (HtmlElement item in table1.GetElementsByTagName("tr"))
                                {
                                    m++;
                                    // After the header row, cells map by position to 评审因素, 招标文件要求
                                    // and 应答; a fourth or later cell is ignored.
                                    if (m == 1) continue;
                                    XmlNode sortnode = xmlDoc2.CreateElement("初步评审评标索引表明细");
                                    int n1 = 0;
                                    foreach (HtmlElement item2 in item.GetElementsByTagName("td"))
                                    {
                                        if (n1 == 0) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "评审因素", item2.InnerText));
                                        if (n1 == 1) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "招标文件要求", item2.InnerText));
                                        if (n1 == 2) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "应答", item2.InnerText));
                                        XmlNode.AppendChild(sortnode);
                                        n1++;
                                    }
                                    xmlNode.AppendChild(XmlNode);
                                }
                                xmlDoc2.AppendChild(xmlNode);
                            }
                            if (drv["FileName"].ToString() == "详细评审评标索引表")
                            {
                                //创建详细评审评标索引表节点
                                XmlNode XmlNode = xmlDoc2.CreateElement("详细评审评标索引表");
                                // The detailed index repeats the same steps against the XXPSTb
                                // table, producing 详细评审评标索引表明细 elements under its own group node.
                                WebBrowser webBrowser1 = new WebBrowser();
                                webBrowser1.ScriptErrorsSuppressed = true;
                                //获取详细评审评标索引表的html路径
                                string XXPSHtmlPath = TBContext.ProjectFileInfo.GetFile(filedv[0]["RealName"].ToString(), filedv[0]["FileCatalog"].ToString(), true);
                                webBrowser1.Url = new Uri(XXPSHtmlPath);
                                //等待页面加载完成
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100); Application.DoEvents();
                                }
                                //解析详细评审评标索引表，并生成子节点
                                //获取该文件中，table标签为XXPSTb的值
                                HtmlElement table1 = webBrowser1.Document.GetElementById("XXPSTb");
                                int m = 0;
                                foreach (HtmlElement item in table1.GetElementsByTagName("tr"))
                                {
                                    m++;
                                    if (m == 1) continue;
                                    XmlNode sortnode = xmlDoc2.CreateElement("详细评审评标索引表明细");
                                    int n1 = 0;
                                    foreach (HtmlElement item2 in item.GetElementsByTagName("td"))
                                    {
                                        if (n1 == 0) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "评审因素", item2.InnerText));
                                        if (n1 == 1) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "招标文件要求", item2.InnerText));
                                        if (n1 == 2) sortnode.Attributes.Append(CreateAttrib(xmlDoc2, "应答", item2.InnerText));
                                        XmlNode.AppendChild(sortnode);
                                        n1++;
                                    }
                                    xmlNode.AppendChild(XmlNode);
                                }
                                xmlDoc2.AppendChild(xmlNode);
                            }
                        }
                    }
                }
                //保存XML文件
                xmlDoc2.Save(FileHtmlPath);
            }
            catch (System.Exception)
            {
                str1 = "初步评审评标索引表存在问题，请确认后再操作！";
            }
            return str1;
        }

        #endregion


        /// <summary>
        /// 项目扩展信息中存在IsAnBiao时视为暗标
        /// </summary>
        /// <returns></returns>
        public virtual bool IsAnBiao()
        {
            bool result = false;
            // Any non-empty value counts, so "0" or "false" still returns true; only an absent or
            // empty value gives false.
            string node = TBContext.ProjectFileInfo.GetProjectInforEx("IsAnBiao");
            if (!String.IsNullOrEmpty(node))
            {
                result = true;
            }
            return result;
        }
    }
}
