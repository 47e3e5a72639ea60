/*
 * Builds this province's tender-file package by extending the shared BiaoShuManage, turning the
 * project database behind TBContext into an XML document rooted at XiangMuInfo. CreatXMLFiles
 * either writes that XML directly or, for data file version 3.0 and up, hands off to
 * CreatXMLFilesV30. That path stages TB.xml and companion files in folders under TempPath and zips
 * them into the requested path. Both paths combine the economic bid, list tbfileform rows as file
 * nodes, copy KBYLB key/value rows into TBInfo nodes, and end with a CheckNo derived from a hash
 * of the bid price, the dog number and the end time. The genType property must be set before the
 * call and decides whether economic, technical or all content goes in. The overrides of
 * GenNetFileInfo, GenNetFileInfo7, GetTBZJ, ComBineEecelQingDan and ComBineJingJiBiao30 add
 * region- and template-specific behaviour.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using System.Data;
using System.Collections;
using System.IO;
using System.Net;
using System.Globalization;
using NorvoBex;
using System.Runtime.InteropServices;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;
using DotZLib;

namespace TorveRex.Bizlogic.浙江省
{
    /// <summary>
    /// Most special cases in this class are chosen by comparing TBContext.DQInfo or
    /// CurrentProject.UseZBTempCode against literal codes, so a new region or template means adding
    /// another literal comparison.
    /// </summary>
    public class BiaoShuManage : @global.BiaoShuManage
    {
        /// <summary>
        /// Native unpacker used by GetTBZJ. Both arguments are ANSI strings passed as unmanaged
        /// pointers: the source package path and the destination folder. The returned pointer is
        /// ignored by the caller.
        /// </summary>
        [DllImport("pmdzpb.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "Unpack")]
        public static extern IntPtr Unpack(IntPtr ASourceFile, IntPtr ADestPath);

        /// <summary>
        /// Selects what CreatXMLFilesV30 puts into the package. All keeps everything. Eco drops non
        /// -1 rows with FileLX 7 or 9. Tech keeps only DisplayType -1 rows and FileLX 7/9 rows,
        /// deletes the JingJibiao folder and blanks the price before the check hash is computed.
        /// </summary>
        public enum GenType
        {
            /// <summary>
            /// 全部
            /// </summary>
            All = 0,

            /// <summary>
            /// 经济标
            /// </summary>
            Eco = 1,

            /// <summary>
            /// 技术标
            /// </summary>
            Tech = 2,
        }

        /// <summary>
        /// Only CreatXMLFilesV30 reads this; the older CreatXMLFiles path ignores it, so it must be
        /// set before calling CreatXMLFiles for the V3.0 path to honour it.
        /// </summary>
        public GenType genType { get; set; }

        public BiaoShuManage(TBContext TBContext)
            : base(TBContext)
        {
            // Defaults to a full package, so a caller that never sets genType gets economic and
            // technical content together.
            genType = GenType.All;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, for example a'b
        /// becomes a''b. Any object is first turned into text with Convert.ToString, so DataRow
        /// cells can be passed in directly.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// True when path resolves to a location under baseDir. Path.GetFullPath makes both
        /// absolute and collapses .. segments, and the base gets exactly one trailing separator so
        /// a sibling folder with a longer name fails. With base C:\t\q, C:\t\q\a.PM passes, while
        /// C:\t\q2\a.PM and C:\t\q\..\x.PM do not. The prefix test ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes the tender XML straight to xmlPath and returns the lowercased check hash, or
        /// delegates to CreatXMLFilesV30 for newer data files. KBYLB is read through its Key,
        /// Value, KeyExt and optional AttributeBeiZhu columns. When KBYLB is null, no TBInfo nodes
        /// are written and the KBYLB price fallback is skipped.
        /// </summary>
        public override string CreatXMLFiles(String xmlPath, DataTable KBYLB)
        {
            // The leading V is stripped before the comparison: V3.0 or V3.2 take the V3.0 path,
            // while V2.5 stays here. System.Version needs at least major.minor, so a bare V3 would
            // throw.
            if (new Version(TBContext.BasicDB.DataFileVersion.Replace("V", "")) >= new Version("3.0"))
            {
                return CreatXMLFilesV30(xmlPath, KBYLB);
            }
            // TempPath is an inherited field that ComBineEecelQingDan and ComBineJingJiBiao30
            // build their folders from. This path points it at TemplateTmpTBPath, while
            // CreatXMLFilesV30 uses TemplateTmpKBPath.
            TempPath = TBContext.TemplateTmpTBPath;
            XmlDocument doc = new XmlDocument();

            XmlNode XmlFiles;

            // The UTF-8 declaration is inserted before any other child so that doc.Save writes it
            // at the very top.
            XmlNode endNode = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            endNode = doc.InsertBefore(endNode, doc.ChildNodes[0]);

            //处理CA
            if (AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType) != 1)
            {
                // A failed CA initialisation only shows an error; generation carries on with
                // whatever CA state exists.
                MsgBox.ShowError("CA驱动组件初使化失败，请检查CA驱动，或重新安装！");
            }

            //生成标书电子签名
            if (AlvoRioCA.EpCertInit(0, "", "") != 0)//强制重新证书初始化
            {
                // A nonzero EpCertInit result lets the certificate's unit name replace
                // TBContext.TBDW. That value is reused later for the TBDW attribute and for the
                // fallback TBInfo entries.
                TBContext.TBDW = AlvoRioCA.GetCertUnitName();
            }
            string strDw = TBContext.TBDW;
            // The literal "none", an empty string and null all count as no certificate name; the
            // name then comes from QyXinYongList through ExecuteToString.
            if (strDw == "none" || strDw == "" || strDw == null)
            {
                strDw = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
            }
            // The root carries the project identification from CurrentProject, and its children
            // are added in document order below.
            XmlNode root = doc.CreateElement("XiangMuInfo");
            root.Attributes.Append(CreateAttrib(doc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            root.Attributes.Append(CreateAttrib(doc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            root.Attributes.Append(CreateAttrib(doc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            root.Attributes.Append(CreateAttrib(doc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            root.Attributes.Append(CreateAttrib(doc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            root.Attributes.Append(CreateAttrib(doc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));
            root.Attributes.Append(CreateAttrib(doc, "TBDW", strDw));
            // These two region codes take MachineKey from AlvoRioCA.GetMACAddr instead of the
            // common-mode machine key. The first comparison ignores case, but the second needs the
            // exact spelling DQYueCheng.
            if (TBContext.DQInfo.ToLower() == "dqshaoxing" || TBContext.DQInfo == "DQYueCheng")
            {
                root.Attributes.Append(CreateAttrib(doc, "MachineKey", AlvoRioCA.GetMACAddr()));
            }
            else
            {
                root.Attributes.Append(CreateAttrib(doc, "MachineKey", AlvoRioCA.GetCurrentMachineKey(NorvoBex.AlvorioCAType.EpCreateTBFileHashMode.TBHashForCommon)));
            }
            // CheckNo starts empty here. The real value is appended near the end, and
            // XmlAttributeCollection.Append first removes an attribute of the same name, so only
            // the final CheckNo remains, moved to the last position.
            root.Attributes.Append(CreateAttrib(doc, "SoftWare", "belrevio"));
            root.Attributes.Append(CreateAttrib(doc, "CheckNo", ""));
            // Version repeats DataFileVersion without its leading V, so V2.5 is written as 2.5.
            root.Attributes.Append(CreateAttrib(doc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));

            string Echo = "";

            string str_TemplatePath;
            // File type 330 holds the stored economic-bid data. Its bytes go to ComBineJingJiBiao,
            // whose returned string becomes Echo, the price input of the check hash. The template
            // path output is not used here.
            byte[] btsJiJiBao = TBContext.ProjectFileInfo.GetFileByFileType("330", out str_TemplatePath);
            Echo = ComBineJingJiBiao(doc, root, btsJiJiBao, KBYLB);

            doc.AppendChild(root);

            XmlNode BiaoShu = doc.CreateElement("BiaoShu");
            DateTime c = DateTime.Now;
            // TryParse always assigns c, and on a parse failure it becomes DateTime.MinValue. The
            // range check below turns that into the fixed fallback string, so the DateTime.Now
            // start value never reaches the output.
            DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out c);
            // The invariant culture keeps the yyyy-MM-ddTHH:mm:ss layout independent of the user's
            // regional settings.
            string strCreatBiaoShuDate = c.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            if (c < new DateTime(1999, 1, 1) || c > new DateTime(2999, 1, 1))
            {
                strCreatBiaoShuDate = "1999-01-01T00:00:00";
            }
            BiaoShu.Attributes.Append(CreateAttrib(doc, "CreatBiaoShuDate", strCreatBiaoShuDate));
            // The end time is taken once, and the same string is written as EndBiaoShuDate and fed
            // into the check hash, so the two always agree.
            DateTime endTime = DateTime.Now;
            string strEndBiaoShuDate = endTime.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            BiaoShu.Attributes.Append(CreateAttrib(doc, "EndBiaoShuDate", strEndBiaoShuDate));
            string strDogNum = TBContext.DogNum;
            // Without a dongle number the common-mode machine key is used instead, and that value
            // is both written as DogNum and hashed.
            if (string.IsNullOrEmpty(TBContext.DogNum))
            {
                strDogNum = AlvoRioCA.GetCurrentMachineKey(NorvoBex.AlvorioCAType.EpCreateTBFileHashMode.TBHashForCommon);
            }
            BiaoShu.Attributes.Append(CreateAttrib(doc, "DogNum", strDogNum));

            // Price fallback when the economic bid returned nothing. The code tries the
            // GetExtValue result for 投标总价, then for 投标报价, then scans KBYLB for rows whose
            // AttributeBeiZhu is exactly Tbzj.
            if (string.IsNullOrEmpty(Echo))
            {
                if (KBYLB != null)
                {
                    Echo = GetExtValue(KBYLB, "投标总价");
                    if (string.IsNullOrEmpty(Echo))
                    {
                        Echo = GetExtValue(KBYLB, "投标报价");
                    }
                    if (string.IsNullOrEmpty(Echo))
                    {
                        // The row filter is cleared first so the scan sees every row. The loop
                        // does not stop at a match, so the last Tbzj row wins.
                        KBYLB.DefaultView.RowFilter = "";
                        DataView dv = KBYLB.DefaultView;
                        if (dv.Count > 0)
                        {
                            for (int i = 0; i < dv.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(dv[i]["AttributeBeiZhu"])) &&
                                    Convert.ToString(dv[i]["AttributeBeiZhu"]) == "Tbzj")
                                {
                                    Echo = dv[i]["Value"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            // The check hash is Hash(Hash(price) + DogNum + EndBiaoShuDate): the price is hashed
            // on its own, then the dog number and end time are appended and the whole string is
            // hashed again. Both the attribute and the return value are lowercased.
            string strJiaoyanNumber = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(Echo) + strDogNum + strEndBiaoShuDate);
            BiaoShu.Attributes.Append(CreateAttrib(doc, "JiaoYanNumber", strJiaoyanNumber.ToLower()));
            // A CreateGuid is made once per project and then persisted. The update has no WHERE
            // clause, so every ProjectInfor row receives it.
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
            }
            BiaoShu.Attributes.Append(CreateAttrib(doc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));

            // FireDoProcess reports a stage label with a progress percentage; 40 and 50 are
            // progress values only.
            TBContext.FireDoProcess("网上资料", 40);
            // CreatXMLNetFileInfo may return null, and then no online-material node is added.
            XmlElement ret = CreatXMLNetFileInfo(doc);
            if (ret != null)
            {
                BiaoShu.AppendChild(ret);
            }

            TBContext.FireDoProcess("文件结点", 50);
            //生成投标文件信息列表
            foreach (DataRowView dr in TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                // DisplayType 24 rows are left out entirely, including the CreatExternXMLElt call
                // at the end of the loop.
                if (dr["DisplayType"].ToString() == "24") continue;
                // DisplayType -1 rows get a bare TBFiles node without file content. Xh is always
                // 1, FileType is 1, and the signature and BinFile values are a single space.
                if (dr["DisplayType"].ToString() == "-1")
                {
                    XmlFiles = doc.CreateElement("TBFiles");
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileName", dr["FileName"]));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "TBFileLx", dr["FileLX"]));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileType", "1"));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileCatalog", dr["FileCatalog"]));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileSignature", " "));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "PbSignatureKey", " "));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "BinFile", " "));
                    BiaoShu.AppendChild(XmlFiles);
                }
                else if (dr["DisplayType"].ToString() == "10")
                {
                    // A DisplayType 10 row can match several TBFiles records with the same catalog
                    // and RealName, and each gets its own node. The node uses the record's
                    // RealName, FileLX and catalog but the form row's DisplayType.
                    DataView HuanTuDV = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + EscapeSql(dr["FileCatalog"]) + "' and RealName='" + EscapeSql(dr["FileName"]) + "'");
                    for (int j = 0; j < HuanTuDV.Count; j++)
                    {
                        XmlNode FileNode = CreatXMLElt(doc, HuanTuDV[j]["RealName"].ToString(), HuanTuDV[j]["FileLX"].ToString(), dr["DisplayType"].ToString(), HuanTuDV[j]["FileCatalog"].ToString(), "");
                        if (FileNode != null)
                        {
                            BiaoShu.AppendChild(FileNode);
                        }
                    }
                }
                else if (dr["DisplayType"].ToString() == "1" || dr["DisplayType"].ToString() == "2" || dr["DisplayType"].ToString() == "17")
                {
                    // For DisplayType 1, 2 and 17 the form row itself is written first, followed
                    // by one entry per technical tree node.
                    XmlNode FileNode = CreatXMLElt(doc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
                    if (FileNode != null)
                    {
                        BiaoShu.AppendChild(FileNode);
                    }
                    // Tree entries are numbered from the form catalog: catalog 3 with two depth-2
                    // type-4 TechTreeList nodes gives 3.1 and 3.2. The TechTreeList1 loop below
                    // starts again at 1, so a single type-2 node there also becomes 3.1.
                    DataView Ps = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                    for (int j = 0; j < Ps.Count; j++)
                    {
                        var prev = dr["FileCatalog"].ToString();
                        var nodedep = ".";
                        var nomberv = j + 1;
                        string mulu = prev + nodedep + nomberv.ToString();
                        XmlNode FileNode1 = CreatTechOtherXMLElt(doc, Ps[j]["NodeName"].ToString(), Ps[j]["FileName"].ToString(), mulu, dr["FileLX"].ToString(), "");
                        if (FileNode1 != null)
                        {
                            BiaoShu.AppendChild(FileNode1);
                        }
                    }

                    Ps = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int j = 0; j < Ps.Count; j++)
                    {
                        var prev = dr["FileCatalog"].ToString();
                        var nodedep = ".";
                        var nomberv = j + 1;
                        string mulu = prev + nodedep + nomberv.ToString();
                        XmlNode FileNode1 = CreatTechOtherXMLElt(doc, Ps[j]["TreeName"].ToString(), Ps[j]["FileName"].ToString(), mulu, dr["FileLX"].ToString(), "");
                        if (FileNode1 != null)
                        {
                            BiaoShu.AppendChild(FileNode1);
                        }
                    }
                }
                else
                {
                    // Every other DisplayType is handed wholly to CreatXMLElt, and a null result
                    // means no node.
                    XmlNode FileNode = CreatXMLElt(doc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
                    if (FileNode != null)
                    {
                        BiaoShu.AppendChild(FileNode);
                    }
                }
                // Runs after the branch for every kept row and receives BiaoShu itself, so it can
                // attach further nodes directly.
                CreatExternXMLElt(doc, BiaoShu, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
            }
            root.AppendChild(BiaoShu);

            if (KBYLB != null)
            {
                // These two exact region codes get a single TBDW entry when KBYLB has no rows, so
                // the file still names the bidder. When rows exist, the loop below writes them
                // instead.
                if (TBContext.DQInfo == "DQShaoXing" || TBContext.DQInfo == "DQYueCheng")
                {
                    if (KBYLB.Rows.Count == 0)
                    {
                        BiaoShu = doc.CreateElement("TBInfo");
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "TBDW"));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", "Tbdw"));
                        root.AppendChild(BiaoShu);
                    }
                }

                // One TBInfo per KBYLB row, numbered from 1 in row order. KeyType is written only
                // when the table has an AttributeBeiZhu column.
                for (int j = 0; j < KBYLB.Rows.Count; j++)
                {
                    BiaoShu = doc.CreateElement("TBInfo");
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", KBYLB.Rows[j]["Key"].ToString()));
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", KBYLB.Rows[j]["Value"].ToString()));
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", KBYLB.Rows[j]["KeyExt"].ToString()));
                    if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                    {
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", KBYLB.Rows[j]["AttributeBeiZhu"].ToString()));
                    }
                    root.AppendChild(BiaoShu);
                }
            }

            // num counts the project extension entries so that MachineKey gets the next number.
            // With three ProjectInforEx rows, those are Xh 1 to 3 and MachineKey is Xh 4.
            // Extension rows are copied only when XMType is 1.
            int num = 0;
            XmlNode TBExtInfo = doc.CreateElement("TBExtInfo");
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                foreach (DataRowView drPInfo in TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx"))
                {
                    XmlNode TBInfo = doc.CreateElement("TBExtInfoMX");
                    TBInfo.Attributes.Append(CreateAttrib(doc, "Xh", (num + 1).ToString()));
                    TBInfo.Attributes.Append(CreateAttrib(doc, "Key", drPInfo["KeyName"].ToString()));
                    TBInfo.Attributes.Append(CreateAttrib(doc, "Value", drPInfo["KeyValue"].ToString()));
                    TBInfo.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    TBExtInfo.AppendChild(TBInfo);
                    num++;
                }
            }
            XmlNode TBInfo1 = doc.CreateElement("TBExtInfoMX");
            TBInfo1.Attributes.Append(CreateAttrib(doc, "Xh", (num + 1).ToString()));
            TBInfo1.Attributes.Append(CreateAttrib(doc, "Key", "MachineKey"));
            // This value comes from GetCurrentMachineKey2, a different call from the one behind
            // the root's MachineKey attribute.
            TBInfo1.Attributes.Append(CreateAttrib(doc, "Value", AlvoRioCA.GetCurrentMachineKey2()));
            TBInfo1.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
            TBExtInfo.AppendChild(TBInfo1);
            root.AppendChild(TBExtInfo);

            // CheckNo is the check hash encrypted with the fixed key literal. It uses the hash as
            // HashString returned it, not the lowercased copy.
            string randkey = AlvoRioCA.EncryptStr("CHECKNO_KEY_PLACEHOLDER", strJiaoyanNumber);
            // The root is found again by name, and appending CheckNo replaces the empty attribute
            // written at the start.
            BiaoShu = doc.SelectSingleNode("XiangMuInfo");
            BiaoShu.Attributes.Append(CreateAttrib(doc, "CheckNo", randkey));

            // The XML is saved before XSD validation, so a failed check still leaves the file on
            // disk.
            doc.Save(xmlPath);

            // Validation runs only when an XSD area is configured. Its message is cut to 300
            // characters plus ... and thrown, so callers see the failure as an exception.
            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                string checkMessage;
                checkMessage = new ComFunction().CheckXML(TBContext, xmlPath, TBContext.BasicDB.XSDCheckArea,
                    TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!string.IsNullOrEmpty(checkMessage))
                {
                    if (checkMessage.Length > 300)
                        checkMessage = checkMessage.Substring(0, 300) + "...";
                    throw new Exception("生成的投标文件存在问题:\r\n" + checkMessage);
                }
            }

            return strJiaoyanNumber.ToLower();
        }

        /// <summary>
        /// Builds the V3.0 package: a staging folder tree under TemplateTmpKBPath, TB.xml written
        /// there, then the collected files zipped into xmlPath, so xmlPath receives an archive
        /// rather than plain XML. Returns the check hash without lowercasing it, unlike
        /// CreatXMLFiles.
        /// </summary>
        public override string CreatXMLFilesV30(String xmlPath, DataTable KBYLB)
        {
            TempPath = TBContext.TemplateTmpKBPath;
            TorveRex.Bizlogic.Common.DirectoryOpi.Exists(TempPath, true);
            // TB.xml is the main XML inside the archive, and it is always the first entry of the
            // zip list.
            string JingJiXmlPath = TempPath + "\\TB.xml";
            string gongPingJingJi = TempPath + "\\JingJibiao";
            // JingJibiao holds the economic bid files and is kept between runs for Eco and All but
            // deleted for Tech. The zip step reads it only for Eco and All, which matters because
            // the folder no longer exists in Tech mode.
            if (genType != GenType.Tech && !Directory.Exists(gongPingJingJi))
            {
                Directory.CreateDirectory(gongPingJingJi);
            }
            if (genType == GenType.Tech && Directory.Exists(gongPingJingJi))
            {
                Directory.Delete(gongPingJingJi, true);
            }
            // BiaoShu and TechDoc are always emptied and recreated, so files from an earlier run
            // never reach the archive. ScanFileList and YingJiFile are only created when missing
            // and keep their contents.
            string gongPingShangWu = TempPath + "\\BiaoShu";
            if (Directory.Exists(gongPingShangWu))
            {
                Directory.Delete(gongPingShangWu, true);
            }
            Directory.CreateDirectory(gongPingShangWu);

            string scanFiles = TempPath + "\\ScanFileList";
            if (!Directory.Exists(scanFiles))
            {
                Directory.CreateDirectory(scanFiles);
            }

            string ECH_BLUSFiles = TempPath + "\\YingJiFile";
            if (!Directory.Exists(ECH_BLUSFiles))
            {
                Directory.CreateDirectory(ECH_BLUSFiles);
            }

            string techFiles = TempPath + "\\TechDoc";
            if (Directory.Exists(techFiles))
            {
                Directory.Delete(techFiles, true);
            }
            Directory.CreateDirectory(techFiles);

            // Template LSZFCGGKZB also writes FXBJFile\FXBJB.xml, with one FXBJBInfoMX per
            // EconHWQingDanCS row. XH counts from 1, and BookMarkName, Count, TBTotal, DanWei and
            // DanJia are copied as text. The whole folder is added to the zip list at the end.
            if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString()=="LSZFCGGKZB")
            {
                string Eco_DLLFiles = TempPath + "\\FXBJFile";
                if (!Directory.Exists(Eco_DLLFiles))
                {
                    Directory.CreateDirectory(Eco_DLLFiles);
                }
                DataView Fxbj = TBContext.ProjectFileInfo.ExecuteDataView("Select * From EconHWQingDanCS");
                XmlDocument FxbjDoc = new XmlDocument();
                XmlNode FxbjNode = FxbjDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
                FxbjNode = FxbjDoc.InsertBefore(FxbjNode, FxbjDoc.ChildNodes[0]);
                XmlElement FxbjRoot = FxbjDoc.CreateElement("FXBJBInfo");
                int sefxh = 1;
                foreach (DataRowView drow2 in Fxbj)
                {
                    XmlNode FxbjInfo = FxbjDoc.CreateElement("FXBJBInfoMX");
                    FxbjInfo.Attributes.Append(CreateAttrib(FxbjDoc, "XH", sefxh.ToString()));
                    FxbjInfo.Attributes.Append(CreateAttrib(FxbjDoc, "BookMarkName", drow2["BookMarkName"].ToString()));
                    FxbjInfo.Attributes.Append(CreateAttrib(FxbjDoc, "Count", drow2["Count"].ToString()));
                    FxbjInfo.Attributes.Append(CreateAttrib(FxbjDoc, "TBTotal", drow2["TBTotal"].ToString()));
                    FxbjInfo.Attributes.Append(CreateAttrib(FxbjDoc, "DanWei", drow2["DanWei"].ToString()));
                    FxbjInfo.Attributes.Append(CreateAttrib(FxbjDoc, "DanJia", drow2["DanJia"].ToString()));

                    FxbjRoot.AppendChild(FxbjInfo);
                    sefxh++;
                }
                FxbjDoc.AppendChild(FxbjRoot);
                FxbjDoc.Save(Eco_DLLFiles + "\\FXBJB.xml");
            }
            


            XmlDocument doc = new XmlDocument();

            XmlNode XmlFiles;
            XmlNode endNode = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            endNode = doc.InsertBefore(endNode, doc.ChildNodes[0]);

            //处理CA
            if (AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType) != 1)
            {
                MsgBox.ShowError("CA驱动组件初使化失败，请检查CA驱动，或重新安装！");
            }

            //生成标书电子签名
            if (AlvoRioCA.EpCertInit(0, "", "") != 0)//强制重新证书初始化
            {
                TBContext.TBDW = AlvoRioCA.GetCertUnitName();
            }
            // Same name fallback as CreatXMLFiles, plus a single space when QyXinYongList also
            // yields nothing or none, so this fallback never writes an empty TBDW.
            string strDw = TBContext.TBDW;
            if (strDw == "none" || strDw == "" || strDw == null)
            {
                strDw = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
                if (string.IsNullOrEmpty(strDw) || strDw == "none")
                {
                    strDw = " ";
                }
            }
            XmlNode root = doc.CreateElement("XiangMuInfo");
            root.Attributes.Append(CreateAttrib(doc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            root.Attributes.Append(CreateAttrib(doc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            root.Attributes.Append(CreateAttrib(doc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            root.Attributes.Append(CreateAttrib(doc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            root.Attributes.Append(CreateAttrib(doc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            root.Attributes.Append(CreateAttrib(doc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));
            root.Attributes.Append(CreateAttrib(doc, "TBDW", strDw));
                // Unlike CreatXMLFiles there is no region branch here; MachineKey is always the
                // common-mode machine key.
                root.Attributes.Append(CreateAttrib(doc, "MachineKey", AlvoRioCA.GetCurrentMachineKey(NorvoBex.AlvorioCAType.EpCreateTBFileHashMode.TBHashForCommon)));
            root.Attributes.Append(CreateAttrib(doc, "SoftWare", "belrevio"));
            root.Attributes.Append(CreateAttrib(doc, "CheckNo", ""));
            root.Attributes.Append(CreateAttrib(doc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            // ZipContent=1 appears only on this path, the one that packs its files into a zip.
            root.Attributes.Append(CreateAttrib(doc, "ZipContent", "1"));

            string Echo = "";
            // ComBineEecelQingDan runs first. A true result means the Excel bill was already
            // combined, so the regular economic bid step is skipped and Echo stays empty until the
            // KBYLB fallback below.
            bool icccc = ComBineEecelQingDan(doc, root);

            if (!icccc)
            {
                // Template HZSLFB copies file type 3000 byte for byte to Echo.xml in the economic
                // folder, except in Tech mode, and adds an empty JingJiBiao element. No price is
                // read from that file, so Echo depends on the KBYLB fallback.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")//杭州水利非必需品
                {
                    if (genType != GenType.Tech)
                    {
                        string z_16666 = TempPath + "\\JingJiBiao\\Echo.xml";
                        byte[] btsJiJiBao = TBContext.ProjectFileInfo.GetFileByFileType("3000");
                        if (File.Exists(z_16666))
                            File.Delete(z_16666);
                        File.WriteAllBytes(z_16666, btsJiJiBao);
                    }
                    XmlElement XmlFiles1 = doc.CreateElement("JingJiBiao");
                    root.AppendChild(XmlFiles1);
                }
                else
                {
                    string str_TemplatePath;
                    byte[] btsJiJiBao = TBContext.ProjectFileInfo.GetFileByFileType("330", out str_TemplatePath);
                    // ComBineJingJiBiao30 writes the bytes into JingJibiao and returns the price
                    // that GetTBZJ read from them.
                    Echo = ComBineJingJiBiao30(doc, root, btsJiJiBao, KBYLB);
                }

            }

            doc.AppendChild(root);

            XmlNode BiaoShu = doc.CreateElement("BiaoShu");
            DateTime c = DateTime.Now;
            DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out c);
            string strCreatBiaoShuDate = c.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            if (c < new DateTime(1999, 1, 1) || c > new DateTime(2999, 1, 1))
            {
                strCreatBiaoShuDate = "1999-01-01T00:00:00";
            }
            BiaoShu.Attributes.Append(CreateAttrib(doc, "CreatBiaoShuDate", strCreatBiaoShuDate));
            string strEndBiaoShuDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            BiaoShu.Attributes.Append(CreateAttrib(doc, "EndBiaoShuDate", strEndBiaoShuDate));
            string strDogNum = TBContext.DogNum;
            if (string.IsNullOrEmpty(TBContext.DogNum))
            {
                strDogNum = AlvoRioCA.GetCurrentMachineKey(NorvoBex.AlvorioCAType.EpCreateTBFileHashMode.TBHashForCommon);
            }
            BiaoShu.Attributes.Append(CreateAttrib(doc, "DogNum", strDogNum));

            // Same price fallback as CreatXMLFiles, except that the last step uses a RowFilter of
            // AttributeBeiZhu='tbzj'. DataView filters ignore case by default, so Tbzj also
            // matches, and here the first matching row wins. The filter is left in place on
            // KBYLB.DefaultView afterwards.
            if (string.IsNullOrEmpty(Echo) && KBYLB != null)
            {
                Echo = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(Echo))
                {
                    Echo = GetExtValue(KBYLB, "投标报价");
                    if (string.IsNullOrEmpty(Echo))
                    {
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                        {
                            Echo = KBYLB.DefaultView[0]["Value"].ToString();
                        }
                    }
                }
            }
            // In Tech mode the price is blanked after the fallback, so a technical-only package
            // never hashes a bid price.
            if (genType == GenType.Tech)
            {
                Echo = "";
            }
            // Same Hash(Hash(price) + DogNum + EndBiaoShuDate) as the older path; for Tech, only
            // the dog number and end time vary.
            string strJiaoyanNumber = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(Echo) + strDogNum + strEndBiaoShuDate);
            BiaoShu.Attributes.Append(CreateAttrib(doc, "JiaoYanNumber", strJiaoyanNumber.ToLower()));
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
            }
            BiaoShu.Attributes.Append(CreateAttrib(doc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));


            TBContext.FireDoProcess("网上资料", 40);

                XmlElement ret = CreatXMLNetFileInfo(doc);
                if (ret != null)
                {
                    BiaoShu.AppendChild(ret);
                }
            TBContext.FireDoProcess("文件结点", 50);
            //生成投标文件信息列表
            foreach (DataRowView dr in TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                if (dr["DisplayType"].ToString() == "24") continue;
                // genType filtering: Tech keeps DisplayType -1 rows and rows with FileLX 7 or 9,
                // Eco keeps DisplayType -1 rows and everything except FileLX 7 and 9, and All
                // keeps every row. For example, a DisplayType 3 row with FileLX 9 appears in Tech
                // and All but not in Eco.
                if (genType == GenType.Tech && dr["DisplayType"].ToString() != "-1" && dr["FileLX"].ToString() != "9"&& dr["FileLX"].ToString() != "7")
                {
                    continue;
                }
                if (genType == GenType.Eco && dr["DisplayType"].ToString() != "-1" && (dr["FileLX"].ToString() == "9" || dr["FileLX"].ToString() == "7"))
                {
                    continue;
                }
                if (dr["DisplayType"].ToString() == "-1")
                {
                    XmlFiles = doc.CreateElement("TBFiles");
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileName", dr["FileName"]));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "TBFileLx", dr["FileLX"]));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileType", "1"));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileCatalog", dr["FileCatalog"]));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "FileSignature", " "));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "PbSignatureKey", " "));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "BinFile", " "));
                    // The V3.0 node also carries Ehash and TenderName, both set to a single space.
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "Ehash", " "));
                    XmlFiles.Attributes.Append(CreateAttrib(doc, "TenderName", " "));
                    BiaoShu.AppendChild(XmlFiles);
                }
                else if (dr["DisplayType"].ToString() == "10")
                {
                    // Each matching TBFiles record goes through CreatXMLElt with the BiaoShu
                    // staging folder as the last argument.
                    DataView copyDV = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + EscapeSql(dr["FileCatalog"]) + "' and RealName='" + EscapeSql(dr["FileName"]) + "'");
                    for (int j = 0; j < copyDV.Count; j++)
                    {
                        XmlNode FileNode = CreatXMLElt(doc, copyDV[j]["RealName"].ToString(), copyDV[j]["FileLX"].ToString(), dr["DisplayType"].ToString(), copyDV[j]["FileCatalog"].ToString(), gongPingShangWu);
                        if (FileNode != null)
                        {
                            BiaoShu.AppendChild(FileNode);
                        }
                    }
                }
                else if (dr["DisplayType"].ToString() == "37" || dr["DisplayType"].ToString() == "2" || dr["DisplayType"].ToString() == "17")
                {
                    XmlNode FileNode = CreatXMLElt(doc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), gongPingShangWu);
                    if (FileNode != null)
                    {
                        BiaoShu.AppendChild(FileNode);
                    }
                    DataView Ps = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                    for (int i = 0; i < Ps.Count; i++)
                    {
                        // Same catalog.n numbering as in CreatXMLFiles, restarting at 1 for the
                        // TechTreeList1 loop.
                        string mulu = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlNode FileNode1 = CreatTechOtherXMLElt(doc, Ps[i]["NodeName"].ToString(), Ps[i]["FileName"].ToString(), mulu, dr["FileLX"].ToString(), gongPingShangWu);
                        if (FileNode1 != null)
                        {
                            BiaoShu.AppendChild(FileNode1);
                        }
                    }
                    Ps = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < Ps.Count; i++)
                    {
                        string mulu = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlNode FileNode1 = CreatTechOtherXMLElt(doc, Ps[i]["TreeName"].ToString(), Ps[i]["FileName"].ToString(), mulu, dr["FileLX"].ToString(), gongPingShangWu);
                        if (FileNode1 != null)
                        {
                            BiaoShu.AppendChild(FileNode1);
                        }
                    }

                }
                else if (dr["DisplayType"].ToString() == "1")
                {

                    // DisplayType 1 expands into a two-level outline. It writes a header TBFiles
                    // node for the row, with BinFile empty rather than a space, then one TBFiles
                    // node per technical tree node, and under each node the documents filed
                    // against it.
                    XmlElement XmlFiles1 = doc.CreateElement("TBFiles");
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "FileName", dr["FileName"]));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "TBFileLx", dr["FileLX"]));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "FileType", "1"));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "FileCatalog", dr["FileCatalog"]));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "FileSignature", " "));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "PbSignatureKey", " "));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "BinFile", ""));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "Ehash", " "));
                    XmlFiles1.Attributes.Append(CreateAttrib(doc, "TenderName", " "));
                    BiaoShu.AppendChild(XmlFiles1);

                    // Depth-2 nodes of type 2 or 3 are preferred; if there are none, the depth-1
                    // nodes are used instead.
                    DataView Ps = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (Ps.Count == 0)
                    {
                        Ps = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }

                    for (int i = 0; i < Ps.Count; i++)
                    {
                        // Example: catalog 5 with nodes A and B, where A has two TechTreeList1
                        // rows, gives 5.1, 5.1.1, 5.1.2 and 5.2.
                        string mulu = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        string dataFileType1 = dr["FileLX"].ToString();


                        XmlElement XmlFiles1_des = doc.CreateElement("TBFiles");
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "FileName", Ps[i]["NodeName"]));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "TBFileLx", dr["FileLX"]));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "FileType", "1"));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "FileCatalog", mulu));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "FileSignature", " "));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "PbSignatureKey", " "));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "BinFile", ""));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "Ehash", " "));
                        XmlFiles1_des.Attributes.Append(CreateAttrib(doc, "TenderName", " "));
                        BiaoShu.AppendChild(XmlFiles1_des);




                        // Documents belong to a node when their TreeName equals the node's
                        // NodeName, and their display name comes from PFDInTree.
                        DataView Ps2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + EscapeSql(Ps[i]["NodeName"]) + "' ");
                        for (int ii = 0; ii < Ps2.Count; ii++)
                        {
                            string mulu2 = mulu + "." + (ii + 1).ToString();
                            XmlNode FileNode1 = CreatTechOtherXMLElt(doc, Ps2[ii]["PFDInTree"].ToString(), Ps2[ii]["FileName"].ToString(), mulu2, dataFileType1, gongPingShangWu);
                            if (FileNode1 != null)
                            {
                                BiaoShu.AppendChild(FileNode1);
                            }
                        }
                    }
                    // Only when both tree queries came back empty is the row written as an
                    // ordinary file through CreatXMLElt.
                    if (Ps.Count == 0)
                    {
                        Ps = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");

                        XmlNode FileNode1 = CreatXMLElt(doc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), gongPingShangWu);
                        if (FileNode1 != null)
                        {
                            BiaoShu.AppendChild(FileNode1);
                        }
                    }
                }
                else
                {
                    XmlNode FileNode = CreatXMLElt(doc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), gongPingShangWu);
                    if (FileNode != null)
                    {
                        BiaoShu.AppendChild(FileNode);
                    }
                }
                // CreatExternXMLElt gets an empty folder argument here, not the BiaoShu staging
                // folder.
                CreatExternXMLElt(doc, BiaoShu, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");

                // Progress is reported again after every row, always at 50.
                TBContext.FireDoProcess("文件结点", 50);
            }
            root.AppendChild(BiaoShu);

            TBContext.FireDoProcess("附加信息", 60);
            // BiaoShu is already attached to root, so the CheckContent node added here still ends
            // up in the saved document.
            XmlElement ret2 = CreatXMLErrorInfo(doc);
            if (ret2 != null)
            {
                BiaoShu.AppendChild(ret2);
            }
                // The TBInfo section has two halves. For Eco and All the KBYLB rows are copied,
                // with template variants, and nothing is written when KBYLB is null. The
                // template-code chain further down runs only in Tech mode and leaves out the price
                // keys each template names.
                if (genType != GenType.Tech)
                {
                    if (KBYLB != null)
                    {
                        if (TBContext.DQInfo == "DQShaoXing" || TBContext.DQInfo == "DQYueCheng")
                        {
                            if (KBYLB.Rows.Count == 0)
                            {
                                BiaoShu = doc.CreateElement("TBInfo");
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "TBDW"));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", "Tbdw"));
                                root.AppendChild(BiaoShu);
                            }
                        }

                        #region 公平交易
                        // HZJTGCJLZBWJ writes only rows keyed 投标人, 投标报价, 备注 or 投标人代表签字 when any
                        // exist, otherwise all rows. Xh counts up from 1 over the rows actually
                        // written.
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "HZJTGCJLZBWJ")
                        {

                            DataTable kbyyb1 = KBYLB.Copy();
                            if (kbyyb1 != null)
                            {
                                DataRow[] DataRows1 = kbyyb1.Select("Key='投标人' or Key='投标报价' or Key='备注' or Key='投标人代表签字'");
                                DataTable kbyyb2 = new DataTable();
                                if (DataRows1.Length > 0)
                                {
                                    kbyyb2 = kbyyb1.Clone();
                                    for (int i = 0; i < DataRows1.Length; i++)
                                    {
                                        kbyyb2.ImportRow(DataRows1[i]);
                                    }
                                }
                                else
                                {
                                    kbyyb2 = KBYLB.Copy();
                                }
                                for (int j = 0; j < kbyyb2.Rows.Count; j++)
                                {
                                    BiaoShu = doc.CreateElement("TBInfo");
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", kbyyb2.Rows[j]["Key"].ToString()));
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", kbyyb2.Rows[j]["Value"].ToString()));
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", kbyyb2.Rows[j]["KeyExt"].ToString()));
                                    if (kbyyb2.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                                    {
                                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", kbyyb2.Rows[j]["AttributeBeiZhu"].ToString()));
                                    }
                                    root.AppendChild(BiaoShu);
                                }
                            }
                        }
                        #endregion
                        #region 安吉
                        else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "AJBZXEFB")
                        {
                            // AJBZXEFB first looks for a TBFileForm row with FileLX 1, then for
                            // any row whose FileName contains 投标函.
                            DataView viewss = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                            if (viewss.Count == 0)
                            {
                                viewss = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                            }
                            // Column 2 is DisplayType from the select list. When no form row
                            // exists, or the first one has DisplayType 25, a single 投标单位 entry
                            // with TBContext.TBDW replaces the KBYLB rows.
                            if (viewss.Count == 0 || viewss[0][2].ToString() == "25")
                            {
                                BiaoShu = doc.CreateElement("TBInfo");
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", "Tbdw"));
                                root.AppendChild(BiaoShu);
                            }
                            else
                            {
                                for (int j = 0; j < KBYLB.Rows.Count; j++)
                                {
                                    BiaoShu = doc.CreateElement("TBInfo");
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", KBYLB.Rows[j]["Key"].ToString()));
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", KBYLB.Rows[j]["Value"].ToString()));
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", KBYLB.Rows[j]["KeyExt"].ToString()));
                                    if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                                    {
                                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", KBYLB.Rows[j]["AttributeBeiZhu"].ToString()));
                                    }
                                    root.AppendChild(BiaoShu);
                                }
                            }
                        }
                        #endregion
                        else
                        {
                            // Default for Eco and All: every KBYLB row, numbered from 1 in row
                            // order.
                            for (int j = 0; j < KBYLB.Rows.Count; j++)
                            {
                                BiaoShu = doc.CreateElement("TBInfo");
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", KBYLB.Rows[j]["Key"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", KBYLB.Rows[j]["Value"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", KBYLB.Rows[j]["KeyExt"].ToString()));
                                if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                                {
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", KBYLB.Rows[j]["AttributeBeiZhu"].ToString()));
                                }
                                root.AppendChild(BiaoShu);
                            }
                        }

                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "HZSLFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "HZGLGCSGSXF")//杭州水利非必需品
                {
                    // Tech mode for HZSLFB and HZGLGCSGSXF removes rows keyed 投标总价 from a copy
                    // before writing the rest, so the caller's KBYLB is not changed.
                    DataTable kbyyb = KBYLB.Copy();
                    if (kbyyb != null)
                    {
                        for (int i = 0; i < kbyyb.Rows.Count; i++)
                        {
                            if (kbyyb.Rows[i]["Key"].ToString() == "投标总价")
                            {
                                kbyyb.Rows.RemoveAt(i);
                            }
                        }
                        for (int j = 0; j < kbyyb.Rows.Count; j++)
                        {
                            BiaoShu = doc.CreateElement("TBInfo");
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", kbyyb.Rows[j]["Key"].ToString()));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", kbyyb.Rows[j]["Value"].ToString()));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", kbyyb.Rows[j]["KeyExt"].ToString()));
                            if (kbyyb.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                            {
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", kbyyb.Rows[j]["AttributeBeiZhu"].ToString()));
                            }
                            root.AppendChild(BiaoShu);
                        }
                    }
                    
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "HZJTGCJLZBWJ")
                {
                    // Tech mode for HZJTGCJLZBWJ applies the same copy-and-remove step to 投标报价,
                    // and Xh is renumbered over the remaining rows.
                    DataTable kbyyb = KBYLB.Copy();
                    if (kbyyb != null)
                    {
                        for (int i = 0; i < kbyyb.Rows.Count; i++)
                        {
                            if (kbyyb.Rows[i]["Key"].ToString() == "投标报价")
                            {
                                kbyyb.Rows.RemoveAt(i);
                            }
                        }
                        for (int j = 0; j < kbyyb.Rows.Count; j++)
                        {
                            BiaoShu = doc.CreateElement("TBInfo");
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", kbyyb.Rows[j]["Key"].ToString()));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", kbyyb.Rows[j]["Value"].ToString()));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", kbyyb.Rows[j]["KeyExt"].ToString()));
                            if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                            {
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", kbyyb.Rows[j]["AttributeBeiZhu"].ToString()));
                            }
                            root.AppendChild(BiaoShu);
                        }
                    }

                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZFWZB")) //杭州市(地方国税局)服务采购
                {
                    // HZFWZB in Tech mode skips 投标报价 rows but keeps each row's original position
                    // as Xh, so rows 单位名称, 投标报价, 备注 come out as Xh 1 and 3.
                    DataTable kbyyb = KBYLB.Copy();

                    if (kbyyb != null)
                    {

                        bool isExistCompany = false; //是否存在投标单位

                        for (int j = 0; j < kbyyb.Rows.Count; j++)
                        {
                            if (kbyyb.Rows[j]["Key"].ToString() == "投标报价")
                            {
                                continue;
                            }

                            // Both branches write the same node; this check only records whether a
                            // key containing 单位名称 or equal to 投标单位 was present.
                            if (kbyyb.Rows[j]["Key"].ToString().Contains("单位名称") || kbyyb.Rows[j]["Key"].ToString().Equals("投标单位"))
                            {
                                isExistCompany = true;
                                BiaoShu = doc.CreateElement("TBInfo");
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", kbyyb.Rows[j]["Key"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", kbyyb.Rows[j]["Value"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", kbyyb.Rows[j]["KeyExt"].ToString()));
                                if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                                {
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", kbyyb.Rows[j]["AttributeBeiZhu"].ToString()));
                                }
                                root.AppendChild(BiaoShu);
                            }
                            else
                            {
                                BiaoShu = doc.CreateElement("TBInfo");
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", kbyyb.Rows[j]["Key"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", kbyyb.Rows[j]["Value"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", kbyyb.Rows[j]["KeyExt"].ToString()));
                                if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                                {
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", kbyyb.Rows[j]["AttributeBeiZhu"].ToString()));
                                }
                                root.AppendChild(BiaoShu);
                            }
                        }

                        // Without such a key, a 投标单位 entry from TBContext.TBDW is added after the
                        // others, with Xh 1.
                        if (!isExistCompany)
                        {
                            BiaoShu = doc.CreateElement("TBInfo");
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (1).ToString()));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                            BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", "Tbdw"));
                            root.AppendChild(BiaoShu);
                        }
                    }
                    else
                    {
                        BiaoShu = doc.CreateElement("TBInfo");
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (1).ToString()));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", "Tbdw"));
                        root.AppendChild(BiaoShu);
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJGLJLZBWJ")//浙江杭州监理投标文件
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJSYJLZBWJ"))//浙江杭州监理商业标书
                {
                    // For ZJGLJLZBWJ and ZJSYJLZBWJ only rows keyed 投标人 are written, each with its
                    // original row position as Xh.
                    DataTable kbyyb = KBYLB.Copy();

                    if (kbyyb != null)
                    {
                        for (int j = 0; j < kbyyb.Rows.Count; j++)
                        {
                            if (kbyyb.Rows[j]["Key"].ToString().Equals("投标人"))
                            {
                                BiaoShu = doc.CreateElement("TBInfo");
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", kbyyb.Rows[j]["Key"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", kbyyb.Rows[j]["Value"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", kbyyb.Rows[j]["KeyExt"].ToString()));
                                if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                                {
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", kbyyb.Rows[j]["AttributeBeiZhu"].ToString()));
                                }
                                root.AppendChild(BiaoShu);
                            }
                        }
                    }
                    else
                    {
                        BiaoShu = doc.CreateElement("TBInfo");
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (1).ToString()));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", "Tbdw"));
                        root.AppendChild(BiaoShu);
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZGLSXFTYFB"))
                {
                    // HZGLSXFTYFB writes every row except 投标总价, numbered by original position, so
                    // a skipped row leaves a gap in Xh.
                    DataTable kbyyb = KBYLB.Copy();

                    if (kbyyb != null)
                    {
                        for (int j = 0; j < kbyyb.Rows.Count; j++)
                        {
                            if(!kbyyb.Rows[j]["Key"].ToString().Equals("投标总价"))
                            {
                                BiaoShu = doc.CreateElement("TBInfo");
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (j + 1).ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", kbyyb.Rows[j]["Key"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", kbyyb.Rows[j]["Value"].ToString()));
                                BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", kbyyb.Rows[j]["KeyExt"].ToString()));
                                if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                                {
                                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", kbyyb.Rows[j]["AttributeBeiZhu"].ToString()));
                                }
                                root.AppendChild(BiaoShu);
                            }                           
                        }
                    }
                    else
                    {
                        BiaoShu = doc.CreateElement("TBInfo");
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (1).ToString()));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                        BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", "Tbdw"));
                        root.AppendChild(BiaoShu);
                    }
                }
                else
                {
                    // Any other template in Tech mode gets just one 投标单位 entry from TBContext.TBDW
                    // with KeyType Tbdw.
                    BiaoShu = doc.CreateElement("TBInfo");
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Xh", (1).ToString()));
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "Value", TBContext.TBDW));
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                    BiaoShu.Attributes.Append(CreateAttrib(doc, "KeyType", "Tbdw"));
                    root.AppendChild(BiaoShu);
                }

            // Same TBExtInfo numbering as CreatXMLFiles: extension rows first when XMType is 1,
            // then MachineKey from GetCurrentMachineKey2.
            int num = 0;
            XmlNode TBExtInfo = doc.CreateElement("TBExtInfo");
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                foreach (DataRowView drPInfo in TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx"))
                {
                    XmlNode TBInfo = doc.CreateElement("TBExtInfoMX");
                    TBInfo.Attributes.Append(CreateAttrib(doc, "Xh", (num + 1).ToString()));
                    TBInfo.Attributes.Append(CreateAttrib(doc, "Key", drPInfo["KeyName"].ToString()));
                    TBInfo.Attributes.Append(CreateAttrib(doc, "Value", drPInfo["KeyValue"].ToString()));
                    TBInfo.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    TBExtInfo.AppendChild(TBInfo);
                    num++;
                }
            }
            XmlNode TBInfo1 = doc.CreateElement("TBExtInfoMX");
            TBInfo1.Attributes.Append(CreateAttrib(doc, "Xh", (num + 1).ToString()));
            TBInfo1.Attributes.Append(CreateAttrib(doc, "Key", "MachineKey"));
            TBInfo1.Attributes.Append(CreateAttrib(doc, "Value", AlvoRioCA.GetCurrentMachineKey2()));
            TBInfo1.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
            TBExtInfo.AppendChild(TBInfo1);
            // Region dqpingyang, in any case, adds the first address DNS returns for the local
            // host name. The entry reuses num + 1 as Xh, so it shares its number with the
            // MachineKey entry.
            if (TBContext.DQInfo.ToLower() == "dqpingyang")
            {
                string localIP = Dns.Resolve(Dns.GetHostName()).AddressList[0].ToString();
                XmlNode ip = doc.CreateElement("TBExtInfoMX");
                ip.Attributes.Append(CreateAttrib(doc, "Xh", (num + 1).ToString()));
                ip.Attributes.Append(CreateAttrib(doc, "Key", "IP地址"));
                ip.Attributes.Append(CreateAttrib(doc, "Value", localIP));
                ip.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                TBExtInfo.AppendChild(ip);
            }
            root.AppendChild(TBExtInfo);

            doc.AppendChild(root);

            // CheckNo replaces the empty root attribute, as in CreatXMLFiles.
            string randkey = AlvoRioCA.EncryptStr("CHECKNO_KEY_PLACEHOLDER", strJiaoyanNumber);
            BiaoShu = doc.SelectSingleNode("XiangMuInfo");
            BiaoShu.Attributes.Append(CreateAttrib(doc, "CheckNo", randkey));

            // TB.xml is saved into the staging folder and validated there before anything is
            // zipped.
            doc.Save(JingJiXmlPath);

            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                string checkMessage;
                checkMessage = new ComFunction().CheckXML(TBContext, JingJiXmlPath, TBContext.BasicDB.XSDCheckArea,
                    TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!string.IsNullOrEmpty(checkMessage))
                {
                    if (checkMessage.Length > 300)
                        checkMessage = checkMessage.Substring(0, 300) + "...";
                    throw new Exception("生成的投标文件存在问题:\r\n" + checkMessage);
                }
            }
            // Eco and All require both the JingJibiao and BiaoShu folders to exist at this point.
            // Tech skips the check because JingJibiao was deleted at the start.
            if (genType != GenType.Tech)//技术标不校验
            {
                if (!Directory.Exists(gongPingJingJi) ||
                    !Directory.Exists(gongPingShangWu))
                {
                    throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
                }
            }
            // Archive list: TB.xml first, then the top-level files of each staging folder, since
            // Directory.GetFiles does not recurse. JingJibiao is included only for Eco and All,
            // and FXBJFile only for template LSZFCGGKZB.
            ArrayList fileNames = new ArrayList();
            fileNames.Add(JingJiXmlPath);
            if (genType == GenType.Eco|| genType == GenType.All)
            {
                fileNames.AddRange(Directory.GetFiles(gongPingJingJi));
            }
            fileNames.AddRange(Directory.GetFiles(gongPingShangWu));
            fileNames.AddRange(Directory.GetFiles(scanFiles));
            fileNames.AddRange(Directory.GetFiles(ECH_BLUSFiles));
            fileNames.AddRange(Directory.GetFiles(techFiles));
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSZFCGGKZB")
            {
                string Eco_DLLFiles = TempPath + "\\FXBJFile";
                fileNames.AddRange(Directory.GetFiles(Eco_DLLFiles));
            }

            // GenExternFile gets the staging folder and the list before MakeZipFile packs the
            // listed files into xmlPath, with TempPath as its first argument.
            GenExternFile(TempPath, fileNames);
            TBContext.ZipFile.MakeZipFile(TempPath + "\\", (string[])fileNames.ToArray(typeof(string)), xmlPath, 5,
              "", "", true, false);
            return strJiaoyanNumber;
        }

        /// <summary>
        /// Builds a CheckContent node with one CheckContentMx entry that reports two counts stored
        /// in the project extension table. With 清单符合性错误 at 2 and 计算错误 at 0, the text reads
        /// 清单符合性错误：2条；计算错误：0条.
        /// </summary>
        XmlElement CreatXMLErrorInfo(XmlDocument MainXML)
        {
            XmlElement ret = MainXML.CreateElement("CheckContent");
            XmlNode CheckNode = MainXML.CreateElement("CheckContentMx");
            string strQDGFH = TBContext.ProjectFileInfo.GetProjectInforEx("清单符合性错误");
            string strJSCW = TBContext.ProjectFileInfo.GetProjectInforEx("计算错误");
            CheckNode.Attributes.Append(CreateAttrib(MainXML, "Xh", 1));
            CheckNode.Attributes.Append(CreateAttrib(MainXML, "CheckContent", "清单符合性错误：" + strQDGFH + "条；计算错误：" + strJSCW + "条"));
            ret.AppendChild(CheckNode);
            return ret;
        }

        #region 网上资料提交
        /// <summary>
        /// For template codes containing SXSGWORD, writes online materials as a nested tree under
        /// one TBDWInfo node. The levels are selected header rows (Isnode 0), their selected detail
        /// rows (Isnode 1, same Guid) and each detail's scan files (Isnode 2, same Guid and Type).
        /// Other templates use the base implementation. TalbeName and NameField pick the source
        /// table and the header's Name column; guid and mytype are not read in this branch.
        /// </summary>
        protected override void GenNetFileInfo(XmlDocument MainXML, XmlElement ret, string guid, string TalbeName, string NameField, string mytype = "")
        {
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("SXSGWORD"))
            {
                DataView BTPS = null;
                DataView MXPS = null;
                DataView ZLPS = null;

                XmlNode nodeQF = null;
                XmlNode nodeQFN = null;
                XmlNode nodeMX = null;
                XmlNode nodeZL = null;

                BTPS = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=0 and IsChoose=true order by Id ");
                nodeQF = MainXML.CreateElement("TBDWInfo");
                // DWName and DWGuid carry their own attribute names as values, not project data.
                nodeQF.Attributes.Append(CreateAttrib(MainXML, "DWName", "DWName"));
                nodeQF.Attributes.Append(CreateAttrib(MainXML, "DWGuid", "DWGuid"));
                ret.AppendChild(nodeQF);
                for (int i = 0; i < BTPS.Count; i++)
                {               
                    nodeQFN = MainXML.CreateElement("TBNetFileBT");
                    // Xh counts from 0 at every level of this tree, unlike the 1-based numbering
                    // in CreatXMLFiles and CreatXMLFilesV30.
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "Xh", i.ToString()));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "ZLMC", BTPS[i]["Mc"]));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "ZLLX", BTPS[i]["Type"]));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "Name", BTPS[i][NameField]));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "NameGuid", BTPS[i]["Guid"]));

                    // Detail rows belong to a header when they share its Guid value; header and
                    // detail rows are both read in Id order.
                    MXPS = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=1 and IsChoose=true and Guid='" + EscapeSql(BTPS[i]["Guid"]) + "'  order by Id ");
                    for (int j = 0; j < MXPS.Count; j++)
                    {
                        nodeMX = MainXML.CreateElement("TBNetFileMX");
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "Xh", j));
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "ZLMC", MXPS[j]["Mc"]));
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "ZLLX", MXPS[j]["Type"]));
                        string strzx1 = MXPS[j]["YXQ"].ToString();
                        // An empty validity date is replaced by a fixed default timestamp so ZLYXQ
                        // always has a value; GenNetFileInfo7 uses a different default.
                        if (string.IsNullOrEmpty(strzx1))
                        {
                            strzx1 = "2990-01-01T00:00:00";
                        }
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "ZLYXQ", strzx1));

                        ZLPS = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Guid='" + EscapeSql(MXPS[j]["Guid"]) + "'and Isnode=2 and Type='" + EscapeSql(MXPS[j]["Type"]) + "' order by Id ");
                        for (int k = 0; k < ZLPS.Count; k++)
                        {
                            nodeZL = MainXML.CreateElement("TBScanFileMX");
                            nodeZL.Attributes.Append(CreateAttrib(MainXML, "Xh", k));
                            nodeZL.Attributes.Append(CreateAttrib(MainXML, "FileID", ZLPS[k]["FileId"]));
                            nodeZL.Attributes.Append(CreateAttrib(MainXML, "FileGuid", ZLPS[k]["FileGuid"]));
                            nodeMX.AppendChild(nodeZL);
                        }
                        // A header is attached only inside the detail loop, so a header with no
                        // selected detail rows does not appear in the output.
                        nodeQFN.AppendChild(nodeMX);
                        nodeQF.AppendChild(nodeQFN);
                    }
                    ret.AppendChild(nodeQF);
                }
            }
            else
            {
                base.GenNetFileInfo(MainXML, ret, guid, TalbeName, NameField, mytype);
            }
        }
        /// <summary>
        /// Same tree as GenNetFileInfo for SXSGWORD templates, differing only in the default
        /// written for an empty validity date. Other templates go to the base GenNetFileInfo7.
        /// </summary>
        protected override void GenNetFileInfo7(XmlDocument MainXML, XmlElement ret, string guid, string TalbeName, string NameField)
        {
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("SXSGWORD"))
            {
                DataView BTPS = null;
                DataView MXPS = null;
                DataView ZLPS = null;

                XmlNode nodeQF = null;
                XmlNode nodeQFN = null;
                XmlNode nodeMX = null;
                XmlNode nodeZL = null;

                BTPS = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=0 and IsChoose=true order by Id ");
                nodeQF = MainXML.CreateElement("TBDWInfo");
                nodeQF.Attributes.Append(CreateAttrib(MainXML, "DWName", "DWName"));
                nodeQF.Attributes.Append(CreateAttrib(MainXML, "DWGuid", "DWGuid"));
                ret.AppendChild(nodeQF);
                for (int i = 0; i < BTPS.Count; i++)
                {
                    nodeQFN = MainXML.CreateElement("TBNetFileBT");
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "Xh", i.ToString()));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "ZLMC", BTPS[i]["Mc"]));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "ZLLX", BTPS[i]["Type"]));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "Name", BTPS[i][NameField]));
                    nodeQFN.Attributes.Append(CreateAttrib(MainXML, "NameGuid", BTPS[i]["Guid"]));

                    MXPS = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=1 and IsChoose=true and Guid='" + EscapeSql(BTPS[i]["Guid"]) + "'  order by Id ");
                    for (int j = 0; j < MXPS.Count; j++)
                    {
                        nodeMX = MainXML.CreateElement("TBNetFileMX");
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "Xh", j));
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "ZLMC", MXPS[j]["Mc"]));
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "ZLLX", MXPS[j]["Type"]));
                        string strzx1 = MXPS[j]["YXQ"].ToString();
                        if (string.IsNullOrEmpty(strzx1))
                        {
                            strzx1 = "1990-01-01T00:00:00";
                        }
                        nodeMX.Attributes.Append(CreateAttrib(MainXML, "ZLYXQ", strzx1));

                        ZLPS = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Guid='" + EscapeSql(MXPS[j]["Guid"]) + "'and Isnode=2 and Type='" + EscapeSql(MXPS[j]["Type"]) + "' order by Id ");
                        for (int k = 0; k < ZLPS.Count; k++)
                        {
                            nodeZL = MainXML.CreateElement("TBScanFileMX");
                            nodeZL.Attributes.Append(CreateAttrib(MainXML, "Xh", k));
                            nodeZL.Attributes.Append(CreateAttrib(MainXML, "FileID", ZLPS[k]["FileId"]));
                            nodeZL.Attributes.Append(CreateAttrib(MainXML, "FileGuid", ZLPS[k]["FileGuid"]));
                            nodeMX.AppendChild(nodeZL);
                        }
                        nodeQFN.AppendChild(nodeMX);
                        nodeQF.AppendChild(nodeQFN);
                    }
                    ret.AppendChild(nodeQF);
                }
            }
            else
            {
                base.GenNetFileInfo7(MainXML, ret, guid, TalbeName, NameField);
            }
        }
        #endregion

        /// <summary>
        /// 获取报价(从清单的文件中读取，清单有加密）
        /// </summary>
        /// <param name="strFilePath"></param>
        public override string GetTBZJ(string strFilePath)
        {
            // Returns the bid price as text from an economic-bid file. The node it reads depends
            // on the bill format, XMType, DQInfo and the template code. Every failure, including
            // load errors, missing attributes and the rethrow from Unpack, is logged and becomes
            // an empty string.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // A null XmlResolver stops the loader from fetching external resources referenced
                // by the file.
                xmldoc.XmlResolver = null;

                // In the 商务标投 bill format the file is a package. It is unpacked into tmp\清单 under
                // the template path, and the price is the value of the BusConf.xml node whose
                // token is Prj_BidderPrice.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
                {
                    string unpackfilesPath = TBContext.GetTemplatePath() + "\\tmp\\清单";
                    if (File.Exists(unpackfilesPath))
                        File.Delete(unpackfilesPath);
                    // 声明局部变量。
                    IntPtr PtrSourceFile = Marshal.StringToHGlobalAnsi(strFilePath);
                    IntPtr PtrDestPath = Marshal.StringToHGlobalAnsi(unpackfilesPath);
                    try
                    {
                        // 调用API函数。
                        Unpack(PtrSourceFile, PtrDestPath);
                    }
                    catch (Exception er)
                    {
                        // After the message the exception is rethrown, and the outer catch logs it
                        // and returns an empty string.
                        MsgBox.ShowError("文件存在问题请重新导入！");
                        throw er;
                    } 
                    string busconfpath = unpackfilesPath + "\\BusConf.xml";
                    xmldoc.Load(busconfpath);
                    XmlNodeList notelist = xmldoc.SelectNodes("/bus/projectinfo/tbinfo/node");
                    foreach (XmlNode node in notelist)
                    {                        
                        if (node.Attributes["token"].Value.ToString() == "Prj_BidderPrice")
                        {
                            return node.Attributes["value"].Value.ToString();
                        }
                    }
                }                
                // If no Prj_BidderPrice node was found, the original file is loaded as XML next;
                // should that fail, the catch returns an empty string.
                xmldoc.Load(strFilePath);
                // For XMType 1 the default price is the Tbzj attribute of /JingJiBiao/TouBiaoXx.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    XmlNode node = xmldoc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    // These region codes read the 投标总价 attribute of the 建设项目投标报价信息表 node under the
                    // 浙江省建设工程计价成果文件数据标准 root instead. dqhuzhou takes this route only outside the
                    // 商务标投 format.
                    if (TBContext.DQInfo.ToLower() == "dqsydaza" || TBContext.DQInfo.ToLower() == "dqlishui" || TBContext.DQInfo.ToLower() == "miririx" ||TBContext.DQInfo.ToLower() == "dqtaishun"
                        || TBContext.DQInfo.ToLower() == "dqxinchang" || TBContext.DQInfo.ToLower() == "dqtongxiang" || TBContext.DQInfo.ToLower() == "dqshengzhou"
                        || (TBContext.DQInfo.ToLower() == "dqhuzhou" && TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") != "商务标投"))
                    {
                        node = xmldoc.SelectSingleNode("/浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表");
                        if (node == null) return "";
                        if (node.Attributes["投标总价"] == null) return "";
                        return node.Attributes["投标总价"].Value;
                    }
                    if (node == null) return "";
                    if (node.Attributes["Tbzj"] == null) return "";
                    if (TBContext.DQInfo.ToLower() == "00" || TBContext.DQInfo.ToLower() == "dqcangnan")
                    {
                        // For 00 and dqcangnan the price is Tbzj plus Ybj parsed as doubles, so
                        // 1000.5 and 200 give 1200.5. A missing Ybj attribute throws and ends in
                        // the catch.
                        return (Convert.ToDouble(node.Attributes["Tbzj"].Value) + Convert.ToDouble(node.Attributes["Ybj"].Value)).ToString();
                    }
                    return node.Attributes["Tbzj"].Value;
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    // XMType 2 reads Tbzj from /JingJiBiao/Qdhz, or from the JingJiBiao root for
                    // dqhuzhou and dqtaishun.
                    XmlNode node = xmldoc.SelectSingleNode("/JingJiBiao/Qdhz");
                    if (TBContext.DQInfo.ToLower() == "dqhuzhou"|| TBContext.DQInfo.ToLower() == "dqtaishun")
                    {
                        node = xmldoc.SelectSingleNode("/JingJiBiao");
                    }
                    if (node == null) return "";
                    if (node.Attributes["Tbzj"] == null) return "";
                    return node.Attributes["Tbzj"].Value;

                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    // XMType 3 starts from /JingJiBiao/Gczj and switches to TouBiaoXx for dqanji,
                    // dqanjinew and dqhuzhou. Any other XMType ends with an empty string.
                    XmlNode node = xmldoc.SelectSingleNode("/JingJiBiao/Gczj");
                    if (TBContext.DQInfo.ToLower() == "dqanji" || TBContext.DQInfo.ToLower() == "dqanjinew")
                    {
                        node = xmldoc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    }
                    if (TBContext.DQInfo.ToLower() == "dqhuzhou")
                    {
                        node = xmldoc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    }
                    // Template TSSLSG, compared without case, reads 投标总价 from the 水利项目投标报价信息表 node
                    // and returns before the region checks below; region miririx reads the same
                    // node further down.
                    if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower()=="TSSLSG".ToLower())
                    {
                        node = xmldoc.SelectSingleNode("/浙江省水利工程建设项目/水利项目投标报价信息表");
                        if (node == null) return "";
                        if (node.Attributes["投标总价"] == null) return "";
                        return node.Attributes["投标总价"].Value;
                    }
                    if (TBContext.DQInfo.ToLower() == "miririx")
                    {
                        node = xmldoc.SelectSingleNode("/浙江省水利工程建设项目/水利项目投标报价信息表");
                    }
                    if (node == null) return "";
                    if (TBContext.DQInfo.ToLower() == "miririx")
                    {
                        if (node.Attributes["投标总价"] == null) return "";
                        return node.Attributes["投标总价"].Value;
                    }
                    else
                    {
                        if (node.Attributes["Tbzj"] == null) return "";
                        return node.Attributes["Tbzj"].Value;
                    }
                   
                }
                return "";
            }
            catch(Exception er)
            {
                Golobal.Log.Error("报价读取失败", er);
                return "";
            }
        }

        /// <summary>
        /// Only region DQSydaZa, in any case, is handled here; every other region goes to the base
        /// method. The override turns an Excel-type bill into JingJibiao\Echo.xml and appends an
        /// empty JingJiBiao element to the root. It returns false when the PbzbPath XML lacks a
        /// JingJiBiao node or DataType, has a type other than excel, xls or xlsx, or has no
        /// TBFileMx with DisplayType 18. A true result makes CreatXMLFilesV30 skip the normal
        /// economic bid.
        /// </summary>
        protected override bool ComBineEecelQingDan(XmlDocument MainXML, XmlNode rootXML)
        {
            if (TBContext.DQInfo.ToString().ToLower() == "DQSydaZa".ToLower())
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(TBContext.ProjectFileInfo.PbzbPath);
                XmlNode node = xmldoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (node == null) return false;
                if (node.Attributes["DataType"] == null) return false;
                string strType = node.Attributes["DataType"].Value.ToString().ToLower();
                if (!strType.Equals("excel") && !strType.Equals("xls") && !strType.Equals("xlsx"))
                    return false;
                // The XPath matches TBFileMx entries whose DisplayType attribute is 18, and only
                // the first match is used.
                XmlNode node1 = xmldoc.SelectSingleNode("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@DisplayType=18]");
                if (node1 != null)
                {
                    XmlElement XmlFiles = MainXML.CreateElement("JingJiBiao");
                    rootXML.AppendChild(XmlFiles);
                    string jingjipath = TempPath + "\\JingJibiao";
                    if (!Directory.Exists(jingjipath))
                    {
                        Directory.CreateDirectory(jingjipath);
                    }
                    string jingjipath_xml = TempPath + "\\JingJibiao\\Echo.xml";
                    if (File.Exists(jingjipath_xml))
                        File.Delete(jingjipath_xml);

                    byte[] btsJiJiBao = null;
                    // The bill bytes come from the first TBFiles row whose FileCatalog starts with
                    // the entry's catalog plus a dot, so catalog 4 matches 4.1 and 4.2.3 but not
                    // 40.
                    object objBin = TBContext.ProjectFileInfo.ExecuteDataView("select BinFile from TBFiles where FileCatalog like'" + EscapeSql(node1.Attributes["FileCatalog"].Value) + ".%'")[0][0];
                    // When that cell is not a byte array, for example a database null, the PDF is
                    // read from disk instead. The code tries TemplateSavaPath plus
                    // catalog\name.pdf first, then TemplateSavaPath plus name.pdf when the first
                    // file does not exist.
                    if (!(objBin is byte[]))
                    {
                        string pppath = TBContext.TemplateSavaPath + node1.Attributes["FileCatalog"].Value + "\\" + node1.Attributes["FileName"].Value;
                        if (!File.Exists(pppath + ".pdf"))
                            pppath = TBContext.TemplateSavaPath + node1.Attributes["FileName"].Value;
                        FileStream fsj = new FileInfo(pppath + ".pdf").OpenRead();
                        btsJiJiBao = new byte[fsj.Length];
                        fsj.Read(btsJiJiBao, 0, Convert.ToInt32(fsj.Length));

                        if (btsJiJiBao == null)
                        {
                            throw new Exception("请确认" + node1.Attributes["FileName"].Value + "菜单是否导入了工程量清单！");
                        }
                    }
                    else
                    {
                        btsJiJiBao = (byte[])objBin;
                    }
                    // Echo.xml wraps the bytes as Base64 inside a single JingJibiao element with
                    // DataType Excel, indented and UTF-8 encoded.
                    System.Xml.XmlWriterSettings setting = new XmlWriterSettings();
                    setting.Indent = true;
                    setting.IndentChars = "    ";
                    setting.Encoding = System.Text.Encoding.UTF8;

                    System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(jingjipath_xml, setting);
                    writer.WriteStartDocument();
                    writer.WriteStartElement("JingJibiao");
                    writer.WriteAttributeString("DataType", "Excel");
                    writer.WriteBase64(btsJiJiBao, 0, btsJiJiBao.Length);
                    writer.WriteEndElement();
                    writer.Close();

                    return true;
                }
                return false;
            }
            else
            {
                return base.ComBineEecelQingDan(MainXML, rootXML);
            }            
        }

        /// <summary>
        /// Writes the stored economic bid into the JingJibiao staging folder and returns the price
        /// GetTBZJ reads from it. An empty JingJiBiao element is appended to the root first, even
        /// when bts is null or empty and an empty string is returned.
        /// </summary>
        protected override string ComBineJingJiBiao30(XmlDocument MainXML, XmlNode rootXML, byte[] bts, DataTable KBYLB)
        {
            XmlElement XmlFiles = MainXML.CreateElement("JingJiBiao");
            rootXML.AppendChild(XmlFiles);
            if (bts == null || bts.Length == 0)
            {
                return "";
            }
            string strTBZJ = "";

            string jingjipath = TempPath + "\\JingJibiao";
            if (!Directory.Exists(jingjipath))
            {
                Directory.CreateDirectory(jingjipath);
            }
            string jingjipath_xml = TempPath + "\\JingJibiao\\Echo.xml";
            // In the 商务标投 format the bytes are saved as Echo.商务标投 instead of Echo.xml, and GetTBZJ
            // then unpacks that file.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
            {
                jingjipath_xml = TempPath + "\\JingJibiao\\Echo.商务标投";
            }
            if (File.Exists(jingjipath_xml))
                File.Delete(jingjipath_xml);
            File.WriteAllBytes(jingjipath_xml, bts);
            // GetTBZJ has to run before the block below, because in the 商务标投 format it is the step
            // that fills tmp\清单 with BusConf.xml and the unpacked files.
            strTBZJ = GetTBZJ(jingjipath_xml);
            // For DQSydaZa (exact spelling), or dqhuzhou with the 商务标投 format, the saved file is
            // replaced by the .PM file listed in BusConf.xml. Only names that resolve inside the
            // unpack folder are accepted, and if several .PM entries qualify, the last one wins.
            if (TBContext.DQInfo == "DQSydaZa" || (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投" && TBContext.DQInfo.ToLower() == "dqhuzhou"))
            {
                string unpackfilesPath = TBContext.GetTemplatePath() + "\\tmp\\清单";
                string busconfpath = unpackfilesPath + "\\BusConf.xml";
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(busconfpath);
                string unpackfilename = null;
                XmlNodeList notelist = xmldoc.SelectNodes("bus/files/file");
                foreach (XmlNode node in notelist)
                {
                    if (node.Attributes["type"].Value == ".PM")
                    {
                        string candidate = unpackfilesPath + "\\" + node.Attributes["name"].Value;
                        if (IsInsideFolder(unpackfilesPath, candidate))
                        {
                            unpackfilename = candidate;
                        }
                    }                    
                }
                if (File.Exists(jingjipath_xml))
                    File.Delete(jingjipath_xml);
                File.Copy(unpackfilename, jingjipath_xml, true);
            }
            return strTBZJ;
        }
    }
}
