/*
 * Creates, opens and updates project files for this regional variant by overriding the inherited
 * project-file logic. CreateProject fills a fresh template database from a ZBFileInfo: the project
 * row, tender and bid files, form rows, keys, the CAD and network-material trees, the technical
 * outline, the summary rows and extra info. It then zips a copy to the chosen project path and
 * reloads the ProjectInfor row into m_currentProject. OpenProject reverses that path: it unzips
 * the file, checks area and template-code permissions, moves the database into
 * context.TemplatePath, writes stored binaries out under saveData and sets area-specific flags on
 * context and BasicDB. ImportDYFile merges a later document numbered dyNum into an already open
 * project, and the smaller overrides adjust PDF state and menus by area name or template code.
 */
using BSE.Windows.Forms;
using CCWin.SkinControl;
using Alvorio.CtlSkin;
using Alvorio.Data;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.Model;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Base;
using AlvorioWinLib.Common;
using AlvorioWinLib.Logic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.浙江省
{
    /// <summary>
    /// 工程文件信息管理
    /// </summary>
    public class ProjectFileInfo : Bizlogic.@global.ProjectFileInfo
    {
        /// <summary>
        /// The order of steps matters here. The template database must exist before GetDataBase is
        /// called, and every row is written through the one connection cnn. Only after every table
        /// is filled is Project.db3 copied, zipped and moved to ProjectName. The finally block
        /// closes cnn whether a step succeeds or throws, and progress is reported in steps from 20
        /// to 100 through context.FireDoProcess.
        /// </summary>
        public override void CreateProject(string ProjectName, ZBFileInfo zbInfo)
        {
            context.FireDoProcess("新建工程", 20);
            context.ProjectFilePathName = ProjectName;
            // m_currentProject only holds three fields at this point; near the end it is replaced
            // by the ProjectInfor row reloaded from the saved database.
            m_currentProject = new ProjectInfor();
            m_currentProject.XiangMuMC = zbInfo.XiangMuMC;
            m_currentProject.GCBH = zbInfo.BiaoDuanBM;
            m_currentProject.GCMC = zbInfo.BiaoDuanMC;
            DirectoryOpi.TruncateDirPath(context.TemplatePath, true);

            // The working database lives inside TemplatePath as Project.db3, and the copy, zip and
            // reload steps at the end of this method all use this same file.
            ProjectFile = context.TemplatePath + "\\Project.db3";

            // Polls until the copied database file appears. Each pass asks context.CopyTemplateDB
            // to copy again, sleeps 100 ms and calls Application.DoEvents so the UI keeps
            // processing messages. There is no retry limit, so the loop ends only once the file
            // exists.
            while (!File.Exists(ProjectFile))
            {
                context.CopyTemplateDB(ProjectFile);
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }
            // database and cnn are handed to every insert helper below, so all rows of the new
            // project go through this single opened connection.
            Database database = GetDataBase();
            DbConnection cnn = database.CreateConnection();
            try
            {
                cnn.Open();
                // Holds the raw EcoMain.xml bytes when that file exists. After the project is
                // saved they are written out as 招标工程量清单.xml in TemplatePath; null or an empty
                // array means nothing is written.
                byte[] m_fileBin = null;
                // GetCommonDataRow gives an editable row for the named table, values are assigned
                // by column name, and Insert adds the row. The same row variable is reused for
                // every later table.
                CommonDataRow row = GetCommonDataRow("ProjectInfor", database, cnn);
                row["XiangMuMC"] = m_currentProject.XiangMuMC;
                row["GCBH"] = zbInfo.BiaoDuanBM;
                row["GCMC"] = m_currentProject.GCMC;
                row["JSDW"] = zbInfo.JianSheDW;
                row["ZBDL"] = zbInfo.ZhaoBiaoDL;
                row["AreaName"] = zbInfo.AreaName;
                row["XMType"] = zbInfo.ProjectType;
                row["BiaoDuanType"] = zbInfo.BiaoDuanType;
                row["UseZBTempCode"] = zbInfo.UseZBTempCode;
                row["UseZBTempName"] = zbInfo.UseZBTempName;
                // DBVersion records BasicDB.Instance.BanBenHao; OpenProject later reads this
                // column back as projectVer for its per-area version thresholds.
                row["DBVersion"] = BasicDB.Instance.BanBenHao;
                // IsZGYS is "1" when the template name contains either 资格预审 or 资格审查, otherwise
                // "0". OpenProject reads IsZGYS == 1 to set context.IsNoZGYS to false.
                if (zbInfo.UseZBTempName.Contains("资格预审")|| zbInfo.UseZBTempName.Contains("资格审查"))
                {
                    row["IsZGYS"] = "1";//0:不获取资格预审信息 1:默认获取资格预审信息
                }
                else
                {
                    row["IsZGYS"] = "0";//0:不获取资格预审信息 1:默认获取资格预审信息
                }
                row["BanBenHao"] = zbInfo.Version;
                row["UseZBFileGuid"] = zbInfo.ZBGuid;
                // The invariant culture keeps the yyyy-MM-dd HH:mm:ss text independent of the
                // user's regional settings; for example, 2 p.m. is always written as 14:00:00.
                row["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                // TechAB is written only when it is non-empty, and it is normalized: "1" stays "1"
                // and any other value, such as "2", becomes "0". When the value is empty, the
                // column is left unset.
                if(zbInfo.TechAB!="")
                {
                    row["TechAB"] = zbInfo.TechAB == "1" ? "1" : "0"; // 0:需要合并 1:不用合并
                }
                //是否允许资格预审方式按照技术暗标A方式响应 (安吉县新版报名工具要求0 可以勾选就是1)
                //0:不允许
                if(!string.IsNullOrEmpty(zbInfo.IsAllowZGYS))
                {
                    row["IsZGHS"] =zbInfo.IsAllowZGYS;
                }
                row["TechPFLX"] = zbInfo.TechPFLX;//"0:扣分;1:打分");                
                row["ZBMoBanFileName"] = zbInfo.ZBMoBanFileName;
                row["ZBQDFileName"] = zbInfo.ZBQDFileName;
                row["ZBQDPDFFileName"] = zbInfo.ZBQDPDFFileName;
                row["ZBDYFileName"] = zbInfo.ZBDYFileName;

                // A new GUID is generated for each creation, so two projects built from the same
                // tender document still get different CreateGuid values.
                string CreateGuid = Guid.NewGuid ().ToString();
                row["CreateGuid"] = CreateGuid;
                row.Insert();

                context.FireDoProcess("新建工程", 30);
                // Every tender-side file listed by GetZBFileTender is stored from the unpacked
                // TmpPath/ZB folder under catalog "-1" and tagged with zbInfo.ZBGuid, keeping its
                // own FileType and FileLX.
                DataView dv = zbInfo.GetZBFileTender();
                foreach (DataRowView view in dv)
                {
                    InsertFiles(view["FileName"].ToString(), view["RealName"].ToString(), zbInfo.TmpPath + @"/ZB/" + view["FileName"], view["FileType"].ToString(), view["FileLX"].ToString(), "-1", database, cnn, zbInfo.ZBGuid);
                }
                // PBZB.xml is always added with FileType 199. EcoMain.xml is added as 工程量清单.xml
                // with FileType 99 only if it exists, and its bytes are also kept in m_fileBin.
                InsertFiles("PBZB.xml", "PBZB.xml", zbInfo.TmpPath + @"/ZB/PBZB.xml", "199", "0", "-1", database, cnn, zbInfo.ZBGuid);
                if (File.Exists(zbInfo.TmpPath + @"/ZB/EcoMain.xml"))
                {
                    InsertFiles("工程量清单.xml", "工程量清单.xml", zbInfo.TmpPath + @"/ZB/EcoMain.xml", "99", "0", "-1", database, cnn, zbInfo.ZBGuid);
                    m_fileBin = File.ReadAllBytes(zbInfo.TmpPath + @"/ZB/EcoMain.xml");
                }

                // For area DQHuZhou with template code HZSLFB, an extra zipped bill is unpacked
                // and each XML it lists is stored. Any 招标工程量清单.zip already in the folder is
                // removed first. The archive's name is read from the TBFiles row with FileType
                // 911, so that row must already be present when this runs.
                if (zbInfo.AreaName == "DQHuZhou" && zbInfo.UseZBTempCode == "HZSLFB")
                {

                    string tempFileName = zbInfo.TmpPath + "\\ZB\\招标工程量清单.zip";
                    if (File.Exists(tempFileName))
                    {
                        System.IO.File.Delete(tempFileName);
                    }
                    string fileName = "";
                    fileName = context.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911");
                    new ZipFile().UnZipFile(zbInfo.TmpPath + "\\ZB\\" + fileName, zbInfo.TmpPath + "\\ZB\\");

                    XmlDocument xmldoc = new XmlDocument();
                    string tempPath = zbInfo.TmpPath + "\\ZB\\";
                    byte[] binFile = null;
                    // The summary file is stored with FileType 1000. The file of each
                    // HuiZongBiaoMx entry gets 1000 plus its Xh attribute, so Xh="3" gives "1003".
                    // A missing XmlName file or a non-numeric Xh throws, which aborts the whole
                    // creation.
                    binFile =  File.ReadAllBytes(tempPath + "工程量清单汇总表.xml");
                    InsertFiles("工程量清单汇总表.xml", "工程量清单汇总表.xml", binFile, "1000", "0", "-1", database, cnn, zbInfo.ZBGuid);
                    xmldoc.Load(tempPath + "工程量清单汇总表.xml");
                    XmlNodeList xmlNodes = xmldoc.SelectNodes("/HuiZongBiao/HuiZongBiaoMx");
                    foreach (XmlNode node in xmlNodes)
                    {
                        binFile = File.ReadAllBytes(tempPath + node.Attributes["XmlName"].Value);
                        InsertFiles(node.Attributes["XmlName"].Value, node.Attributes["XmlName"].Value, binFile, (1000 + int.Parse(node.Attributes["Xh"].Value)).ToString(), "0", "-1", database, cnn, zbInfo.ZBGuid);
                    }
                   
                }
                context.FireDoProcess("新建工程", 35);
                // This is the bid-side file pass. Rows with DisplayType "10" are skipped when
                // GetTBFileTenderOther returns no rows. Rows with DisplayType "3" are stored
                // without bytes, because m_fileBinTemp stays null for them.
                DataView dvTBFile = zbInfo.GetTBFileTender();
                DataView dvFileTenderOther = zbInfo.GetTBFileTenderOther();
                foreach (DataRowView view in dvTBFile)
                {
                    byte[] m_fileBinTemp = null;
                    if (view["DisplayType"].ToString() == "10")
                    {
                        if (dvFileTenderOther.Count == 0)
                        {
                            continue;
                        }
                    }
                    if (view["DisplayType"].ToString() != "3")
                    {
                        m_fileBinTemp = view["BinFile"] as byte[];
                    }
                    // In DQAnJi, DQAnJiNew and DQTaiShun, every file is inserted with FileLX "0";
                    // other areas keep the row's own FileLX.
                    if (zbInfo.AreaName.Equals("DQAnJi") || zbInfo.AreaName.Equals("DQAnJiNew")|| zbInfo.AreaName.Equals("DQTaiShun"))//安吉县这里不放filetype.安吉县全部是文档文件
                    {
                        InsertFiles(view["FileName"].ToString(), view["RealName"].ToString(), m_fileBinTemp, "0", "0", view["FileCatalog"].ToString(), database, cnn);
                    }
                    else
                    {
                        InsertFiles(view["FileName"].ToString(), view["RealName"].ToString(), m_fileBinTemp, "0", view["FileLX"].ToString(), view["FileCatalog"].ToString(), database, cnn);
                    }
                }
                // Each extra file from GetTBFileTenderOther is inserted with FileType and FileLX
                // both "0", under its own FileCatalog.
                foreach (DataRowView viewTemp in dvFileTenderOther)
                {
                    byte[] m_fileBinTemp = null;
                    m_fileBinTemp = viewTemp["BinFile"] as byte[];
                    InsertFiles(viewTemp["FileName"].ToString(), viewTemp["RealName"].ToString(), m_fileBinTemp, "0", "0", viewTemp["FileCatalog"].ToString(), database, cnn);
                }
                context.FireDoProcess("新建工程", 40);
                // A second pass over a fresh GetTBFileTender view writes one TBFileForm row per
                // file. It skips DisplayType "10" under the same condition as the file pass, so
                // TBFiles and TBFileForm list the same files.
                foreach (DataRowView view in zbInfo.GetTBFileTender())
                {
                    if (view["DisplayType"].ToString() == "10")
                    {
                        if (dvFileTenderOther.Count == 0)
                        {
                            continue;
                        }
                    }
                    row = GetCommonDataRow("TBFileForm", database, cnn);
                    row["FileName"] = view["RealName"];
                    row["FileLX"] = view["FileLx"];
                    row["FileCatalog"] = view["FileCatalog"];
                    // DisplayType "0" is stored as "25"; every other value is copied unchanged.
                    if (view["DisplayType"].ToString() == "0")// 所有文档文件转为文档文件
                    {
                        row["DisplayType"] = "25";
                    }
                    else
                    {
                        row["DisplayType"] = view["DisplayType"];
                    }
                    row["IsNeedQianZhang"] = view["IsNeedQianZhang"];
                    row.Insert();
                }
                //投标文件只要有标识位（ZBDYTimes==0）并且不是投标文件，就设置为招标文件，比如
                //购买招标文件时，直接下载招标文件时，招标文件会有标识位，需要以下bug
                ExecuteNonQuery("update TBFiles set FileGuid='" + EscapeSql(zbInfo.ZBGuid) + "' where ZBDYTimes=0 and FileType<>0");

                context.FireDoProcess("新建工程", 50);
                row = GetCommonDataRow("ZBRPubKey", database, cnn);
                // When BasicDB.Instance.JiaMi is 2 or more, an empty or null ZBREncryptPublicKey
                // aborts creation before the key row is inserted. The connection is still closed
                // by the finally block.
                if (BasicDB.Instance.JiaMi >= 2 &&
                    string.IsNullOrEmpty(zbInfo.ZBREncryptPublicKey))
                {
                    throw new Exception("您使用的招标文件加密证书有误，请联系代理！");
                }

                // The three keys are Base64-decoded into byte columns. Convert.FromBase64String
                // throws ArgumentNullException on null and FormatException on malformed text,
                // either of which aborts creation; an empty string yields an empty array.
                row["ZBREncryptPubKey"] = Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);//如果不是加密标 公钥为null
                row["ZBRPubKey"] = Convert.FromBase64String(zbInfo.ZBRPublicKey);
                row["ZBRQianMingBase64"] = Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
                row.Insert();

                context.FireDoProcess("新建工程", 60);
                XmlNode xmldocTender = zbInfo.GetZBFileCAD();
                // CADFile is emptied and then rebuilt as a two-level tree. Each top node becomes a
                // depth-1 row whose Realxh equals its Xh. Each child becomes a depth-2 row with
                // Realxh "Xh.NO", so Xh 2 and NO 3 give "2.3". Both levels get ZBDYTimes 0.
                ExecuteNonQuery("delete from CADFile");
                foreach (XmlNode item in xmldocTender.ChildNodes)
                {
                    row = GetCommonDataRow("CADFile", "RealName", database, cnn);
                    row["RealName"] = item.Attributes["MuLuName"].Value;
                    row["NodeDepth"] = 1;
                    row["IsDaoRu"] = "0";
                    row["MotherXh"] = item.Attributes["Xh"].Value;
                    row["Realxh"] = item.Attributes["Xh"].Value;
                    //新建工程文件CAD增加版本号，部分工程文件++的起始数值为1.
                    row["ZBDYTimes"] = 0; 
                    row.Insert();
                    foreach (XmlNode item1 in item.ChildNodes)
                    {
                        row = GetCommonDataRow("CADFile", "RealName", database, cnn);
                        row["RealName"] = item1.Attributes["CADTenderName"].Value;
                        row["FileName"] = item1.Attributes["CADFileName"].Value;
                        row["NodeDepth"] = 2;
                        row["IsDaoRu"] = "1";
                        row["MotherXh"] = item.Attributes["Xh"].Value;
                        row["Realxh"] = item.Attributes["Xh"].Value + "." + item1.Attributes["NO"].Value;
                        // Children whose CADFileLx is "9" are marked IsUrl "1" and carry no bytes.
                        // The others load their file from TmpPath/ZB when it exists; otherwise
                        // BinFile is set to null.
                        row["IsUrl"] = item1.Attributes["CADFileLx"].Value == "9" ? "1" : "0";
                        if ((string)row["IsUrl"] == "0")
                        {
                            byte[] m_fileBinTemp = null;
                            if (File.Exists(zbInfo.TmpPath + @"/ZB/" + item1.Attributes["CADTenderName"].Value))
                            {
                                m_fileBinTemp = File.ReadAllBytes(zbInfo.TmpPath + @"/ZB/" + item1.Attributes["CADTenderName"].Value);
                            }
                            row["BinFile"] = m_fileBinTemp;
                        }
                        //新建工程文件CAD增加版本号，部分工程文件++的起始数值为1.
                        row["ZBDYTimes"] = 0; 
                        row.Insert();
                    }
                }
                context.FireDoProcess("新建工程", 70);
                // Network materials form the same two-level tree in NetZiLiao. Only the depth-1
                // rows carry NetType, and only the depth-2 rows carry the Remark attribute as
                // BeiZhu.
                xmldocTender = zbInfo.GetNetFile();
                foreach (XmlNode item in xmldocTender.ChildNodes)
                {
                    row = row = GetCommonDataRow("NetZiLiao", "CLMC", database, cnn);
                    row["CLMC"] = item.Attributes["ZLMC"].Value;
                    row["CLBM"] = item.Attributes["ZLLX"].Value;
                    row["Depth"] = 1;
                    row["NetType"] = item.Attributes["NetType"].Value;
                    row["BeiZhu"] = "";
                    row.Insert();

                    foreach (XmlNode item1 in item.ChildNodes)
                    {
                        row = GetCommonDataRow("NetZiLiao", "CLMC", database, cnn);
                        row["CLMC"] = item1.Attributes["ZLMC"].Value;
                        row["CLBM"] = item1.Attributes["ZLLX"].Value;
                        row["Depth"] = 2;
                        row["BeiZhu"] = item1.Attributes["Remark"].Value;
                        row.Insert();
                    }
                }

                context.FireDoProcess("新建工程", 80);
                // The root of the technical outline takes its name from the first tender file with
                // DisplayType 1, 17 or 37, and defaults to 施工组织设计 when none exists. For area
                // dqzhuji, compared lower-case, the root is always named 技术响应.
                DataView dvTech = zbInfo.GetTBFileTender();
                dvTech.RowFilter = "DisplayType ='1' or DisplayType ='17' or DisplayType ='37'";
                string techName = "施工组织设计";
                if (dvTech.Count > 0)
                {
                    techName = dvTech[0]["RealName"].ToString();
                }
                // Arguments are name, NodeType, NodeDepth and FileType. The skeleton is fixed: the
                // root (type 0, depth 0), then 编制说明 and 正文内容 at depth 1, one depth-2 node per
                // review item from GetTechPS, then 其他内容 and 附件部分. Only 附件部分 uses FileType "2".
                InsertTechNode(zbInfo.AreaName.ToLower() == "dqzhuji" ? "技术响应" : techName, "0", "0", "1", database, cnn);
                InsertTechNode("编制说明", "1", "1", "1", database, cnn);
                InsertTechNode("正文内容", "2", "1", "1", database, cnn);
                DataView dvTechPS = zbInfo.GetTechPS();
                // techCatalog is read from the TBFileForm rows inserted just above. For DQLiShui,
                // the review items are narrowed to those whose MapUrl contains that catalog text,
                // using a LIKE filter built from the value.
                string techCatalog = ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
                if (zbInfo.AreaName == "DQLiShui" && !string.IsNullOrEmpty(techCatalog))
                {
                    dvTechPS.RowFilter = "MapUrl like '%" + techCatalog + "%'";
                }
                foreach (DataRowView view in dvTechPS)
                {
                    InsertTechNode(view["PSYS"], "2", "2", "1", database, cnn);
                }
                InsertTechNode("其他内容", "3", "1", "1", database, cnn);
                InsertTechNode("附件部分", "4", "1", "2", database, cnn);

                context.FireDoProcess("新建工程", 85);
                xmldocTender = zbInfo.GetKBInfo();
                // Summary rows are rebuilt only when GetKBInfo returns a node; a null result
                // leaves TBYiLanBiao as the template had it.
                if (xmldocTender != null)
                {
                    ExecuteNonQuery("delete from TBYiLanBiao");
                    foreach (XmlNode item in xmldocTender.ChildNodes)
                    {
                        row = GetCommonDataRow("TBYiLanBiao", database, cnn);
                        row["MC"] = item.Attributes["MC"].Value;
                        row["DW"] = item.Attributes["DW"].Value;
                        row["Type"] = item.Attributes["Type"].Value;
                        row["AttributeBeiZhu"] = item.Attributes["AttributeBeiZhu"].Value;
                        row.Insert();
                    }
                }

                //资料 项目联系人，联系电话，开户银行
                foreach (DataRowView dataRow in zbInfo.GetZBExInfo())
                {
                    // Each extra key/value pair is saved through SaveProjectExInfor, except that
                    // in DQTongXiang keys containing ★ are skipped.
                    if (zbInfo.AreaName.Equals("DQTongXiang") && dataRow["KeyName"].ToString().Contains("★"))
                    {
                        continue;
                    }
                    SaveProjectExInfor(dataRow["KeyName"].ToString(), dataRow["Value"].ToString());
                }
                // This is the saving step. Project.db3 is copied to ZTBProjectDB.db3, and that
                // copy alone is zipped into tmp.zip with the same "AlvorioTB" argument that
                // OpenProject passes to UnZipFile. The zip then replaces the file at ProjectName,
                // and tmp.zip and the copy are deleted, leaving Project.db3 as the working
                // database.
                context.FileOpi.Copy(context.TemplatePath + "\\Project.db3", context.TemplatePath + "\\ZTBProjectDB.db3", false);
                context.ZipFile.MakeZipFile(context.TemplatePath + @"\", new string[] { context.TemplatePath + "\\ZTBProjectDB.db3" }, context.TemplatePath + "\\tmp.zip", 6, "AlvorioTB", "", true,false);
                context.FireDoProcess("新建工程", 90);
                FileOpi.Delete(ProjectName);
                context.FileOpi.Copy(context.TemplatePath + "\\tmp.zip", ProjectName, false);
                FileOpi.Delete(context.TemplatePath + "\\tmp.zip");
                FileOpi.Delete(context.TemplatePath + "\\ZTBProjectDB.db3");
                // ProjectInfor row ID 1 is reloaded through ProjectDB2, so m_currentProject holds
                // the stored values rather than the partial object built at the start.
                ProjectDB2<ProjectInfor> projectDb = new ProjectDB2<ProjectInfor>(ProjectFile);
                CommonDataRow2<ProjectInfor> drProject = projectDb.GetCommonDataRow("ProjectInfor", new DataField("ID", typeof(string), 1)) as CommonDataRow2<ProjectInfor>;
                drProject.Init();
                m_currentProject = drProject.POCO_Entity;
                // The open is recorded under GCBH and the zip path ProjectName, the same record
                // OpenProject makes with FileName.
                context.BasicDB.RecordOpenProjectInfo(m_currentProject.GCBH, ProjectName);
                zbInfo.Close();
                // m_fileBin is written out only when EcoMain.xml existed and was non-empty.
                if (m_fileBin != null && m_fileBin.Length != 0)
                {
                    File.WriteAllBytes(context.TemplatePath + @"\招标工程量清单.xml", m_fileBin);
                }
                context.CanExpQD = true;
                context.FireDoProcess("打开工程文件中，请稍后", 100);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                cnn.Close();
            }

        }

        /// <summary>
        /// Adds one TechTreeList row with a new GUID as BookMark, NodePage "0" and IsZBHave "1".
        /// nodeName is typed object so DataRowView cells such as PSYS can be passed directly.
        /// </summary>
        private void InsertTechNode(object nodeName, string nodeType, string nodeDepth, string fileType, Database database, DbConnection cnn)
        {
            CommonDataRow row = GetCommonDataRow("TechTreeList", "BookMark", database, cnn);
            row["NodeName"] = nodeName;
            row["NodeType"] = nodeType;
            row["NodeDepth"] = nodeDepth;
            row["BookMark"] = Guid.NewGuid().ToString();
            row["FileType"] = fileType;
            row["NodePage"] = "0";
            row["IsZBHave"] = "1";
            row.Insert();
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a '...' SQL literal; for
        /// example, a'b becomes a''b. A null value stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when path resolves to baseFolder itself or to any location beneath it. Both
        /// paths are made absolute with Path.GetFullPath, which also collapses .. segments.
        /// Trailing slashes are trimmed and case is ignored, and the appended separator stops a
        /// sibling such as saveData2 from matching saveData. For example, C:\t\saveData\..\x
        /// resolves to C:\t\x and returns false.
        /// </summary>
        private static bool IsUnderFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd('\\', '/');
            string full = Path.GetFullPath(path).TrimEnd('\\', '/');
            return full.Equals(root, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// In areas dqanji, dqanjinew, dqyueqing, dqtongxiang and dqpingyang (compared lower-case),
        /// the PDF state of every file is cleared before the inherited delete of the named file
        /// runs.
        /// </summary>
        public override void DeletePDF(string RealName, string FileCatalog)
        {
            if (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanji"
                || context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanjinew" || context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqyueqing" || context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqtongxiang"
                || context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqpingyang")
            {
                RemoveAllPDF();
            }
            base.DeletePDF(RealName, FileCatalog);
        }
        /// <summary>
        /// Saves through the inherited method first. Then, in dqanji and dqanjinew, RemoveAllPDF
        /// clears the PDF state of every file, so saving any one document resets all generated
        /// PDFs.
        /// </summary>
        public override void SaveFileBinary(string RealName, string FileCatalog, byte[] bts, string ZBGuid = "", string FileType = "0")
        {
            base.SaveFileBinary(RealName, FileCatalog, bts, ZBGuid, FileType);
            if (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanji" ||
                context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanjinew")
            {
                RemoveAllPDF();
            }
        }
        /// <summary>
        /// Joins TBFiles to TBFileForm on catalog and name, excluding DisplayType 24. For each
        /// match it nulls PdfFile and resets IsQianZhang and isPDFMarked, issuing one UPDATE per
        /// name. The UPDATE matches on RealName alone, so same-named rows in other catalogs are
        /// reset too.
        /// </summary>
        public void RemoveAllPDF()
        {
            string RealName = "";
            string sql = "select TBFiles.RealName from TBFiles,TBFileForm where TBFiles.FileCatalog=TBFileForm.FileCatalog and TBFiles.RealName=TBFileForm.FileName and TBFileForm.DisplayType<>24";
            DataView dv = base.ExecuteDataView(sql);
            for (int i = 0; i < dv.Count; i++)
            {
                RealName = dv[i]["RealName"].ToString();
                string sqlTemp = "update TBFiles set PdfFile=null,IsQianZhang=false,isPDFMarked=false where RealName='" + EscapeSql(RealName) + "'";
                base.ExecuteNonQuery(sqlTemp);
            }

        }
        /// <summary>
        /// The navigation list is the first child control of the last panel in mainPanel. Unless
        /// the area is 00, dqsydaza, dqlishui or dqpingyang, items titled 标书检查 are removed from it.
        /// </summary>
        public override void AddExternLeftMenuItem(XPanderPanelList mainPanel, EventHandler<EventArgs> ExpandClick, MouseEventHandler MouseUp, MouseEventHandler MouseClick)
        {
            EpNavListBox navListBox = ((XPanderPanel)mainPanel.Controls[mainPanel.Controls.Count - 1]).Controls[0] as EpNavListBox;
            if (context.ProjectFileInfo.CurrentProject.AreaName.ToLower()!="00" &&
                context.ProjectFileInfo.CurrentProject.AreaName.ToLower() != "dqsydaza" &&
                context.ProjectFileInfo.CurrentProject.AreaName.ToLower() != "dqlishui" && context.ProjectFileInfo.CurrentProject.AreaName.ToLower() != "dqpingyang")
            {
                for (int i = 0; i < navListBox.Items.Count; i++)
                {
                    if (navListBox.Items[i].Text == "标书检查")
                    {
                        navListBox.Items.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// For the listed template codes, the 招标清单文件(&amp;Q) entry is removed from the 导出(&amp;E)
        /// menu. The break means at most one matching entry is removed from that menu.
        /// </summary>
        public override void InitalTopMemuToolBar(FlowLayoutPanel navToolLeft, MenuStrip ucMainMenu)
        {
            if (context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJSGZBSYWJ") || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJSGLSGSFWB")
                || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("CXSLSDGC")|| context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("CXGLSG（DXF）")
                || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSDS_XESG") || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSJTGLSG")
                || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSJTZBWJ") || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSSLFWJL")
                || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSGLFWJL") || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSGLJC")
                 || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("NOFANBENGCSG")
                  || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("TSXEGCWFB")
                  || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSDHGCJSZHPG")
                  || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSDSGCJSZHPG")
                  || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSPTGCJSZHPG")
                  || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSSSGCJSZHPG") || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("CNXEWFB")
                  || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSSL"))
            {
                foreach (ToolStripMenuItem item in ucMainMenu.Items)
                {
                    if (item.Text == "导出(&E)")
                    {
                        for (int i = 0; i < item.DropDownItems.Count; i++)
                        {
                            if (item.DropDownItems[i].Text == "招标清单文件(&Q)")
                            {
                                item.DropDownItems.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 打开工程文件
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public override bool OpenProject(string FileName)
        {
            // Returns false when the area or template code is not permitted, and true once the
            // project is loaded; other failures surface as exceptions. The finally block calls
            // FireProcessEnd on every path, including both early returns.
            try
            {
                context.FireInitProcessBar("打开工程", 0, 100, ProcessEventArgs.SowType.MarQuee);
                // ProjectFilePathName is set before anything is checked, so it holds FileName even
                // if opening later fails or returns false.
                context.ProjectFilePathName = FileName;
                //解压文件到临时目录
                string projectPath = context.FileTmpPath;
                //清除临时目录
                DirectoryOpi.TruncateDirPath(projectPath);
                try
                {
                    // A failing unzip is rethrown as 文件已经损坏!, with the original exception kept as
                    // the inner exception.
                    context.ZipFile.UnZipFile(FileName, projectPath, "AlvorioTB");
                }
                catch (Exception e)
                {
                    throw new Exception("文件已经损坏!", e);
                }
                string fileNameSave = "";
                string[] FilePaths = Directory.GetFiles(projectPath);
                // Scans the top-level unzipped files. A name containing .zip becomes the
                // saved-data archive, and a name ending in .db3 or .accdb becomes ProjectFile.
                // When several files match, the last one listed wins.
                foreach (string item in FilePaths)
                {
                    if (item.ToLower().IndexOf(".zip") > 0)
                    {
                        fileNameSave = item;
                    }
                    else if (item.ToLower().EndsWith(".db3"))
                    {
                        ProjectFile = item;
                    }
                    else if (item.ToLower().EndsWith(".accdb"))
                    {
                        ProjectFile = item;
                    }
                }
                //如果工程名称相同时文件重命名
                if(File.Exists(ProjectFile))
                {
                    string fileName = Path.GetFileNameWithoutExtension(ProjectFile);

                    string checkProjectPath = ProjectFile.Replace(fileName, Guid.NewGuid().ToString());
                    System.IO.File.Copy(ProjectFile, checkProjectPath);
                    ProjectFile = checkProjectPath;
                }
                // Without a zip archive, the saved data is expected as a plain saveData folder
                // inside the unzipped tree.
                if (string.IsNullOrEmpty(fileNameSave))
                {
                    fileNameSave = projectPath + @"\saveData"; //证书，填写的数据内容
                }
                // ProjectInfor row ID 1 of the copy is loaded into m_currentProject before the
                // permission checks run.
                ProjectDB2<ProjectInfor> projectDb = new ProjectDB2<ProjectInfor>(ProjectFile);
                CommonDataRow2<ProjectInfor> drProject = projectDb.GetCommonDataRow("ProjectInfor", new DataField("ID", typeof(string), 1)) as CommonDataRow2<ProjectInfor>;
                drProject.Init();
                m_currentProject = drProject.POCO_Entity;

                #region 判断软件区域
                //检测区域权限
                DataView areaDv = BasicDB.GetdvAreaSouse();

                // The area check applies only when context.Area or BasicDB.AreaAliasName maps to a
                // software area, or when GetSoftWares has a row for context.DQInfo. The file is
                // then rejected only if DQInfo equals neither mapped area (case-insensitive) and
                // no software row matched. For example, DQInfo "X" with tempArea "x" passes.
                string softWareArea = context.DQInfo;
                string tempArea = BasicDB.GetSoftWareArea(context.Area, areaDv);
                string aliasArea= BasicDB.GetSoftWareArea(context.BasicDB.AreaAliasName, areaDv);

                DataView softWareDv = context.BasicDB.GetSoftWares();
                softWareDv.RowFilter = "SoftWare ='" + softWareArea + "'";
                if (!string.IsNullOrEmpty(tempArea)|| !string.IsNullOrEmpty(aliasArea) || softWareDv.Count > 0)
                {
                    if (softWareArea.ToUpper() != tempArea.ToUpper()
                        && softWareArea.ToUpper() != aliasArea.ToUpper()
                        && softWareDv.Count <= 0)
                    {
                        Golobal.Log.Error("此投标文件制作软件不能打开此文件，请选择对应的投标文件制作软件!");
                        MsgBox.ShowInformation("此投标文件制作软件不能打开此文件，请选择对应的投标文件制作软件!");
                        context.FireDoProcess("", 100);
                        return false;
                    }
                }

                // 获取招标方式，招投标方式和上次工具不一致时，不允许导入
                DataView dvFB = BasicDB.Instance.OpenFBList();
                // 招投标方式没配制直接处理
                if (dvFB.Count != 0)
                {
                    // An empty FB list disables this check. Otherwise the project's UseZBTempCode
                    // must equal some FBCode, or the user is told and false is returned.
                    dvFB.RowFilter = "FBCode='" + context.ProjectFileInfo.CurrentProject.UseZBTempCode + "'";
                    if (dvFB.Count == 0)
                    {
                        Golobal.Log.Info("UseZBTempCode：" + context.ProjectFileInfo.CurrentProject.UseZBTempCode);
                        MsgBox.ShowInformation("该版本不支持接受该招标文件！");
                        context.FireDoProcess("", 100);
                        return false;
                    }
                }

                #endregion

                projectPath = context.TemplatePath;
                DirectoryOpi.Exists(context.TemplateSavaPath);
                DirectoryOpi.Exists(context.TemplateTmpPath);
                // The working database is always named Project plus the original extension, so the
                // result is Project.db3 or Project.accdb.
                string projectFileName = "Project" + Path.GetExtension(ProjectFile);
                context.FireDoProcess("打开工程", 40);
                // If a working database already exists, the user is asked whether to reopen it.
                // Answering yes keeps the existing working files, and the unzipped copy is only
                // deleted below. Otherwise TemplatePath is cleared and the unzipped database and
                // saved data are moved in.
                if (!File.Exists(projectPath + @"\" + projectFileName)
                    || (File.Exists(projectPath + @"\" + projectFileName) && !MsgBox.ShowQuestionYesNo("系统非法关闭，是否打开上次的文件")))
                {
                    DirectoryOpi.TruncateDirPath(projectPath);
                    File.Move(ProjectFile, projectPath + @"\" + projectFileName);
                    // A zip archive is moved to saveDate.zip, unpacked into saveData and then
                    // deleted. When saveData is a folder instead, the target saveData is truncated
                    // and the folder is copied into projectPath.
                    if (!string.IsNullOrEmpty(fileNameSave) && fileNameSave.ToLower().IndexOf(".zip") > 0)
                    {
                        if (FileOpi.Exists(fileNameSave))
                        {
                            FileOpi.Delete(projectPath + @"\saveDate.zip");
                            File.Move(fileNameSave, projectPath + @"\saveDate.zip");
                            try
                            {
                                context.ZipFile.UnZipFile(projectPath + @"\saveDate.zip", projectPath + @"\saveData", "");
                                Application.DoEvents();
                                File.Delete(projectPath + @"\saveDate.zip");
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }

                    }
                    else if (Directory.Exists(fileNameSave))
                    {
                        DirectoryOpi.TruncateDirPath(projectPath + @"\saveData", false);
                        DirectoryOpi.Copy(fileNameSave, projectPath, true); ;
                    }
                }
                // The GUID-named copy is deleted on every path, and ProjectFile then points at the
                // working database in TemplatePath.
                FileOpi.Delete(ProjectFile);
                context.FireDoProcess("检查工程文件版本", 60);
                ProjectFile = context.TemplatePath + @"\" + projectFileName;
                // projectVer is read before CheckDBVersion runs and is kept for the version
                // comparisons near the end. new Version throws if the value is not a dotted
                // number.
                string projectVer = base.ExecuteToString("select DBVersion from ProjectInfor");
                this.CheckDBVersion(ProjectFile, this.m_currentProject.DBVersion);
                DB database = new ProjectDB(ProjectFile).GetProjectDB();
                DirectoryOpi.Exists(projectPath + @"\tmp", true);
                DirectoryOpi.Exists(projectPath + @"\saveData\Tech", true);
                context.FireDoProcess("打开工程", 80);
                string datTempPath = projectPath + @"\saveData";
                // Rows are read with ZBDYTimes descending, so files of the latest document come
                // first. Each BinFile is written to saveData, or to saveData\FileGuid when
                // FileGuid is set, and the column is then nulled so the bytes live only on disk.
                DataView dvTender = database.ExecuteDataView("select ID,FileName,RealName,FileGuid,BinFile,PDFFile from TBFiles order by ZBDYTimes desc");

                foreach (DataRowView dr in dvTender)
                {
                    string filePath = string.IsNullOrEmpty(dr["FileGuid"].ToString()) ? datTempPath : datTempPath + "\\" + dr["FileGuid"].ToString();
                    // Rows whose folder or file name would resolve outside saveData, such as a
                    // RealName containing ..\, are skipped entirely.
                    if (!IsUnderFolder(datTempPath, filePath)
                        || !IsUnderFolder(datTempPath, filePath + "\\" + dr["RealName"].ToString())
                        || !IsUnderFolder(datTempPath, datTempPath + "\\" + dr["RealName"].ToString()))
                    {
                        continue;
                    }
                    DirectoryOpi.Exists(filePath);
                    byte[] binFile = dr["BinFile"] as byte[];
                    if (binFile != null && binFile.Length != 0)
                    {
                        File.WriteAllBytes(filePath + "\\" + dr["RealName"].ToString(), binFile);
                        base.ExecuteNonQuery("update TBFiles set BinFile=null where ID=" + dr["ID"].ToString());
                    }
                    else if (!string.IsNullOrEmpty(dr["FileGuid"].ToString()))
                    {
                        if (!File.Exists(filePath + "\\" + dr["RealName"].ToString()))
                        {
                            if (File.Exists(datTempPath + "\\" + dr["RealName"].ToString()))
                            {
                                FileOpi.Move(datTempPath + "\\" + dr["RealName"].ToString(), filePath + "\\" + dr["RealName"].ToString());
                            }
                        }
                    }
                    // PDFFile bytes are written beside the document as RealName plus .pdf; in
                    // DQSydaZa the name first goes through ComFunction.ReplaceFileName. The column
                    // is nulled only when that path stays inside saveData.
                    binFile = dr["PDFFile"] as byte[];
                    if (binFile != null && binFile.Length != 0)
                    {
                        string pdfPath;
                        if (context.ProjectFileInfo.CurrentProject.AreaName == "DQSydaZa")
                        {
                            pdfPath = filePath + "\\" + ComFunction.ReplaceFileName(dr["RealName"].ToString()) + ".pdf";
                        }
                        else
                        {
                            pdfPath = filePath + "\\" + dr["RealName"].ToString() + ".pdf";
                        }
                        if (IsUnderFolder(datTempPath, pdfPath))
                        {
                            File.WriteAllBytes(pdfPath, binFile);
                            base.ExecuteNonQuery("update TBFiles set PDFFile=null where ID=" + dr["ID"].ToString());
                        }
                    }
                }
                //重新生成库类型的抽取数据
                DataView dvKu = database.ExecuteDataView("select * from TBFileForm where DisplayType=11");
                // For each DisplayType 11 form that has a matching TBFiles row, a folder named
                // RealName plus 库 is ensured. The XML is looked for first at
                // saveData\FileCatalog\RealName and then directly under saveData.
                foreach (DataRowView viewKu in dvKu)
                {
                    string realName = viewKu["FileName"].ToString();
                    string fileCatalog = viewKu["FileCatalog"].ToString();
                    int count = database.ExecuteToInt("select count(*) from TBFiles where RealName='" + EscapeSql(realName) + "' and FileCatalog='" + EscapeSql(fileCatalog) + "'");
                    if (count == 0)
                    {
                        continue;
                    }
                    string KuPath = datTempPath + @"\" + realName + "库";
                    if (!IsUnderFolder(datTempPath, KuPath)
                        || !IsUnderFolder(datTempPath, datTempPath + "\\" + fileCatalog + "\\" + realName)
                        || !IsUnderFolder(datTempPath, datTempPath + "\\" + realName))
                    {
                        continue;
                    }
                    DirectoryOpi.Exists(KuPath, true);
                    string fileKuPath = datTempPath + "\\" + fileCatalog + "\\" + realName;
                    if (!File.Exists(fileKuPath))
                    {
                        fileKuPath = datTempPath + "\\" + realName;
                    }
                    if (File.Exists(fileKuPath))
                    {
                        try
                        {
                            DataTable dt = new DataTable();
                            dt.ReadXml(fileKuPath);
                            // Only a table with a bin column is rebuilt. GetLHTTable's result is
                            // serialized with its schema and written to
                            // saveData\FileCatalog\RealName, even when the source was found in the
                            // fallback location. Exceptions are caught and ignored, so one bad
                            // file does not stop opening.
                            if (dt.Columns.Contains("bin"))
                            {
                                DataTable dtTemp = base.GetLHTTable(KuPath, fileKuPath);
                                MemoryStream ms = new MemoryStream();
                                dtTemp.WriteXml(ms, XmlWriteMode.WriteSchema);
                                // The stream is rewound to 0 so that Read copies the whole
                                // serialized table into KuBytes.
                                ms.Position = 0;
                                byte[] KuBytes = new byte[ms.Length];
                                ms.Read(KuBytes, 0, KuBytes.Length);

                                File.WriteAllBytes(datTempPath + "\\" + fileCatalog + "\\" + realName, KuBytes);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                #region 工料机清比表版本获取
                // For these DQInfo values with XMType "1", the bill comes from the latest
                // document: FileType 911 at the highest ZBDYTimes, falling back to FileType 99.
                // Its InterfaceVersion attribute is looked up under /XiangMuInfo/JingJiBiao, or
                // else /JingJiBiao, and saved as 招标清单版本. The value is empty when the node or
                // attribute is missing.
                if (context.DQInfo == "DQAnJi" || context.DQInfo == "DQAnJiNew" || context.DQInfo == "DQChangXing" || context.DQInfo.ToLower() == "dqpingyang" ||
                    context.DQInfo.ToLower() == "00" || context.DQInfo.ToLower() == "dqruian" || context.DQInfo.ToLower() == "dqcangnan")
                {
                    if (context.ProjectFileInfo.CurrentProject.XMType == "1")
                    {

                        int tempZBDYTimes = context.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] bytesTemp = context.ProjectFileInfo.GetFileByFileType("911", tempZBDYTimes);
                        if (bytesTemp == null || bytesTemp.Length == 0)
                        {
                            bytesTemp = context.ProjectFileInfo.GetFileByFileType("99", tempZBDYTimes);
                        }
                        MemoryStream ms = new MemoryStream(bytesTemp);
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(ms);
                        XmlNode rootNode = xmldoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                        if (rootNode == null)//  说明这个清单没有根节点
                        {
                            rootNode = xmldoc.SelectSingleNode("/JingJiBiao");
                        }
                        string version = "";// 接口版本
                        try
                        {
                            version = rootNode.Attributes["InterfaceVersion"].Value.ToString();
                        }
                        catch (Exception)
                        {

                            version = "";
                        }
                        context.ProjectFileInfo.SaveProjectExInfor("招标清单版本", version);
                    }
                }
                #endregion
                #region 浙江工程获取版本信息
                // The same lookup is used for these areas, but the version is the 接口版本 attribute
                // of 建设项目信息表. Version "2.0" selects one XSDCheckArea value and anything else
                // another, and dqlishui uses its own pair, 196 and 114, instead of 183 and 64.
                if (context.DQInfo.ToLower() == "miririx" || context.DQInfo.ToLower() == "dqshengzhou" 
                    || context.DQInfo.ToLower() == "dqlishui" || context.DQInfo.ToLower() == "dqtaishun" || context.DQInfo.ToLower() == "dqtongxiang")
                {
                    if (context.ProjectFileInfo.CurrentProject.XMType == "1")
                    {

                        int tempZBDYTimes = context.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] bytesTemp = context.ProjectFileInfo.GetFileByFileType("911", tempZBDYTimes);
                        if (bytesTemp == null || bytesTemp.Length == 0)
                        {
                            bytesTemp = context.ProjectFileInfo.GetFileByFileType("99", tempZBDYTimes);
                        }
                        MemoryStream ms = new MemoryStream(bytesTemp);
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(ms);
                        XmlNode rootNode = xmldoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                        string version = "";// 接口版本
                        try
                        {
                            version = rootNode.Attributes["接口版本"].Value.ToString();
                        }
                        catch (Exception)
                        {

                            version = "";
                        }
                        if (context.DQInfo.ToLower() != "dqlishui")
                        {//2 处理
                            if (version == "2.0")
                            {
                                context.BasicDB.XSDCheckArea = "183";
                            }
                            else
                            {
                                context.BasicDB.XSDCheckArea = "64";
                            }
                        }
                        else
                        { //5 处理
                            if (version == "2.0")
                            {
                                context.BasicDB.XSDCheckArea = "196";
                            }
                            else
                            {
                                context.BasicDB.XSDCheckArea = "114";
                            }
                        }

                        context.ProjectFileInfo.SaveProjectExInfor("招标清单版本", version);
                    }
                }
                // For DQHuZhou, any failure while loading or parsing the bill, including missing
                // bytes, records 清单格式 as 商务标投 instead of a version. XSDCheckArea changes here only
                // for version "2.0"; when AreaName is also dqhuzhou, the later block sets it again
                // and that value wins.
                if (context.DQInfo == "DQHuZhou" && context.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    int tempZBDYTimes = context.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                    byte[] bytesTemp = context.ProjectFileInfo.GetFileByFileType("911", tempZBDYTimes);
                    if (bytesTemp == null || bytesTemp.Length == 0)
                    {
                        bytesTemp = context.ProjectFileInfo.GetFileByFileType("99", tempZBDYTimes);
                    }
                    try
                    {
                        MemoryStream ms = new MemoryStream(bytesTemp);
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(ms);
                        XmlNode rootNode = xmldoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                        string version = "";// 接口版本
                        try
                        {
                            version = rootNode.Attributes["接口版本"].Value.ToString();
                        }
                        catch (Exception)
                        {

                            version = "";
                        }
                        if (version == "2.0")
                        {
                            context.BasicDB.XSDCheckArea = "183";
                        }

                        context.ProjectFileInfo.SaveProjectExInfor("招标清单版本", version);
                    }
                    catch (Exception)
                    {
                        context.ProjectFileInfo.SaveProjectExInfor("清单格式", "商务标投");
                    }
                }
                #endregion
                #region 平阳市水利房建 获取清单版本信息
                // DQPingYang projects with XMType "3" and template PYSLWFB use XSDCheckArea "280".
                if (context.ProjectFileInfo.CurrentProject.XMType == "3" && context.ProjectFileInfo.CurrentProject.AreaName.ToLower()== "dqpingyang" && context.ProjectFileInfo.CurrentProject.UseZBTempCode== "PYSLWFB")
                {
                    context.BasicDB.XSDCheckArea = "280";
                }
                #endregion

                System.Threading.Thread.Sleep(2000);
                // The connection from ProjectDB.GetProjectDB is closed here, and the statements
                // after this go through the inherited ExecuteToString and ExecuteNonQuery helpers.
                database.CloseConn();
                // The open is recorded under GCBH and the original zip path FileName, the same
                // record CreateProject makes.
                context.BasicDB.RecordOpenProjectInfo(m_currentProject.GCBH, FileName);
                context.BasicDB.ReloadBasinInfo(context.DQInfo);
                context.IsOpened = true;
                // IsZGYS 1, which CreateProject writes for templates containing 资格预审 or 资格审查, sets
                // IsNoZGYS to false; any other value sets it to true.
                if (m_currentProject.IsZGYS == 1)
                {
                    context.IsNoZGYS = false;
                }
                else
                {
                    context.IsNoZGYS = true;
                }
                context.CanExpQD = true;

                context.CopyTempCtyle();
                //判断0区域这里使用0版本以前的不用分类，直接清空pdf数据文件
                if ((context.ProjectFileInfo.CurrentProject.AreaName == "00" && new Version(projectVer) < new Version("7.4.1.13"))
                    || (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanji" && new Version(projectVer) < new Version("8.0.0.05"))
                    || (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanjinew" && new Version(projectVer) < new Version("8.0.0.05"))
                    || (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqtongxiang" && new Version(projectVer) < new Version("8.0.0.06"))
                    || (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqpingyang" && new Version(projectVer) < new Version("8.0.0.05")))
                {
                    RemoveAllPDF();
                }

                // In these areas, a 水印.jpg under StartupPath\context.Area is deleted each time a
                // project opens.
                if (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanji" || context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqanjinew"
                    || context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqtongxiang" || context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqpingyang")
                {
                    string YinZhangPath = Application.StartupPath + "\\" + context.Area + "\\" + "水印.jpg";
                    if (File.Exists(YinZhangPath))
                    {
                        File.Delete(YinZhangPath);
                    }
                }
                // For these three template codes, forms whose FileCatalog starts with "1." and
                // whose FileLX is neither 7 nor 9 are switched to FileLX 9, with one UPDATE per
                // file name.
                if (base.ExecuteToString("select UseZBTempCode from ProjectInfor") == "ZJSGLSGSFWB" || base.ExecuteToString("select UseZBTempCode from ProjectInfor") == "ZJSJGCPPP(SXF)" || base.ExecuteToString("select UseZBTempCode from ProjectInfor") == "ZJGLJCZBWJ")
                {
                    DataView dv = base.ExecuteDataView("select * from TBFileForm where FileCatalog like '1.%'");
                    dv.RowFilter = "FileLX <> 7 and FileLX <> 9";
                    foreach (DataRowView drv in dv)
                    {
                        string sqlStr = "update TBFileForm set FileLX=9 where FileName='" + EscapeSql(drv["FileName"].ToString()) + "'";
                        base.ExecuteNonQuery(sqlStr);
                    }
                }

                if (context.ProjectFileInfo.CurrentProject.AreaName == "DQTongXiang" || context.ProjectFileInfo.CurrentProject.AreaName == "DQChangXing" ||
                context.ProjectFileInfo.CurrentProject.AreaName == "DQAnJi" || context.ProjectFileInfo.CurrentProject.AreaName == "DQAnJiNew" ||
                context.ProjectFileInfo.CurrentProject.AreaName == "DQLiShui" || context.ProjectFileInfo.CurrentProject.AreaName == "DQHuZhou" || context.ProjectFileInfo.CurrentProject.AreaName == "DQSydaZa")
                {
                    // In these areas, forms with DisplayType 1 are rewritten to 37. For template
                    // ZSSL (compared case-insensitively), DisplayType 17 is also rewritten to 37.
                    base.ExecuteNonQuery("update TBFileForm set DisplayType=37 where DisplayType=1");
                }
                if (context.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZSSL".ToLower())
                {
                    base.ExecuteNonQuery("update TBFileForm set DisplayType=37 where DisplayType=17");
                }
                // dqhuzhou projects always end with XSDCheckArea "183" for HZSLFB and "132"
                // otherwise, replacing any value chosen above.
                if (context.ProjectFileInfo.CurrentProject.AreaName.ToLower() == "dqhuzhou")
                {
                    if (context.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
                    {
                        context.BasicDB.XSDCheckArea = "183";
                    }
                    else
                    {
                        context.BasicDB.XSDCheckArea = "132";
                    }
                }
                context.FireDoProcess("打开成功", 100);
                return true;
            }
            catch (Exception e)
            {

                throw e;
            }
            finally
            {
                context.FireProcessEnd();
            }
        }
        /// <summary>
        /// Merges a supplementary document numbered dyNum into the open project. It clears
        /// ZBRPubKey, updates ProjectInfor row 1 in place and adds the new tender files tagged with
        /// dyNum. It then deletes and re-adds the changed bid files listed in tbFileChgInfo and
        /// rebuilds TBFileForm, NetZiLiao and TBYiLanBiao, replacing only this dyNum's CADFile
        /// rows. The inherited helpers are called without an explicit connection.
        /// </summary>
        public override void ImportDYFile(ZBFileInfo dyFileInfo, int dyNum, DataTable tbFileChgInfo)
        {
            CommonDataRow row = null;
            base.ExecuteNonQuery("delete from ZBRPubKey");
            // Row 1 is loaded with Init and saved with Update. Names pass through
            // ComFunction.ReplaceFileName, and TechAB is copied as given, without the 1/0
            // normalization CreateProject applies.
            row = GetCommonDataRow("ProjectInfor");
            row.R_KeyField.FieldValue = 1;
            row.Init();
            row["XiangMuMC"] = ComFunction.ReplaceFileName(dyFileInfo.XiangMuMC);
            row["GCBH"] = dyFileInfo.BiaoDuanBM;
            row["GCMC"] = ComFunction.ReplaceFileName(dyFileInfo.BiaoDuanMC); ;
            row["JSDW"] = dyFileInfo.JianSheDW;
            row["ZBDL"] = dyFileInfo.ZhaoBiaoDL;
            row["XMType"] = dyFileInfo.ProjectType;
            row["BiaoDuanType"] = dyFileInfo.BiaoDuanType;
            row["AreaName"] = dyFileInfo.AreaName;
            if (dyFileInfo.UseZBTempName.Contains("资格预审") || dyFileInfo.UseZBTempName.Contains("资格审查"))
            {
                row["IsZGYS"] = "1";//0:不获取资格预审信息 1:默认获取资格预审信息
            }
            else
            {
                row["IsZGYS"] = "0";//0:不获取资格预审信息 1:默认获取资格预审信息
            }
            row["BanBenHao"] = dyFileInfo.Version;
            row["UseZBFileGuid"] = dyFileInfo.ZBGuid;
            row["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            if (dyFileInfo.TechAB != "")
            {
                row["TechAB"] = dyFileInfo.TechAB;// 0:需要合并 1:不用合并
            }
            //是否允许资格预审方式按照技术暗标A方式响应 (安吉县新版报名工具要求0 可以勾选就是1)
            //0:不允许
            if (!string.IsNullOrEmpty(dyFileInfo.IsAllowZGYS))
            {
                row["IsZGHS"] = dyFileInfo.IsAllowZGYS;
            }           
            row["TechPFLX"] = dyFileInfo.TechPFLX;             //"0:扣分;1:打分");            
            row["ZBMoBanFileName"] = dyFileInfo.ZBMoBanFileName;
            row["ZBQDFileName"] = dyFileInfo.ZBQDFileName;
            row["ZBQDPDFFileName"] = dyFileInfo.ZBQDPDFFileName;
            row["ZBDYFileName"] = dyFileInfo.ZBDYFileName;
            row.Update();
            DataView dv = dyFileInfo.GetZBFileTender();
            byte[] m_fileBin = null;
            foreach (DataRowView view in dv)
            {
                base.InsertFiles(view["FileName"].ToString(), view["RealName"].ToString(), dyFileInfo.TmpPath + @"/ZB/" + view["FileName"], view["FileType"].ToString(), view["FileLX"].ToString(), "-1", dyFileInfo.ZBGuid, dyNum);
            }
            // PBZB.xml and EcoMain.xml, the latter stored as 工程量清单.xml, are added with FileType
            // 199 and 99 and tagged with this dyNum.
            base.InsertFiles("PBZB.xml", "PBZB.xml", dyFileInfo.TmpPath + @"/ZB/PBZB.xml", "199", "0", "-1", dyFileInfo.ZBGuid, dyNum);
            base.InsertFiles("工程量清单.xml", "工程量清单.xml", dyFileInfo.TmpPath + @"/ZB/EcoMain.xml", "99", "0", "-1", dyFileInfo.ZBGuid, dyNum);
            if (dyFileInfo.AreaName == "DQHuZhou" && dyFileInfo.UseZBTempCode == "HZSLFB")
            {

                string tempFileName = dyFileInfo.TmpPath + "\\ZB\\招标工程量清单.zip";
                if (File.Exists(tempFileName))
                {
                    System.IO.File.Delete(tempFileName);
                }
                string fileName = "";
                // The 911 archive name is looked up for this dyNum only. Its summary files are
                // then unpacked and stored with the same 1000-plus-Xh FileType scheme as in
                // CreateProject.
                fileName = context.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911 and ZBDYTimes =" + dyNum);
                new ZipFile().UnZipFile(dyFileInfo.TmpPath + "\\ZB\\" + fileName, dyFileInfo.TmpPath + "\\ZB\\");

                XmlDocument hzXmlDoc = new XmlDocument();
                string tempPath = dyFileInfo.TmpPath + "\\ZB\\";
                byte[] binFile = null;
                binFile = File.ReadAllBytes(tempPath + "工程量清单汇总表.xml");
                base.InsertFiles("工程量清单汇总表.xml", "工程量清单汇总表.xml", binFile, "1000", "0", "-1", dyFileInfo.ZBGuid, dyNum);
                hzXmlDoc.Load(tempPath + "工程量清单汇总表.xml");
                XmlNodeList xmlNodes = hzXmlDoc.SelectNodes("/HuiZongBiao/HuiZongBiaoMx");
                foreach (XmlNode node in xmlNodes)
                {
                    binFile = File.ReadAllBytes(tempPath + node.Attributes["XmlName"].Value);
                    base.InsertFiles(node.Attributes["XmlName"].Value, node.Attributes["XmlName"].Value, binFile, (1000 + int.Parse(node.Attributes["Xh"].Value)).ToString(), "0", "-1", dyFileInfo.ZBGuid, dyNum);
                }

            }
            context.FireDoProcess("更新基本信息", 20);
            // Each entry with NeedChange=true first has its file deleted, and its DisplayType
            // decides what dependent data is reset. Type 1 clears the technical PDFs, the page
            // links, non-tender TechTreeList nodes, TechTreeList1 and the Tech folder. Types 3 and
            // 12 delete files of FileType 330, 105, 108 and 2000–3000, type 4 blanks DanJia,
            // TBTotal and the other listed EconHWQingDanCS columns, and type 11 truncates the
            // matching 库 folder.
            DataView tbFileView = new DataView(tbFileChgInfo);
            tbFileView.RowFilter = "NeedChange=true";
            foreach (DataRowView viewChg in tbFileView)
            {
                //判断如不是修改的删除在，
                base.DeleteFiles(viewChg["RealName"].ToString(), viewChg["FileCatalog"].ToString(), "0");
                if (viewChg["DisplayType"].ToString() == "1")
                {
                    base.ExecuteNonQuery("delete from TechPDFFile");
                    base.ExecuteNonQuery("update TechTreeList set FileName=null, NodePage=0");
                    base.ExecuteNonQuery("delete from TechTreeList where isZBHave<>1");
                    base.ExecuteNonQuery("delete from TechTreeList1");
                    DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + @"\Tech", false);
                }
                if (viewChg["DisplayType"].ToString() == "3" || viewChg["DisplayType"].ToString() == "12")
                {
                    base.DeleteFilesByFileType("FileType=330");
                    base.DeleteFilesByFileType("FileType=105");
                    base.DeleteFilesByFileType("FileType=108");
                    base.DeleteFilesByFileType("FileType between 2000 and 3000");
                }
                if (viewChg["DisplayType"].ToString() == "4")
                {
                    base.ExecuteNonQuery("update EconHWQingDanCS set DanJia = '',TBTotal='',ZZShName ='',PinPai ='',ChanDi ='',TBCanShu=''");
                }
                if (viewChg["DisplayType"].ToString() == "11")
                {
                    string KuPath = context.TemplateSavaPath + @"\" + viewChg["RealName"].ToString() + "库";
                    DirectoryOpi.TruncateDirPath(KuPath, false);
                }
            }
            DataView dvFileTender = dyFileInfo.GetTBFileTender();

            // Changed entries not marked 删除 are inserted again. Bytes, FileLX, catalog and names
            // come from the new document's row with the same RealName and DisplayType. When no row
            // matches, an empty byte array is inserted with FileLX "0" and the catalog taken from
            // tbFileChgInfo.
            tbFileView.RowFilter = "NeedChange=true and ChangeDesc<>'删除'";
            for (int i = 0; i < tbFileView.Count; i++)
            {
                dvFileTender.RowFilter = string.Format("RealName='{0}' and DisplayType='{1}'", tbFileView[i]["RealName"], tbFileView[i]["DisplayType"]);
                byte[] m_fileBinTemp = null;
                string fileLXTemp = "0";
                string fileCatalogTemp = "";
                string fileNameTemp = "";
                string realNameTemp = "";
                if (dvFileTender.Count > 0)
                {
                    if (dvFileTender[0]["DisplayType"].ToString() == "3")//市场部计价文件CAD文档在弹窗时不明白此处为什么要给为字节为0的字段   给招标文件二次导入报错
                    {
                        m_fileBinTemp = new byte[0];
                    }
                    else
                    {
                        m_fileBinTemp = dvFileTender[0]["BinFile"] as byte[];
                    }
                    m_fileBinTemp = dvFileTender[0]["BinFile"] as byte[];
                    fileLXTemp = dvFileTender[0]["FileLX"].ToString();
                    fileCatalogTemp = dvFileTender[0]["FileCatalog"].ToString();
                    fileNameTemp = dvFileTender[0]["FileName"].ToString();
                    realNameTemp = dvFileTender[0]["RealName"].ToString();

                }
                else
                {
                    m_fileBinTemp = System.Text.Encoding.Default.GetBytes("");
                    DataView tbFileViewOne = new DataView(tbFileChgInfo);
                    tbFileViewOne.RowFilter = "NeedChange=true and ChangeDesc<>'删除' and RealName='" + tbFileView[i]["RealName"].ToString() + "' ";
                    fileCatalogTemp = tbFileViewOne[0]["FileCatalog"].ToString();
                    fileNameTemp = tbFileViewOne[0]["RealName"].ToString();
                    realNameTemp = tbFileViewOne[0]["RealName"].ToString();
                }
                base.InsertFiles(fileNameTemp, realNameTemp, m_fileBinTemp, "0", fileLXTemp, fileCatalogTemp, "");
            }
            context.FireDoProcess("更新投标材料", 40);
            DataView dvTender = dyFileInfo.GetTBFileTender();
            DataView dvFileTenderOther = dyFileInfo.GetTBFileTenderOther();
            // TBFileForm is emptied and rebuilt from the new document. For each DisplayType 10
            // form, every extra file from GetTBFileTenderOther is inserted under that form's
            // catalog, with RealName passed through ReplaceFileName. Unlike CreateProject,
            // DisplayType 0 is stored unchanged.
            base.ExecuteNonQuery("delete from TBFileForm");
            foreach (DataRowView view in dvTender)
            {
                if (view["DisplayType"].ToString() == "10")
                {
                    foreach (DataRowView viewOther in dvFileTenderOther)
                    {
                        m_fileBin = viewOther["BinFile"] as byte[];
                        base.InsertFiles(viewOther["FileName"].ToString(), ComFunction.ReplaceFileName(viewOther["RealName"].ToString()), m_fileBin, "0", "0", view["FileCatalog"].ToString());
                    }
                }
                row = GetCommonDataRow("TBFileForm");
                row["FileName"] = view["RealName"];
                row["FileLX"] = view["FileLx"];
                row["FileCatalog"] = view["FileCatalog"];
                row["DisplayType"] = view["DisplayType"];
                row["IsNeedQianZhang"] = view["IsNeedQianZhang"];
                row.Insert();
            }
            string sqlStr = "select RealName from TBFiles where FileCatalog not in (select FileCatalog from TBFileForm) and FileType=0";
            DataView dvErrror = base.ExecuteDataView(sqlStr);
            //投标文件只要有标识位（ZBDYTimes==0）并且不是投标文件，就设置为招标文件，比如
            //购买招标文件时，直接下载招标文件时，招标文件会有标识位，需要以下bug
            sqlStr = "update TBFiles set FileGuid='" + EscapeSql(dyFileInfo.ZBGuid) + "' where ZBDYTimes=" + dyNum + " and FileCatalog='-1'";
            // Rows of this dyNum in catalog "-1", such as the tender files inserted above, get
            // FileGuid set to the new document's GUID, with quotes doubled by EscapeSql.
            base.ExecuteNonQuery(sqlStr);
            context.FireDoProcess("更新投标所需材料", 50);
            // ZBRPubKey was emptied at the start, so after this insert it holds only the new
            // document's keys; the Base64 decoding rules are as in CreateProject.
            row = GetCommonDataRow("ZBRPubKey");
            row["ZBREncryptPubKey"] = Convert.FromBase64String(dyFileInfo.ZBREncryptPublicKey);
            row["ZBRPubKey"] = Convert.FromBase64String(dyFileInfo.ZBRPublicKey);
            row["ZBRQianMingBase64"] = Convert.FromBase64String(dyFileInfo.ZBRQianMingBase64);
            row.Insert();
            context.FireDoProcess("更新招标人公钥", 60);
            XmlNode xmldoc = dyFileInfo.GetZBFileCAD();
            // Only this dyNum's CADFile rows are deleted, so CAD trees from earlier documents
            // remain, and the new rows are tagged with dyNum rather than 0.
            context.ProjectFileInfo.ExecuteNonQuery("delete from CADFile where ZBDYTimes=" + dyNum);
            foreach (XmlNode item in xmldoc.ChildNodes)
            {
                row = GetCommonDataRow("CADFile", "RealName");
                row["RealName"] = item.Attributes["MuLuName"].Value;
                row["NodeDepth"] = 1;
                row["IsDaoRu"] = "0";
                row["MotherXh"] = item.Attributes["Xh"].Value;
                row["Realxh"] = item.Attributes["Xh"].Value;
                row["ZBDYTimes"] = dyNum;
                row.Insert();
                foreach (XmlNode item1 in item.ChildNodes)
                {
                    row = GetCommonDataRow("CADFile", "RealName");
                    row["RealName"] = item1.Attributes["CADTenderName"].Value;
                    row["FileName"] = item1.Attributes["CADFileName"].Value;
                    row["NodeDepth"] = 2;
                    row["IsDaoRu"] = "1";
                    row["MotherXh"] = item.Attributes["Xh"].Value;
                    row["Realxh"] = item.Attributes["Xh"].Value + "." + item1.Attributes["NO"].Value;
                    row["IsUrl"] = item1.Attributes["CADFileLx"].Value == "9" ? "1" : "0";
                    if ((string)row["IsUrl"] == "0")
                    {
                        byte[] m_fileBinTemp = null;
                        if (File.Exists(dyFileInfo.TmpPath + @"/ZB/" + item1.Attributes["CADTenderName"].Value))
                        {
                            m_fileBinTemp = File.ReadAllBytes(dyFileInfo.TmpPath + @"/ZB/" + item1.Attributes["CADTenderName"].Value);
                        }
                        row["BinFile"] = m_fileBinTemp;
                    }
                    row["ZBDYTimes"] = dyNum;
                    row.Insert();
                }
            }
            context.FireDoProcess("更新CAD", 70);
            xmldoc = dyFileInfo.GetNetFile();
            // NetZiLiao is fully cleared and rebuilt as the same two-level tree CreateProject
            // writes.
            base.ExecuteNonQuery("delete from NetZiLiao");
            foreach (XmlNode item in xmldoc.ChildNodes)
            {
                row = GetCommonDataRow("NetZiLiao", "CLMC");
                row["CLMC"] = item.Attributes["ZLMC"].Value;
                row["CLBM"] = item.Attributes["ZLLX"].Value;
                row["Depth"] = 1;
                row["NetType"] = item.Attributes["NetType"].Value;
                row["BeiZhu"] = "";
                row.Insert();

                foreach (XmlNode item1 in item.ChildNodes)
                {
                    row = GetCommonDataRow("NetZiLiao", "CLMC");
                    row["CLMC"] = item1.Attributes["ZLMC"].Value;
                    row["CLBM"] = item1.Attributes["ZLLX"].Value;
                    row["Depth"] = 2;
                    row["BeiZhu"] = item1.Attributes["Remark"].Value;
                    row.Insert();
                }
            }
            context.FireDoProcess("更新网上会员资料", 80);
            // Review items are regenerated only if a file with DisplayType 1, 17 or 37 was marked
            // 修改 or 新增. In that case the existing type-2, depth-2 nodes are deleted and one node
            // is added per GetTechPS item, with the same DQLiShui MapUrl filter as in
            // CreateProject.
            if (tbFileChgInfo.Select("DisplayType in (1,17,37) and ChangeDesc in('修改','新增')").Length != 0)
            {
                base.ExecuteNonQuery("delete from TechTreeList where NodeType=2 and NodeDepth=2");
                dvTender = dyFileInfo.GetTechPS();
                //重新生成要求
                string FileCatalog = base.ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
                if (dyFileInfo.AreaName == "DQLiShui" && !string.IsNullOrEmpty(FileCatalog))
                {
                    dvTender.RowFilter = "MapUrl like '%" + FileCatalog + "%'";
                }
                foreach (DataRowView view in dvTender)
                {
                    row = GetCommonDataRow("TechTreeList");
                    row["NodeName"] = view["Psys"];
                    row["NodeType"] = 2;
                    row["NodeDepth"] = 2;
                    row["BookMark"] = Guid.NewGuid().ToString();
                    row["FileType"] = "1";
                    row["NodePage"] = "0";
                    row["IsZBHave"] = "1";
                    row.Insert();
                }
            }

            xmldoc = dyFileInfo.GetKBInfo();
            // Existing MC and Value pairs are read before the table is cleared. After each new row
            // is inserted, a previous row with the same MC has its Value written back, so values
            // already entered survive the update. When GetKBInfo returns null, the table is left
            // empty.
            DataView dvKB = base.ExecuteDataView("SELECT MC,Value from TBYiLanBiao");
            base.ExecuteNonQuery("delete from TBYiLanBiao");
            if (xmldoc != null)
            {
                foreach (XmlNode item in xmldoc.ChildNodes)
                {
                    row = GetCommonDataRow("TBYiLanBiao");
                    row["MC"] = item.Attributes["MC"].Value;
                    row["DW"] = item.Attributes["DW"].Value;
                    row["Type"] = item.Attributes["Type"].Value;
                    row["AttributeBeiZhu"] = item.Attributes["AttributeBeiZhu"].Value;
                    row.Insert();
                    dvKB.RowFilter = "MC ='" + row["MC"] + "'";
                    if (dvKB.Count > 0)
                    {
                        base.ExecuteNonQuery("update TBYiLanBiao set [value]='" + EscapeSql(dvKB[0]["Value"].ToString()) + "' where MC='" + EscapeSql(row["MC"].ToString()) + "' ");
                    }

                }
            }

            context.FireDoProcess("更新报名配置", 90);
            // dyFileInfo is closed as the final step, as CreateProject does with zbInfo.
            dyFileInfo.Close();
        }
    }
}
