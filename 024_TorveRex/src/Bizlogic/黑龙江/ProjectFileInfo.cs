/*
 * Builds, amends and opens bid project files for one regional variant, overriding the shared
 * ProjectFileInfo base. CreateProject copies a template SQLite database into TemplatePath, fills
 * it from a tender package (ZBFileInfo), then zips a copy of it to the chosen project path.
 * ImportDYFile applies an amendment package numbered dyNum to the open working database, tagging
 * new rows with that number and keeping user-entered values where it can. OpenProject unzips a
 * saved project, checks that this build may open it, moves the database into TemplatePath and
 * writes stored file blobs out under saveData. The shared state is the context object,
 * m_currentProject and ProjectFile, which all three methods read and reset.
 */
using TorveRex.Bizlogic.@global;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Threading;
using TorveRex.Bizlogic.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Data;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Entities;
using System.Text;

namespace TorveRex.Bizlogic.黑龙江
{
    public class ProjectFileInfo : TorveRex.Bizlogic.@global.ProjectFileInfo
    {
        /// <summary>
        /// Resolves both paths to absolute form and checks that the target begins with the base
        /// folder plus one separator, ignoring case. Trimming and then re-adding the separator
        /// gives "C:\tmp\ZB\" whether or not the caller ended the base with a slash, so
        /// "C:\tmp\ZB2\a" is rejected. "C:\tmp\ZB\..\x.xml" resolves to "C:\tmp\x.xml" and is
        /// rejected too. Callers use it to skip names read from XML or database rows that would
        /// point outside the folder.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Creates a new project at ProjectName from an already unpacked tender package. Progress
        /// is reported at fixed points from 20 to 100. All inserts use one connection, which is
        /// opened here and closed in finally. The project file is written only near the end, so the
        /// target file is not replaced if a step before that throws.
        /// </summary>
        public override void CreateProject(string ProjectName, TorveRex.Bizlogic.@global.ZBFileInfo zbInfo)
        {
            context.FireDoProcess("新建工程", 20, "");
            this.context.ProjectFilePathName = ProjectName;
            m_currentProject = new ProjectInfor();
            m_currentProject.XiangMuMC = zbInfo.XiangMuMC;
            m_currentProject.XiangMuBM = zbInfo.XiangMuBM;
            m_currentProject.GCBH = zbInfo.BiaoDuanBM;
            m_currentProject.GCMC = zbInfo.BiaoDuanMC;
            
            context.BasicDB.ReloadBasinInfo(zbInfo.AreaName, zbInfo.UseZBTempCode);
            // Clears the working folder before the template database is copied into it, so no
            // Project.db3 from an earlier session is reused.
            DirectoryOpi.TruncateDirPath(context.TemplatePath, true);

            ProjectFile = this.context.TemplatePath + "\\Project.db3";
            // Copies the template database again every 100 ms, pumping the UI message loop, until
            // Project.db3 appears. If the copy never succeeds, the loop does not end.
            while (!File.Exists(ProjectFile))
            {
                context.CopyTemplateDB(ProjectFile);
                Thread.Sleep(100);
                Application.DoEvents();
            }

            Database DB = GetDataBase();
            System.Data.Common.DbConnection conn = DB.CreateConnection();

            try
            {
                conn.Open();
                byte[] EcoMainBytes = null;
                CommonDataRow cdr = GetCommonDataRow("ProjectInfor", DB, conn);
                cdr["XiangMuMC"] = this.m_currentProject.XiangMuMC;
                cdr["XiangMuBM"] = this.m_currentProject.XiangMuBM;
                cdr["GCBH"] = zbInfo.BiaoDuanBM;
                cdr["GCMC"] = this.m_currentProject.GCMC;
                cdr["JSDW"] = zbInfo.JianSheDW;
                cdr["ZBDL"] = zbInfo.ZhaoBiaoDL;
                cdr["AreaName"] = zbInfo.AreaName;
                cdr["XMType"] = zbInfo.ProjectType;
                cdr["BiaoDuanType"] = zbInfo.BiaoDuanType;
                cdr["UseZBTempCode"] = zbInfo.UseZBTempCode;
                cdr["UseZBTempName"] = zbInfo.UseZBTempName;
                cdr["DBVersion"] = TorveRex.Bizlogic.@global.BasicDB.Instance.BanBenHao;
                cdr["TBDW"] = this.context.TBDW;
                // IsZGYS becomes "1" when the template name contains either of the two
                // qualification-review markers, and "0" otherwise. OpenProject later sets
                // context.IsNoZGYS from this flag.
                if (zbInfo.UseZBTempName.Contains("资格预审") || zbInfo.UseZBTempName.Contains("资格审查"))
                {
                    cdr["IsZGYS"] = "1";
                }
                else
                {
                    cdr["IsZGYS"] = "0";
                }
                cdr["BanBenHao"] = zbInfo.Version;
                cdr["UseZBFileGuid"] = zbInfo.ZBGuid;
                cdr["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                // An empty TechAB leaves the column untouched. Any other value is reduced to "1"
                // only when it is exactly "1", so "2" or null are both stored as "0".
                if (zbInfo.TechAB != "")
                {
                    cdr["TechAB"] = zbInfo.TechAB == "1" ? "1" : "0";
                }
                if (!string.IsNullOrEmpty(zbInfo.IsAllowZGYS))
                {
                    cdr["IsZGHS"] = zbInfo.IsAllowZGYS;
                }
                cdr["TechPFLX"] = zbInfo.TechPFLX;
                cdr["ZBMoBanFileName"] = zbInfo.ZBMoBanFileName;
                cdr["ZBQDFileName"] = zbInfo.ZBQDFileName;
                cdr["ZBQDPDFFileName"] = zbInfo.ZBQDPDFFileName;
                cdr["ZBDYFileName"] = zbInfo.ZBDYFileName;
                // A fresh GUID is used unless the context is in the create-project-file mode, in
                // which case the GUID already held by the context is stored instead.
                string uuid = Guid.NewGuid().ToString();
                if (context.OpenModel == TBContext.OCType.创建工程文件)
                {
                    uuid = context.CreateGuid;
                }
                cdr["CreateGuid"] = uuid;
                cdr["PlatFormCode"] = zbInfo.PlatFormCode;
                cdr["ZBFileCAType"] = zbInfo.ZBFileCAType;
                cdr.Insert();
                context.FireDoProcess("新建工程", 30, "");
                //插入招标件
                DataView dv = zbInfo.GetZBFileTender();
                // Each tender file row is passed to InsertFiles with its path under TmpPath/ZB,
                // its own FileType and FileLX, catalog "-1", the tender GUID and amendment number
                // 0. This marks them as tender-side files of the original issue.
                foreach (DataRowView drv in dv)
                {
                    string tmpPath = zbInfo.TmpPath;
                    this.InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), tmpPath + "/ZB/" + drv["FileName"], drv["FileType"].ToString(), drv["FileLX"].ToString(), "-1", DB, conn, zbInfo.ZBGuid, 0, drv["SignatureType"].ToString());
                }
                // The scoring XML and, when present, EcoMain.xml are added with fixed FileTypes
                // 199 and 99. The EcoMain bytes are also kept in memory and written to
                // TemplatePath after zbInfo.Close().
                InsertFiles("PBZB.xml", "PBZB.xml", zbInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", DB, conn, zbInfo.ZBGuid, 0, "");
                if (File.Exists(zbInfo.TmpPath + "/ZB/EcoMain.xml"))
                {
                    InsertFiles("工程量清单.xml", "工程量清单.xml", zbInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", DB, conn, zbInfo.ZBGuid, 0, "");
                    EcoMainBytes = File.ReadAllBytes(zbInfo.TmpPath + "/ZB/EcoMain.xml");
                }
                // For these two template codes the bill of quantities arrives as an archive whose
                // name is stored in TBFiles under FileType 911. It is unzipped into the ZB folder,
                // after deleting any previously extracted zip of that fixed name.
                if (zbInfo.UseZBTempCode == "HLJSLZHSHY" || zbInfo.UseZBTempCode == "HLJFJSLGLZHSHY")
                {
                    string filepath = zbInfo.TmpPath + "\\ZB\\招标工程量清单.zip";
                    if (File.Exists(filepath))
                    {
                        File.Delete(filepath);
                    }
                    string filename = "";
                    filename = context.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911");
                    new TorveRex.Bizlogic.Common.ZipFile().UnZipFile(zbInfo.TmpPath + "\\ZB\\" + filename, zbInfo.TmpPath + "\\ZB\\", "");
                    XmlDocument xml_toub = new XmlDocument();
                    string MuLuPath = zbInfo.TmpPath + "\\ZB\\";
                   
                    byte[] tmpBin = null;
                    tmpBin = File.ReadAllBytes(MuLuPath + "工程量清单汇总表.xml");
                    InsertFiles("工程量清单汇总表.xml", "工程量清单汇总表.xml", tmpBin, "1000", "0", "-1", DB, conn, zbInfo.ZBGuid, 0, "");
                    xml_toub.Load(MuLuPath + "工程量清单汇总表.xml");
                    // Each HuiZongBiaoMx entry names one sheet file. Its FileType is 1000 plus its
                    // Xh attribute, so Xh "3" becomes "1003", while the summary itself is stored
                    // as "1000". A non-numeric Xh makes int.Parse throw. Entries whose qdname
                    // resolves outside the ZB folder are skipped.
                    foreach (XmlNode xn in xml_toub.SelectNodes("/HuiZongBiao/HuiZongBiaoMx"))
                    {
                        if (!IsInsideFolder(MuLuPath, MuLuPath + xn.Attributes["qdname"].Value))
                        {
                            continue;
                        }
                        tmpBin = File.ReadAllBytes(MuLuPath + xn.Attributes["qdname"].Value);
                        InsertFiles(xn.Attributes["qdname"].Value, xn.Attributes["qdname"].Value, tmpBin, (1000 + int.Parse(xn.Attributes["Xh"].Value)).ToString(), "0", "-1", DB, conn, zbInfo.ZBGuid, 0, "");
                    }

                }
                
                context.FireDoProcess("新建工程", 35, "");
                DataView tbDv = zbInfo.GetTBFileTender();
                DataView tbDvOther = zbInfo.GetTBFileTenderOther();
                // Bidder-side file slots are inserted with FileType "0". A DisplayType 10 slot is
                // dropped when the package has no "other" files. DisplayType 3 slots get no
                // binary.
                foreach (DataRowView drv in tbDv)
                {
                    if (drv["DisplayType"].ToString() == "10" && tbDvOther.Count == 0)
                    {
                        continue;
                    }
                    byte[] tmBin = null;
                    if (drv["DisplayType"].ToString() != "3")
                    {
                        tmBin = drv["BinFile"] as byte[];
                    }
                    this.InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), tmBin, "0", drv["FileLX"].ToString(), drv["FileCatalog"].ToString(), DB, conn, "", 0, "");
                }
                // Each "other" file is inserted as its own bidder-side row with FileLX forced to
                // "0" and its own FileCatalog.
                foreach (DataRowView drv in tbDvOther)
                {
                    
                        byte[] tmBin = null;

                        tmBin = drv["BinFile"] as byte[];
                        this.InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), tmBin, "0", "0", drv["FileCatalog"].ToString(), DB, conn, "", 0, "");
                    
                }
                context.FireDoProcess("新建工程", 40, "");
                foreach (DataRowView drv in zbInfo.GetTBFileTender())
                {
                    if (drv["DisplayType"].ToString() == "10" && tbDvOther.Count == 0)
                    {
                        continue;
                    }
                    cdr = GetCommonDataRow("TBFileForm", DB, conn);
                    cdr["FileName"] = drv["RealName"];
                    cdr["FileLX"] = drv["FileLx"];
                    cdr["FileCatalog"] = drv["FileCatalog"];
                    cdr["DisplayType"] = drv["DisplayType"];
                    cdr["IsNeedQianZhang"] = drv["IsNeedQianZhang"];     //新增是否需要签章
                    cdr.Insert();
                }
                // Stamps the tender GUID onto every original-issue row that is not a bidder file
                // (FileType 0), including the fixed-type rows inserted above.
                this.ExecuteNonQuery("update TBFiles set FileGuid='" + zbInfo.ZBGuid + "' where ZBDYTimes=0 and FileType<>0");
                context.FireDoProcess("新建工程", 50, "");
                //导入招标人公钥
                cdr = GetCommonDataRow("ZBRPubKey", DB, conn);

                // With encryption level 2 or higher, a missing encryption key aborts creation
                // before the key row is inserted. The database is left unzipped and the target
                // project file is not written. Below level 2 the key is still decoded, and
                // Convert.FromBase64String throws on null input.
                if (BasicDB.Instance.JiaMi >= 2 && string.IsNullOrEmpty(zbInfo.ZBREncryptPublicKey))
                {
                    throw new Exception("您使用的招标文件加密证书有误，请联系代理！");
                }
                cdr["ZBREncryptPubKey"] = Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);
                cdr["ZBRPubKey"] = Convert.FromBase64String(zbInfo.ZBRPublicKey);
                cdr["ZBRQianMingBase64"] = Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
                cdr.Insert();

                context.FireDoProcess("新建工程", 60, "");
                XmlNode tempNode = zbInfo.GetZBFileCAD();
                //导入CAD信息
                this.ExecuteNonQuery("delete from CADFile");
                foreach (XmlNode xn in tempNode.ChildNodes)
                {
                    cdr = GetCommonDataRow("CADFile", "RealName", DB, conn);
                    cdr["RealName"] = xn.Attributes["MuLuName"].Value;
                    cdr["NodeDepth"] = "1";
                    cdr["IsDaoRu"] = "0";
                    cdr["MotherXh"] = xn.Attributes["Xh"].Value;
                    cdr["Realxh"] = xn.Attributes["Xh"].Value;
                    cdr["ZBDYTimes"] = 0;
                    cdr.Insert();

                    foreach (XmlNode dn in xn.ChildNodes)
                    {
                        cdr = GetCommonDataRow("CADFile", "RealName", DB, conn);
                        cdr["RealName"] = dn.Attributes["CADTenderName"].Value;
                        cdr["FileName"] = dn.Attributes["CADFileName"].Value;
                        cdr["NodeDepth"] = "2";
                        cdr["IsDaoRu"] = "1";
                        cdr["MotherXh"] = xn.Attributes["Xh"].Value;
                        cdr["Realxh"] = xn.Attributes["Xh"].Value + "." + dn.Attributes["NO"].Value;
                        cdr["ZBDYTimes"] = 0;
                        cdr["IsUrl"] = dn.Attributes["CADFileLx"].Value == "9" ? "1" : "0";
                        if (cdr["IsUrl"] == "0")
                        {
                            byte[] temp = null;
                            // The file is read only when its name stays inside the ZB folder and
                            // it exists. Otherwise BinFile is set to null.
                            if (IsInsideFolder(zbInfo.TmpPath + "/ZB/", zbInfo.TmpPath + "/ZB/" + dn.Attributes["CADTenderName"].Value)
                                && File.Exists(zbInfo.TmpPath + "/ZB/" + dn.Attributes["CADTenderName"].Value))
                            {
                                temp = File.ReadAllBytes(zbInfo.TmpPath + "/ZB/" + dn.Attributes["CADTenderName"].Value);
                            }
                            cdr["BinFile"] = temp;
                        }
                        cdr.Insert();
                    }
                }
                context.FireDoProcess("新建工程", 70, "");
                //导入网上资料
                tempNode = zbInfo.GetNetFile();
                // Online material is stored as a two-level list. Top nodes carry NetType and an
                // empty BeiZhu. Their children carry the Remark attribute instead.
                foreach (XmlNode node in tempNode.ChildNodes)
                {
                    cdr = cdr = GetCommonDataRow("NetZiLiao", "CLMC", DB, conn);
                    cdr["CLMC"] = node.Attributes["ZLMC"].Value;
                    cdr["CLBM"] = node.Attributes["ZLLX"].Value;
                    cdr["Depth"] = "1";
                    cdr["NetType"] = node.Attributes["NetType"].Value;
                    cdr["BeiZhu"] = "";
                    cdr.Insert();
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        cdr = GetCommonDataRow("NetZiLiao", "CLMC", DB, conn);
                        cdr["CLMC"] = child.Attributes["ZLMC"].Value;
                        cdr["CLBM"] = child.Attributes["ZLLX"].Value;
                        cdr["Depth"] = "2";
                        cdr["BeiZhu"] = child.Attributes["Remark"].Value;
                        cdr.Insert();
                    }
                }
                context.FireDoProcess("新建工程", 80, "");
                //导入技术标配置项
                DataView techSetViews = zbInfo.GetTBFileTender();
                techSetViews.RowFilter = "DisplayType ='1' or DisplayType ='17' or DisplayType ='37'";
                string bookName = "施工组织设计";
                if (techSetViews.Count > 0)
                {
                    bookName = techSetViews[0]["RealName"].ToString();
                }
                //插入正常施组
                cdr = GetCommonDataRow("TechTreeList", "BookMark", DB, conn);
                cdr["NodeName"] = bookName;
                cdr["NodeType"] = "0";
                cdr["NodeDepth"] = "0";
                cdr["BookMark"] = System.Guid.NewGuid().ToString();
                cdr["FileType"] = "1";
                cdr["NodePage"] = "0";
                cdr["IsZBHave"] = "1";
                cdr.Insert();
                //插入编制说明
                cdr = GetCommonDataRow("TechTreeList", "BookMark", DB, conn);
                cdr["NodeName"] = "编制说明";
                cdr["NodeType"] = "1";
                cdr["NodeDepth"] = "1";
                cdr["BookMark"] = System.Guid.NewGuid().ToString();
                cdr["FileType"] = "1";
                cdr["NodePage"] = "0";
                cdr["IsZBHave"] = "1";
                cdr.Insert();

                cdr = GetCommonDataRow("TechTreeList", "BookMark", DB, conn);
                cdr["NodeName"] = "正文内容";
                cdr["NodeType"] = "2";
                cdr["NodeDepth"] = "1";
                cdr["BookMark"] = System.Guid.NewGuid().ToString();
                cdr["FileType"] = "1";
                cdr["NodePage"] = "0";
                cdr["IsZBHave"] = "1";
                cdr.Insert();
                //插入图文件
                DataView dv1 = zbInfo.GetTechPS();
                // Limits picture rows to those whose MapUrl contains the technical volume's
                // catalog and that are not BIM rows (PFDMapDesp '1'). If no catalog is found, dv1
                // stays unfiltered and every row becomes a depth-2 technical node.
                string bookName1 = this.ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
                if (!string.IsNullOrEmpty(bookName1))
                {
                    dv1.RowFilter = "MapUrl like '%" + bookName1 + "%' and PFDMapDesp<>'1'";
                }
                foreach (DataRowView drv in dv1)
                {
                    //插入图文件树形节点
                    cdr = GetCommonDataRow("TechTreeList", "BookMark", DB, conn);
                    cdr["NodeName"] = drv["PSYS"];
                    cdr["NodeType"] = "2";
                    cdr["NodeDepth"] = "2";
                    cdr["BookMark"] = System.Guid.NewGuid().ToString();
                    cdr["FileType"] = "1";
                    cdr["NodePage"] = "0";
                    cdr["IsZBHave"] = "1";
                    cdr.Insert();
                }

                cdr = GetCommonDataRow("TechTreeList", "BookMark", DB, conn);
                cdr["NodeName"] = "其他内容";
                cdr["NodeType"] = "3";
                cdr["NodeDepth"] = "1";
                cdr["BookMark"] = System.Guid.NewGuid().ToString();
                cdr["FileType"] = "1";
                cdr["NodePage"] = "0";
                cdr["IsZBHave"] = "1";
                cdr.Insert();

                cdr = GetCommonDataRow("TechTreeList", "BookMark", DB, conn);
                cdr["NodeName"] = "附件部分";
                cdr["NodeType"] = "4";
                cdr["NodeDepth"] = "1";
                cdr["BookMark"] = System.Guid.NewGuid().ToString();
                cdr["FileType"] = "2";
                cdr["NodePage"] = "0";
                cdr["IsZBHave"] = "1";
                cdr.Insert();

                // A DisplayType 30 slot adds a separate BIM tree root named after that slot.
                techSetViews.RowFilter = "DisplayType ='30'";
                if (techSetViews.Count > 0)
                {
                    string techName = techSetViews[0]["RealName"].ToString();
                    //插入正常施组
                    cdr = GetCommonDataRow("BIMTreeList", "BookMark", DB, conn);
                    cdr["NodeName"] = techName;
                    cdr["NodeType"] = "0";
                    cdr["NodeDepth"] = "0";
                    cdr["BookMark"] = System.Guid.NewGuid().ToString();
                    cdr["FileType"] = "1";
                    cdr["NodePage"] = "0";
                    cdr["IsZBHave"] = "1";
                    cdr.Insert();
                }
                // dv2 is the same DataView object as dv1. This RowFilter replaces the MapUrl
                // filter rather than adding to it, so every BIM picture row is selected. These
                // rows are added at depth 1.
                DataView dv2 = dv1;
                dv2.RowFilter = "PFDMapDesp='1'";
                foreach (DataRowView drv in dv2)
                {
                    //插入图文件树形节点
                    cdr = GetCommonDataRow("BIMTreeList", "BookMark", DB, conn);
                    cdr["NodeName"] = drv["PSYS"];
                    cdr["NodeType"] = "2";
                    cdr["NodeDepth"] = "1";
                    cdr["BookMark"] = System.Guid.NewGuid().ToString();
                    cdr["FileType"] = "1";
                    cdr["NodePage"] = "0";
                    cdr["IsZBHave"] = "1";
                    cdr.Insert();
                }
                context.FireDoProcess("新建工程", 85, "");

                //导入一览表条件
                tempNode = zbInfo.GetKBInfo();
                // The summary-table conditions are replaced only when the package supplies them.
                // Otherwise the template's rows are kept.
                if (tempNode != null)
                {
                    this.ExecuteNonQuery("delete from TBYiLanBiao");
                    foreach (XmlNode xn in tempNode.ChildNodes)
                    {
                        cdr = this.GetCommonDataRow("TBYiLanBiao", DB, conn);
                        cdr["MC"] = xn.Attributes["MC"].Value;
                        cdr["DW"] = xn.Attributes["DW"].Value;
                        cdr["Type"] = xn.Attributes["Type"].Value;
                        cdr["AttributeBeiZhu"] = xn.Attributes["AttributeBeiZhu"].Value;
                        cdr.Insert();
                    }
                }
                //导入扩展信息
                foreach (DataRowView drv in zbInfo.GetZBExInfo())
                {
                    this.SaveProjectExInfor(drv["KeyName"].ToString(), drv["Value"].ToString());
                }

                //备份原始工程量清单
                context.FileOpi.Copy(context.TemplatePath + "\\Project.db3", context.TemplatePath + "\\ZTBProjectDB.db3", false);
                context.ZipFile.MakeZipFile(context.TemplatePath + "\\", new string[] { context.TemplatePath + "\\ZTBProjectDB.db3" }, context.TemplatePath + "\\tmp.zip", 6, "AlvorioTB", "", true, false);
                
                context.FireDoProcess("新建工程", 90, "");
                //移动工程文件
                FileOpi.Delete(ProjectName);
                context.FileOpi.Copy(context.TemplatePath + "\\tmp.zip", ProjectName, false);
                FileOpi.Delete(context.TemplatePath + "\\tmp.zip");
                FileOpi.Delete(context.TemplatePath + "\\ZTBProjectDB.db3");

                CommonDataRow2<ProjectInfor> cdr2 = new ProjectDB2<ProjectInfor>(this.ProjectFile).GetCommonDataRow("ProjectInfor", new DataField("ID", typeof(string), 1));
                cdr2.Init();
                this.m_currentProject = cdr2.POCO_Entity;
                context.BasicDB.RecordOpenProjectInfo(m_currentProject.GCBH, ProjectName);

                zbInfo.Close();

                // The in-memory EcoMain bytes are written to TemplatePath only if the package had
                // a non-empty EcoMain.xml.
                if (EcoMainBytes != null && EcoMainBytes.Length > 0)
                {
                    File.WriteAllBytes(this.context.TemplatePath + "\\招标工程量清单.xml", EcoMainBytes);
                }

                context.CanExpQD = true;
                context.FireDoProcess("打开工程文件中，请稍候", 100, "");
            }
            catch (Exception exce)
            {
                throw exce;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Applies amendment package dyNum to the open working database through the overloads that
        /// take no explicit connection. Rows are tagged with dyNum so earlier issues stay separate.
        /// Bidder files flagged in tbFileChgInfo are removed and reinserted, the form list, keys,
        /// CAD, online material and picture trees are refreshed, and summary-table values are
        /// carried over by MC.
        /// </summary>
        public override void ImportDYFile(ZBFileInfo dyFileInfo, int dyNum, DataTable tbFileChgInfo)
        {

            this.ExecuteNonQuery("delete from ZBRPubKey");
            CommonDataRow cdr = this.GetCommonDataRow("ProjectInfor");
            // Loads the existing ProjectInfor row with ID 1 and updates it in place. Unlike
            // creation, CreateGuid, DBVersion and the UseZBTemp fields are not touched, and TechAB
            // is stored as received.
            cdr.R_KeyField.FieldValue = 1;
            cdr.Init();
            cdr["XiangMuMC"] = dyFileInfo.XiangMuMC;
            cdr["XiangMuBM"] = dyFileInfo.XiangMuBM;
            cdr["GCBH"] = dyFileInfo.BiaoDuanBM;
            cdr["GCMC"] = dyFileInfo.BiaoDuanMC;
            cdr["JSDW"] = dyFileInfo.JianSheDW;
            cdr["ZBDL"] = dyFileInfo.ZhaoBiaoDL;
            cdr["XMType"] = dyFileInfo.ProjectType;
            cdr["BiaoDuanType"] = dyFileInfo.BiaoDuanType;
            cdr["AreaName"] = dyFileInfo.AreaName;
            if (dyFileInfo.UseZBTempName.Contains("资格预审") || dyFileInfo.UseZBTempName.Contains("资格审查"))
            {
                cdr["IsZGYS"] = "1";
            }
            else
            {
                cdr["IsZGYS"] = "0";
            }
            cdr["BanBenHao"] = dyFileInfo.Version;
            cdr["UseZBFileGuid"] = dyFileInfo.ZBGuid;
            cdr["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            if (dyFileInfo.TechAB != "")
            {
                cdr["TechAB"] = dyFileInfo.TechAB;
            }
            if (!string.IsNullOrEmpty(dyFileInfo.IsAllowZGYS))
            {
                cdr["IsZGHS"] = dyFileInfo.IsAllowZGYS;
            }
            cdr["TechPFLX"] = dyFileInfo.TechPFLX;
            cdr["ZBMoBanFileName"] = dyFileInfo.ZBMoBanFileName;
            cdr["ZBQDFileName"] = dyFileInfo.ZBQDFileName;
            cdr["ZBQDPDFFileName"] = dyFileInfo.ZBQDPDFFileName;
            cdr["ZBDYFileName"] = dyFileInfo.ZBDYFileName;
            cdr["PlatFormCode"] = dyFileInfo.PlatFormCode;
            cdr["ZBFileCAType"] = dyFileInfo.ZBFileCAType;
            cdr.Update();

            //导入招标文件
            DataView DV = dyFileInfo.GetZBFileTender();
            foreach (DataRowView drv in DV)
            {
                this.InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), dyFileInfo.TmpPath + "/ZB/" + drv["FileName"], drv["FileType"].ToString(), drv["FileLX"].ToString(), "-1", dyFileInfo.ZBGuid, dyNum, drv["SignatureType"].ToString());
            }
            this.InsertFiles("PBZB.xml", "PBZB.xml", dyFileInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
            this.InsertFiles("工程量清单.xml", "工程量清单.xml", dyFileInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
            if (dyFileInfo.UseZBTempCode == "HLJSLZHSHY" || dyFileInfo.UseZBTempCode == "HLJFJSLGLZHSHY")
            {
                string filepath = dyFileInfo.TmpPath + "\\ZB\\招标工程量清单.zip";
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
                string filename = "";
                // Picks the FileType 911 archive belonging to this amendment number, because
                // earlier issues may each have stored one.
                filename = context.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911 and ZBDYTimes ="+dyNum);
                new TorveRex.Bizlogic.Common.ZipFile().UnZipFile(dyFileInfo.TmpPath + "\\ZB\\" + filename, dyFileInfo.TmpPath + "\\ZB\\", "");
                XmlDocument xml_toub = new XmlDocument();
                string MuLuPath = dyFileInfo.TmpPath + "\\ZB\\";

                byte[] tmpBin = null;
                tmpBin = File.ReadAllBytes(MuLuPath + "工程量清单汇总表.xml");
                InsertFiles("工程量清单汇总表.xml", "工程量清单汇总表.xml", tmpBin, "1000", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
                xml_toub.Load(MuLuPath + "工程量清单汇总表.xml");
                // Same 1000 + Xh numbering as in CreateProject. Here qdname is used without the
                // folder check.
                foreach (XmlNode xn in xml_toub.SelectNodes("/HuiZongBiao/HuiZongBiaoMx"))
                {
                    tmpBin = File.ReadAllBytes(MuLuPath + xn.Attributes["qdname"].Value);
                    InsertFiles(xn.Attributes["qdname"].Value, xn.Attributes["qdname"].Value, tmpBin, (1000 + int.Parse(xn.Attributes["Xh"].Value)).ToString(), "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
                }

            }
            //更新投标所需资料
            this.context.FireDoProcess("更新基本信息", 20, "");
            // For each bidder slot flagged NeedChange, its stored files are deleted. Derived data
            // is then reset by DisplayType: 1 clears the technical PDFs, page data, non-tender
            // tree nodes and the second tree; 3 or 12 deletes file types 330, 105, 108 and 2000 to
            // 3000; 4 blanks the bidder price columns; 11 empties that slot's library folder.
            DataView tbDVChg = new DataView(tbFileChgInfo);
            tbDVChg.RowFilter = "NeedChange=true";
            foreach (DataRowView drv in tbDVChg)
            {
                this.DeleteFiles(drv["RealName"].ToString(), drv["FileCatalog"].ToString(), "0");

                if (drv["DisplayType"].ToString() == "1")
                {
                    this.ExecuteNonQuery("delete from TechPDFFile");
                    this.ExecuteNonQuery("update TechTreeList set FileName=null, NodePage=0");
                    this.ExecuteNonQuery("delete from TechTreeList where isZBHave<>1");
                    this.ExecuteNonQuery("delete from TechTreeList1");
                    DirectoryOpi.TruncateDirPath(this.context.TemplateSavaPath + "\\Tech", false);
                }
                else if (drv["DisplayType"].ToString() == "3" || drv["DisplayType"].ToString() == "12")
                {
                    this.DeleteFilesByFileType("FileType=330");
                    this.DeleteFilesByFileType("FileType=105");
                    this.DeleteFilesByFileType("FileType=108");
                    this.DeleteFilesByFileType("FileType between 2000 and 3000");
                }
                else if (drv["DisplayType"].ToString() == "4")
                {
                    this.ExecuteNonQuery("update EconHWQingDanCS set DanJia = '',TBTotal='',ZZShName ='',PinPai ='',ChanDi ='',TBCanShu=''");
                }
                else if (drv["DisplayType"].ToString() == "11")
                {
                    DirectoryOpi.TruncateDirPath(this.context.TemplateSavaPath + drv["RealName"].ToString() + "库", false);
                }
            }
            DataView DVDY = dyFileInfo.GetTBFileTender();
            // Reinserts each changed slot that is not marked 删除. The slot is matched in the
            // amendment by RealName and DisplayType. When it is found, the file's binary is used,
            // except DisplayType 3, which gets an empty array. When it is not found, a zero-length
            // placeholder is inserted with FileLX "0" and the catalog taken from the change row.
            tbDVChg.RowFilter = "NeedChange=true and ChangeDesc<>'删除'";

            for (int i = 0; i < tbDVChg.Count; i++)
            {
                DVDY.RowFilter = "RealName='" + tbDVChg[i]["RealName"] + "' and DisplayType='" + tbDVChg[i]["DisplayType"] + "'";
                byte[] bin = null;
                string lx = "0";
                string catalog = "";
                string filename = "";
                string realname = "";
                if (DVDY.Count > 0)
                {
                    if (DVDY[0]["DisplayType"].ToString() == "3")
                    {
                        bin = new byte[0];
                    }
                    else
                    {
                        bin = DVDY[0]["BinFile"] as byte[];
                    }
                    lx = DVDY[0]["FileLX"].ToString();
                    catalog = DVDY[0]["FileCatalog"].ToString();
                    filename = DVDY[0]["FileName"].ToString();
                    realname = DVDY[0]["RealName"].ToString();
                }
                else
                {
                    bin = Encoding.Default.GetBytes("");
                    catalog = tbDVChg[i]["FileCatalog"].ToString();
                    filename = tbDVChg[i]["RealName"].ToString();
                    realname = tbDVChg[i]["RealName"].ToString();
                }

                this.InsertFiles(filename, realname, bin, "0", lx, catalog, "", 0, "");
            }

            this.context.FireDoProcess("更新投标材料", 40, "");
            DataView tbFileDV = dyFileInfo.GetTBFileTender();
            DataView tbDvOther = dyFileInfo.GetTBFileTenderOther();
            // The form list is rebuilt from the amendment. Every DisplayType 10 slot also
            // reinserts each "other" file, with its RealName passed through ReplaceFileName, under
            // that slot's catalog. Unlike creation, the type 10 slot is kept even when there are
            // no other files.
            this.ExecuteNonQuery("delete from TBFileForm");
            foreach (DataRowView drv in tbFileDV)
            {
                if (drv["DisplayType"].ToString() == "10")
                {
                    foreach (DataRowView drv2 in tbDvOther)
                    {

                        byte[] tmBin = null;

                        tmBin = drv2["BinFile"] as byte[];
                        this.InsertFiles(drv2["FileName"].ToString(), ComFunction.ReplaceFileName(drv2["RealName"].ToString()), tmBin, "0", "0", drv["FileCatalog"].ToString(), "", 0, "");

                    }
                }
                cdr = GetCommonDataRow("TBFileForm");
                cdr["FileName"] = drv["RealName"];
                cdr["FileLX"] = drv["FileLx"];
                cdr["FileCatalog"] = drv["FileCatalog"];
                cdr["DisplayType"] = drv["DisplayType"];
                cdr["IsNeedQianZhang"] = drv["IsNeedQianZhang"];     //新增是否需要签章
                cdr.Insert();
            }
            string tempSql = "select RealName from TBFiles where FileCatalog not in (select FileCatalog from TBFileForm) and FileType=0";
            this.ExecuteDataView(tempSql);
            //更新投标所需材料
            tempSql = "update TBFiles set FileGuid='" + dyFileInfo.ZBGuid + "' where ZBDYTimes=" + dyNum + " and FileCatalog='-1'";
            this.ExecuteNonQuery(tempSql);
            context.FireDoProcess("更新投标所需材料", 50, "");
            //更新电子签名公钥
            cdr = GetCommonDataRow("ZBRPubKey");
            cdr["ZBREncryptPubKey"] = Convert.FromBase64String(dyFileInfo.ZBREncryptPublicKey);
            cdr["ZBRPubKey"] = Convert.FromBase64String(dyFileInfo.ZBRPublicKey);
            cdr["ZBRQianMingBase64"] = Convert.FromBase64String(dyFileInfo.ZBRQianMingBase64);
            cdr.Insert();
            context.FireDoProcess("更新招标人公钥", 60, "");
            XmlNode tempNode = dyFileInfo.GetZBFileCAD();
            //导入CAD信息
            context.ProjectFileInfo.ExecuteNonQuery("delete from CADFile where ZBDYTimes=" + dyNum);
            foreach (XmlNode xn in tempNode.ChildNodes)
            {
                cdr = GetCommonDataRow("CADFile", "RealName");
                cdr["RealName"] = xn.Attributes["MuLuName"].Value;
                cdr["NodeDepth"] = "1";
                cdr["IsDaoRu"] = "0";
                cdr["MotherXh"] = xn.Attributes["Xh"].Value;
                cdr["Realxh"] = xn.Attributes["Xh"].Value;
                cdr["ZBDYTimes"] = dyNum;
                cdr.Insert();

                foreach (XmlNode dn in xn.ChildNodes)
                {
                    cdr = GetCommonDataRow("CADFile", "RealName");
                    cdr["RealName"] = dn.Attributes["CADTenderName"].Value;
                    cdr["FileName"] = dn.Attributes["CADFileName"].Value;
                    cdr["NodeDepth"] = "2";
                    cdr["IsDaoRu"] = "1";
                    cdr["MotherXh"] = xn.Attributes["Xh"].Value;
                    cdr["Realxh"] = xn.Attributes["Xh"].Value + "." + dn.Attributes["NO"].Value;
                    cdr["IsUrl"] = dn.Attributes["CADFileLx"].Value == "9" ? "1" : "0";
                    if (cdr["IsUrl"] == "0")
                    {
                        byte[] temp = null;
                        if (File.Exists(dyFileInfo.TmpPath + "/ZB/" + dn.Attributes["CADTenderName"].Value))
                        {
                            temp = File.ReadAllBytes(dyFileInfo.TmpPath + "/ZB/" + dn.Attributes["CADTenderName"].Value);
                        }
                        cdr["BinFile"] = temp;
                    }
                    cdr["ZBDYTimes"] = dyNum;
                    cdr.Insert();
                }
            }
            context.FireDoProcess("更新CAD", 70, "");
            //导入网上资料
            tempNode = dyFileInfo.GetNetFile();
            // Online material is replaced wholesale, not per amendment.
            this.ExecuteNonQuery("delete from NetZiLiao");
            foreach (XmlNode node in tempNode.ChildNodes)
            {
                cdr = GetCommonDataRow("NetZiLiao", "CLMC");
                cdr["CLMC"] = node.Attributes["ZLMC"].Value;
                cdr["CLBM"] = node.Attributes["ZLLX"].Value;
                cdr["Depth"] = "1";
                cdr["NetType"] = node.Attributes["NetType"].Value;
                cdr["BeiZhu"] = "";
                cdr.Insert();
                foreach (XmlNode child in node.ChildNodes)
                {
                    cdr = GetCommonDataRow("NetZiLiao", "CLMC");
                    cdr["CLMC"] = child.Attributes["ZLMC"].Value;
                    cdr["CLBM"] = child.Attributes["ZLLX"].Value;
                    cdr["Depth"] = "2";
                    cdr["BeiZhu"] = child.Attributes["Remark"].Value;
                    cdr.Insert();
                }
            }
            context.FireDoProcess("更新网上会员资料", 80, "");
            // Technical picture nodes (type 2, depth 2) are rebuilt only when a technical slot
            // with DisplayType 1, 17 or 37 was changed or added. The filtering is the same as in
            // CreateProject.
            if (tbFileChgInfo.Select("DisplayType in (1,17,37) and ChangeDesc in('修改','新增')").Length > 0)
            {
                //插入图文件
                this.ExecuteNonQuery("delete from TechTreeList where NodeType=2 and NodeDepth=2");
                DataView dv1 = dyFileInfo.GetTechPS();
                string bookName1 = this.ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
                if (!string.IsNullOrEmpty(bookName1))
                {
                    dv1.RowFilter = "MapUrl like '%" + bookName1 + "%' and PFDMapDesp<>'1'";
                }
                foreach (DataRowView drv in dv1)
                {
                    //插入图文件树形节点
                    cdr = GetCommonDataRow("TechTreeList");
                    cdr["NodeName"] = drv["Psys"];
                    cdr["NodeType"] = "2";
                    cdr["NodeDepth"] = "2";
                    cdr["BookMark"] = System.Guid.NewGuid().ToString();
                    cdr["FileType"] = "1";
                    cdr["NodePage"] = "0";
                    cdr["IsZBHave"] = "1";
                    cdr.Insert();
                }
            }
            // The delete covers both depth-2 nodes and depth-1 tender nodes, because CreateProject
            // adds BIM pictures at depth 1 while this method adds them at depth 2.
            if (tbFileChgInfo.Select("DisplayType in (30) and ChangeDesc in('修改','新增')").Length > 0)
            {
                //插入图文件
                this.ExecuteNonQuery("delete from BIMTreeList where NodeType=2 and (NodeDepth=2 or (NodeDepth=1 and IsZBHave=1))");
                DataView dv1 = dyFileInfo.GetTechPS();
                dv1.RowFilter = "PFDMapDesp='1'";
                string bookName1 = this.ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (30)");
                foreach (DataRowView drv in dv1)
                {
                    //插入图文件树形节点
                    cdr = GetCommonDataRow("BIMTreeList");
                    cdr["NodeName"] = drv["Psys"];
                    cdr["NodeType"] = "2";
                    cdr["NodeDepth"] = "2";
                    cdr["BookMark"] = System.Guid.NewGuid().ToString();
                    cdr["FileType"] = "1";
                    cdr["NodePage"] = "0";
                    cdr["IsZBHave"] = "1";
                    cdr.Insert();
                }
            }

            //更新一览表条件
            XmlNode oNode = dyFileInfo.GetKBInfo();
            // Takes the bidder's entered values before clearing the table. After each new
            // condition row is inserted, a previous row with the same MC gives its Value back. For
            // example, an old row with Value "90" restores "90" to the new row of that MC, while a
            // new MC starts empty.
            DataView caluDV = this.ExecuteDataView("SELECT MC,Value from TBYiLanBiao");
            this.ExecuteNonQuery("delete from TBYiLanBiao");
            if (oNode != null)
            {
                foreach (XmlNode xx in oNode.ChildNodes)
                {
                    cdr = GetCommonDataRow("TBYiLanBiao");
                    cdr["MC"] = xx.Attributes["MC"].Value;
                    cdr["DW"] = xx.Attributes["DW"].Value;
                    cdr["Type"] = xx.Attributes["Type"].Value;
                    cdr["AttributeBeiZhu"] = xx.Attributes["AttributeBeiZhu"].Value;
                    cdr.Insert();
                    caluDV.RowFilter = "MC ='" + cdr["MC"] + "'";
                    if (caluDV.Count > 0)
                    {
                        CommonDataRow cdrCalu = this.GetCommonDataRow("TBYiLanBiao", "MC");
                        cdrCalu.R_KeyField.FieldValue = cdr["MC"];
                        cdrCalu.Init();
                        cdrCalu["Value"] = caluDV[0]["Value"].ToString();
                        cdrCalu.Update();
                    }
                }
            }
            dyFileInfo.Close();
        }

        /// <summary>
        /// Opens a saved project. It unzips the archive, rejects files meant for another region,
        /// template or older tool, moves the database into TemplatePath unless the user restores a
        /// leftover working copy, and then writes stored blobs out to saveData. It returns false
        /// after telling the user when a check fails. The finally block fires ProcessEnd on every
        /// exit.
        /// </summary>
        public override bool OpenProject(string FileName, bool IfNewPrj = false)
        {
            try
            {
                if (!IfNewPrj)
                {
                    context.FireInitProcessBar("打开工程", 0, 100, ProcessEventArgs.SowType.单步显示, false, "");
                }

                this.context.ProjectFilePathName = FileName;
                string TmpPath = context.FileTmpPath;
                // The scratch folder is cleared first, so only files from this archive are scanned
                // below.
                DirectoryOpi.TruncateDirPath(TmpPath, true);
                try
                {
                    context.ZipFile.UnZipFile(FileName, TmpPath, "AlvorioTB");
                }
                catch (Exception exce)
                {
                    throw new Exception("文件已经损坏!", exce);
                }

                string SaveDataPath = "";//存放附件资料
                // Only top-level files are examined. A name containing ".zip" past its first
                // character becomes the attachment archive, and a .db3 or .accdb becomes the
                // database. If several match, the last one listed wins.
                foreach (string filename in Directory.GetFiles(TmpPath))
                {
                    if (filename.ToLower().IndexOf(".zip") > 0)
                    {
                        SaveDataPath = filename;
                    }
                    else if (filename.ToLower().EndsWith(".db3"))
                    {
                        this.ProjectFile = filename;
                    }
                    else if (filename.ToLower().EndsWith(".accdb"))
                    {
                        this.ProjectFile = filename;
                    }
                }
                // Works on a copy whose file name is replaced by a new GUID, for example
                // ...\Project.db3 becomes ...\<guid>.db3. The unzipped original is left as it was.
                if (File.Exists(this.ProjectFile))
                {
                    string tempName = Path.GetFileNameWithoutExtension(this.ProjectFile);
                    string newProjectName = this.ProjectFile;
                    newProjectName = newProjectName.Replace(tempName, Guid.NewGuid().ToString());
                    File.Copy(this.ProjectFile, newProjectName);
                    this.ProjectFile = newProjectName;
                }
                if (string.IsNullOrEmpty(SaveDataPath))
                {
                    SaveDataPath = TmpPath + "\\saveData";
                }
                CommonDataRow2<ProjectInfor> cdr = new ProjectDB2<ProjectInfor>(this.ProjectFile).GetCommonDataRow("ProjectInfor", new DataField("ID", typeof(string), 1));
                cdr.Init();
                this.m_currentProject = cdr.POCO_Entity;
                context.TBDW = m_currentProject.TBDW;
                //判断软件是否支持打开此文件
                DataView softwareDV = BasicDB.GetdvAreaSouse();
                string currentDQCode = context.DQInfo;
                string prjDQCode = BasicDB.GetSoftWareArea(context.Area, softwareDV);
                string prjDQCode1 = BasicDB.GetSoftWareArea(context.BasicDB.AreaAliasName, softwareDV);
                DataView c1 = context.BasicDB.GetSoftWares();
                c1.RowFilter = "SoftWare ='" + currentDQCode + "'";
                // Rejects the file only when the current region code matches neither the area code
                // nor the alias code (compared case-insensitively) and is not listed as a software
                // entry.
                if (currentDQCode.ToUpper() != prjDQCode.ToUpper() && currentDQCode.ToUpper()!=prjDQCode1.ToUpper() && c1.Count <= 0)
                {
                    Golobal.Log.Error("此投标文件制作软件不能打开此文件 - " + "招标文件地区:" + currentDQCode);
                    string softwareName = BasicDB.GetSoftWareName(currentDQCode, softwareDV);
                    if (string.IsNullOrEmpty(softwareName))
                    {
                        MsgBox.ShowInformation("此投标文件制作软件不能打开此文件，请选择对应的投标文件制作软件!");
                    }
                    else
                    {
                        MsgBox.ShowInformation("此投标文件制作软件不能打开此文件，请选择【" + softwareName + "】投标文件制作软件!");
                    }
                    context.FireDoProcess("", 100, "");
                    return false;
                }
                // The template check runs only when the allowed list is non-empty. An empty list
                // accepts any template code.
                DataView fb = BasicDB.Instance.OpenFBList();
                if (fb.Count > 0)
                {
                    fb.RowFilter = "FBCode='" + context.ProjectFileInfo.CurrentProject.UseZBTempCode + "'";
                    if (fb.Count == 0)
                    {
                        Golobal.Log.Info("UseZBTempCode：" + context.ProjectFileInfo.CurrentProject.UseZBTempCode);
                        MsgBox.ShowInformation("目前版本不支持接受该招标文件，请联系客服人员！");
                        context.FireDoProcess("", 100, "");
                        return false;
                    }
                }
                //检查是否是投标工具生成的工程
                if (new Version(m_currentProject.DBVersion) < new Version("9.0.0.00"))
                {
                    //生成工程文件的程序版本号
                    Golobal.Log.Info("版本号" + m_currentProject.DBVersion);
                    MsgBox.ShowInformation("该工程文件非示例科技工具生成，请使用招标文件新建后制作！");
                    context.FireDoProcess("", 100, "");
                    return false;
                }

                TmpPath = this.context.TemplatePath;
                DirectoryOpi.Exists(this.context.TemplateSavaPath, true);
                DirectoryOpi.Exists(this.context.TemplateTmpPath, true);
                string fileName1 = ("Project"+Path.GetExtension(ProjectFile));

                context.FireDoProcess("打开工程", 40, "");
                // A Project file still in TemplatePath means the previous session did not clean
                // up. Answering yes keeps that working copy and its attachments. Otherwise the
                // folder is cleared and the newly unzipped database and attachments replace it.
                if (!File.Exists(TmpPath + "\\" + fileName1) || (File.Exists(TmpPath + "\\" + fileName1) && MsgBox.ShowQuestionYesNo("系统非法关闭，是否打开上次的文件") == false))
                {
                    DirectoryOpi.TruncateDirPath(TmpPath, true);
                    File.Move(this.ProjectFile, TmpPath + "\\" + fileName1);
                    // A zipped attachment set is moved to a fixed archive name, extracted into
                    // saveData and deleted. When no archive was found, SaveDataPath is the
                    // saveData folder inside the unzip folder, and that folder is copied over
                    // instead.
                    if (!string.IsNullOrEmpty(SaveDataPath) && SaveDataPath.ToLower().IndexOf(".zip") > 0)
                    {
                        if (FileOpi.Exists(SaveDataPath))
                        {
                            FileOpi.Delete(TmpPath + "\\saveDate.zip");
                            File.Move(SaveDataPath, TmpPath + "\\saveDate.zip");
                            try
                            {
                                context.ZipFile.UnZipFile(TmpPath + "\\saveDate.zip", TmpPath + "\\saveData", "");
                                Application.DoEvents();
                                File.Delete(TmpPath + "\\saveDate.zip");
                            }
                            catch (Exception)
                            {
                                throw;
                            }

                        }
                    }
                    else
                    {
                        if (Directory.Exists(SaveDataPath))
                        {
                            DirectoryOpi.TruncateDirPath(TmpPath + "\\saveData", false);
                            DirectoryOpi.Copy(SaveDataPath, TmpPath, true);
                        }
                    }
                }

                // The GUID-named copy is no longer needed. From here on ProjectFile names the
                // working database in TemplatePath, which is checked against the stored version
                // before it is opened.
                FileOpi.Delete(ProjectFile);
                context.FireDoProcess("检查工程文件版本", 60, "");
                ProjectFile = context.TemplatePath + "\\" + fileName1;
                this.CheckDBVersion(ProjectFile, m_currentProject.DBVersion);
                DB projectDB = new ProjectDB(ProjectFile).GetProjectDB();
                DirectoryOpi.Exists(TmpPath + "\\tmp", true);
                DirectoryOpi.Exists(TmpPath + "\\saveData\\Tech", true);
                DirectoryOpi.Exists(TmpPath + "\\saveData\\BIM", true);

                context.FireDoProcess("打开工程", 80, "");
                //设置资料目录
                string SaveDataPath1 = TmpPath + "\\saveData";
                // Writes stored file blobs to disk, newest amendment first. Each file goes to
                // saveData\<FileGuid>\<RealName>, or straight under saveData when FileGuid is
                // empty. Rows whose names would resolve outside saveData are skipped.
                DataView dv1 = projectDB.ExecuteDataView("select ID,FileName,RealName,FileGuid,BinFile,PDFFile from TBFiles order by ZBDYTimes desc");
                foreach (DataRowView drv in dv1)
                {
                    string filePath = string.IsNullOrEmpty(drv["FileGuid"].ToString()) ? SaveDataPath1 : SaveDataPath1 + "\\" + drv["FileGuid"].ToString();
                    if (!IsInsideFolder(SaveDataPath1, filePath + "\\")
                        || !IsInsideFolder(SaveDataPath1, filePath + "\\" + drv["RealName"].ToString())
                        || !IsInsideFolder(SaveDataPath1, filePath + "\\" + drv["RealName"].ToString() + ".pdf")
                        || !IsInsideFolder(SaveDataPath1, SaveDataPath1 + "\\" + drv["RealName"].ToString()))
                    {
                        continue;
                    }
                    DirectoryOpi.Exists(filePath, true);
                    byte[] byteArray = drv["BinFile"] as byte[];
                    // After a blob is written its column is set to null. A later open therefore
                    // finds no blob and only moves a file left at the saveData root into its GUID
                    // folder, if the target is not already there.
                    if (byteArray != null && byteArray.Length > 0)
                    {
                        File.WriteAllBytes(filePath + "\\" + drv["RealName"].ToString(), byteArray);
                        this.ExecuteNonQuery("update TBFiles set BinFile=null where ID=" + drv["ID"].ToString());
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(drv["FileGuid"].ToString()))
                        {
                            if (!File.Exists(filePath + "\\" + drv["RealName"].ToString()))
                            {
                                if (File.Exists(SaveDataPath1 + "\\" + drv["RealName"].ToString()))
                                {
                                    FileOpi.Move(SaveDataPath1 + "\\" + drv["RealName"].ToString(), filePath + "\\" + drv["RealName"].ToString());
                                }
                            }
                        }
                    }
                    // Stored PDF renderings are handled the same way, with ".pdf" added to
                    // RealName, and are also nulled after writing.
                    byteArray = drv["PDFFile"] as byte[];
                    if (byteArray != null && byteArray.Length > 0)
                    {
                        File.WriteAllBytes(filePath + "\\" + drv["RealName"].ToString() + ".pdf", byteArray);
                        this.ExecuteNonQuery("update TBFiles set PDFFile=null where ID=" + drv["ID"].ToString());
                    }
                }
                // For each library-type slot (DisplayType 11) that has a stored file, a "<name>库"
                // folder is made. The slot's XML is read from saveData\<catalog>\<name>, or from
                // saveData\<name> when that is missing. If its table has a "bin" column it is
                // converted by GetLHTTable and written back with its schema to the catalog path.
                // Any error in this step is ignored.
                DataView dvKe = projectDB.ExecuteDataView("select * from TBFileForm where DisplayType=11");
                foreach (DataRowView drv in dvKe)
                {
                    string fileName = drv["FileName"].ToString();
                    string fileCatalog = drv["FileCatalog"].ToString();
                    int count = projectDB.ExecuteToInt("select count(*) from TBFiles where RealName='" + fileName.Replace("'", "''") + "' and FileCatalog='" + fileCatalog.Replace("'", "''") + "'");
                    if (count > 0)
                    {
                        string path = SaveDataPath1 + "\\" + fileName + "库";
                        if (!IsInsideFolder(SaveDataPath1, path)
                            || !IsInsideFolder(SaveDataPath1, SaveDataPath1 + "\\" + fileCatalog + "\\" + fileName)
                            || !IsInsideFolder(SaveDataPath1, SaveDataPath1 + "\\" + fileName))
                        {
                            continue;
                        }
                        DirectoryOpi.Exists(path, true);
                        string filePath = SaveDataPath1 + "\\" + fileCatalog + "\\" + fileName;//附件资料
                        if (!File.Exists(filePath))//兼容老的工程打开
                        {
                            filePath = SaveDataPath1 + "\\" + fileName;
                        }
                        if (File.Exists(filePath))
                        {
                            try
                            {
                                System.Data.DataTable dt = new System.Data.DataTable();
                                dt.ReadXml(filePath);
                                if (dt.Columns.Contains("bin"))
                                {
                                    System.Data.DataTable importDT = base.GetLHTTable(path, filePath);
                                    MemoryStream ms = new MemoryStream();
                                    importDT.WriteXml(ms, XmlWriteMode.WriteSchema);
                                    ms.Position = 0;
                                    byte[] test = new byte[ms.Length];
                                    ms.Read(test, 0, test.Length);
                                    File.WriteAllBytes(SaveDataPath1 + "\\" + fileCatalog + "\\" + fileName, test);
                                }
                            }
                            catch
                            { }
                        }

                    }

                }
                // The pause runs before the connection is closed, on every successful open.
                Thread.Sleep(2000);
                projectDB.CloseConn();
                if (this.context.OpenModel == TBContext.OCType.打开文件)
                {
                    this.context.TalmeLiaContext.PushTBPrjPath(this.m_currentProject);
                    //明确是外部打开文件时，http httpci进程退出，防止文件缓存
                    this.context.OpenModel = TBContext.OCType.TorveRexsOutSide;
                }
                // The finishing steps refresh basin data using the region code from the context,
                // whereas creation uses the package's AreaName. They also set IsNoZGYS to the
                // opposite of the stored IsZGYS flag, so 1 gives false and anything else gives
                // true.
                this.GetXiangMuBMFromPBZB();
                context.BasicDB.RecordOpenProjectInfo(m_currentProject.GCBH, FileName);
                context.BasicDB.ReloadBasinInfo(context.DQInfo, context.ProjectFileInfo.CurrentProject.UseZBTempCode);
                context.QDContext.QDInit(context.ProjectFileInfo.CurrentProject);
                context.IsOpened = true;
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
                this.GenProjectInfoLog(TBContext.OperateStep.打开, "");
                context.FireDoProcess("打开成功", 100, "");
                return true;
            }
            catch (Exception exce)
            {
                throw exce;
            }
            finally
            {
                context.FireProcessEnd();
            }
        }
    }
}
