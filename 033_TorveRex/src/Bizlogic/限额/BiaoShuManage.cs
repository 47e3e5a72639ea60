/*
 * Builds the bid package for this regional variant. CreatXMLFilesV30 rebuilds working folders
 * under the template path, writes TB.xml describing the project, the bid files, key/value rows and
 * extra info, and validates it against the area schema when one is set. It then zips the XML
 * together with the folder contents into the target path. The bid total comes from the
 * economic-bid file: ComBineJingJiBiao30 writes it to JingJibiao\Echo.xml and passes it to
 * GetTBZJ, whose branches choose where the total sits by area code, file filter and project type.
 * TempPath is shared state, so CreatXMLFilesV30 must set it before the combine methods and
 * GenExternFile use the folders it prepared.
 */
using DelSole.DotZLibCompressor;
using Alvorio.CtlSkin;
using NorvoBex;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using TorveRex.UI.MibeZo;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.限额
{
    /// <summary>
    /// Specializes the shared bid-package builder by overriding how the economic bid is merged, how
    /// its total is read and how the whole package is generated. Helpers such as CreateAttrib and
    /// CreatXMLElt are not defined here and come through the base type.
    /// </summary>
    public class BiaoShuManage : TorveRex.Bizlogic.@global.BiaoShuManage
    {
        /// <summary>
        /// The context is handed to the base type. Every method below reaches project data,
        /// settings, CA services and progress reporting through TBContext.
        /// </summary>
        public BiaoShuManage(TBContext TBContext)
            : base(TBContext)
        { }

        /// <summary>
        /// Merges an economic-bid file into the package XML and returns its bid total. Empty input
        /// yields an empty JingJiBiao element and "". Otherwise the bytes are written to
        /// JingJibiao\Echo.xml under TempPath and embedded in full as base64 in the FileBase64
        /// attribute. They are also decoded into a separate file, and the total is read from that
        /// decoded file. TempPath must already be set, as CreatXMLFilesV30 does.
        /// </summary>
        protected override string ComBineJingJiBiao(XmlDocument MainXML, XmlNode rootXML, byte[] bts, DataTable KBYLB)
        {
            XmlNode rootnode4 = null;
            if (bts == null || bts.Length == 0)
            {
                // With no bytes the element is still added, so the package always carries a
                // JingJiBiao node, and the empty return signals that no total was found.
                XmlElement rootnode3 = MainXML.CreateElement("JingJiBiao");
                rootXML.AppendChild(rootnode3);
                return "";
            }
            rootnode4 = null;
            // The folder is created on demand because a fresh template path may not have it yet,
            // and WriteAllBytes below does not create missing folders.
            string jjbPath = this.TempPath + "\\JingJibiao";
            if (!Directory.Exists(jjbPath))
            {
                Directory.CreateDirectory(jjbPath);
            }
            string echopath = this.TempPath + "\\JingJibiao\\Echo.xml";
            // Echo.xml has a fixed name, so each merge replaces the copy left by the previous one.
            if (File.Exists(echopath))
                File.Delete(echopath);
            File.WriteAllBytes(echopath, bts);
            //将投标总价统一到招标项目中
            GetTBZJ(echopath);
            // The raw file is read before progress is reported and before any element is added, so
            // a read failure there stops the merge with the XML left unchanged.
            TBContext.FireDoProcess("整合经济标", 30);
            rootnode4 = MainXML.CreateElement("JingJiBiao");
            // Base64 grows the payload by a third: a 3000-byte file becomes a 4000-character
            // attribute value, held in memory with the whole document.
            string JJB_64str = Convert.ToBase64String(bts);
            rootnode4.Attributes.Append(CreateAttrib(MainXML, "FileBase64", JJB_64str));
            rootXML.AppendChild(rootnode4);
            XmlDocument doc = new XmlDocument();
            // FileDecode turns the bytes into a file and returns its path. Loading it here makes a
            // malformed decoded file fail with an XmlException before the total is read.
            string mimapath = TorveRex.UI.DQSytaVik.Decode.CreateInstance().FileDecode(bts, TBContext.GetTemplatePath());
            doc.Load(mimapath);
            return GetTBZJ(mimapath);
        }

        /// <summary>
        /// Each branch reads the bid total from the location its regional file format uses. Branch
        /// order matters: the first matching rule wins, so area 287 with XMType "3" never reaches
        /// the consistency check in the later XMType "3" branch. Any read failure is logged and
        /// passed on to the caller.
        /// </summary>
        public override string GetTBZJ(string strFilePath)
        {
            try
            {
                // Filter checks lower-case the setting first, so "JSSLTB" and "jssltb" both match.
                // This test runs before every area test, so it wins over any area code.
                if (TBContext.BasicDB.EconTBFileFilter.ToLower().Equals("jssltb"))
                {
                    // Files of this filter are read entirely by the helper, which also receives
                    // the template tmp path.
                    return XEQDHelper.GetjsslqdTbzj(strFilePath, TBContext.TemplateTmpPath);
                }

                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && TBContext.BasicDB.XSDCheckArea == "287")
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    // A missing node or attribute returns "" instead of failing. CreatXMLFilesV30
                    // treats an empty total as not found and looks it up in the key/value table
                    // instead.
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["Tbzj"] == null) return "";
                    return rootnode.Attributes["Tbzj"].Value;
                }
                else if (TBContext.BasicDB.XSDCheckArea == "356")
                {
                    // Area 356 takes this path for every project type, so its XMType "3" projects
                    // are also read without the cost check further down.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["Tbzj"] == null) return "";
                    return rootnode.Attributes["Tbzj"].Value;
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    string Tbzj = "";
                    XmlNode rootnode = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["Tbzj"] == null) return "";
                    // In this branch the total is returned only when every item whose Mc contains
                    // "工程造价" has a Je equal to Tbzj as a string, so "100" and "100.00" count as a
                    // mismatch. That exception is logged below and then passed on to the caller.
                    Tbzj = rootnode.Attributes["Tbzj"].Value;
                    //核对工程项目中的工程造价和投标总价是否一致，如果一致才能获取投标总价
                    XmlNode Gcxx = doc.SelectSingleNode("/JingJiBiao/Gcxx/Gcxmzjb");
                    // If the Gcxmzjb node is missing, Gcxx is null here; the resulting exception
                    // is logged below and also passed on to the caller.
                    foreach (XmlNode node in Gcxx.ChildNodes)
                    {
                        // Each child is cast to XmlElement. Insignificant whitespace is dropped by
                        // XmlDocument.Load by default, but a comment or text child under Gcxmzjb
                        // would fail the cast and be logged and rethrown.
                        XmlElement tbzj = (XmlElement)node;
                        // Contains matches any Mc that includes the text, so several items can be
                        // checked, while items whose Mc lacks it are ignored.
                        if (tbzj.GetAttribute("Mc").Contains("工程造价"))
                        {
                            // GetAttribute returns "" for a missing Je, so such an item fails the
                            // check unless Tbzj itself is empty.
                            if (tbzj.GetAttribute("Je") != Tbzj)
                            {
                                throw new Exception("投标信息中的Tbzj和工程项目中的工程造价不一致，请确认清单无误再导入！");
                            }
                        }
                    }
                    // Reached when no matching item disagrees, including when Gcxmzjb has no
                    // children at all.
                    return Tbzj;
                }
                else if (TBContext.BasicDB.XSDCheckArea.Equals("289") || TBContext.BasicDB.XSDCheckArea.Equals("115"))
                {
                    // Areas 289 and 115 read the 总报价 attribute of 投标信息表 under the 建设项目 root, the
                    // same location used for areas 475 and 490 further down.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/建设项目/投标信息表");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["总报价"] == null) return "";
                    return rootnode.Attributes["总报价"].Value;
                }
                else if (TBContext.BasicDB.EconTBFileFilter.ToLower().Equals("sxgltb"))
                {
                    // Checked only after the area and XMType "3" tests above, so a project caught
                    // by any of them never reaches this filter branch. The attribute read here is
                    // "Tbbzj" on the JingJiBiao root.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/JingJiBiao");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["Tbbzj"] == null) return "";
                    return rootnode.Attributes["Tbbzj"].Value;
                }
                else if (TBContext.BasicDB.XSDCheckArea.Equals("148") || TBContext.BasicDB.XSDCheckArea.Equals("242"))
                {
                    // The path has no leading slash, but it is evaluated from the document node,
                    // so it still matches only when 清单计价文件 is the root. The total is the element's
                    // text, and an empty element gives "".
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("清单计价文件/工程描述/工程投标信息/投标总价");
                    if (rootnode == null) return "";
                    return rootnode.InnerText;
                }
                else if (TBContext.BasicDB.XSDCheckArea.Equals("251"))
                {
                    // Areas 251 and 93 read the 投标总价 attribute of 投标信息 under 建设项目, and the two
                    // branches are identical.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/建设项目/投标信息");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["投标总价"] == null) return "";
                    return rootnode.Attributes["投标总价"].Value;
                }
                else if (TBContext.BasicDB.XSDCheckArea.Equals("93"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/建设项目/投标信息");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["投标总价"] == null) return "";
                    return rootnode.Attributes["投标总价"].Value;
                }
                else if (TBContext.BasicDB.XSDCheckArea.Equals("475") || TBContext.BasicDB.XSDCheckArea.Equals("490"))
                {
                    // Same location and attribute as the 289/115 branch.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/建设项目/投标信息表");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["总报价"] == null) return "";
                    return rootnode.Attributes["总报价"].Value;
                }
                else if (TBContext.BasicDB.XSDCheckArea.Equals("315"))
                {
                    //兼容.dzip的经济标
                    try
                    {
                        //需要自定义文件名,否则可能会重复,影响解压结果
                        string newxmlfilename = TBContext.GetTemplatePath() + "\\tmp\\" + Guid.NewGuid().ToString() + ".xml";
                        // If decompression throws, the error is swallowed and strFilePath still
                        // names the original file, so an uncompressed XML file is loaded directly
                        // below.
                        DotZLib.Decompress(strFilePath, newxmlfilename);
                        strFilePath = newxmlfilename;
                    }
                    catch (Exception)
                    {

                    }
                    // In both cases the total is the Tbzj attribute on the JingJiBiao root, not on
                    // TouBiaoXx as in the XMType "3" branches.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath);
                    XmlNode rootnode = doc.SelectSingleNode("/JingJiBiao");
                    if (rootnode == null) return "";
                    if (rootnode.Attributes["Tbzj"] == null) return "";
                    return rootnode.Attributes["Tbzj"].Value;
                }
                // Any other combination of area, filter and type uses the base class rule.
                return base.GetTBZJ(strFilePath);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("报价读取失败", ex);
                // A bare throw keeps the original exception object and its stack, so the caller
                // sees the same type that was raised inside the branch.
                throw;
            }
        }

        /// <summary>
        /// Generates the complete package: it prepares folders, builds TB.xml, validates it and
        /// zips it to xmlPath, returning the check number derived from the bid total. KBYLB
        /// supplies the fallback total and the TBInfo rows. genType decides what goes in, and only
        /// submit and netscan add the JingJibiao folder files to the archive.
        /// </summary>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            // TempPath is set here and read by ComBineJingJiBiao30 and GenExternFile, so it must
            // be assigned before the economic bid is merged.
            TempPath = TBContext.GetTemplatePath() + "\\temp_TB";
            while (!Directory.Exists(TempPath))
            {
                Directory.CreateDirectory(TempPath);
            }
            // TB.xml is always the first entry in the archive list built at the end.
            string xmlname = TempPath + "\\TB.xml";
            string jjbPath = this.TempPath + "\\JingJibiao";
            // In web mode the economic-bid folder from an earlier run is deleted. In other modes
            // it must exist, since the check after validation throws when it is missing.
            if (genType != GenType.tbweb && !Directory.Exists(jjbPath))
            {
                Directory.CreateDirectory(jjbPath);
            }
            if ((genType == GenType.tbweb) && Directory.Exists(jjbPath))
            {
                Directory.Delete(jjbPath, true);
            }
            // BiaoShu, TechDoc, Attachment, HyData and Intelligent are recreated empty on every
            // run, so files from a previous package are not zipped again. ScanFileList and
            // YingJiFile are only created when missing, so their contents carry over and are
            // zipped too.
            string BiaoShuPath = this.TempPath + "\\BiaoShu";
            if (Directory.Exists(BiaoShuPath))
            {
                Directory.Delete(BiaoShuPath, true);
            }
            Directory.CreateDirectory(BiaoShuPath);
            string scanpath = this.TempPath + "\\ScanFileList";
            if (!Directory.Exists(scanpath))
            {
                Directory.CreateDirectory(scanpath);
            }
            string yingjipath = this.TempPath + "\\YingJiFile";
            if (!Directory.Exists(yingjipath))
            {
                Directory.CreateDirectory(yingjipath);
            }
            string techDocPath = this.TempPath + "\\TechDoc";
            if (Directory.Exists(techDocPath))
            {
                Directory.Delete(techDocPath, true);
            }
            Directory.CreateDirectory(techDocPath);
            string attPath = this.TempPath + "\\Attachment";
            if (Directory.Exists(attPath))
            {
                Directory.Delete(attPath, true);
            }
            Directory.CreateDirectory(attPath);
            string hydataPath = this.TempPath + "\\HyData";
            if (Directory.Exists(hydataPath))
            {
                Directory.Delete(hydataPath, true);
            }
            Directory.CreateDirectory(hydataPath);
            //智能组卷
            string Intelligent = this.TempPath + "\\Intelligent";
            if (Directory.Exists(Intelligent))
            {
                Directory.Delete(Intelligent, true);
            }
            Directory.CreateDirectory(Intelligent);

            XmlDocument doc = new XmlDocument();
            XmlNode rootnode = null;
            XmlNode rootnode2 = null;
            XmlNode rootnode3 = null;
            XmlNode rootnode4 = null;

            // The XML declaration is inserted before the first child. The document is still empty,
            // so ChildNodes[0] is null and InsertBefore places the declaration at the end, which
            // here is also the start.
            XmlNode xmlnode = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xmlnode = doc.InsertBefore(xmlnode, doc.ChildNodes[0]);

            // A TBDW of null, "" or "none" falls back to the unit name in QyXinYongList. If that
            // is also empty or "none", a single space is used, so tbdw is never empty in the
            // attributes and TBInfo rows below.
            string tbdw = TBContext.TBDW;
            if (tbdw == "none" || tbdw == "" || tbdw == null)
            {
                tbdw = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
                if (string.IsNullOrEmpty(tbdw) || tbdw == "none") tbdw = " ";
            }

            rootnode = doc.CreateElement("XiangMuInfo");
            rootnode.Attributes.Append(CreateAttrib(doc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            rootnode.Attributes.Append(CreateAttrib(doc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            rootnode.Attributes.Append(CreateAttrib(doc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            rootnode.Attributes.Append(CreateAttrib(doc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            rootnode.Attributes.Append(CreateAttrib(doc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            rootnode.Attributes.Append(CreateAttrib(doc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));

            rootnode.Attributes.Append(CreateAttrib(doc, "TBDW", tbdw));
            // The machine key is taken with the SHA1 hash mode. The same call supplies DogNum when
            // that is empty, and the 文件制作机器码 entry for one template.
            rootnode.Attributes.Append(CreateAttrib(doc, "MachineKey", TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.SHA1))));
            rootnode.Attributes.Append(CreateAttrib(doc, "SoftWare", "Fabrikam"));
            // CheckNo starts empty and is filled near the end with the encrypted check number,
            // once the total and times are known.
            rootnode.Attributes.Append(CreateAttrib(doc, "CheckNo", ""));
            // Every "V" is removed, so a DataFileVersion of "V3.0" is written as "3.0".
            rootnode.Attributes.Append(CreateAttrib(doc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            rootnode.Attributes.Append(CreateAttrib(doc, "ZipContent", "1"));

            string tbzj = "";
            // When ComBineEecelQingDan reports no merge, the economic bid of file type "330"
            // (index 0) is merged instead and its total is read from it. Otherwise tbzj stays ""
            // and is looked up in KBYLB below.
            if (!ComBineEecelQingDan(doc, rootnode))
            {
                //分离经济标的过程中，获取投标总价
                string JJBFileLX_filepath = "";
                byte[] jjb30bts = TBContext.ProjectFileInfo.GetFileByFileType("330", out JJBFileLX_filepath, 0);
                tbzj = ComBineJingJiBiao30(doc, rootnode, jjb30bts, KBYLB);
            }
            doc.AppendChild(rootnode);

            rootnode2 = doc.CreateElement("BiaoShu");

            // DateTime.TryParse sets the value to DateTime.MinValue when parsing fails, so the Now
            // default is lost. An empty or invalid CreateDate therefore falls below the lower
            // bound, and the fixed fallback string is written. A parsed value inside the range is
            // formatted with the invariant culture.
            DateTime createTime = DateTime.Now;
            DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out createTime);
            string createTimeStr2 = createTime.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            if (createTime < new DateTime(1999, 1, 1) || createTime > new DateTime(2999, 1, 1)) createTimeStr2 = "1999-01-01T00:00:00";

            rootnode2.Attributes.Append(CreateAttrib(doc, "CreatBiaoShuDate", createTimeStr2));
            DateTime nowTime = DateTime.Now;
            // EndBiaoShuDate is the generation time, and the same string goes into the check
            // number, so two runs a second apart yield different check numbers.
            string createTimeStr = nowTime.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            rootnode2.Attributes.Append(CreateAttrib(doc, "EndBiaoShuDate", createTimeStr));
            string dognum = TBContext.DogNum;
            //如果配包未插入加密狗组CA则以当前机器马为DogNum
            if (string.IsNullOrEmpty(TBContext.DogNum))
            {
                // With no DogNum, the SHA1 machine key stands in, so the check number below is
                // still built from a device value.
                dognum = TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.SHA1));
            }
            rootnode2.Attributes.Append(CreateAttrib(doc, "DogNum", dognum));
            // The total is searched only when the economic bid gave none. The search tries the
            // 投标总价 value first, then 投标报价, then the first row whose AttributeBeiZhu is 'tbzj'. The
            // RowFilter stays on KBYLB's default view afterwards, but the TBInfo loops below read
            // Rows or a new DataView, so they see every row.
            if (string.IsNullOrEmpty(tbzj) && KBYLB != null)
            {
                tbzj = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(tbzj))
                {
                    tbzj = GetExtValue(KBYLB, "投标报价");
                    if (string.IsNullOrEmpty(tbzj))
                    {
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                            tbzj = KBYLB.DefaultView[0]["Value"].ToString();
                    }
                }
            }
            // The check number is MD5 over the MD5 of the total concatenated with the device value
            // and the end time, all hashed as UTF-8 text. An empty total still hashes, so a number
            // is produced even when no total was found.
            string JYNumber = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(tbzj, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.MD5))
                + dognum + createTimeStr, Encoding.UTF8, CryptData.GetFileHashMode(CryptData.HashMode.MD5));
            // The attribute stores the lower-cased form. The method returns JYNumber as produced
            // and encrypts that same form for CheckNo.
            rootnode2.Attributes.Append(CreateAttrib(doc, "JiaoYanNumber", JYNumber.ToLower()));


            // CreateGuid is generated once and written back to ProjectInfor, so later packages of
            // the same project reuse it.
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                 TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set " +
                    "CreateGuid='" + TBContext.ProjectFileInfo.CurrentProject.CreateGuid+

                    "'");
            }
            rootnode2.Attributes.Append(CreateAttrib(doc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));

            TBContext.FireDoProcess("网上资料", 40);
            // CreatXMLNetFileInfo may return null, and then no online-material element is added.
            XmlElement netFiles = CreatXMLNetFileInfo(doc);
            if (netFiles != null)
            {
                rootnode2.AppendChild(netFiles);
            }
            TBContext.FireDoProcess("文件结点", 50);
            XmlElement rootnodeFiles = null;
            // Rows come ordered by FileCatalog, so the file elements follow catalog order.
            DataView tbfileview = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog");
            foreach (DataRowView drv in tbfileview)
            {
                // DisplayType "24" rows are skipped in every mode. In tbweb only DisplayType "-1"
                // rows or FileLX "7"/"9" rows stay, and netscan drops exactly those FileLX "7"/"9"
                // rows unless DisplayType is "-1". For example, a row with DisplayType "5" and
                // FileLX "7" is kept for tbweb and skipped for netscan.
                if (drv["DisplayType"].ToString() == "24")
                    continue;
                if (genType == GenType.tbweb && drv["DisplayType"].ToString() != "-1" && drv["FileLX"].ToString() != "9" && drv["FileLX"].ToString() != "7")
                    continue;
                if (genType == GenType.netscan && drv["DisplayType"].ToString() != "-1" && (drv["FileLX"].ToString() == "9" || drv["FileLX"].ToString() == "7"))
                    continue;

                if (drv["DisplayType"].ToString() == "-1")
                {
                    // A DisplayType "-1" row becomes a placeholder TBFiles element with blank
                    // signature, hash and content attributes, and no file is written for it here.
                    rootnodeFiles = doc.CreateElement("TBFiles");
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileName", drv["FileName"]));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "TBFileLx", drv["FileLX"]));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileType", "1"));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileCatalog", drv["FileCatalog"]));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileSignature", " "));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "PbSignatureKey", " "));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "BinFile", " "));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "Ehash", " "));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "TenderName", " "));
                    rootnode2.AppendChild(rootnodeFiles);
                }
                else if (drv["DisplayType"].ToString() == "10")
                {
                    // A DisplayType "10" row expands to every TBFiles record with the same catalog
                    // and RealName. Single quotes are doubled so that names with apostrophes stay
                    // inside the SQL literals.
                    DataView backuptableviewview = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + drv["FileCatalog"].ToString().Replace("'", "''") + "' and RealName='" + drv["FileName"].ToString().Replace("'", "''") + "'");

                    for (int i = 0; i < backuptableviewview.Count; i++)
                    {
                        rootnodeFiles = CreatXMLElt(doc, backuptableviewview[i]["RealName"].ToString(), backuptableviewview[i]["FileLX"].ToString(), drv["DisplayType"].ToString(),
                             backuptableviewview[i]["FileCatalog"].ToString(), BiaoShuPath);
                        if (rootnodeFiles != null)
                            rootnode2.AppendChild(rootnodeFiles);
                    }

                }
                else if (drv["DisplayType"].ToString() == "37" ||
                    drv["DisplayType"].ToString() == "2" ||
                    drv["DisplayType"].ToString() == "17")
                {
                    // For DisplayType "37", "2" and "17" the row gets its own element, followed by
                    // technical-tree entries numbered under its catalog. With FileCatalog "3", the
                    // entries become "3.1", "3.2" and so on.
                    XmlNode rootnodeFiles2 = CreatXMLElt(doc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(),
                       drv["FileCatalog"].ToString(), BiaoShuPath);
                    if (rootnodeFiles2 != null)
                        rootnode2.AppendChild(rootnodeFiles2);
                    // The TechTreeList entries are added only when CheckPBBFByPbzb returns false
                    // for the project's PbzbPath. The TechTreeList1 entries below are added either
                    // way and start their numbering at 1 again.
                    if (!new TorveRex.UI.MibeZo.ProjectFileInfoEM().CheckPBBFByPbzb(TBContext.ProjectFileInfo.PbzbPath))
                    {
                        DataView viewnewqdform1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                        for (int i = 0; i < viewnewqdform1.Count; i++)
                        {
                            string Str1 = drv["FileCatalog"].ToString() + "." + (i + 1).ToString();

                            rootnode3 = CreatTechOtherXMLElt(doc, viewnewqdform1[i]["NodeName"].ToString(), viewnewqdform1[i]["FileName"].ToString(),
                                Str1, drv["FileLX"].ToString(), BiaoShuPath);
                            if (rootnode3 != null)
                                rootnode2.AppendChild(rootnode3);
                        }
                    }

                    DataView viewnewqdform2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < viewnewqdform2.Count; i++)
                    {
                        string Str1 = drv["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlNode rootnode5 = CreatTechOtherXMLElt(doc, viewnewqdform2[i]["TreeName"].ToString(), viewnewqdform2[i]["FileName"].ToString(),
                             Str1, drv["FileLX"].ToString(), BiaoShuPath);
                        if (rootnode5 != null)
                            rootnode2.AppendChild(rootnode5);
                    }
                }
                else if (drv["DisplayType"].ToString() == "1")
                {
                    // A DisplayType "1" row gets a placeholder element, then one element per
                    // depth-2 node of type 2 or 3, or per depth-1 node when there are none. Each
                    // node's TechTreeList1 files follow at a third level, so the second file of
                    // the first node under catalog "4" is "4.1.2".
                    rootnodeFiles = doc.CreateElement("TBFiles");
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileName", drv["FileName"]));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "TBFileLx", drv["FileLX"]));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileType", "1"));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileCatalog", drv["FileCatalog"]));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileSignature", " "));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "PbSignatureKey", " "));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "BinFile", ""));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "Ehash", " "));
                    rootnodeFiles.Attributes.Append(CreateAttrib(doc, "TenderName", " "));
                    rootnode2.AppendChild(rootnodeFiles);

                    DataView dataOther = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");
                    if (dataOther.Count == 0)
                    {
                        dataOther = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }
                    for (int i = 0; i < dataOther.Count; i++)
                    {
                        string Str1 = drv["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        string fileLX = drv["FileLX"].ToString();
                        rootnodeFiles = doc.CreateElement("TBFiles");
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileName", dataOther[i]["NodeName"]));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "TBFileLx", drv["FileLX"]));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileType", "1"));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileCatalog", Str1));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "FileSignature", " "));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "PbSignatureKey", " "));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "BinFile", ""));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "Ehash", " "));
                        rootnodeFiles.Attributes.Append(CreateAttrib(doc, "TenderName", " "));

                        rootnode2.AppendChild(rootnodeFiles);

                        // Node names are matched against TreeName with quotes doubled, and a node
                        // with no matching entries adds only its own element.
                        DataView view1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + dataOther[i]["NodeName"].ToString().Replace("'", "''") + "' ");
                        for (int j = 0; j < view1.Count; j++)
                        {
                            string str2 = Str1 + "." + (j + 1).ToString();
                            XmlNode node1 = CreatTechOtherXMLElt(doc, view1[j]["PFDInTree"].ToString(), view1[j]["FileName"].ToString(),
                               str2, fileLX, BiaoShuPath);
                            if (node1 != null)
                                rootnode2.AppendChild(node1);
                        }
                    }
                    // When both node queries found nothing, the row is also built as an ordinary
                    // file element through CreatXMLElt.
                    if (dataOther.Count == 0) //没有技术标工程项目
                    {
                        TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                        {
                            // The node built here is appended to the document.
                            XmlNode rootnodeFiles1 = CreatXMLElt(doc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(),
                            drv["FileCatalog"].ToString(), BiaoShuPath);
                            if (rootnodeFiles1 != null)
                                rootnode2.AppendChild(rootnodeFiles1);
                        }
                    }
                }
                else
                {
                    // Any other DisplayType yields a single element built from the row.
                    XmlNode rootnodeFiles5 = CreatXMLElt(doc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(),
                        drv["FileCatalog"].ToString(), BiaoShuPath);
                    if (rootnodeFiles5 != null)
                        rootnode2.AppendChild(rootnodeFiles5);
                }
                // CreatExternXMLElt is called for every row that passed the filters, after its
                // DisplayType branch, and receives the BiaoShu element to add to.
                CreatExternXMLElt(doc, rootnode2, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), "");
            }

            rootnode.AppendChild(rootnode2);
            // These two templates write TBInfo rows from a new view of KBYLB: outside web mode
            // only the Tbzj rows, and in web mode all the others. Xh starts at 1 within the
            // filtered view.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NXZQJTTYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJSXFJG")
            {
                DataView view = new DataView(KBYLB);
                if (genType != GenType.tbweb)
                    view.RowFilter = "AttributeBeiZhu='Tbzj'";
                else
                    view.RowFilter = "AttributeBeiZhu<>'Tbzj'";
                for (int i = 0; i < view.Count; i++)
                {
                    rootnode2 = doc.CreateElement("TBInfo");
                    rootnode2.Attributes.Append(CreateAttrib(doc, "Xh", (i + 1).ToString()));
                    rootnode2.Attributes.Append(CreateAttrib(doc, "Key", view[i]["Key"].ToString()));
                    rootnode2.Attributes.Append(CreateAttrib(doc, "Value", view[i]["Value"].ToString()));
                    rootnode2.Attributes.Append(CreateAttrib(doc, "KeyExt", view[i]["KeyExt"].ToString()));
                    // KeyType is written only when the table has an AttributeBeiZhu column.
                    if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                    {
                        rootnode2.Attributes.Append(CreateAttrib(doc, "KeyType", view[i]["AttributeBeiZhu"].ToString()));
                    }
                    rootnode.AppendChild(rootnode2);
                }
            }
            else if (genType != GenType.tbweb)
            {
                // Outside tbweb, the other templates copy every KBYLB row in table order, and a
                // null KBYLB writes no TBInfo.
                if (KBYLB != null)
                {
                    for (int i = 0; i < KBYLB.Rows.Count; i++)
                    {
                        rootnode2 = doc.CreateElement("TBInfo");
                        rootnode2.Attributes.Append(CreateAttrib(doc, "Xh", (i + 1).ToString()));
                        rootnode2.Attributes.Append(CreateAttrib(doc, "Key", KBYLB.Rows[i]["Key"].ToString()));
                        rootnode2.Attributes.Append(CreateAttrib(doc, "Value", KBYLB.Rows[i]["Value"].ToString()));
                        rootnode2.Attributes.Append(CreateAttrib(doc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
                        if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            rootnode2.Attributes.Append(CreateAttrib(doc, "KeyType", KBYLB.Rows[i]["AttributeBeiZhu"].ToString()));
                        }
                        rootnode.AppendChild(rootnode2);
                    }
                }
            }
            else if (genType == GenType.tbweb)
            {
                // Web mode without those two templates sends only the 投标单位 row carrying tbdw.
                rootnode2 = doc.CreateElement("TBInfo");
                rootnode2.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                rootnode2.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                rootnode2.Attributes.Append(CreateAttrib(doc, "Value", tbdw));
                rootnode2.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                rootnode2.Attributes.Append(CreateAttrib(doc, "KeyType", " "));
                rootnode.AppendChild(rootnode2);
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HAZFCGTP" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "QZGX001" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "QJGX001")
            {
                // These three templates add the 投标单位 row on top of whatever was written above,
                // always with Xh "1".
                rootnode2 = doc.CreateElement("TBInfo");
                rootnode2.Attributes.Append(CreateAttrib(doc, "Xh", "1"));
                rootnode2.Attributes.Append(CreateAttrib(doc, "Key", "投标单位"));
                rootnode2.Attributes.Append(CreateAttrib(doc, "Value", tbdw));
                rootnode2.Attributes.Append(CreateAttrib(doc, "KeyExt", " "));
                rootnode2.Attributes.Append(CreateAttrib(doc, "KeyType", " "));
                rootnode.AppendChild(rootnode2);
            }

            // i1 numbers every TBExtInfoMX entry across the blocks below. Each entry uses i1 + 1,
            // and then the counter advances.
            int i1 = 0;
            rootnode3 = doc.CreateElement("TBExtInfo");
            // ProjectInforEx rows are copied when XMType is "1" or when the project's CAType is
            // not "127".
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" || !TBContext.ProjectFileInfo.GetProjectInforEx("CAType").Equals("127"))
            {
                DataView proview = TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx");
                foreach (DataRowView drv in proview)
                {
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", drv["KeyName"].ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", drv["KeyValue"].ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    rootnode3.AppendChild(rootnode4);
                    i1++;
                }
            }
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQQiDongXE" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_RuGao" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAn" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAnXEPT" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQNew" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQ" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiMen" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_Tongzhouwanzhuanqu" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_BinHai" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBYQDWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBWQDWFB")
            {
                // For the listed areas and two templates, validity dates of the chosen credit,
                // qualification and personnel records are appended under keys A0, A17 and A18. The
                // record name goes in KeyExt for the last two.
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("Select yxq From QyXinYongList where isNode=0 and ischoose=true");
                DataView dvzz = TBContext.ProjectFileInfo.ExecuteDataView("Select mc,yxq From QyZiZhiList where isNode=0 and ischoose=true");
                DataView dvry = TBContext.ProjectFileInfo.ExecuteDataView("Select mc,yxq From QyRenYuanZiZhiList where isNode=0 and ischoose=true");
                foreach (DataRowView drv in dv)
                {
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "A0"));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", drv["yxq"].ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", "AreaCode"));
                    rootnode3.AppendChild(rootnode4);
                    i1++;
                }
                foreach (DataRowView drv in dvzz)
                {
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "A17"));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", drv["yxq"].ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", drv["mc"].ToString()));
                    rootnode3.AppendChild(rootnode4);
                    i1++;
                }
                foreach (DataRowView drv in dvry)
                {
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "A18"));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", drv["yxq"].ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", drv["mc"].ToString()));
                    rootnode3.AppendChild(rootnode4);
                    i1++;
                }
            }
            rootnode.AppendChild(rootnode3);
            // The MachineKey entry is numbered i1 + 1 without advancing i1. With three
            // ProjectInforEx rows it gets Xh 4, and the next template entry, after its increment,
            // gets Xh 5.
            rootnode4 = doc.CreateElement("TBExtInfoMX");
            rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
            rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "MachineKey"));
            rootnode4.Attributes.Append(CreateAttrib(doc, "Value", TBContext.CAContext.GetCurrentMachineKey2()));
            rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
            rootnode3.AppendChild(rootnode4);

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXFJSG_HLDJ")
            {
                i1++;
                rootnode4 = doc.CreateElement("TBExtInfoMX");
                rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "文件创建标识码"));
                rootnode4.Attributes.Append(CreateAttrib(doc, "Value", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
                rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                rootnode3.AppendChild(rootnode4);

                string shangwubiaoPath = "";
                // Read failures for the file of type "330" are only logged. An empty or missing
                // result then ends in the exception below, so this template never produces a
                // package without that file.
                try
                {
                    byte[] jjb610Bts = TBContext.ProjectFileInfo.GetFileByFileType("330");
                    shangwubiaoPath = DecodeJxzqToPlainXml(jjb610Bts);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Info("JXFJSG_HLDJ 送出造价师信息时读取清单失败: " + ex.Message);
                }

                if (!string.IsNullOrEmpty(shangwubiaoPath) && File.Exists(shangwubiaoPath))
                {
                    i1++;
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "计价软件锁号"));
                    // Each value reopens the file and takes the attribute from the first matching
                    // element, and a missing attribute yields "".
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", GetTbzjVal(shangwubiaoPath, "清单计价文件", "计价软件用户锁系列号")));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    rootnode3.AppendChild(rootnode4);

                    i1++;
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "XingMing"));
                    // The five engineer values all come from the first 工程师 element in the file.
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", GetTbzjVal(shangwubiaoPath, "工程师", "姓名")));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    rootnode3.AppendChild(rootnode4);

                    i1++;
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "ZhuCeZhengID"));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", GetTbzjVal(shangwubiaoPath, "工程师", "注册证号")));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    rootnode3.AppendChild(rootnode4);

                    i1++;
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "ShenFenID"));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", GetTbzjVal(shangwubiaoPath, "工程师", "身份证号")));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    rootnode3.AppendChild(rootnode4);

                    i1++;
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "ZhuCeQiYeName"));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", GetTbzjVal(shangwubiaoPath, "工程师", "注册企业名称")));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    rootnode3.AppendChild(rootnode4);

                    i1++;
                    rootnode4 = doc.CreateElement("TBExtInfoMX");
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "ZhuCeQiYeID"));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "Value", GetTbzjVal(shangwubiaoPath, "工程师", "注册企业机构代码")));
                    rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                    rootnode3.AppendChild(rootnode4);
                }
                else
                {
                    throw new Exception("生成的投标文件存在问题:请检查清单是否导入\r\n");
                }

                i1++;
                rootnode4 = doc.CreateElement("TBExtInfoMX");
                rootnode4.Attributes.Append(CreateAttrib(doc, "Xh", (i1 + 1).ToString()));
                rootnode4.Attributes.Append(CreateAttrib(doc, "Key", "文件制作机器码"));
                // The last entry of this template records the SHA1 machine key again under its own
                // key.
                rootnode4.Attributes.Append(CreateAttrib(doc, "Value", TBContext.CAContext.GetCurrentMachineKey(CryptData.GetFileHashMode(CryptData.HashMode.SHA1))));
                rootnode4.Attributes.Append(CreateAttrib(doc, "KeyExt", ""));
                rootnode3.AppendChild(rootnode4);
            }


            // The root was attached earlier, so this moves the same node to the end of the
            // document, which still has one root.
            doc.AppendChild(rootnode);


            // CheckNo gets the check number encrypted by the CA context. Appending an attribute of
            // the same name to the collection replaces the empty placeholder.
            string CheckNoJYNumber = TBContext.CAContext.EncryptStr(JYNumber);
            rootnode2 = doc.SelectSingleNode("XiangMuInfo");
            rootnode2.Attributes.Append(CreateAttrib(doc, "CheckNo", CheckNoJYNumber));
            // The file is saved before validation because CheckXML is given its path and reads it
            // from disk.
            doc.Save(xmlname);
            if (!String.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                string errMsg = new ComFunction().CheckXML(
                                                             TBContext, xmlname, TBContext.BasicDB.XSDCheckArea,
                                                            TBContext.ProjectFileInfo.CurrentProject.XMType,
                                                            TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!String.IsNullOrEmpty(errMsg))
                {
                    // Long messages are cut to 300 characters plus "...", so a 450-character
                    // message is shown as 303 characters.
                    if (errMsg.Length > 300)
                        errMsg = errMsg.Substring(0, 300) + "...";
                    throw (new Exception("生成的投标文件存在问题:\r\n" + errMsg));
                }
            }
            if (genType != GenType.tbweb)
            {
                // Outside web mode both folders must still exist at this point; otherwise
                // generation is reported as failed.
                if (!Directory.Exists(jjbPath) || !Directory.Exists(BiaoShuPath))
                {
                    throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
                }
            }
            // Archive order is TB.xml first, then the economic-bid files only for submit and
            // netscan, then the other folders. GenExternFile appends the copied technical
            // documents last.
            ArrayList lst = new ArrayList();
            lst.Add(xmlname);
            if (genType == GenType.submit || genType == GenType.netscan)
            {
                lst.AddRange(Directory.GetFiles(jjbPath));
            }
            lst.AddRange(Directory.GetFiles(BiaoShuPath));
            lst.AddRange(Directory.GetFiles(scanpath));
            lst.AddRange(Directory.GetFiles(yingjipath));
            lst.AddRange(Directory.GetFiles(techDocPath));
            lst.AddRange(Directory.GetFiles(attPath));
            lst.AddRange(Directory.GetFiles(Intelligent));
            lst.AddRange(Directory.GetFiles(hydataPath));
            GenExternFile(TempPath, lst);

            // The listed files are zipped into xmlPath, with TempPath plus a trailing backslash
            // passed as the base folder.
            TBContext.ZipFile.MakeZipFile(TempPath + "\\", lst.ToArray(typeof(string)) as string[], xmlPath, 5, "", "", true, false);

            // The returned check number is JYNumber before lower-casing.
            return JYNumber;
        }

        /// <summary>
        /// Copies the Word technical documents into TechDoc and then adds that folder's files to
        /// the archive list, unless the list already holds the folder path itself.
        /// </summary>
        protected override void GenExternFile(string TempPath, ArrayList lst)
        {
            string techDocPath = TempPath + "\\TechDoc";
            if (!Directory.Exists(techDocPath)) Directory.CreateDirectory(techDocPath);
            CopyTechDoc(techDocPath);
            if (!lst.Contains(techDocPath))
                lst.AddRange(Directory.GetFiles(techDocPath));
        }

        /// <summary>
        /// 生成标书时技术标文件包转换为word输出
        /// </summary>
        /// <param name="TechDocPath"></param>
        public void CopyTechDoc(string TechDocPath)
        {
            // Only the XEQHSZZQQBFB template exports technical documents. For any other template
            // the folder stays as it is.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XEQHSZZQQBFB")
            {
                DataView dv_techdoc = TBContext.ProjectFileInfo.ExecuteDataView("select fileName,filecatalog  from tbfileForm where FileLX='7'");
                if (dv_techdoc.Count == 0) return;
                // The highest ZBDYTimes in TBFiles picks the version of the type "912" file, and
                // nothing is copied unless that file exists.
                int checkVer = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                string FileLX = "";
                if(!File.Exists(TBContext.ProjectFileInfo.GetFilePathByFileType("912", out FileLX, checkVer))) return;
                foreach (DataRowView row in dv_techdoc)
                {
                    // Each FileLX '7' form row is fetched to a local path and copied under its
                    // file name plus the detected suffix, overwriting any older copy. For example,
                    // a row named "Plan" with a docx source becomes TechDoc\Plan.docx.
                    string path = TBContext.ProjectFileInfo.GetFile(row["fileName"].ToString(), row["FileCatalog"].ToString(), "0", true, 0);
                    string ss = GetSuffix(path);
                    File.Copy(path, TechDocPath + "\\" + row["fileName"].ToString() + "." + ss, true);
                }
            }
        }
        /// <summary>
        /// Returns "docx" or "doc" for a Word file. A file that IsWord rejects is logged and
        /// throws, which stops CopyTechDoc and the package build with it.
        /// </summary>
        private string GetSuffix(string filePath)
        {
            if (!ComFunction.IsWord(filePath))
            {
                //不是word文档
                Golobal.Log.Info("技术标原文档不是word格式文件：" + filePath);
                throw new Exception("技术标原文档不是word格式文件！");
            }
            // Only the first four bytes are read and compared with a fixed signature. A match
            // gives "docx", and anything else gives "doc", including a file shorter than four
            // bytes, whose buffer keeps zeros.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // 读取Offset
                byte[] buffer = new byte[4];
                fs.Read(buffer, 0, buffer.Length);
                if (buffer[0] == 0x50 && buffer[1] == 0x4B && buffer[2] == 0x03 && buffer[3] == 0x04)
                {
                    // 是"docx"文件
                    return "docx";
                }
                else
                {
                    // 是"doc"文件
                    return "doc";
                }
            }
        }
        /// <summary>
        /// Streams the file with XmlReader and stops at the first element named nodeName. With an
        /// empty elementName it steps one node further and returns that node's Value, so
        /// &lt;Total&gt;120&lt;/Total&gt; gives "120"; otherwise it returns the named attribute. A
        /// missing element or attribute gives "", and the reader is closed in every case.
        /// </summary>
        public string GetTbzjVal(string strFilePath,string nodeName, string elementName)
        {
            string value = "";
            XmlReader reader = null;
            try
            {
                reader = XmlReader.Create(strFilePath);//创建XML解析器

                while (reader.Read())//逐行读取
                {
                    if (reader.NodeType == XmlNodeType.Element)//找到节点元素
                    {
                        if (reader.Name.Equals(nodeName))//符合你要找的元素
                        {
                            if (string.IsNullOrEmpty(elementName))
                            {
                                reader.Read();
                                value = reader.Value;
                            }
                            else
                            {
                                value = reader[elementName];//读取该元素中的属性值
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return (value == null) ? "" : value;
        }

        /// <summary>
        /// Writes the bytes unchanged to a uniquely named tbqd_ file under the template tmp folder
        /// and returns its path. Null or empty input returns "" and writes nothing.
        /// </summary>
        public string DecodeJxzqToPlainXml(byte[] plainXmlBytes)
        {
            if (plainXmlBytes == null || plainXmlBytes.Length == 0)
            {
                return "";
            }

            // A new GUID per call keeps repeated calls from overwriting each other's file.
            string path = TBContext.GetTemplatePath() + "\\tmp\\tbqd_" + Guid.NewGuid().ToString() + ".xml";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.WriteAllBytes(path, plainXmlBytes);

            return path;
        }

        /// <summary>
        /// Used by CreatXMLFilesV30: the JingJiBiao element is always appended and stays empty,
        /// with no embedded copy. The bytes become JingJibiao\Echo.xml, which is zipped for submit
        /// and netscan, and the total is read from that file before any replacement.
        /// </summary>
        protected override string ComBineJingJiBiao30(XmlDocument MainXML, XmlNode rootXML, byte[] bts, DataTable KBYLB)
        {
            XmlElement rootnode3 = MainXML.CreateElement("JingJiBiao");
            rootXML.AppendChild(rootnode3);
            if (bts == null || bts.Length == 0)
            {
                return "";
            }
            string jjbPath = this.TempPath + "\\JingJibiao";
            if (!Directory.Exists(jjbPath))
            {
                Directory.CreateDirectory(jjbPath);
            }
            string echopath = this.TempPath + "\\JingJibiao\\Echo.xml";

            if (File.Exists(echopath))
                File.Delete(echopath);
            File.WriteAllBytes(echopath, bts);
            //将投标总价统一到招标项目中
            string ret = GetTBZJ(echopath);

            // For JXFJSG_HLDJ or area 528, a file of type "990", when present, replaces Echo.xml
            // after the total was read. The total therefore comes from the first file, while the
            // packaged copy and the hash check use the second.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXFJSG_HLDJ" || TBContext.BasicDB.XSDCheckArea == "528")
            {
                string lx510_path = "";
                byte[] jjb510bts = TBContext.ProjectFileInfo.GetFileByFileType("990", out lx510_path, 0);
                if (jjb510bts != null && jjb510bts.Length > 0)
                {
                    if (File.Exists(echopath))
                        File.Delete(echopath);
                    File.WriteAllBytes(echopath, jjb510bts);
                }
            }

            //CA统一
            if (TBContext.BasicDB.EnableEconFileHashCheck) CheckEconEhash(echopath);
            // When enabled, the hash check runs on whichever file Echo.xml now holds, while ret is
            // still the total read earlier.
            return ret;
        }
    }
}
