/*
 * Builds, opens and updates a bid project stored as a password-zipped Access database.
 * CreateProject copies a template Project.accdb, fills it from a ZBFileInfo tender package, and
 * zips a renamed copy to the chosen project path. OpenProject reverses this by unzipping into the
 * template path, checking the tender template code and restoring helper files. InsertQDZBFile
 * merges a later tender package into the open project. All paths share the inherited context,
 * ProjectFile and m_currentProject: ProjectFile must point at the working Project.accdb before any
 * row or SQL helper runs, and m_currentProject is reloaded from the ProjectInfor row after each
 * write.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.gartano
{
    public class ProjectFileInfo : TorveRex.Bizlogic.global.ProjectFileInfo
    {
        /// <summary>
        /// Every Access connection string built from ProjectFile uses AccessPassword. ZipPassword
        /// is used both to pack the project in CreateProject and to unpack it in OpenProject, so a
        /// changed value stops earlier project files from unzipping.
        /// </summary>
        private const string AccessPassword = "ACCESS_DB_PASSWORD";
        private const string ZipPassword = "ZIP_PASSWORD";

        /// <summary>
        /// Takes the last control of mainPanel as an XPanderPanel and its first child as a
        /// ListView, then removes the items titled "标书检查" and "远程解密标书". The event handler arguments
        /// are not used. If the panel layout differs, the as-casts yield null and the next member
        /// access throws.
        /// </summary>
        public override void AddExternLeftMenuItem(BSE.Windows.Forms.XPanderPanelList mainPanel, EventHandler<EventArgs> ExpandClick, System.Windows.Forms.MouseEventHandler MouseUp, System.Windows.Forms.MouseEventHandler MouseClick)
        {
            BSE.Windows.Forms.XPanderPanel m_MainPanel = mainPanel.Controls[mainPanel.Controls.Count - 1] as BSE.Windows.Forms.XPanderPanel;
            System.Windows.Forms.ListView lvw = m_MainPanel.Controls[0] as System.Windows.Forms.ListView;
            lvw.Items.Remove(lvw.FindItemWithText("标书检查"));
            lvw.Items.Remove(lvw.FindItemWithText("远程解密标书"));
        }

        /// <summary>
        /// Sequence: unpack the tender, copy the template database, insert the project row, then
        /// tender files, bid text files and form entries, keys, CAD and electronic material trees,
        /// and the technical outline. Extension info follows, then the database is zipped to
        /// ProjectName and m_currentProject is reloaded. Progress is reported from 20 to 100.
        /// </summary>
        public override void CreateProject(string ProjectName, TorveRex.Bizlogic.global.ZBFileInfo zbInfo)
        {
            context.FireDoProcess("新建工程", 20);

            // ProjectFilePathName is set first, and SeparateZBFile runs before any zbInfo getter
            // or any read under TmpPath + "/ZB".
            context.ProjectFilePathName = ProjectName;
            zbInfo.SeparateZBFile();

            m_currentProject = new Entities.ProjectInfor();
            m_currentProject.GCBH = zbInfo.BiaoDuanBM;
            m_currentProject.GCMC = ComFunction.ReplaceFileName(zbInfo.XiangMuMC);

            // The template path is cleared, then the template database is copied. The loop retries
            // the copy every 100 ms and pumps UI messages with DoEvents until Project.accdb
            // exists. If the copy never succeeds, the loop does not end.
            TruncateTempPath(context.GetTemplatePath());

            ProjectFile = context.GetTemplatePath() + "\\Project.accdb";
            while (!System.IO.File.Exists(ProjectFile))
            {
                context.CopyTemplateDB(ProjectFile);
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }

            // One connection is opened here and shared by every InsertFiles and CommonDataRow call
            // that receives database and conn. The finally block closes it. Calls without these
            // arguments build their own connection from the connection string.
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = GetDataBase();
            System.Data.Common.DbConnection conn = database.CreateConnection();
            try
            {
                conn.Open();

                //新建工程
                byte[] TmpByte = null;
                Alvorio.Data.CommonDataRow row = new Alvorio.Data.CommonDataRow("ProjectInfor", "ID", true, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                row["XiangMuMC"] = ComFunction.ReplaceFileName(zbInfo.XiangMuMC);
                row["GCBH"] = zbInfo.BiaoDuanBM;
                row["GCMC"] = ComFunction.ReplaceFileName(zbInfo.BiaoDuanMC);
                row["JSDW"] = zbInfo.JianSheDW;
                row["ZBDL"] = zbInfo.ZhaoBiaoDL;
                row["AreaName"] = zbInfo.AreaName;
                row["XMType"] = zbInfo.ProjectType;
                row["BiaoDuanType"] = zbInfo.BiaoDuanType;
                row["UseZBTempCode"] = zbInfo.UseZBTempCode;
                row["UseZBTempName"] = zbInfo.UseZBTempName;
                // IsZGYS is "1" when the template name contains either qualification phrase and
                // "0" otherwise. OpenProject reads IsZGYS == 1 to set context.IsNoZGYS.
                if (zbInfo.UseZBTempName.Contains("资格预审") || zbInfo.UseZBTempName.Contains("资格审查"))
                {
                    row["IsZGYS"] = "1";
                }
                else
                {
                    row["IsZGYS"] = "0";
                }
                row["BanBenHao"] = zbInfo.Version;
                row["UseZBFileGuid"] = zbInfo.ZBGuid;
                row["CreateDate"] = System.DateTime.Now;
                // TechAB is written only when it is not "". Any value except "1" is stored as "0":
                // "2" gives "0", and a null TechAB also passes the test and gives "0".
                if (zbInfo.TechAB != "")
                {
                    row["TechAB"] = (zbInfo.TechAB == "1") ? "1" : "0";
                }
                // IsZGHS is left unset when IsAllowZGYS is null or empty. Otherwise the value is
                // copied unchanged.
                if (!string.IsNullOrEmpty(zbInfo.IsAllowZGYS))
                {
                    row["IsZGHS"] = zbInfo.IsAllowZGYS;//投标人在技术标通过前是否允许编审资格预审申请文件 
                }
                //2012年12月18日 新增几个数据
                row["TechPFLX"] = zbInfo.TechPFLX;
                row["ZBMoBanFileName"] = zbInfo.ZBMoBanFileName;
                row["ZBQDFileName"] = zbInfo.ZBQDFileName;
                row["ZBQDPDFFileName"] = zbInfo.ZBQDPDFFileName;
                row["ZBDYFileName"] = zbInfo.ZBDYFileName;
                // CreateGuid is a fresh GUID for each created project. DBVersion records the
                // application's "Version" setting at creation time.
                row["CreateGuid"] = System.Guid.NewGuid().ToString();
                row["DBVersion"] = System.Configuration.ConfigurationManager.AppSettings["Version"];
                row.Insert();

                context.FireDoProcess("新建工程", 30);

                // Each tender file name is resolved against TmpPath/ZB before reading. A name such
                // as "../x.doc" resolves outside that folder and aborts the whole creation with
                // InvalidDataException.
                System.Data.DataView tmpview = zbInfo.GetZBFileTender();
                TmpByte = null;
                foreach (System.Data.DataRowView drv in tmpview)
                {
                    if (!IsInsideFolder(zbInfo.TmpPath + "/ZB", zbInfo.TmpPath + "/ZB/" + drv["FileName"]))
                        throw new System.IO.InvalidDataException("文件已经损坏!");
                    TmpByte = System.IO.File.ReadAllBytes(zbInfo.TmpPath + "/ZB/" + drv["FileName"]);
                    InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), TmpByte, drv["FileType"].ToString(), drv["FileLX"].ToString(), "-1", database, conn, 0);
                }

                //Client配标信息
                TmpByte = System.IO.File.ReadAllBytes(zbInfo.TmpPath + "/ZB/PBZB.xml");
                // PBZB.xml is stored with FileType "199". OpenProject restores it from FileType
                // 199, falling back to 105.
                InsertFiles("PBZB.xml", "PBZB.xml", TmpByte, "199", "0", "-1", 0);

                //应用工程量清单
                if (zbInfo.UseZBTempCode.Contains("JXTL") && zbInfo.BiaoDuanType != "2" && !zbInfo.UseZBTempName.Contains("资格预审") && !zbInfo.UseZBTempName.Contains("资格审查") && !zbInfo.UseZBTempName.Contains("物资招标"))
                {
                    // This branch is for JXTL templates whose BiaoDuanType is not "2" and that are
                    // not qualification or material tenders; they store the zipped bill as
                    // FileType 12. Every other tender stores EcoMain.xml under the name 工程量清单.xml
                    // as FileType 99. OpenProject and GetXSDCheckArea later fetch that file with
                    // GetFileByFileType("99").
                    TmpByte = System.IO.File.ReadAllBytes(zbInfo.TmpPath + "/ZB/工程量清单.zip");
                    InsertFiles("工程量清单.zip", "工程量清单.zip", TmpByte, "12", "0", "-1", 0);
                }
                else
                {
                    TmpByte = System.IO.File.ReadAllBytes(zbInfo.TmpPath + "/ZB/EcoMain.xml");
                    InsertFiles("工程量清单.xml", "工程量清单.xml", TmpByte, "99", "0", "-1", 0);
                }
                // TmpByte is reused below. QDBytes keeps the bill bytes chosen above so they can
                // be written as 招标工程量清单.xml after the database is zipped.
                byte[] QDBytes = TmpByte;

                //投标书文本
                tmpview = zbInfo.GetTBFileTender();
                // Makes sure the tmp subfolder exists before the bid text rows are processed.
                if (!System.IO.Directory.Exists(context.GetTemplatePath() + "\\tmp")) System.IO.Directory.CreateDirectory(context.GetTemplatePath() + "\\tmp");
                System.Data.DataView otherView = zbInfo.GetTBFileTenderOther();
                foreach (System.Data.DataRowView drv in tmpview)
                {
                    TmpByte = drv["BinFile"] as byte[];
                    // Bid text rows with a null or empty BinFile are skipped, so no TBFiles row is
                    // created for them.
                    if (TmpByte == null || TmpByte.Length == 0) continue;
                    // A row with DisplayType "10" is inserted only when GetTBFileTenderOther
                    // returned at least one row; all other rows are always inserted. For example,
                    // DisplayType "10" with an empty otherView is skipped.
                    if (!(drv["DisplayType"].ToString() == "10") || otherView.Count != 0)
                    {
                        InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), TmpByte, "0", drv["FileLX"].ToString(), drv["FileCatalog"].ToString(), database, conn, 0);
                    }
                }

                // The "other" bid text rows are inserted with FileLX "0" and a cleaned RealName.
                // Unlike the loop above, no empty-blob check is made here.
                tmpview = zbInfo.GetTBFileTenderOther();
                if (!System.IO.Directory.Exists(context.GetTemplatePath() + "\\tmp")) System.IO.Directory.CreateDirectory(context.GetTemplatePath() + "\\tmp");
                foreach (System.Data.DataRowView drv in tmpview)
                {
                    TmpByte = drv["BinFile"] as byte[];
                    InsertFiles(drv["FileName"].ToString(), ComFunction.ReplaceFileName(drv["RealName"].ToString()), TmpByte, "0", "0", drv["FileCatalog"].ToString(), database, conn, 0);
                }

                //标书文本模版
                context.FireDoProcess("新建工程", 40);

                // A second pass over the same view creates TBFileForm entries. It uses the same
                // DisplayType "10" rule, so the form list matches the bid text rows inserted
                // above.
                tmpview = zbInfo.GetTBFileTender();
                foreach (System.Data.DataRowView drv in tmpview)
                {
                    //加载项目情况计算表
                    if (!(drv["DisplayType"].ToString() == "10") || otherView.Count != 0)
                    {
                        // Under template JXGL-ZGHSCS2, the "价格指数权重表" entry gets DisplayType "26".
                        // Every other entry keeps its own DisplayType.
                        if (drv["RealName"].ToString().Equals("价格指数权重表") && zbInfo.UseZBTempCode == "JXGL-ZGHSCS2")
                        {//如果是综合评估法的话，要将价格指数权重表的Type换成26
                            row = new Alvorio.Data.CommonDataRow("TBFileForm", "ID", true, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                            row["FileName"] = drv["RealName"];
                            row["FileLX"] = drv["FileLx"];
                            row["FileCatalog"] = drv["FileCatalog"];
                            row["DisplayType"] = "26";
                            row["IsNeedQianZhang"] = drv["IsNeedQianZhang"];
                            row.Insert();
                        }
                        else 
                        {
                            row = new Alvorio.Data.CommonDataRow("TBFileForm", "ID", true, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                            row["FileName"] = drv["RealName"];
                            row["FileLX"] = drv["FileLx"];
                            row["FileCatalog"] = drv["FileCatalog"];
                            row["DisplayType"] = drv["DisplayType"];
                            row["IsNeedQianZhang"] = drv["IsNeedQianZhang"];
                            row.Insert();
                        }
                    }
                }

                //标书Guid
                string tSql = "update TBFiles set FileGuid='" + (zbInfo.ZBGuid ?? "").Replace("'", "''") + "' where ZBDYTimes=0 and FileType<>0";
                // Stamps the tender GUID on first-round rows (ZBDYTimes 0) whose FileType is not
                // 0. These are the tender-supplied files, not the bid text rows inserted with
                // FileType "0". Single quotes in the GUID are doubled for the SQL literal.
                ExecuteNonQuery(tSql);

                context.FireDoProcess("新建工程", 50);

                //ZBRPubKey
                row = new Alvorio.Data.CommonDataRow("ZBRPubKey", "ID", true, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb);
                // The three key values are stored as decoded bytes. Convert.FromBase64String
                // throws on null or malformed text, which aborts the creation.
                row["ZBREncryptPubKey"] = System.Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);
                row["ZBRPubKey"] = System.Convert.FromBase64String(zbInfo.ZBRPublicKey);
                row["ZBRQianMingBase64"] = System.Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
                row.Insert();

                context.FireDoProcess("新建工程", 60);

                //CAD文件
                System.Xml.XmlNode xn = zbInfo.GetZBFileCAD();
                // CADFile is emptied, then rebuilt as a two-level tree. Depth-1 group rows are
                // named by MuLuName. Depth-2 file rows get Realxh "Xh.NO", so Xh "2" with NO "3"
                // gives "2.3".
                ExecuteNonQuery("delete from CADFile");
                foreach (System.Xml.XmlNode xn1GroupInfo in xn.ChildNodes)
                {
                    row = new Alvorio.Data.CommonDataRow("CADFile", "RealName", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb);
                    row["RealName"] = xn1GroupInfo.Attributes["MuLuName"].Value;
                    row["NodeDepth"] = "1";
                    row["IsDaoRu"] = "0";
                    row["MotherXh"] = xn1GroupInfo.Attributes["Xh"].Value;
                    row["Realxh"] = xn1GroupInfo.Attributes["Xh"].Value;
                    row["ZBDYTimes"] = 0;
                    row.Insert();

                    foreach (System.Xml.XmlNode xn2GroupInfo in xn1GroupInfo.ChildNodes)
                    {
                        row = new Alvorio.Data.CommonDataRow("CADFile", "RealName", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb);
                        row["RealName"] = xn2GroupInfo.Attributes["CADTenderName"].Value;
                        row["FileName"] = xn2GroupInfo.Attributes["CADFileName"].Value;
                        row["NodeDepth"] = "2";
                        row["IsDaoRu"] = "1";
                        row["MotherXh"] = xn1GroupInfo.Attributes["Xh"].Value;
                        row["Realxh"] = xn1GroupInfo.Attributes["Xh"].Value + "." + xn2GroupInfo.Attributes["NO"].Value;
                        row["ZBDYTimes"] = 0;
                        // A CADFileLx of "9" marks the entry as a link (IsUrl "1"); every other
                        // value gives "0".
                        if (xn2GroupInfo.Attributes["CADFileLx"].Value == "9")
                            row["IsUrl"] = "1";
                        else
                            row["IsUrl"] = "0";
                        // BinFile stays null when the CAD file name resolves outside TmpPath/ZB or
                        // the file is missing. Unlike the tender file loop, this does not throw. A
                        // missing XML attribute still throws NullReferenceException.
                        TmpByte = null;
                        if (IsInsideFolder(zbInfo.TmpPath + "/ZB", zbInfo.TmpPath + "/ZB/" + xn2GroupInfo.Attributes["CADTenderName"].Value)
                            && System.IO.File.Exists(zbInfo.TmpPath + "/ZB/" + xn2GroupInfo.Attributes["CADTenderName"].Value))
                            TmpByte = System.IO.File.ReadAllBytes(zbInfo.TmpPath + "/ZB/" + xn2GroupInfo.Attributes["CADTenderName"].Value);
                        row["BinFile"] = TmpByte;
                        row.Insert();
                    }
                }

                context.FireDoProcess("新建工程", 70);

                //电子资料
                xn = zbInfo.GetNetFile();
                // Builds the NetZiLiao tree from GetNetFile. Depth-1 rows carry NetType and an
                // empty BeiZhu; depth-2 rows carry the Remark attribute and no NetType.
                foreach (System.Xml.XmlNode xn1GroupInfo in xn.ChildNodes)
                {
                    row = new Alvorio.Data.CommonDataRow("NetZiLiao", "CLMC", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                    row["CLMC"] = xn1GroupInfo.Attributes["ZLMC"].Value;
                    row["CLBM"] = xn1GroupInfo.Attributes["ZLLX"].Value;
                    row["Depth"] = "1";
                    row["NetType"] = xn1GroupInfo.Attributes["NetType"].Value;
                    row["BeiZhu"] = "";
                    row.Insert();

                    foreach (System.Xml.XmlNode xn2GroupInfo in xn1GroupInfo.ChildNodes)
                    {
                        row = new Alvorio.Data.CommonDataRow("NetZiLiao", "CLMC", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                        row["CLMC"] = xn2GroupInfo.Attributes["ZLMC"].Value;
                        row["CLBM"] = xn2GroupInfo.Attributes["ZLLX"].Value;
                        row["Depth"] = "2";
                        row["BeiZhu"] = xn2GroupInfo.Attributes["Remark"].Value;
                        row.Insert();
                    }
                }

                context.FireDoProcess("新建工程", 80);

                //施工组织设计目录
                row = new Alvorio.Data.CommonDataRow("TechTreeList", "BookMark", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                // The technical outline is inserted in tree order: root 施工组织设计 at depth 0, then
                // 编制说明 and 正文内容 at depth 1, then one depth-2 node per GetTechPS row, then 其他内容 and
                // 附件部分. Only 附件部分 has FileType "2". Each BookMark is a new GUID and serves as the
                // row key.
                row["NodeName"] = "施工组织设计";
                row["NodeType"] = "0";
                row["NodeDepth"] = "0";
                row["BookMark"] = System.Guid.NewGuid().ToString();
                row["FileType"] = "1";
                row["NodePage"] = "0";
                row["IsZBHave"] = "1";
                row.Insert();
                row = new Alvorio.Data.CommonDataRow("TechTreeList", "BookMark", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                row["NodeName"] = "编制说明";
                row["NodeType"] = "1";
                row["NodeDepth"] = "1";
                row["BookMark"] = System.Guid.NewGuid().ToString();
                row["FileType"] = "1";
                row["NodePage"] = "0";
                row["IsZBHave"] = "1";
                row.Insert();
                row = new Alvorio.Data.CommonDataRow("TechTreeList", "BookMark", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                row["NodeName"] = "正文内容";
                row["NodeType"] = "2";
                row["NodeDepth"] = "1";
                row["BookMark"] = System.Guid.NewGuid().ToString();
                row["FileType"] = "1";
                row["NodePage"] = "0";
                row["IsZBHave"] = "1";
                row.Insert();
                System.Data.DataView dv = zbInfo.GetTechPS();
                foreach (System.Data.DataRowView drv in dv)
                {
                    row = new Alvorio.Data.CommonDataRow("TechTreeList", "BookMark", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                    row["NodeName"] = drv["PSYS"];
                    row["NodeType"] = "2";
                    row["NodeDepth"] = "2";
                    row["BookMark"] = System.Guid.NewGuid().ToString();
                    row["FileType"] = "1";
                    row["NodePage"] = "0";
                    row["IsZBHave"] = "1";
                    row.Insert();
                }
                
                row = new Alvorio.Data.CommonDataRow("TechTreeList", "BookMark", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                row["NodeName"] = "其他内容";
                row["NodeType"] = "3";
                row["NodeDepth"] = "1";
                row["BookMark"] = System.Guid.NewGuid().ToString();
                row["FileType"] = "1";
                row["NodePage"] = "0";
                row["IsZBHave"] = "1";
                row.Insert();
                row = new Alvorio.Data.CommonDataRow("TechTreeList", "BookMark", false, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                row["NodeName"] = "附件部分";
                row["NodeType"] = "4";
                row["NodeDepth"] = "1";
                row["BookMark"] = System.Guid.NewGuid().ToString();
                row["FileType"] = "2";
                row["NodePage"] = "0";
                row["IsZBHave"] = "1";
                row.Insert();

                context.FireDoProcess("新建工程", 85);

                //获取技术标一览表
                xn = zbInfo.GetKBInfo();
                // GetKBInfo may return null. TBYiLanBiao is cleared and refilled only when it does
                // not.
                if(xn!=null)
                {
                    ExecuteNonQuery("delete * from TBYiLanBiao");
                    foreach (System.Xml.XmlNode xn1GroupInfo in xn.ChildNodes)
                    {
                        row = new Alvorio.Data.CommonDataRow("TBYiLanBiao", "ID", true, Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb, database, conn);
                        row["MC"] = xn1GroupInfo.Attributes["MC"].Value;
                        row["DW"] = xn1GroupInfo.Attributes["DW"].Value;
                        row["Type"] = xn1GroupInfo.Attributes["Type"].Value;
                        row["AttributeBeiZhu"] = xn1GroupInfo.Attributes["AttributeBeiZhu"].Value;
                        row.Insert();
                    }
                }
                //获取投标扩展信息表
                dv = zbInfo.GetZBExInfo();
                // Every extension key/value is saved as-is. For templates JXGL-ZGHS, JXGL-ZGHSFJ
                // and JXGL-ZHPG, keys containing QYYJZDYQ3, QYYJZDYQ4 or QYYJZDYQ6 also produce a
                // descriptive sentence. Its parts are pulled from the value by GetZBInfoMx and
                // saved as QiaoLiangOne, QiaoLiangTwo or SuiDao.
                foreach (System.Data.DataRowView drv in dv)
                {
                    SaveProjectExInfor(drv["KeyName"].ToString(), drv["Value"].ToString());

                    //更新中标所需的汉字描述
                    if (zbInfo.UseZBTempCode == "JXGL-ZGHS" || zbInfo.UseZBTempCode == "JXGL-ZGHSFJ" || zbInfo.UseZBTempCode=="JXGL-ZHPG")
                    {
                        if (drv["KeyName"].ToString().Contains("QYYJZDYQ3"))
                        {
                            string jianSheXingz = GetZBInfoMx("建设性质2", drv["Value"].ToString());//新建，改建，扩建
                            string cheDaoShu = GetZBInfoMx("车道数2", drv["Value"].ToString());//双车道
                            string gongLuDengJ = GetZBInfoMx("公路等级2", drv["Value"].ToString());//高速公路
                            string S = GetZBInfoMx("S2", drv["Value"].ToString());//1000
                            string qiaoLiangLeiX = GetZBInfoMx("桥梁类型2", drv["Value"].ToString());//大桥，以上
                            string N = GetZBInfoMx("N2", drv["Value"].ToString());//3座
                            string QiaoLiangOne = "修建" + jianSheXingz + cheDaoShu + "车道及以上" + gongLuDengJ + "桥梁工程不少于" + S + "米的" + qiaoLiangLeiX + "座数";
                            SaveProjectExInfor("QiaoLiangOne", QiaoLiangOne);
                        }
                    }

                    //更新中标所需的汉字描述
                    if (zbInfo.UseZBTempCode == "JXGL-ZGHS" || zbInfo.UseZBTempCode == "JXGL-ZGHSFJ" || zbInfo.UseZBTempCode=="JXGL-ZHPG")
                    {
                        if (drv["KeyName"].ToString().Contains("QYYJZDYQ4"))
                        {
                            // These lookups use names without the trailing "2". Because
                            // GetZBInfoMx matches by Contains, "建设性质" also matches a "建设性质2:…"
                            // piece, and the last matching piece wins.
                            string jianSheXingz = GetZBInfoMx("建设性质", drv["Value"].ToString());//新建，改建，扩建
                            string cheDaoShu = GetZBInfoMx("车道数", drv["Value"].ToString());//双车道
                            string gongLuDengJ = GetZBInfoMx("公路等级", drv["Value"].ToString());//高速公路
                            string Qiaozhukuaxing = GetZBInfoMx("主跨桥型", drv["Value"].ToString());//钢管混凝土拱桥
                            string N = GetZBInfoMx("N2", drv["Value"].ToString());//3座
                            string QiaoLiangTwo = "修建" + jianSheXingz + cheDaoShu + "车道及以上" + gongLuDengJ + "桥梁主跨为" + Qiaozhukuaxing + "的桥梁座数";
                            SaveProjectExInfor("QiaoLiangTwo", QiaoLiangTwo);
                        }
                    }

                    //更新中标所需的汉字描述
                    if (zbInfo.UseZBTempCode == "JXGL-ZGHS" || zbInfo.UseZBTempCode == "JXGL-ZGHSFJ" || zbInfo.UseZBTempCode=="JXGL-ZHPG")
                    {
                        if (drv["KeyName"].ToString().Contains("QYYJZDYQ6"))
                        {
                            string jianSheXingz = GetZBInfoMx("建设性质2", drv["Value"].ToString());//新建，改建，扩建
                            string cheDaoShu = GetZBInfoMx("车道数2", drv["Value"].ToString());//双车道
                            string gongLuDengJ = GetZBInfoMx("公路等级2", drv["Value"].ToString());//高速公路
                            string S = GetZBInfoMx("S2", drv["Value"].ToString());//1000
                            string Sdguimg = GetZBInfoMx("隧道规模2", drv["Value"].ToString());
                            string SuiDao = "修建" + jianSheXingz + cheDaoShu + "车道及以上" + gongLuDengJ + "隧道工程单洞不少于" + S + "米的" + Sdguimg + " 座数";
                            SaveProjectExInfor("SuiDao", SuiDao);
                        }
                    }
                }

                //数据库已经操作完毕了
                string accdbPath = context.GetTemplatePath() + "\\" + ComFunction.ReplaceFileName(zbInfo.BiaoDuanMC) + ".accdb";
                // Project.accdb is copied to a name taken from BiaoDuanMC so the zip entry carries
                // that name, then zipped at level 6 with ZipPassword into tmp.zip. OpenProject
                // opens the first file it finds after unzipping, so the archive holds only this
                // one file.
                System.IO.File.Copy(context.GetTemplatePath() + "\\Project.accdb", accdbPath);
                ComFunction.MakeZipFile(context.GetTemplatePath() + "\\", new string[] { accdbPath }, context.GetTemplatePath() + "\\tmp.zip", 6, ZipPassword, "");

                context.FireDoProcess("新建工程", 90);
                // Any existing file at ProjectName is replaced by the new zip, and the temporary
                // zip and renamed copy are deleted. Project.accdb stays in the template path as
                // the working database, and ProjectFile still points at it.
                if (System.IO.File.Exists(ProjectName)) System.IO.File.Delete(ProjectName);
                System.IO.File.Copy(context.GetTemplatePath() + "\\tmp.zip", ProjectName);
                System.IO.File.Delete(context.GetTemplatePath() + "\\tmp.zip");
                System.IO.File.Delete(accdbPath);

                // m_currentProject is reloaded from ProjectInfor row ID 1, the row inserted above
                // in a fresh template. This replaces the partial object built at the start with
                // every stored column.
                Alvorio.Data.CommonDataRow2<TorveRex.Bizlogic.Entities.ProjectInfor> row1 = new Alvorio.Data.CommonDataRow2<TorveRex.Bizlogic.Entities.ProjectInfor>("ProjectInfor", new Alvorio.Data.DataField("ID", typeof(string), 1), Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb);
                row1.Init();
                m_currentProject = row1.POCO_Entity;

                context.BasicDB.RecordOpenProjectInfo(m_currentProject.GCBH, ProjectName);
                //结束
                zbInfo.Close();

                //写清单xml文件
                if (QDBytes != null && QDBytes.Length > 0)
                {
                    // The bill bytes are written only when they are non-empty. CanExpQD is then
                    // enabled and progress goes to 100.
                    System.IO.File.WriteAllBytes(context.GetTemplatePath() + "\\招标工程量清单.xml", QDBytes);
                }
                context.CanExpQD = true;
                context.FireDoProcess("就绪", 100);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns true when the open project's template code contains "JXJT" or "JXGL". For
        /// example, "JXGL-ZHPG" gives true and "JXTL" gives false. A null code throws.
        /// </summary>
        public override bool FilterByTemplate4InsertQDZBFile()
        {
            string usezbtempcode = context.ProjectFileInfo.CurrentProject.UseZBTempCode;
            if (usezbtempcode.Contains("JXJT")
                || usezbtempcode.Contains("JXGL"))
            {
                return true;
            }
            return false;
        }

        public override void InsertQDZBFile(string ProjectName, TorveRex.Bizlogic.global.ZBFileInfo zbInfo)
        {
            // The base import runs first. Then every extension key/value is saved.
            base.InsertQDZBFile(ProjectName, zbInfo);

            System.Data.DataView dv = zbInfo.GetZBExInfo();
            foreach (System.Data.DataRowView drv in dv)
            {
                SaveProjectExInfor(drv["KeyName"].ToString(), drv["Value"].ToString());
            }

            //2012-7-6 江西省的补充通知，澄清文件放到清单文件中
            if (context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JXGLZB") || context.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JXJTSG"))
            {
                #region
                //投标书文本
                Microsoft.Practices.EnterpriseLibrary.Data.Database database = GetDataBase();
                System.Data.Common.DbConnection conn = database.CreateConnection();
                try
                {
                    conn.Open();
                    System.Data.DataView tmpview = zbInfo.GetZBFileTender();
                    byte[] TmpByte = null;
                    foreach (System.Data.DataRowView drv in tmpview)
                    {
                        if (!IsInsideFolder(zbInfo.TmpPath + "/ZB", zbInfo.TmpPath + "/ZB/" + drv["FileName"]))
                            throw new System.IO.InvalidDataException("文件已经损坏!");
                        TmpByte = System.IO.File.ReadAllBytes(zbInfo.TmpPath + "/ZB/" + drv["FileName"]);
                        InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), TmpByte, drv["FileType"].ToString(), drv["FileLX"].ToString(), "-1", database, conn, 0);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
                #endregion
            }

            //更改工程量清单的ProjectGuid
            System.Xml.XmlDocument xd1 = new System.Xml.XmlDocument();
            // ProjectName is loaded as XML here, and the first ZBGuid element is read. If there is
            // none, the indexer returns null and InnerText throws.
            xd1.Load(ProjectName);
            string guid=xd1.GetElementsByTagName("ZBGuid")[0].InnerText;
            string tmpGuids = context.ProjectFileInfo.ExecuteToString("select UseZBFileGuid from ProjectInfor");
            // UseZBFileGuid keeps the original tender GUID before "@" and the latest one after it.
            // "A" with new GUID "B" becomes "A@B", and a later "A@B" with "C" becomes "A@C".
            if (!tmpGuids.Contains("@"))
            {
                tmpGuids += "@" + guid;
            }
            else
            {
                tmpGuids = tmpGuids.Split('@')[0] + "@" + guid;
            }
            context.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set UseZBFileGuid='" + tmpGuids.Replace("'", "''") + "' ");

            //加载交通省新规范
            Alvorio.Data.CommonDataRow2<TorveRex.Bizlogic.Entities.ProjectInfor> row1 = new Alvorio.Data.CommonDataRow2<TorveRex.Bizlogic.Entities.ProjectInfor>("ProjectInfor", new Alvorio.Data.DataField("ID", typeof(string), 1), Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb);
            // Reloads the project row, then recomputes XSDCheckArea using a fixed bill path under
            // StartupPath\FileTemp.
            row1.Init();
            m_currentProject = row1.POCO_Entity;
            String strZBQD_Path = System.Windows.Forms.Application.StartupPath + "\\FileTemp\\交通招标工程量清单.xml";
            context.BasicDB.XSDCheckArea = GetXSDCheckArea(m_currentProject.XMType, context.BasicDB.XSDCheckArea, strZBQD_Path);
        }

        /// <summary>
        /// Unzips the project into FileTemp and rejects projects whose template code is not in the
        /// allowed list. It then places the database as the working Project.accdb and restores the
        /// helper files it needs. XSDCheckArea is derived from the bill version, and the context
        /// flags are set. The progress bar is always ended in finally.
        /// </summary>
        public override bool OpenProject(string FileName)
        {
            try
            {
                context.FireInitProcessBar("打开工程", 0, 100, ProcessEventArgs.SowType.DIANSOW);

                context.ProjectFilePathName = FileName;
                string tmppath = System.Windows.Forms.Application.StartupPath + "\\FileTemp\\";

                // FileTemp is emptied so that the first file found after unzipping is the project
                // database. Any unzip failure is rethrown as "文件已经损坏!" with the original as inner
                // exception.
                TruncateTempPath(tmppath);
                try
                {
                    ComFunction.UnZipFile(FileName, tmppath, ZipPassword);
                }
                catch (Exception ex)
                {
                    throw new Exception("文件已经损坏!", ex);
                }

                ProjectFile = System.IO.Directory.GetFiles(tmppath)[0];

                #region 判可打开
                Alvorio.Data.CommonDataRow2<TorveRex.Bizlogic.Entities.ProjectInfor> row1 = new Alvorio.Data.CommonDataRow2<TorveRex.Bizlogic.Entities.ProjectInfor>("ProjectInfor", new Alvorio.Data.DataField("ID", typeof(string), 1), Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb);
                // The template code must appear as an FBCode in BasicDB.OpenFBList; otherwise the
                // user sees an error and false is returned. An empty list lets any project open.
                // Quotes in the code are doubled for the row filter.
                row1.Init();
                
                string UseZBCode = row1.POCO_Entity.UseZBTempCode;
                System.Data.DataView dv = TorveRex.Bizlogic.global.BasicDB.OpenFBList();
                if (dv.Count != 0)
                {
                    dv.RowFilter = "FBCode='" + (UseZBCode ?? "").Replace("'", "''") + "'";
                    if (dv.Count == 0)
                    {
                        AlvorioWinLib.Common.MsgBox.ShowError("此投标工程文件不是由该工具制作，无法打开！");
                        return false;
                    }
                }
                #endregion

                m_currentProject = row1.POCO_Entity;
                tmppath = context.GetTemplatePath();
                context.FireDoProcess("打开工程", 40);
                // A leftover Project.accdb in the template path means the last session ended
                // without cleanup. "Yes" keeps that leftover and deletes the newly extracted file.
                // "No" clears the path and moves the extracted file in, and errors from that move
                // are ignored.
                if (System.IO.File.Exists(tmppath + "\\Project.accdb"))
                {
                    if (AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("系统非法关闭，是否打开上次的文件"))
                    {
                        System.IO.File.Delete(ProjectFile);
                    }
                    else
                    {
                        TruncateTempPath(tmppath);
                        try
                        {
                            System.IO.File.Move(ProjectFile, tmppath + "\\Project.accdb");
                        }
                        catch { }
                    }
                }
                else
                {
                    TruncateTempPath(tmppath);
                    System.IO.File.Move(ProjectFile, tmppath + "\\Project.accdb");
                }

                context.FireDoProcess("检查工程文件版本", 60);
                // In every branch, ProjectFile is pointed at the working copy so that all later
                // queries use it.
                ProjectFile = context.GetTemplatePath() + "\\Project.accdb";
                CheckDBVersion(tmppath + "\\Project.accdb");

                //获取技术标都需要的文件
                Alvorio.Data.DB db = new Alvorio.Data.DB(Alvorio.Data.Connection.GetConnectionString_Access2007(ProjectFile, AccessPassword), Alvorio.Data.ProviderType.OleDb);
                // Bid text files (FileType 0) are written into tmp under their RealName. A name
                // that resolves outside tmp is skipped, and a failed write is ignored for that
                // file only.
                System.Data.DataView drv = db.ExecuteDataView("select FileName,RealName,BinFile from TBFiles where FileType=0");
                if (!System.IO.Directory.Exists(tmppath + "\\tmp")) System.IO.Directory.CreateDirectory(tmppath + "\\tmp");
                context.FireDoProcess("打开工程", 80);
                string fname = null;
                byte[] fcontent = null;
                foreach (System.Data.DataRowView tmpdr in drv)
                {
                    fname = tmppath + "\\tmp\\" + tmpdr["RealName"];
                    fcontent = tmpdr["BinFile"] as byte[];
                    if (fcontent != null)
                    {
                        try
                        {
                            if (IsInsideFolder(tmppath + "\\tmp", fname))
                                System.IO.File.WriteAllBytes(fname, fcontent);
                        }
                        catch
                        {
                        }
                    }
                }
                //获取Client配标信息
                drv = db.ExecuteDataView("select FileName,BinFile from TBFiles where FileType=199 order by ZBDYTimes desc");
                // PBZB.xml comes from the newest FileType 199 row by ZBDYTimes, falling back to
                // FileType 105. Only the first row is written, and only if it has content.
                if (drv.Count == 0)
                {
                    drv = db.ExecuteDataView("select FileName,BinFile from TBFiles where FileType=105 order by ZBDYTimes desc");
                }
                if (drv.Count > 0)
                {
                    string tmpfilename = tmppath + "\\tmp\\PBZB.xml";
                    byte[] byteContent = drv[0]["BinFile"] as byte[];
                    if (byteContent != null)
                        System.IO.File.WriteAllBytes(tmpfilename, byteContent);
                }

                // Updates a form entry whose stored name differs by one character to the current
                // name. It runs on every open and changes nothing once applied.
                db.ExecuteNonQuery("update TBFileForm set FileName='需评审的主要设备和材料用量、价格及差评汇总表' where FileName='需评审的主要设备和材料用量、价格及差价汇总表'");

                // XSDCheckArea is reset to "3" on every open, so the test below always passes for
                // XMType "1".
                context.BasicDB.XSDCheckArea = "3";

                #region 判断清单文件并且赋值XSDCheckArea
                // For XMType "1", the FileType 99 bill is written to tmp and its 规范版本 attribute
                // picks the area. No JingJiBiao node gives "3". "2.0" gives "3" and saves Fjzb.
                // "2.1" gives "51". "V2.2" gives "51" and saves Fjzb. "V3.0" gives "74" and saves
                // Fjzb. Any other value or a missing attribute leaves "3".
                if (m_currentProject.XMType == "1")
                {
                    #region 计算投标文件清单版本号
                    string TmpPath = tmppath + "\\tmp\\招标工程量清单.xml";
                    byte[] TmpBytes = GetFileByFileType("99");
                    if (System.IO.File.Exists(TmpPath))
                        System.IO.File.Delete(TmpPath);
                    System.IO.File.WriteAllBytes(TmpPath, TmpBytes);

                    System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                    xdoc.Load(TmpPath);
                    System.Xml.XmlNode xn = xdoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                    if (context.BasicDB.XSDCheckArea == "3" || context.BasicDB.XSDCheckArea == "51")
                    {
                        if (xn == null)
                        {
                            context.BasicDB.XSDCheckArea = "3";
                        }
                        else if (xn.Attributes["规范版本"] != null)
                        {
                            string version = xn.Attributes["规范版本"].Value;
                            if (version == "2.0")
                            {
                                context.BasicDB.XSDCheckArea = "3";
                                SaveProjectExInfor("Fjzb", "2.0");
                            }
                            if (version == "2.1")
                            {
                                context.BasicDB.XSDCheckArea = "51";
                            }
                            if (version == "V2.2")
                            {
                                context.BasicDB.XSDCheckArea = "51";
                                SaveProjectExInfor("Fjzb", "V2.2");
                            }
                            if (version == "V3.0")
                            {
                                context.BasicDB.XSDCheckArea = "74";
                                SaveProjectExInfor("Fjzb", "V3.0");
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    String strZBQD_Path = tmppath + "\\tmp\\江西交通招标工程量清单.xml";
                    context.BasicDB.XSDCheckArea = GetXSDCheckArea(m_currentProject.XMType, context.BasicDB.XSDCheckArea, strZBQD_Path);
                }
                #endregion
                db.CloseConn();
                context.BasicDB.RecordOpenProjectInfo(m_currentProject.GCBH, FileName);
                context.BasicDB.ReloadBasinInfo(context.DQInfo);
                context.IsOpened = true;
                // Qualification mode applies (IsNoZGYS false) when IsZGYS is 1 or the stored
                // XMType is "4"; otherwise IsNoZGYS is true.
                if (m_currentProject.IsZGYS == 1 || ExecuteToString("Select XMType From ProjectInfor").Equals("4"))
                {
                    context.IsNoZGYS = false;
                }
                else
                {
                    context.IsNoZGYS = true;
                }
                context.CanExpQD = true;
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                context.FireProcessEnd();
            }
        }

        /// <summary>
        /// The result depends on m_currentProject.XMType. For "2", the FileType 99 bill is written
        /// to ZBQDPath and read back. When the incoming area is "3", "0" or "51", a JingJiBiao Bbh
        /// of "3.0" gives "0" and anything else gives "3". Other incoming areas such as "74", and
        /// all other project types, are returned unchanged.
        /// </summary>
        public string GetXSDCheckArea(string XMType, string XSDCheckArea, String ZBQDPath)
        {
            if (m_currentProject.XMType == "2")
            {
                byte[] TmpBytes = GetFileByFileType("99");
                if (System.IO.File.Exists(ZBQDPath))
                    System.IO.File.Delete(ZBQDPath);
                System.IO.File.WriteAllBytes(ZBQDPath, TmpBytes);

                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                xdoc.Load(ZBQDPath);
                System.Xml.XmlNode xn = xdoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (XSDCheckArea == "3" || XSDCheckArea == "0" || XSDCheckArea == "51")
                {
                    if (xn == null)
                    {
                        XSDCheckArea = "3";
                    }
                    else if (xn.Attributes["Bbh"] != null)
                    {
                        string version = xn.Attributes["Bbh"].Value;
                        if (version == "3.0")
                        {
                            XSDCheckArea = "0";
                        }
                        else
                        {
                            XSDCheckArea = "3";
                        }
                    }
                    else
                    {
                        XSDCheckArea = "3";
                    }
                }
            }
            return XSDCheckArea;
        }

        /// <summary>
        /// Both paths are made absolute, so ".." segments are resolved before comparing. The base
        /// gets one trailing separator, so folder "C:\t\ZB" does not match "C:\t\ZBx\f", and the
        /// folder path itself is not counted as inside. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = System.IO.Path.GetFullPath(folder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 获取截至长度，返回截取多少个数。中间的数值
        /// </summary>
        public string GetZBInfoMx(string FindStr, string AllString)
        {
            // Splits AllString on ',' and, for each piece containing FindStr, takes the text
            // between the first and second ':'. The last matching piece wins, and "" is returned
            // when none matches. Example: "S2" in "S2:1000,N2:3" gives "1000". "a:b:c" gives "b".
            string mxZC = "";
            string[] sArray = AllString.Split(',');
            foreach (string i in sArray)
            {
                if (i.Contains(FindStr))
                {
                    string[] strmx = i.Split(':');
                    if (strmx.Length > 1)
                    {
                        mxZC = strmx[1].ToString();
                    }
                }
            }
            return mxZC;
        }
    }
}
