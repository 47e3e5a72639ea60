/*
 * Builds the XML description of a bid package from the open project and returns a verification
 * hash derived from the bid total and the finishing time. CreatXMLFiles is the entry point: it
 * hands off to CreatXMLFilesV30 unless the project has IsZGYS equal to 1 or the data file version
 * is below 3.0, and otherwise writes a fixed "2.1" XML straight to the target path. The 3.0 path
 * instead writes TB.xml into TempPath, gathers it with files from several work folders and zips
 * them into the target path. Both paths read everything through base.TBContext, initialise the CA
 * component, add the economic-bid section, walk tbfileform to emit TBFiles entries, append TBInfo
 * and TBExtInfo data, sign the root with CheckNo and optionally run an XSD check.
 * ComBineJingJiBiao30 and GetTBZJ extract the bid total that feeds the hash, and the inherited
 * TempPath and genType fields decide which folders are used and which file rows are kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using NorvoBex;
using Microsoft.Win32;
using TorveRex.UI.DQSytaVik;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.Bizlogic.alreto
{
    public class BiaoShuManage : TorveRex.Bizlogic.global.BiaoShuManage
    {
        /// <summary>
        /// Native entry point StringSet in StringCal.Dll; the string goes through default P/Invoke
        /// marshalling and the result comes back as a raw IntPtr that the runtime does not manage.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// All state this class uses, such as project data, basic settings and progress events, is
        /// reached through the context handed to the base class here.
        /// </summary>
        public BiaoShuManage(TBContext TBContext) : base(TBContext)
        {
        }

        /// <summary>
        /// 生成投标文件xml并压缩到xmlPath
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="KBYLB"></param>
        /// <returns></returns>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            // TempPath is an inherited field; setting it here matters because ComBineJingJiBiao30
            // builds its JingJibiao path from it later, so it must point at the KB temp folder
            // before the economic bid is combined.
            TempPath =base.TBContext.TemplateTmpKBPath;
            DirectoryOpi.Exists(TempPath, true);
            //生成的xml文件路径
            string XmlPath = TempPath + "\\TB.xml";
            // JingJibiao holds the economic-bid files. It exists for every genType except
            // FiveBase, and for FiveBase it is removed so that no stale economic files from an
            // earlier run can reach the archive.
            string jjbPath = TempPath + "\\JingJibiao";
            if (genType != GenType.FiveBase && !Directory.Exists(jjbPath))
            {
                Directory.CreateDirectory(jjbPath);
            }
            if (genType == GenType.FiveBase && Directory.Exists(jjbPath))
            {
                Directory.Delete(jjbPath, true);
            }
            // BiaoShu and TechDoc are wiped and recreated on each run, so only files written
            // during this call end up in them and are zipped.
            string xmlBSPath = TempPath + "\\BiaoShu";
            if (Directory.Exists(xmlBSPath))
            {
                Directory.Delete(xmlBSPath, true);
            }
            Directory.CreateDirectory(xmlBSPath);

            // ScanFileList and YingJiFile are only created when missing and never cleared, so
            // files left there by other steps or earlier runs are still picked up at the zipping
            // stage.
            string scanPath = TempPath + "\\ScanFileList";
            if (!Directory.Exists(scanPath))
            {
                Directory.CreateDirectory(scanPath);
            }

            string yjPath = TempPath + "\\YingJiFile";
            if (!Directory.Exists(yjPath))
            {
                Directory.CreateDirectory(yjPath);
            }

            string jszbPath = TempPath + "\\TechDoc";
            if (Directory.Exists(jszbPath))
            {
                Directory.Delete(jszbPath, true);
            }
            Directory.CreateDirectory(jszbPath);
            #region xml构建
            // xmlNode is reused below for the BiaoShu element, then for each TBInfo element, and
            // finally to look up the root again for CheckNo.
            XmlDocument xmldoc = new XmlDocument();//创建新的XML文档，以构建节点
            XmlNode xmlNode = null;
            //XML头部
            XmlNode head = xmldoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            // InsertBefore with the first child of an empty document puts the declaration at the
            // very start; later AppendChild calls add the root after it.
            head = xmldoc.InsertBefore(head, xmldoc.ChildNodes[0]);
            //创建根结点
            if (global::AlvoRioCA.CAInit(base.TBContext.BasicDB.Bid_CAType) != 1)
            {
                //防止broweser证书有问题，初始化CA
                AlvorioWinLib.Common.MsgBox.ShowError("CA驱动组件初使化失败，请检查CA驱动，或重新安装！");
            }
            // When certificate initialisation returns non-zero, the unit name from the certificate
            // overwrites TBDW on the shared context, so it also reaches the TBInfo fallback row
            // written later.
            if (global::AlvoRioCA.EpCertInit(0, "", "") != 0)
            {
                //根据不同锁类型获得锁信息， 
                base.TBContext.TBDW = global::AlvoRioCA.GetCertUnitName();
            }
            //防止没有公司名称
            string UnitName = base.TBContext.TBDW;
            // The literal "none", an empty string and null all count as no unit name; in that case
            // the value comes from the DWName column of QyXinYongList.
            if (UnitName == "none" || UnitName == "" || UnitName == null)
            {
                UnitName = base.TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
            }
            //防止没有公司名称
            XmlNode rootXML = xmldoc.CreateElement("XiangMuInfo");
            // Root attributes come from CurrentProject. The Version attribute is the data-file
            // version with the letter V removed, for example "V3.0" becomes "3.0".
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "XiangMuMC", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "BiaoDuanBM", base.TBContext.ProjectFileInfo.CurrentProject.GCBH));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "BiaoDuanMC", base.TBContext.ProjectFileInfo.CurrentProject.GCMC));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "ZhaoBiaoDL", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "JianSheDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "TBDW", UnitName));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "MachineKey", global::AlvoRioCA.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)1)));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "SoftWare", "belrevio"));
            // Placeholder only: near the end the computed CheckNo is appended under the same name,
            // and XmlAttributeCollection.Append replaces an attribute of that name.
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "CheckNo", ""));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "Version", base.TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            //标书解密密钥部分
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "ZipContent", "1"));
            // jjztj holds the bid total. It stays empty when the Excel bill step succeeds or no
            // economic file exists, and the KBYLB lookups below then try to fill it.
            string jjztj = "";


            #region 经济标内容

            //生成经济标，用经济标 替代多余信息，而不是生成经济标放在XML结点中
            if (!ComBineEecelQingDan(xmldoc, rootXML))
            {
                string FileGuid = "";

                byte[] bts = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out FileGuid, 0);
                jjztj = ComBineJingJiBiao30(xmldoc, rootXML, bts, KBYLB);
            }
            // The root is attached to the document now and filled further afterwards; XmlDocument
            // allows children to be added to nodes that are already in the tree.
            xmldoc.AppendChild(rootXML);

            #endregion

            xmlNode = xmldoc.CreateElement("BiaoShu");
            //索引文件导出的是发布日期，标书有的文件添加这个日期
            DateTime dtCreate = DateTime.Now;
            // When CreateDate does not parse, TryParse leaves dtCreate at DateTime.MinValue, which
            // is below the lower bound checked next, so the fixed fallback string is written
            // instead.
            DateTime.TryParse(base.TBContext.ProjectFileInfo.CurrentProject.CreateDate, out dtCreate);
            string BSCrtDate = dtCreate.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);

            // Any creation date outside the accepted range is replaced by the constant below, so
            // CreatBiaoShuDate always holds a date in that range.
            if (dtCreate < new DateTime(1999, 1, 1) || dtCreate > new DateTime(2999, 1, 1))
            {
                BSCrtDate = "1999-01-01T00:00:00";
            }
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "CreatBiaoShuDate", BSCrtDate));
            // The end time is taken once and used both for EndBiaoShuDate and in the hash below,
            // so the two stay consistent; formatting with InvariantInfo keeps the digits
            // independent of the user's culture.
            DateTime dt2 = DateTime.Now;
            string BSEndDate = dt2.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "EndBiaoShuDate", BSEndDate));
            // DogNum falls back to the machine key computed with the same mode as the root
            // MachineKey attribute when the context has none.
            string dogNum = base.TBContext.DogNum;
            if (string.IsNullOrEmpty(base.TBContext.DogNum))
            {
                dogNum = global::AlvoRioCA.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)1);
            }
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "DogNum", dogNum));

            // Bid-total lookup order in KBYLB: the value for 投标总价, then 投标报价, then the first row
            // whose AttributeBeiZhu is tbzj; the first non-empty result wins.
            if (string.IsNullOrEmpty(jjztj) && KBYLB != null)
            {

                jjztj = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(jjztj))
                {
                    jjztj = GetExtValue(KBYLB, "投标报价");
                    if (string.IsNullOrEmpty(jjztj))
                    {
                        // The RowFilter stays set on KBYLB.DefaultView after this method; the
                        // TBInfo loop below reads KBYLB.Rows directly, so it still sees every row.
                        KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
                        if (KBYLB.DefaultView.Count > 0)
                        {
                            jjztj = KBYLB.DefaultView[0]["Value"].ToString();
                        }
                    }
                }
            }

            // Verification hash: the bid total is hashed, the end-time string is appended and the
            // result is hashed again. With no bid total found, an empty string is hashed first, so
            // the result then depends only on the time.
            string jiaoyanNumber = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(jjztj) + BSEndDate);

            // The attribute stores the lower-case form, while the method returns jiaoyanNumber as
            // HashString produced it.
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "JiaoYanNumber", jiaoyanNumber.ToLower()));
            {

                // CreateGuid is generated once and written to ProjectInfor, so repeated
                // generations of the same project reuse the same identifier.
                if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
                {
                    base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                    base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
                }


                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "CreateGuid", base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
                base.TBContext.FireDoProcess("网上资料", 40);

            }

            #region 网上资料
            // CreatXMLNetFileInfo may return null, in which case no online-material node is added
            // to BiaoShu.
            var netNode = CreatXMLNetFileInfo(xmldoc);
            if (netNode != null)
            {
                xmlNode.AppendChild(netNode);
            }
            base.TBContext.FireDoProcess("文件结点", 50);
            #endregion
            #region 文件
            //生成TBDownLoad的结点保本分别包含的信息
            foreach (DataRowView dr in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                // Rows with DisplayType 24 are skipped for every genType.
                if (dr["DisplayType"].ToString() == "24")
                {
                    continue;
                }
                // With FiveBase only text rows (DisplayType -1) and rows with FileLX 9 or 7 are
                // kept. For example, a DisplayType 2 row with FileLX 3 is dropped, but one with
                // FileLX 7 stays.
                if (genType == GenType.FiveBase && dr["DisplayType"].ToString() != "-1" && dr["FileLX"].ToString() != "9" && dr["FileLX"].ToString() != "7")
                {
                    continue;
                }
                // With JingJiBiao the selection is reversed: rows with FileLX 9 or 7 are dropped
                // unless they are text rows, so text rows survive every filter.
                if (genType == GenType.JingJiBiao && dr["DisplayType"].ToString() != "-1" && (dr["FileLX"].ToString() == "9" || dr["FileLX"].ToString() == "7"))
                {
                    continue;
                }
                //防止文本有内容
                if (dr["DisplayType"].ToString() == "-1")
                {


                    #region 生成文本格式TBDownLoad的头部信息XML 一个在一起生成五个信息的文件

                    XmlElement xmlElt = xmldoc.CreateElement("TBFiles");
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileName", dr["FileName"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", dr["FileLX"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", dr["FileCatalog"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));

                    xmlNode.AppendChild(xmlElt);
                    #endregion
                }

                else if (dr["DisplayType"].ToString() == "10")
                {
                    #region 文件的头部信息 扫描文件

                    // Scanned files: every TBFiles record with this row's catalog and real name
                    // becomes an entry. Single quotes are doubled so that names containing an
                    // apostrophe still match.
                    DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + dr["FileCatalog"]?.ToString().Replace("'", "''") + "' and RealName='" + dr["FileName"]?.ToString().Replace("'", "''") + "'");
                    for (int i = 0; i < dv.Count; i++)
                    {
                        XmlNode xmlElt = CreatXMLElt(xmldoc, dv[i]["RealName"].ToString(),
                                dv[i]["FileLX"].ToString(), dr["DisplayType"].ToString(), dv[i]["FileCatalog"].ToString(), xmlBSPath);
                        if (xmlElt != null)
                        {
                            xmlNode.AppendChild(xmlElt);
                        }
                    }
                    #endregion

                }
                else if ((dr["DisplayType"].ToString() == "37") || dr["DisplayType"].ToString() == "2" || dr["DisplayType"].ToString() == "17")
                {
                    #region 施工组织文件格式或者打印文件，施工技术文件格式

                    // DisplayType 37, 2 and 17 add the row itself, then one entry per structure
                    // drawing (TechTreeList node type 4, depth 2) and one per TechTreeList1 node
                    // of type 2. Both loops start numbering at .1, so with catalog "4" the first
                    // drawing and the first TechTreeList1 node both get "4.1".
                    XmlNode xmlElt = CreatXMLElt(xmldoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), xmlBSPath);
                    if (xmlElt != null)
                    {
                        xmlNode.AppendChild(xmlElt);
                    }
                    //文件形式
                    DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");//结构图纸
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Child catalogs append a 1-based index to the parent catalog, so parent
                        // "3" and i = 1 give "3.2".
                        string FileCatalog = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        xmlElt = CreatTechOtherXMLElt(xmldoc, dv[i]["NodeName"].ToString(),
                                dv[i]["FileName"].ToString(), FileCatalog, dr["FileLX"].ToString(), xmlBSPath);
                        if (xmlElt != null)
                        {
                            xmlNode.AppendChild(xmlElt);
                        }
                    }

                    dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < dv.Count; i++)
                    {
                        string FileCatalog = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlNode xmlElt1 = CreatTechOtherXMLElt(xmldoc, dv[i]["TreeName"].ToString(),
                                dv[i]["FileName"].ToString(), FileCatalog, dr["FileLX"].ToString(), xmlBSPath);
                        if (xmlElt1 != null)
                        {
                            xmlNode.AppendChild(xmlElt1);
                        }
                    }
                    #endregion
                }
                else if (dr["DisplayType"].ToString() == "1")
                {
                    //技术标里面的类型
                    #region 与招标文件技术标相同的类型

                    #region 文件的头部信息
                    XmlElement xmlElt = xmldoc.CreateElement("TBFiles");
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileName", dr["FileName"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", dr["FileLX"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", dr["FileCatalog"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                    xmlNode.AppendChild(xmlElt);
                    #endregion

                    #region 文件形式
                    // DisplayType 1 follows the technical tree: depth-2 nodes of type 2 or 3 each
                    // become a section entry; when there are none, the depth-1 nodes are used
                    // instead.
                    DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");//同时显示施组编制说明（NodeType=3）

                    if (dv.Count == 0)
                    {
                        dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Each tree node gets a numbered section entry, and its TechTreeList1
                        // files get a further level, so node i = 0 and file j = 1 under catalog
                        // "5" become "5.1" and "5.1.2".
                        string FileCatalog = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        xmlElt = xmldoc.CreateElement("TBFiles");
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileName", dv[i]["NodeName"]));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", dr["FileLX"]));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", FileCatalog));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                        xmlNode.AppendChild(xmlElt);

                        // TechTreeList1 rows are matched to the tree node by TreeName equal to
                        // NodeName, with quotes doubled so that names with apostrophes still
                        // match.
                        DataView dv1 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + dv[i]["NodeName"].ToString().Replace("'", "''") + "' ");
                        for (int j = 0; j < dv1.Count; j++)
                        {
                            string FileCatalog1 = FileCatalog + "." + (j + 1).ToString();
                            XmlNode xmlElt1 = CreatTechOtherXMLElt(xmldoc, dv1[j]["PFDInTree"].ToString(),
                                    dv1[j]["FileName"].ToString(), FileCatalog1, dr["FileLX"].ToString(), xmlBSPath);
                            if (xmlElt1 != null)
                            {
                                xmlNode.AppendChild(xmlElt1);
                            }
                        }
                    }

                    // Only reached when both tree queries returned no rows; the row is then
                    // written as one ordinary file entry through CreatXMLElt, the same as the
                    // default branch.
                    if (dv.Count == 0)
                    {
                        dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                        XmlNode xmlElt1 = CreatXMLElt(xmldoc, dr["FileName"].ToString(), dr["FileLX"].ToString(),
                                 dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), xmlBSPath);
                        if (xmlElt1 != null)
                        {
                            xmlNode.AppendChild(xmlElt1);
                        }
                    }
                    #endregion

                    #endregion
                }
                else
                {
                    #region 生成内部文件的相关信息

                    // All other display types go through CreatXMLElt, which gets the BiaoShu
                    // folder path and may return null, in which case nothing is appended.
                    XmlNode xmlElt = CreatXMLElt(xmldoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), xmlBSPath);
                    if (xmlElt != null)
                    {
                        xmlNode.AppendChild(xmlElt);
                    }
                    #endregion
                }
                // Runs for every row that passed the filters, whatever branch handled it, and
                // receives the BiaoShu node to append to.
                CreatExternXMLElt(xmldoc, xmlNode, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
            }
            rootXML.AppendChild(xmlNode);
            #endregion

            #region 投标数据
            // Bid data: for every genType except FiveBase, and when KBYLB is given, each row
            // becomes a TBInfo element with a 1-based Xh; otherwise a single TBInfo row holding
            // the unit name is written.
            if (genType != GenType.FiveBase && KBYLB != null)
            {
                //创建投标数据Node
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {

                    /*
                     *<TBInfo Xh="1" Key="投标报价" Value="￥3202503.02"  KeyExt=""/>   <!--扩展字段使用-->
                     */
                    xmlNode = xmldoc.CreateElement("TBInfo");

                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Xh", (i + 1).ToString()));
                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Key", KBYLB.Rows[i]["Key"].ToString()));
                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Value", KBYLB.Rows[i]["Value"].ToString()));
                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
                    //增加KeyType
                    if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                    {
                        xmlNode.Attributes.Append(CreateAttrib(xmldoc, "KeyType", KBYLB.Rows[i]["AttributeBeiZhu"].ToString()));
                    }
                    rootXML.AppendChild(xmlNode);
                }
            }
            else
            {
                xmlNode = xmldoc.CreateElement("TBInfo");
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Key", "投标单位"));
                // The fallback row uses TBContext.TBDW directly, not the UnitName computed above,
                // so it may differ from the root TBDW attribute when TBDW was empty or "none".
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Value", base.TBContext.TBDW));
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", " "));
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "KeyType", " "));
                rootXML.AppendChild(xmlNode);
            }
            #endregion

            // iforderMX numbers the TBExtInfoMX rows with pre-increment from 1; with three
            // ProjectInforEx rows the MachineKey row gets Xh 4, and when XMType is not "1" it gets
            // Xh 1.
            int iforderMX = 0;
            //创建个性化信息
            XmlNode xmlTBExtInfo = xmldoc.CreateElement("TBExtInfo");

            //项目修改
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                // Extra project key/value pairs from ProjectInforEx are only exported when XMType
                // is "1".
                foreach (DataRowView drv in base.TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx"))
                {
                    XmlNode xmlTBExtInfoMX = xmldoc.CreateElement("TBExtInfoMX");
                    xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Xh", (++iforderMX).ToString()));
                    xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Key", drv["KeyName"].ToString()));
                    xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Value", drv["KeyValue"].ToString()));
                    xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", ""));
                    xmlTBExtInfo.AppendChild(xmlTBExtInfoMX);
                }
            }
            //加入机器mackey
            XmlNode xmlTBExtInfoMX1 = xmldoc.CreateElement("TBExtInfoMX");
            xmlTBExtInfoMX1.Attributes.Append(CreateAttrib(xmldoc, "Xh", (++iforderMX).ToString()));
            xmlTBExtInfoMX1.Attributes.Append(CreateAttrib(xmldoc, "Key", "MachineKey"));
            xmlTBExtInfoMX1.Attributes.Append(CreateAttrib(xmldoc, "Value", global::AlvoRioCA.GetCurrentMachineKey2()));
            xmlTBExtInfoMX1.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", ""));
            xmlTBExtInfo.AppendChild(xmlTBExtInfoMX1);
            rootXML.AppendChild(xmlTBExtInfo);
            xmldoc.AppendChild(rootXML);
            // CheckNo is the unlowered verification hash encrypted with a fixed key; it replaces
            // the empty placeholder set on the root earlier.
            string checkNo = global::AlvoRioCA.EncryptStr("CHECKNO_KEY_PLACEHOLDER", jiaoyanNumber);

            //结点加密锁校验信息,CheckNo(系统区id+加密锁校验信息)。
            xmlNode = xmldoc.SelectSingleNode("XiangMuInfo");
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "CheckNo", checkNo));
            // The XML has to be saved before validation, because CheckXML reads it from disk; the
            // saved file is also the first entry of the archive.
            xmldoc.Save(XmlPath);

            // Schema validation only runs when XSDCheckArea is configured; a non-empty error text
            // aborts generation with an exception.
            if (!string.IsNullOrEmpty(base.TBContext.BasicDB.XSDCheckArea))
            {
                string err = new ComFunction().CheckXML(base.TBContext, XmlPath, base.TBContext.BasicDB.XSDCheckArea, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!string.IsNullOrEmpty(err))
                {
                    // Long error texts are cut to 300 characters plus "...", so a 450-character
                    // message shows its first 300 characters.
                    if (err.Length > 300)
                    {
                        err = err.Substring(0, 300) + "...";

                    }

                    throw new Exception("生成的投标文件存在问题:\r\n" + err);

                }
            }

            if (genType != GenType.FiveBase)
            {

                // Both folders were created at the start of this method, and a missing one here
                // makes the method throw before anything is zipped.
                if (!Directory.Exists(jjbPath) || !Directory.Exists(xmlBSPath))
                {
                    throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
                }
            }
            // Archive contents: TB.xml, the JingJibiao files only for JingJiBiao and BiaoShu, and
            // then the files in BiaoShu, ScanFileList, YingJiFile and TechDoc.
            ArrayList _fileNames = new ArrayList();
            _fileNames.Add(XmlPath);
            if (genType == GenType.JingJiBiao || genType == GenType.BiaoShu)
            {
                _fileNames.AddRange(Directory.GetFiles(jjbPath));

            }
            _fileNames.AddRange(Directory.GetFiles(xmlBSPath));
            _fileNames.AddRange(Directory.GetFiles(scanPath));
            _fileNames.AddRange(Directory.GetFiles(yjPath));
            _fileNames.AddRange(Directory.GetFiles(jszbPath));
            // GenExternFile gets the temp folder and the file list before they are zipped.
            GenExternFile(TempPath, _fileNames);
            // The archive is written to the xmlPath parameter, which is the output location, while
            // XmlPath (capital X) is the TB.xml inside TempPath.
            base.TBContext.ZipFile.MakeZipFile(TempPath + "\\", _fileNames.ToArray(typeof(string)) as string[], xmlPath, 5, "", "", true, false);

            #endregion 
            // The caller gets the hash; the XML itself holds the lower-case JiaoYanNumber and the
            // encrypted CheckNo.
            return jiaoyanNumber;

        }
        public override string CreatXMLFiles(string xmlPath, DataTable KBYLB)
        {
            // Version dispatch: a data file version such as "V3.1" becomes "3.1", which is at
            // least 3.0, so the 3.0 path is used. The stripped string must be in major.minor form,
            // since System.Version does not accept a lone major number such as "3".
            if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1 && new Version(base.TBContext.BasicDB.DataFileVersion.Replace("V", "")) >= new Version("3.0"))
            {
                return CreatXMLFilesV30(xmlPath, KBYLB);
            }
            // The pre-3.0 path uses the TB temp folder, writes the XML directly to xmlPath and
            // builds no archive.
            TempPath = base.TBContext.TemplateTmpTBPath;
            #region xml构建
            XmlDocument xmldoc = new XmlDocument();//创建新的XML文档，以构建节点
            XmlNode xmlNode = null;
            //XML头部
            XmlNode head = xmldoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            head = xmldoc.InsertBefore(head, xmldoc.ChildNodes[0]);
            //创建根结点
            if (global::AlvoRioCA.CAInit(base.TBContext.BasicDB.Bid_CAType) != 1)
            {
                //防止broweser证书有问题，初始化CA
                AlvorioWinLib.Common.MsgBox.ShowError("CA驱动组件初使化失败，请检查CA驱动，或重新安装！");
            }
            if (global::AlvoRioCA.EpCertInit(0, "", "") != 0)
            {
                base.TBContext.TBDW = global::AlvoRioCA.GetCertUnitName();
            }
            //防止没有公司名称
            string UnitName = base.TBContext.TBDW;
            if (UnitName == "none" || UnitName == "" || UnitName == null)
            {
                UnitName = base.TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
            }
            //防止没有公司名称
            XmlNode rootXML = xmldoc.CreateElement("XiangMuInfo");
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "XiangMuMC", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "BiaoDuanBM", base.TBContext.ProjectFileInfo.CurrentProject.GCBH));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "BiaoDuanMC", base.TBContext.ProjectFileInfo.CurrentProject.GCMC));
            // An empty ZBDL is replaced by a single space on CurrentProject itself, so the change
            // outlives this call, and the attribute is never empty.
            if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.ZBDL))
            {
                base.TBContext.ProjectFileInfo.CurrentProject.ZBDL = " ";
            }
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "ZhaoBiaoDL", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "JianSheDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "TBDW", UnitName));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "MachineKey", global::AlvoRioCA.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)1)));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "SoftWare", "belrevio"));
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "CheckNo", ""));
            // This path always writes a fixed schema version instead of the data file version.
            rootXML.Attributes.Append(CreateAttrib(xmldoc, "Version", "2.1"));
            string jjztj = "";


            #region 经济标内容

            {
                string FileGuid = "";
                byte[] bts = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out FileGuid, 0);
                // Here the stored economic file is always combined, with no Excel bill attempt
                // first.
                jjztj = ComBineJingJiBiao(xmldoc, rootXML, bts, KBYLB);
            }
            xmldoc.AppendChild(rootXML);

            #endregion

            xmlNode = xmldoc.CreateElement("BiaoShu");
            //索引文件导出的是发布日期，标书有的文件添加这个日期
            DateTime dtCreate = DateTime.Now;
            // A failed parse leaves DateTime.MinValue and triggers the fallback date below, as in
            // the 3.0 path.
            DateTime.TryParse(base.TBContext.ProjectFileInfo.CurrentProject.CreateDate, out dtCreate);
            string BSCrtDate = dtCreate.ToString("yyyy-MM-ddTHH:mm:ss");

            if (dtCreate < new DateTime(1999, 1, 1) || dtCreate > new DateTime(2999, 1, 1))
            {
                BSCrtDate = "1999-01-01T00:00:00";
            }
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "CreatBiaoShuDate", BSCrtDate));
            string BSEndDate = System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "EndBiaoShuDate", BSEndDate));
            string dogNum = base.TBContext.DogNum;
            if (string.IsNullOrEmpty(base.TBContext.DogNum))
            {
                dogNum = global::AlvoRioCA.GetCurrentMachineKey((NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)1);
            }
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "DogNum", dogNum));

            // Bid-total lookup here checks 投标总价, then 投标报价, and then scans all KBYLB rows after
            // clearing any RowFilter; the last row whose AttributeBeiZhu equals "Tbzj" wins.
            if (string.IsNullOrEmpty(jjztj) && KBYLB != null)
            {

                jjztj = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(jjztj))
                {
                    jjztj = GetExtValue(KBYLB, "投标报价");
                }
                if (string.IsNullOrEmpty(jjztj))
                {
                    // Clearing the filter matters because the 3.0 path may have left a RowFilter
                    // on the same DefaultView.
                    KBYLB.DefaultView.RowFilter = "";
                    DataView dvTb = KBYLB.DefaultView;
                    if (dvTb.Count > 0)
                    {
                        for (int j = 0; j < dvTb.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(dvTb[j]["AttributeBeiZhu"])))
                            {
                                if (Convert.ToString(dvTb[j]["AttributeBeiZhu"]) == "Tbzj")
                                {

                                    jjztj = dvTb[j]["Value"].ToString();
                                }
                            }
                        }
                    }
                }
            }

            // Same double hash as the 3.0 path, but the attribute stores it without lower-casing.
            string jiaoyanNumber = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(jjztj) + BSEndDate);

            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "JiaoYanNumber", jiaoyanNumber));
            {
                {

                    // The same once-only CreateGuid rule as in the 3.0 path: it is created and
                    // persisted when empty and reused afterwards.
                    if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
                    {
                        base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                        base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
                    }
                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "CreateGuid", base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
                    base.TBContext.FireDoProcess("网上资料", 40);

                }
            }

            #region 网上资料
            var netNode = CreatXMLNetFileInfo(xmldoc);
            if (netNode != null)
            {
                xmlNode.AppendChild(netNode);
            }
            base.TBContext.FireDoProcess("文件结点", 50);
            #endregion
            #region 文件
            //生成TBDownLoad的结点保本分别包含的信息
            foreach (DataRowView dr in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
            {
                if (dr["DisplayType"].ToString() == "24")
                {
                    continue;
                }
                if (genType == GenType.FiveBase && dr["DisplayType"].ToString() != "-1" && dr["FileLX"].ToString() != "9" && dr["FileLX"].ToString() != "7")
                {
                    continue;
                }
                if (genType == GenType.JingJiBiao && dr["DisplayType"].ToString() != "-1" && (dr["FileLX"].ToString() == "9" || dr["FileLX"].ToString() == "7"))
                {
                    continue;
                }
                //防止文本有内容
                if (dr["DisplayType"].ToString() == "-1")
                {


                    #region 生成文本格式TBDownLoad的头部信息XML 一个在一起生成五个信息的文件

                    XmlElement xmlElt = xmldoc.CreateElement("TBFiles");
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileName", dr["FileName"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", dr["FileLX"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", dr["FileCatalog"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));

                    xmlNode.AppendChild(xmlElt);
                    #endregion
                }

                else if (dr["DisplayType"].ToString() == "10")
                {
                    #region 文件的头部信息 扫描文件

                    DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + dr["FileCatalog"]?.ToString().Replace("'", "''") + "' and RealName='" + dr["FileName"]?.ToString().Replace("'", "''") + "'");
                    for (int i = 0; i < dv.Count; i++)
                    {
                        XmlNode xmlElt = CreatXMLElt(xmldoc, dv[i]["RealName"].ToString(),
                                dv[i]["FileLX"].ToString(), dr["DisplayType"].ToString(), dv[i]["FileCatalog"].ToString(), "");
                        if (xmlElt != null)
                        {
                            xmlNode.AppendChild(xmlElt);
                        }
                    }
                    #endregion

                }
                else if ((dr["DisplayType"].ToString() == "37") || dr["DisplayType"].ToString() == "2" || dr["DisplayType"].ToString() == "17")
                {
                    #region 施工组织文件格式或者打印文件，施工技术文件格式

                    XmlNode xmlElt = CreatXMLElt(xmldoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
                    if (xmlElt != null)
                    {
                        xmlNode.AppendChild(xmlElt);
                    }
                    //文件形式
                    DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");//结构图纸
                    for (int i = 0; i < dv.Count; i++)
                    {
                        string FileCatalog = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        xmlElt = CreatTechOtherXMLElt(xmldoc, dv[i]["NodeName"].ToString(),
                                dv[i]["FileName"].ToString(), FileCatalog, dr["FileLX"].ToString(), "");
                        if (xmlElt != null)
                        {
                            xmlNode.AppendChild(xmlElt);
                        }
                    }

                    dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < dv.Count; i++)
                    {
                        string FileCatalog = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        XmlNode xmlElt1 = CreatTechOtherXMLElt(xmldoc, dv[i]["TreeName"].ToString(),
                                dv[i]["FileName"].ToString(), FileCatalog, dr["FileLX"].ToString(), "");
                        if (xmlElt1 != null)
                        {
                            xmlNode.AppendChild(xmlElt1);
                        }
                    }
                    #endregion
                }
                else if (dr["DisplayType"].ToString() == "1")
                {
                    #region 与招标文件技术标相同的类型

                    #region 文件的头部信息
                    XmlElement xmlElt = xmldoc.CreateElement("TBFiles");
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileName", dr["FileName"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", dr["FileLX"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", dr["FileCatalog"]));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                    xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                    xmlNode.AppendChild(xmlElt);
                    #endregion

                    #region 文件形式
                    DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType in (2,3) and NodeDepth=2 ");//同时显示施组编制说明（NodeType=3）

                    if (dv.Count == 0)
                    {
                        dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                    }
                    for (int i = 0; i < dv.Count; i++)
                    {
                        string FileCatalog = dr["FileCatalog"].ToString() + "." + (i + 1).ToString();
                        xmlElt = xmldoc.CreateElement("TBFiles");
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileName", dv[i]["NodeName"]));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TBFileLx", dr["FileLX"]));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileType", "1"));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileCatalog", FileCatalog));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "FileSignature", " "));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "PbSignatureKey", " "));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "BinFile", ""));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "Ehash", " "));
                        xmlElt.Attributes.Append(CreateAttrib(xmldoc, "TenderName", " "));
                        xmlNode.AppendChild(xmlElt);

                        DataView dv1 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + dv[i]["NodeName"].ToString().Replace("'", "''") + "' ");
                        for (int j = 0; j < dv1.Count; j++)
                        {
                            string FileCatalog1 = FileCatalog + "." + (j + 1).ToString();
                            XmlNode xmlElt1 = CreatTechOtherXMLElt(xmldoc, dv1[j]["PFDInTree"].ToString(),
                                    dv1[j]["FileName"].ToString(), FileCatalog1, dr["FileLX"].ToString(), "");
                            if (xmlElt1 != null)
                            {
                                xmlNode.AppendChild(xmlElt1);
                            }
                        }
                    }

                    if (dv.Count == 0)
                    {
                        dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeDepth=1 ");
                        XmlNode xmlElt1 = CreatXMLElt(xmldoc, dr["FileName"].ToString(), dr["FileLX"].ToString(),
                                dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
                        if (xmlElt1 != null)
                        {
                            xmlNode.AppendChild(xmlElt1);
                        }
                    }
                    #endregion

                    #endregion
                }
                else
                {
                    #region 生成内部文件的相关信息

                    XmlNode xmlElt = CreatXMLElt(xmldoc, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
                    if (xmlElt != null)
                    {
                        xmlNode.AppendChild(xmlElt);
                    }
                    #endregion
                }
                CreatExternXMLElt(xmldoc, xmlNode, dr["FileName"].ToString(), dr["FileLX"].ToString(), dr["DisplayType"].ToString(), dr["FileCatalog"].ToString(), "");
            }
            rootXML.AppendChild(xmlNode);
            #endregion

            #region 投标数据
            // TBInfo rows are copied from KBYLB only when BiaoDuanType is not "1"; the unit-name
            // fallback below only covers a null or empty table, so with BiaoDuanType "1" and a
            // non-empty table no TBInfo is written.
            if (KBYLB != null && base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType != "1")
            {
                //创建投标数据Node
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {

                    /*
                     *<TBInfo Xh="1" Key="投标报价" Value="￥3202503.02"  KeyExt=""/>   <!--扩展字段使用-->
                     */
                    xmlNode = xmldoc.CreateElement("TBInfo");

                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Xh", (i + 1).ToString()));
                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Key", KBYLB.Rows[i]["Key"].ToString()));
                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Value", KBYLB.Rows[i]["Value"].ToString()));
                    xmlNode.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
                    rootXML.AppendChild(xmlNode);
                }
            }
            if (KBYLB == null || KBYLB.Rows.Count == 0)
            {
                xmlNode = xmldoc.CreateElement("TBInfo");
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Key", "投标单位"));
                // Unlike the 3.0 fallback, this row uses UnitName and marks its KeyType as Tbdw.
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "Value", UnitName));
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", " "));
                xmlNode.Attributes.Append(CreateAttrib(xmldoc, "KeyType", "Tbdw"));
                rootXML.AppendChild(xmlNode);
            }
            #endregion.

            xmldoc.AppendChild(rootXML);
            // CheckNo is set before the TBExtInfo block is built, and like the 3.0 path it
            // replaces the empty placeholder on the root.
            string jiaoYanNo = global::AlvoRioCA.EncryptStr("CHECKNO_KEY_PLACEHOLDER", jiaoyanNumber);

            //结点加密锁校验信息
            xmlNode = xmldoc.SelectSingleNode("XiangMuInfo");
            xmlNode.Attributes.Append(CreateAttrib(xmldoc, "CheckNo", jiaoYanNo));
            XmlNode xmlTBExtInfo = xmldoc.CreateElement("TBExtInfo");//创建个性化信息

            XmlNode xmlTBExtInfoMX = xmldoc.CreateElement("TBExtInfoMX");
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Xh", "1"));
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Key", "TBFileGuid"));
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Value", base.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid));
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", ""));
            xmlTBExtInfo.AppendChild(xmlTBExtInfoMX);
            // Appending a node that is already a child moves it to the end instead of duplicating
            // it, so these repeated AppendChild calls leave one TBExtInfo element.
            rootXML.AppendChild(xmlTBExtInfo);

            xmlTBExtInfoMX = xmldoc.CreateElement("TBExtInfoMX");
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Xh", "2"));
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Key", "SoftVersion"));
            // SoftVersion comes from the Version key in appSettings; a missing key gives null
            // here.
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Value", ConfigurationManager.AppSettings["Version"]));
            xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", ""));
            xmlTBExtInfo.AppendChild(xmlTBExtInfoMX);
            rootXML.AppendChild(xmlTBExtInfo);
            {
                string machineKeys = global::AlvoRioCA.GetCurrentMachineKey2();
                // The current MAC is the last '@'-separated part of the machine key string, or the
                // whole string when it contains no '@'.
                string[] list1 = machineKeys.Split('@');
                string currentMac = list1[list1.Length - 1];//机器的mac
                string MacFromReg = "";
                // The stored value is read from a fixed subkey under HKEY_CLASSES_ROOT\CLSID; a
                // missing key or value leaves MacFromReg empty and leads to the exception below.
                RegistryKey RegistMac = Registry.ClassesRoot.OpenSubKey("CLSID", true);
                if (RegistMac != null)
                {
                    var RegistMac1 = RegistMac.OpenSubKey(@"{BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD}", true);
                    if (RegistMac1 != null)
                    {
                        MacFromReg = Convert.ToString(RegistMac1.GetValue("Key"));
                        // Control characters 0 to 8, 11 and 12, and then characters 14 to 47
                        // (space and most punctuation, including '-', '.' and '/') are removed,
                        // while letters, digits, tab, line feed and carriage return are kept. For
                        // example, a stored "00-1A-2B" becomes "001A2B".
                        MacFromReg = MacFromReg.Replace(('\0').ToString(), "");
                        for (int i = 0; i <= 8; i++)
                        {
                            MacFromReg = MacFromReg.Replace(((char)i).ToString(), "");
                        }
                        MacFromReg = MacFromReg.Replace(('\v').ToString(), "");
                        MacFromReg = MacFromReg.Replace(('\f').ToString(), "");
                        for (int i = 14; i < 48; i++)
                        {
                            MacFromReg = MacFromReg.Replace(((char)i).ToString(), "");
                        }
                    }
                }
                // Generation stops unless both MACs are non-empty and exactly equal, compared
                // case-sensitively.
                if (string.IsNullOrEmpty(currentMac) || string.IsNullOrEmpty(MacFromReg) || !currentMac.Equals(MacFromReg))
                {
                    throw new Exception(" 获取本机信息失败，请重启工具，注意不要栏截工具的注册表操作！");
                }
                xmlTBExtInfoMX = xmldoc.CreateElement("TBExtInfoMX");
                xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Xh", "3"));
                xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Key", "MachineKey"));
                xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "Value", machineKeys));
                xmlTBExtInfoMX.Attributes.Append(CreateAttrib(xmldoc, "KeyExt", ""));
                xmlTBExtInfo.AppendChild(xmlTBExtInfoMX);
                rootXML.AppendChild(xmlTBExtInfo);
            }
            // Saved before validation, because CheckXML reads the file from xmlPath.
            xmldoc.Save(xmlPath);

            base.TBContext.FireDoProcess("XSD校验", 80);

            // The same optional XSD check and 300-character truncation as in the 3.0 path, with
            // the error raised after the file is already on disk.
            if (!string.IsNullOrEmpty(base.TBContext.BasicDB.XSDCheckArea))
            {
                string err = new ComFunction().CheckXML(base.TBContext, xmlPath, base.TBContext.BasicDB.XSDCheckArea, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                if (!string.IsNullOrEmpty(err))
                {
                    if (err.Length > 300)
                    {
                        err = err.Substring(0, 300) + "...";

                    }
                    throw new Exception("生成的投标文件存在问题:\r\n" + err);
                }
            }
            return jiaoyanNumber;
            #endregion
        }

        /// <summary>
        /// The JingJiBiao element is appended first, so the root always has one, even when there
        /// are no economic bytes and "" is returned.
        /// </summary>
        protected override string ComBineJingJiBiao30(XmlDocument MainXML, XmlNode rootXML, byte[] bts, DataTable KBYLB)
        {

            XmlElement part1 = MainXML.CreateElement("JingJiBiao");
            rootXML.AppendChild(part1);
            if (bts == null || bts.Length == 0)
            {
                return "";
            }
            string tbzj = "";
            string ringjiPath = TempPath + "\\JingJibiao";
            if (!Directory.Exists(ringjiPath))
            {
               
                    Directory.CreateDirectory(ringjiPath);
               
            }
            // The raw bytes always land in JingJibiao\Echo.xml, replacing any earlier copy; this
            // file is inside the folder that the 3.0 path zips.
            string OutPath = TempPath + "\\JingJibiao\\Echo.xml";
            if (File.Exists(OutPath))
            {
                File.Delete(OutPath);
            }
            File.WriteAllBytes(OutPath, bts);

            XmlDocument jjbxml = new XmlDocument();
            // For XMType "3" the bytes are first decoded to a separate file, and the total and the
            // consistency check use that decoded file. For other types the raw Echo.xml is read as
            // XML directly.
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                string strFilePath = Decode.CreateInstance().FileDecode(bts, base.TBContext.GetTemplatePath());
                jjbxml.Load(strFilePath);
                tbzj = GetTBZJ(strFilePath);
                // Every Gcxmzjb child whose Mc contains 工程造价 must carry a Je equal to the bid
                // total as text, so "100.00" against "100" counts as a mismatch. Unlike the same
                // check inside GetTBZJ, this exception is not caught here.
                foreach (XmlNode node in jjbxml.SelectSingleNode("/JingJiBiao/Gcxx/Gcxmzjb").ChildNodes)
                {
                    var ele = (XmlElement)node;
                    if (ele.GetAttribute("Mc").Contains("工程造价") && ele.GetAttribute("Je") != tbzj)
                    {
                        throw new Exception("投标信息中的Tbzj和工程项目中的工程造价不一致，请确认清单无误再导入！");
                    }
                }
            }
            else
            {
                tbzj = GetTBZJ(OutPath);
            }

        

            return tbzj;
        }

        /// <summary>
        /// The source of the bid total depends on XMType. Any exception, including a missing file
        /// or malformed XML, is logged and turned into an empty string, so callers cannot tell a
        /// failure from a missing value.
        /// </summary>
        public override string GetTBZJ(string strFilePath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strFilePath);
                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    // For XMType "1" the total is the Tbzj attribute of TouBiaoXx; a missing
                    // element or attribute gives "".
                    XmlNode xn = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    if (xn == null)
                    {
                        return "";
                    }
                    if (xn.Attributes["Tbzj"] == null)
                    {
                        return "";
                    }
                    return xn.Attributes["Tbzj"].Value;
                }
                else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    // For XMType "2" the total comes from Qdhz, and the root JingJiBiao element is
                    // used only when Qdhz is absent. When Qdhz exists but has no Tbzj, "" is
                    // returned without checking the root.
                    XmlNode xn = doc.SelectSingleNode("/JingJiBiao/Qdhz");
                    if (xn == null)
                    {
                        xn = doc.SelectSingleNode("/JingJiBiao");
                        if (xn == null)
                        {
                            return "";
                        }
                        if (xn.Attributes["Tbzj"] == null)
                        {
                            return "";
                        }
                        return xn.Attributes["Tbzj"].Value;
                    }
                    if (xn.Attributes["Tbzj"] == null)
                    {
                        return "";
                    }
                    return xn.Attributes["Tbzj"].Value;



                }
                else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    // For XMType "3" the total is read like type "1", then checked against the
                    // 工程造价 rows. A mismatch thrown here is caught below, so the method returns ""
                    // instead of failing.
                    string Je = "";
                    XmlNode xn = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    if (xn == null)
                    {
                        return "";
                    }
                    if (xn.Attributes["Tbzj"] == null)
                    {
                        return "";
                    }
                    else
                    {
                        Je = xn.Attributes["Tbzj"].Value;
                    }

                    foreach (XmlNode node in doc.SelectSingleNode("/JingJiBiao/Gcxx/Gcxmzjb").ChildNodes)
                    {
                        var ele = (XmlElement)node;

                        if (ele.GetAttribute("Mc").Contains("工程造价") && ele.GetAttribute("Je") != Je)
                        {
                            throw new Exception("投标信息中的Tbzj和工程项目中的工程造价不一致，请确认清单无误再导入！");
                        }
                    } 


                    return Je;
                }
                // Other XMType values use the base class logic.
                return base.GetTBZJ(strFilePath);
            }
            catch (Exception ero)
            {
                Log.Error("报价读取失败", ero);
                return "";
            }
        }
    }
}
