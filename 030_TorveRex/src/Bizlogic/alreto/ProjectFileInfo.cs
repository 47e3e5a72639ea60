/*
 * Builds and updates project files for the alreto variant on top of the shared
 * @global.ProjectFileInfo. OpenProject runs the base open, then adjusts settings on
 * context.BasicDB and normalizes TBFileForm. CreateProject fills a fresh Project.db3 from a
 * ZBFileInfo and packs it into the chosen project file. ImportDYFile merges a later document for
 * round dyNum into the project already loaded. Both writers fill the same tables (ProjectInfor,
 * TBFiles, TBFileForm, ZBRPubKey, CADFile, NetZiLiao, TechTreeList, TBYiLanBiao) from the
 * document's views and XML nodes through the inherited GetCommonDataRow, InsertFiles and
 * ExecuteNonQuery helpers, and report progress with context.FireDoProcess.
 */
using System;
using Alvorio.Data;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using AlvorioWinLib.Encrypt;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Common;
using Alvorio.CtlSkin;

namespace TorveRex.Bizlogic.alreto
{
    /// <summary>
    /// Overrides OpenProject, CreateProject and ImportDYFile of the base class; its only new member
    /// is IsInsideFolder, which both writers use to decide whether a CAD file path from the
    /// document may be read.
    /// </summary>
    class ProjectFileInfo: @global.ProjectFileInfo
    {
        /// <summary>
        /// Returns false as soon as the base open fails, without touching context.BasicDB or the
        /// database; otherwise every step below runs and the result is true. The steps read
        /// m_currentProject, so they depend on the base open having loaded it.
        /// </summary>
        public override bool OpenProject(string FileName)
        {
            if (!base.OpenProject(FileName))
            {
                return false;
            }
            // Projects whose IsZGYS is 1, or whose XMType is not "1", skip the list version check
            // entirely.
            if (m_currentProject.IsZGYS != 1)
            {
                if (m_currentProject.XMType == "1")
                {
                    if (m_currentProject.XMType == "1")
                    {

                        // Extracts the stored file of type "99", the type CreateProject gives
                        // 工程量清单.xml, into the tmp folder under the template path, removing any
                        // older copy first, then loads it so its JingJiBiao root can be inspected.
                        string xmlFile = context.GetTemplatePath() + "\\tmp\\招标工程量清单.xml";
                        byte[] fileByte = GetFileByFileType("99");
                        Common.FileOpi.Delete(xmlFile);
                        File.WriteAllBytes(xmlFile, fileByte);
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(xmlFile);
                        XmlNode root = xmlDoc.SelectSingleNode("JingJiBiao");
                        // Only an area that is already "98", "65" or "91" is re-chosen, from the
                        // root's Version attribute: "2.0" gives "98" with filter "jstbx", "3.1"
                        // gives "91" with "13jt", anything else, including a missing root, gives
                        // "65" with "13jt". For example, a project whose area is "65" and whose
                        // list says Version 3.1 is switched to "91" on open. Other areas are left
                        // as they are.
                        if (context.BasicDB.XSDCheckArea == "98" || context.BasicDB.XSDCheckArea == "65" || context.BasicDB.XSDCheckArea == "91")
                        {
                            XmlElement xe = (XmlElement)root;
                            if (xe != null && xe.GetAttribute("Version") == "2.0")
                            {
                                context.BasicDB.XSDCheckArea = "98";
                                context.BasicDB.EconTBFileFilter = "jstbx";
                            }
                            else if (xe != null && xe.GetAttribute("Version") == "3.1")
                            {
                                context.BasicDB.XSDCheckArea = "91";
                                context.BasicDB.EconTBFileFilter = "13jt";
                            }
                            else
                            {
                                context.BasicDB.XSDCheckArea = "65";
                                context.BasicDB.EconTBFileFilter = "13jt";
                            }
                        }
                    }
                }
            }
            // Only the templates ZJGSLSGFB and ZJGSLSGWFB do this. Three service addresses are
            // read from the DQBasicInfo row whose SoftWare is DQSytaVikSL, in ZJOpenGC.db3 under
            // the startup folder's BasicDB directory. They are stored on context.BasicDB,
            // replacing whatever values were there before.
            if (m_currentProject.UseZBTempCode == "ZJGSLSGFB" || m_currentProject.UseZBTempCode == "ZJGSLSGWFB")
            {
                string db3File = Application.StartupPath + "\\BasicDB\\ZJOpenGC.db3";
                string pwdCode = "<DB_PASSWORD>";
                Alvorio.Data.DB OpenPrjectdb = new Alvorio.Data.DB(db3File, pwdCode, ProviderType.DB);
                context.BasicDB.WebServiceIP = OpenPrjectdb.ExecuteToString("select WebServiceIP from DQBasicInfo where SoftWare = 'DQSytaVikSL' ");
                context.BasicDB.ShowZhiLiaoIP = OpenPrjectdb.ExecuteToString("select WebServiceIP1 from DQBasicInfo where SoftWare = 'DQSytaVikSL' ");
                context.BasicDB.HuiYuanIP = OpenPrjectdb.ExecuteToString("select HuiYuanIP from DQBasicInfo where SoftWare = 'DQSytaVikSL' ");
            }
            // Every open rewrites TBFileForm rows with DisplayType 27 to DisplayType 1. The count
            // only avoids running the update when no such rows exist, so the end state is the same
            // either way.
            if (ExecuteToInt("select Count(*) from TBFileForm where DisPlayType=27") > 0)
            {

                string strSql = "update TBFileForm set DisPlayType=1 where DisPlayType=27";
                ExecuteNonQuery(strSql);
            }
            return true;
        }

        /// <summary>
        /// 新建工程
        /// </summary>
        /// <param name="ProjectName">工程文件名</param>
        /// <param name="zbInfo"></param>
        public override void CreateProject(string ProjectName, @global.ZBFileInfo zbInfo)
        {
            // The order matters. First the template folder is cleared and a new Project.db3 is
            // obtained. Next every table is filled over one shared connection. Then the database
            // is copied under the tender name, zipped and written to ProjectName. Finally
            // ProjectInfor row 1 is read back as m_currentProject. An exception is rethrown after
            // the connection closes. ProjectName itself is only deleted and replaced near the end,
            // so a failure before that point leaves it as it was.
            context.FireDoProcess("新建工程", 20);
            context.ProjectFilePathName = ProjectName;
            m_currentProject = new ProjectInfor();
            m_currentProject.GCBH = zbInfo.BiaoDuanBM;
            m_currentProject.GCMC = ComFunction.ReplaceFileName(zbInfo.BiaoDuanMC);
            DirectoryOpi.TruncateDirPath(context.TemplatePath, true);        //必须提前删除之前的残留文件
            ProjectFile = context.TemplatePath + "\\Project.db3";
            // Retries the template copy until Project.db3 exists, with no retry limit. It sleeps
            // 100 ms and pumps the Windows message loop between tries so the window keeps
            // repainting while it waits.
            while (!File.Exists(ProjectFile))
            {
                context.CopyTemplateDB(ProjectFile);
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();

            }
            System.Data.Common.DbConnection conn;
            // This one connection is passed to every GetCommonDataRow and InsertFiles call below,
            // so all inserts share it. The finally block closes it whether creation succeeds or
            // fails.
            Database database = GetDataBase();
            conn = database.CreateConnection();
            try
            {
                conn.Open();
                byte[] ecoByte = null;
                //工程信息
                CommonDataRow commonDataRow = GetCommonDataRow("ProjectInfor", database, conn);
                // ReplaceFileName is applied to XiangMuMC and GCMC. The same cleaning of
                // BiaoDuanMC later names the temporary .db3 that is zipped. Codes such as GCBH and
                // the other fields are stored as given.
                commonDataRow["XiangMuMC"] = ComFunction.ReplaceFileName(zbInfo.XiangMuMC);
                commonDataRow["GCBH"] = zbInfo.BiaoDuanBM;
                commonDataRow["GCMC"] = ComFunction.ReplaceFileName(zbInfo.BiaoDuanMC);
                commonDataRow["JSDW"] = zbInfo.JianSheDW;
                commonDataRow["ZBDL"] = zbInfo.ZhaoBiaoDL;
                commonDataRow["AreaName"] = zbInfo.AreaName;
                commonDataRow["XMType"] = zbInfo.ProjectType;
                commonDataRow["BiaoDuanType"] = zbInfo.BiaoDuanType;
                commonDataRow["UseZBTempCode"] = zbInfo.UseZBTempCode;
                commonDataRow["UseZBTempName"] = zbInfo.UseZBTempName;
                commonDataRow["DBVersion"] = @global.BasicDB.Instance.BanBenHao;
                //投标模板里包含资格预审
                if (zbInfo.UseZBTempName.Contains("资格预审") || zbInfo.UseZBTempName.Contains("资格审查"))
                {
                    // IsZGYS becomes "1" when the template name contains either marker.
                    // OpenProject later skips its list version check for such projects.
                    commonDataRow["IsZGYS"] = "1";
                }
                else
                {
                    commonDataRow["IsZGYS"] = "0";
                }
                commonDataRow["BanBenHao"] = zbInfo.Version;
                commonDataRow["UseZBFileGuid"] = zbInfo.ZBGuid;
                // The invariant format keeps CreateDate as yyyy-MM-dd HH:mm:ss with a 24-hour
                // clock whatever the user's regional settings are, so the stored text sorts and
                // parses the same everywhere.
                commonDataRow["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                // An empty TechAB leaves the column at its default. Any other value, null
                // included, is reduced so that only "1" stays "1" and everything else, e.g. "2",
                // is stored as "0". ImportDYFile stores TechAB as given instead.
                if (zbInfo.TechAB != "")
                {
                    commonDataRow["TechAB"] = zbInfo.TechAB == "1" ? "1" : "0";
                }
                if (!string.IsNullOrEmpty(zbInfo.IsAllowZGYS))
                {
                    // IsZGHS is copied from IsAllowZGYS only when the latter has a value.
                    // Otherwise the column keeps its default.
                    commonDataRow["IsZGHS"] = zbInfo.IsAllowZGYS;
                }
                commonDataRow["TechPFLX"] = zbInfo.TechPFLX;
                commonDataRow["ZBMoBanFileName"] = zbInfo.ZBMoBanFileName;
                commonDataRow["ZBQDFileName"] = zbInfo.ZBQDFileName;
                commonDataRow["ZBQDPDFFileName"] = zbInfo.ZBQDPDFFileName;
                commonDataRow["ZBDYFileName"] = zbInfo.ZBDYFileName;
                string CreateGuid = Guid.NewGuid().ToString();
                if (context.OpenModel == @global.TBContext.OCType.TB)//投标开标软件创建解密文件时需使用新生成的Guid，以测试检验id
                {
                    // With OpenModel TB the caller's context.CreateGuid is stored instead of the
                    // fresh GUID. The project therefore carries an ID chosen outside this method.
                    CreateGuid = context.CreateGuid;
                }
                commonDataRow["CreateGuid"] = CreateGuid;
                commonDataRow.Insert();
                context.FireDoProcess("新建工程", 30);
                //招标文件保存至TBFiles、ZBFiles
                foreach (DataRowView dr in zbInfo.GetZBFileTender())
                {
                    // Each tender file is inserted from the path TmpPath/ZB/<FileName> with
                    // catalog "-1" and the tender GUID, so every entry from GetZBFileTender must
                    // have been unpacked there beforehand.
                    InsertFiles(dr["FileName"].ToString(), dr["RealName"].ToString(), zbInfo.TmpPath + "/ZB/" + dr["FileName"].ToString(), dr["FileType"].ToString(), dr["FileLX"].ToString(), "-1", database, conn, zbInfo.ZBGuid);
                }
                //招标文件保存至TBFiles、ZBFiles
                //工程量清单作为招标文件存储
                InsertFiles("PBZB.xml", "PBZB.xml", zbInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", database, conn, zbInfo.ZBGuid);
                // PBZB.xml is always inserted, with type "199". EcoMain.xml is optional. When
                // present, it is stored as 工程量清单.xml with type "99", and its bytes are kept in
                // ecoByte to be written out once packing is done.
                if (File.Exists(zbInfo.TmpPath + "/ZB/EcoMain.xml"))
                {
                    InsertFiles("工程量清单.xml", "工程量清单.xml", zbInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", database, conn, zbInfo.ZBGuid);
                    ecoByte = File.ReadAllBytes(zbInfo.TmpPath + "/ZB/EcoMain.xml");
                }
                //工程量清单作为招标文件存储
                //招标文件保存至TBFiles
                DataView dtZBFile = zbInfo.GetTBFileTender();
                DataView otherTBFileView = zbInfo.GetTBFileTenderOther();
                foreach (DataRowView dr in dtZBFile)
                {
                    byte[] Bin = null;
                    // A DisplayType "10" row is skipped only when the other-file view is empty.
                    // When that view has rows, the "10" row and every other-file row are both
                    // stored.
                    if (dr["DisplayType"].ToString() == "10" && otherTBFileView.Count == 0)
                    {
                        continue;
                    }
                    if (dr["DisplayType"].ToString() != "3")
                    {
                        // DisplayType "3" rows are inserted with Bin left null, so only their
                        // names and catalog reach TBFiles.
                        Bin = dr["BinFile"] as byte[];
                    }
                    InsertFiles(dr["FileName"].ToString(), dr["RealName"].ToString(), Bin, "0", dr["FileLX"].ToString(), dr["FileCatalog"].ToString(), database, conn);
                }
                foreach (DataRowView dr in otherTBFileView)
                {
                    byte[] Bin = null;
                    Bin = dr["BinFile"] as byte[];
                    // Other-file rows always get FileLX "0", whatever their own value is, and keep
                    // their own FileCatalog.
                    InsertFiles(dr["FileName"].ToString(), dr["RealName"].ToString(), Bin, "0", "0", dr["FileCatalog"].ToString(), database, conn);
                }
                //招标文件保存至TBFiles
                context.FireDoProcess("新建工程", 40);
                //投标所需材料保存至TBFileForm
                foreach (DataRowView dr in zbInfo.GetTBFileTender())
                {
                    // The same skip rule as above keeps TBFileForm in step with the files just
                    // stored, giving one form row per stored tender-list file.
                    if (dr["DisplayType"].ToString() == "10" && otherTBFileView.Count == 0)
                    {
                        continue;
                    }
                    commonDataRow = GetCommonDataRow("TBFileForm", database, conn);
                    commonDataRow["FileName"] = dr["RealName"];
                    commonDataRow["FileLX"] = dr["FileLx"];
                    commonDataRow["FileCatalog"] = dr["FileCatalog"];
                    commonDataRow["DisplayType"] = dr["DisplayType"];
                    commonDataRow["IsNeedQianZhang"] = dr["IsNeedQianZhang"];
                    commonDataRow.Insert();
                }
                //更新guid
                ExecuteNonQuery("update TBFiles set FileGuid='" + (zbInfo.ZBGuid ?? "").Replace("'", "''") + "' where ZBDYTimes=0 and FileType<>0");
                //投标所需材料保存至TBFileForm
                context.FireDoProcess("新建工程", 50);
                //获取招标人公钥、一个证书对，及解密文件
                commonDataRow = GetCommonDataRow("ZBRPubKey", database, conn);
                // At JiaMi level 2 or above, a missing encryption key aborts creation before
                // anything is packed. Below that level, the key is decoded whatever it holds, and
                // text that is not valid Base64 throws a FormatException here.
                if (@global.BasicDB.Instance.JiaMi >= 2 && string.IsNullOrEmpty(zbInfo.ZBREncryptPublicKey) == true)
	            {
                    throw new Exception("您使用的招标文件加密证书有误，请联系代理！");
	            }
                commonDataRow["ZBREncryptPubKey"] = Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);
                commonDataRow["ZBRPubKey"] = Convert.FromBase64String(zbInfo.ZBRPublicKey);
                commonDataRow["ZBRQianMingBase64"] = Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
                commonDataRow.Insert();
                context.FireDoProcess("新建工程", 60);
                //更新CAD
                XmlNode CADXmlNode = zbInfo.GetZBFileCAD();
                // CADFile is emptied so that only this document's entries remain. Each directory
                // node becomes a depth-1 row and each child becomes a depth-2 row, all with
                // ZBDYTimes 0.
                ExecuteNonQuery("delete from CADFile");
                //遍历CAD目录
                foreach (XmlNode Node in CADXmlNode.ChildNodes)
                {
                    commonDataRow = GetCommonDataRow("CADFile", "RealName", database, conn);
                    commonDataRow["RealName"] = Node.Attributes["MuLuName"].Value;
                    commonDataRow["NodeDepth"] = "1";
                    commonDataRow["IsDaoRu"] = "0";
                    commonDataRow["MotherXh"] = Node.Attributes["Xh"].Value;
                    commonDataRow["Realxh"] = Node.Attributes["Xh"].Value;
                    commonDataRow["ZBDYTimes"] = 0;
                    commonDataRow.Insert();
                    foreach (XmlNode cadNode in Node.ChildNodes)
                    {
                        commonDataRow = GetCommonDataRow("CADFile", "RealName", database, conn);
                        commonDataRow["RealName"] = cadNode.Attributes["CADTenderName"].Value;
                        commonDataRow["FileName"] = cadNode.Attributes["CADFileName"].Value;
                        commonDataRow["NodeDepth"] = "2";
                        commonDataRow["IsDaoRu"] = "1";
                        commonDataRow["MotherXh"] = Node.Attributes["Xh"].Value;
                        // Realxh joins the parent's Xh and the child's NO with a dot. For example,
                        // Xh "3" and NO "2" give "3.2", while MotherXh stays "3".
                        commonDataRow["Realxh"] = Node.Attributes["Xh"].Value + "." + cadNode.Attributes["NO"].Value;
                        commonDataRow["ZBDYTimes"] = 0;
                        if (cadNode.Attributes["CADFileLx"].Value== "9")
                        {
                            // CADFileLx "9" sets IsUrl to "1"; every other value sets "0".
                            commonDataRow["IsUrl"] = "1";
                        }
                        else
                        {
                            commonDataRow["IsUrl"] = "0";
                        }
                        byte[] Bin = null;
                        string cadPath = zbInfo.TmpPath + "/ZB/" + cadNode.Attributes["CADTenderName"].Value;
                        // The file is read only when CADTenderName resolves inside TmpPath/ZB and
                        // the file exists. A name such as "..\x.dwg", or a missing file, leaves
                        // BinFile null, but the row is still inserted.
                        if (IsInsideFolder(zbInfo.TmpPath + "/ZB/", cadPath) && File.Exists(cadPath))
                        {                            
                            Bin = File.ReadAllBytes(cadPath);
                        }
                        commonDataRow["BinFile"] = Bin;
                        commonDataRow.Insert();
                    }
                }
                context.FireDoProcess("新建工程", 70);
                //更新网上资料库
                XmlNode NetZiLiaoXmlNode = zbInfo.GetNetFile();

                //遍历网上资料库结点
                foreach (XmlNode Node in NetZiLiaoXmlNode.ChildNodes)
                {
                    commonDataRow = commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC", database, conn);
                    // Depth-1 NetZiLiao rows carry NetType and an empty BeiZhu. Their children are
                    // stored at depth 2 with the node's Remark as BeiZhu and no NetType.
                    commonDataRow["CLMC"] = Node.Attributes["ZLMC"].Value;
                    commonDataRow["CLBM"] = Node.Attributes["ZLLX"].Value;
                    commonDataRow["Depth"] = "1";
                    commonDataRow["NetType"] = Node.Attributes["NetType"].Value;
                    commonDataRow["BeiZhu"] = "";
                    commonDataRow.Insert();
                    foreach (XmlNode zlNode in Node.ChildNodes)
                    {
                        commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC", database, conn);
                        commonDataRow["CLMC"] = zlNode.Attributes["ZLMC"].Value;
                        commonDataRow["CLBM"] = zlNode.Attributes["ZLLX"].Value;
                        commonDataRow["Depth"] = "2";
                        commonDataRow["BeiZhu"] = zlNode.Attributes["Remark"].Value;
                        commonDataRow.Insert();
                    }
                }
                context.FireDoProcess("新建工程", 80);
                //技术部分
                DataView dtTechPS = zbInfo.GetTBFileTender();
                // The root node takes its name from the first file whose DisplayType is 1, 17 or
                // 37. When none matches, the default name 施工组织设计 is kept.
                dtTechPS.RowFilter = "DisplayType ='1' or DisplayType ='17' or DisplayType ='37'";   //取得施组在投标数据列表中name  下面节点添加的时候用到
                string techPsName = "施工组织设计";
                if (dtTechPS.Count > 0)
                {
                    techPsName = dtTechPS[0]["RealName"].ToString();
                }
                // Builds the fixed tree in insertion order. The root is at depth 0 with NodeType
                // 0. Under it come 编制说明 (1), then 正文内容 (2) followed by one depth-2 node per PSYS
                // entry from GetTechPS, then 其他内容 (3), and last 附件部分 (4, FileType 2). Each node
                // gets its own GUID BookMark and IsZBHave "1", which lets ImportDYFile keep these
                // nodes while it deletes the others.
                commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", database, conn);
                commonDataRow["NodeName"] = techPsName;
                commonDataRow["NodeType"] = "0";
                commonDataRow["NodeDepth"] = "0";
                commonDataRow["BookMark"] = Guid.NewGuid().ToString();
                commonDataRow["FileType"] = "1";
                commonDataRow["NodePage"] = "0";
                commonDataRow["IsZBHave"] = "1";
                commonDataRow.Insert();
                commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", database, conn);
                commonDataRow["NodeName"] = "编制说明";
                commonDataRow["NodeType"] = "1";
                commonDataRow["NodeDepth"] = "1";
                commonDataRow["BookMark"] = Guid.NewGuid().ToString();
                commonDataRow["FileType"] = "1";
                commonDataRow["NodePage"] = "0";
                commonDataRow["IsZBHave"] = "1";
                commonDataRow.Insert();
                commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", database, conn);
                commonDataRow["NodeName"] = "正文内容";
                commonDataRow["NodeType"] = "2";
                commonDataRow["NodeDepth"] = "1";
                commonDataRow["BookMark"] = Guid.NewGuid().ToString();
                commonDataRow["FileType"] = "1";
                commonDataRow["NodePage"] = "0";
                commonDataRow["IsZBHave"] = "1";
                commonDataRow.Insert();
                foreach (DataRowView drv in zbInfo.GetTechPS())
                {
                    commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", database, conn);
                    commonDataRow["NodeName"] = drv["PSYS"];
                    commonDataRow["NodeType"] = "2";
                    commonDataRow["NodeDepth"] = "2";
                    commonDataRow["BookMark"] = Guid.NewGuid().ToString();
                    commonDataRow["FileType"] = "1";
                    commonDataRow["NodePage"] = "0";
                    commonDataRow["IsZBHave"] = "1";
                    commonDataRow.Insert();
                }
                commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", database, conn);
                commonDataRow["NodeName"] = "其他内容";
                commonDataRow["NodeType"] = "3";
                commonDataRow["NodeDepth"] = "1";
                commonDataRow["BookMark"] = Guid.NewGuid().ToString();
                commonDataRow["FileType"] = "1";
                commonDataRow["NodePage"] = "0";
                commonDataRow["IsZBHave"] = "1";
                commonDataRow.Insert();
                commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", database, conn);
                commonDataRow["NodeName"] = "附件部分";
                commonDataRow["NodeType"] = "4";
                commonDataRow["NodeDepth"] = "1";
                commonDataRow["BookMark"] = Guid.NewGuid().ToString();
                commonDataRow["FileType"] = "2";
                commonDataRow["NodePage"] = "0";
                commonDataRow["IsZBHave"] = "1";
                commonDataRow.Insert();                //技术部分
                context.FireDoProcess("新建工程", 85);
                //看标控制信息
                XmlNode KBInfo = zbInfo.GetKBInfo();
                // TBYiLanBiao is cleared and refilled only when the document supplies a KB node.
                // Without one, the template's rows stay as they are.
                if (KBInfo != null)
                {
                    //删除异常
                    ExecuteNonQuery("delete from TBYiLanBiao");
                    foreach (XmlNode kbInfo in KBInfo.ChildNodes)
                    {
                        commonDataRow = GetCommonDataRow("TBYiLanBiao", database, conn);
                        commonDataRow["MC"] = kbInfo.Attributes["MC"].Value;
                        commonDataRow["DW"] = kbInfo.Attributes["DW"].Value;
                        commonDataRow["Type"] = kbInfo.Attributes["Type"].Value;
                        commonDataRow["AttributeBeiZhu"] = kbInfo.Attributes["AttributeBeiZhu"].Value;
                        commonDataRow.Insert();
                    }
                }
                foreach (DataRowView dr in zbInfo.GetZBExInfo())
                {
                    // Each KeyName/Value pair from GetZBExInfo is handed to SaveProjectExInfor in
                    // the order the view returns them.
                    SaveProjectExInfor(dr["KeyName"].ToString(), dr["Value"].ToString());
                }
                // Packing steps. Project.db3 is copied to <cleaned BiaoDuanMC>.db3. That copy
                // alone is zipped into tmp.zip, and tmp.zip then replaces ProjectName. Both
                // intermediates are deleted afterwards, while Project.db3 stays in the template
                // folder as the working database.
                string db3Path = context.TemplatePath + "\\" + ComFunction.ReplaceFileName(zbInfo.BiaoDuanMC) + ".db3";
                context.FileOpi.Copy(context.TemplatePath + "\\Project.db3", db3Path, false);
                context.ZipFile.MakeZipFile(context.TemplatePath + "\\", new string[] { db3Path }, context.TemplatePath + "\\tmp.zip", 6, "<ZIP_PASSWORD>", "", true, false);
                context.FireDoProcess("新建工程", 90);
                Common.FileOpi.Delete(ProjectName);
                context.FileOpi.Copy(context.TemplatePath + "\\tmp.zip", ProjectName, false);
                Common.FileOpi.Delete(context.TemplatePath + "\\tmp.zip");
                Common.FileOpi.Delete(db3Path);
                // Reads ProjectInfor row 1 back from Project.db3 into m_currentProject, so it
                // holds the stored values, including column defaults, instead of the partial
                // object built at the start.
                CommonDataRow2<ProjectInfor> commRow = new global.ProjectDB2<ProjectInfor>(ProjectFile).GetCommonDataRow("ProjectInfor", new DataField("ID", typeof(string), (object)1));
                commRow.Init();
                m_currentProject = commRow.POCO_Entity;
                //最近打开工程
                context.BasicDB.RecordOpenProjectInfo(m_currentProject.GCBH, ProjectName);
                //招标文件对象
                zbInfo.Close();
                // The list kept from EcoMain.xml is written beside the database as 招标工程量清单.xml
                // only after the project file exists. Without EcoMain.xml, nothing is written.
                if (ecoByte != null && ecoByte.Length > 0)
                {
                    File.WriteAllBytes(context.TemplatePath + "\\招标工程量清单.xml", ecoByte);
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
        /// Resolves both paths to absolute form and ends the base with exactly one separator.
        /// Because of that, a sibling such as ZB2 does not count as inside ZB. The comparison
        /// ignores case. For example, base "/t/ZB/" with path "/t/ZB/../x" resolves to "/t/x" and
        /// returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Applies the document for round dyNum to the already loaded project. It updates
        /// ProjectInfor row 1 and adds the round's tender files. It replaces the bid files flagged
        /// in tbFileChgInfo, then rebuilds TBFileForm, ZBRPubKey, this round's CADFile rows,
        /// NetZiLiao and TBYiLanBiao. Finally it closes dyFileInfo. tbFileChgInfo needs the columns
        /// NeedChange, ChangeDesc, RealName, FileCatalog and DisplayType.
        /// </summary>
        public override void ImportDYFile(@global.ZBFileInfo dyFileInfo, int dyNum, DataTable tbFileChgInfo)
        {
            CommonDataRow commonDataRow = null;
            // Loads the single ProjectInfor row with key 1, the row CreateProject inserts, and
            // overwrites its fields in place with Update rather than inserting a new row.
            commonDataRow = GetCommonDataRow("ProjectInfor");
            commonDataRow.R_KeyField.FieldValue = 1;
            commonDataRow.Init();

            commonDataRow["XiangMuMC"] = ComFunction.ReplaceFileName(dyFileInfo.XiangMuMC);
            commonDataRow["GCBH"] = dyFileInfo.BiaoDuanBM;
            // A name longer than 90 characters keeps only its first 50 characters before cleaning.
            // For example, a 120-character name stores characters 0 to 49, while an 80-character
            // name is stored whole.
            if (dyFileInfo.BiaoDuanMC.Length > 90)
            {
                
                var substr = dyFileInfo.BiaoDuanMC.Substring(0, 50);
                
                commonDataRow["GCMC"] = ComFunction.ReplaceFileName(substr);

            }
            else
            {
                commonDataRow["GCMC"] = ComFunction.ReplaceFileName(dyFileInfo.BiaoDuanMC);
                
			}
            commonDataRow["JSDW"] = dyFileInfo.JianSheDW;
            commonDataRow["ZBDL"] = dyFileInfo.ZhaoBiaoDL;
            commonDataRow["XMType"] = dyFileInfo.ProjectType;
            commonDataRow["BiaoDuanType"] = dyFileInfo.BiaoDuanType;
            commonDataRow["AreaName"] = dyFileInfo.AreaName;
            // Same IsZGYS rule as CreateProject, so a document for a later round can switch a
            // project into or out of the state that OpenProject skips.
            if (dyFileInfo.UseZBTempName.Contains("资格预审") || dyFileInfo.UseZBTempName.Contains("资格审查"))
            {
                commonDataRow["IsZGYS"] = "1";
            }
            else
            {
                commonDataRow["IsZGYS"] = "0";
            }
            commonDataRow["BanBenHao"] = dyFileInfo.Version;
            commonDataRow["UseZBFileGuid"] = dyFileInfo.ZBGuid;
            commonDataRow["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            // TechAB is stored as given whenever it is not empty, with no reduction to "1" or "0".
            if (dyFileInfo.TechAB != "")
            {
                commonDataRow["TechAB"] = dyFileInfo.TechAB;
            }
            if (!string.IsNullOrEmpty(dyFileInfo.IsAllowZGYS))
            {
                commonDataRow["IsZGHS"] = dyFileInfo.IsAllowZGYS;
            }
            commonDataRow["TechPFLX"] = dyFileInfo.TechPFLX;
            commonDataRow["ZBMoBanFileName"] = dyFileInfo.ZBMoBanFileName;
            commonDataRow["ZBQDFileName"] = dyFileInfo.ZBQDFileName;
            commonDataRow["ZBQDPDFFileName"] = dyFileInfo.ZBQDPDFFileName;
            commonDataRow["ZBDYFileName"] = dyFileInfo.ZBDYFileName;
            commonDataRow.Update();


            //招标文件保存至TBFiles、ZBFiles
            DataView ZBDyzbFiles = dyFileInfo.GetZBFileTender();

            byte[] Bin = null;
            foreach (DataRowView dr in ZBDyzbFiles)
            {
                //招标文件保存至TBFiles、ZBFiles
                InsertFiles(dr["FileName"].ToString(), dr["RealName"].ToString(), dyFileInfo.TmpPath + "/ZB/" + dr["FileName"].ToString(), dr["FileType"].ToString(), dr["FileLX"].ToString(), "-1", dyFileInfo.ZBGuid, dyNum);
            }
            //工程量清单作为招标文件存储
            InsertFiles("PBZB.xml", "PBZB.xml", dyFileInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", dyFileInfo.ZBGuid, dyNum);
            InsertFiles("工程量清单.xml", "工程量清单.xml", dyFileInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", dyFileInfo.ZBGuid, dyNum);
            context.FireDoProcess("更新基本信息", 20);

                //其他招标文件保存至TBFiles
            DataView tbCkclView = new DataView(tbFileChgInfo);
            // First pass: every flagged row, deletions included, has its stored bid file removed.
            // Then, by DisplayType, dependent data is cleared. "1" clears technical PDFs, page
            // links, tree nodes not from the tender, TechTreeList1 and the Tech save folder. "3"
            // or "12" removes files of types 330, 105 and 108. "4" blanks the price fields of
            // EconHWQingDanCS. "11" clears the save folder named after RealName followed by 库.
            tbCkclView.RowFilter = "NeedChange=true";
            foreach (DataRowView dr in tbCkclView)
            {
                DeleteFiles(dr["RealName"].ToString(), dr["FileCatalog"].ToString(), "0");
                //删除施组
                if (dr["DisplayType"].ToString() == "1")
                {
                    //插入施组后，需要把原文件删掉
                    ExecuteNonQuery("delete from TechPDFFile");
                    ExecuteNonQuery("update TechTreeList set FileName=null, NodePage=0");
                    ExecuteNonQuery("delete from TechTreeList where isZBHave<>1");
                    ExecuteNonQuery("delete from TechTreeList1");
                    DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + "\\Tech", false);
                }
                else if (dr["DisplayType"].ToString() == "3" || dr["DisplayType"].ToString() == "12")
                {
                    DeleteFilesByFileType("FileType=330");
                    DeleteFilesByFileType("FileType=105");
                    DeleteFilesByFileType("FileType=108");
                }
                else if (dr["DisplayType"].ToString() == "4")
                {
                    ExecuteNonQuery("update EconHWQingDanCS set DanJia = '',TBTotal='',ZZShName =''," +
                                    "PinPai =''," +
                                    "ChanDi =''," +
                                    "TBCanShu=''");
                }
                else if (dr["DisplayType"].ToString() == "11")
                {
                    DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + dr["RealName"].ToString() + "库", false);
                }
            }
            DataView dtTBFile = dyFileInfo.GetTBFileTender();
            // Second pass: only flagged rows not marked 删除 are stored again. Each is matched in
            // the new document by RealName and DisplayType, and a match supplies the bytes,
            // FileLX, catalog and names.
            tbCkclView.RowFilter = "NeedChange=true and ChangeDesc<>'删除'";
            for (int i = 0; i < tbCkclView.Count; i++)
            {

                dtTBFile.RowFilter = "RealName='" + tbCkclView[i]["RealName"].ToString() + "' and DisplayType='" + tbCkclView[i]["DisplayType"].ToString() + "'";
                byte[] b = null;
                string fileLx = "0";
                string fileCatalog = "";
                string filename = "";
                string RealName = "";
                if (dtTBFile.Count > 0)
                {
                    //投标所需材料为部门单纯的标签文件，无法直接写入至数据库，此处作特殊处理
                    if (dtTBFile[0]["DisplayType"].ToString() == "3")
                    {
                        b = new byte[0];
                    }
                    else
                    {
                        b = dtTBFile[0]["BinFile"] as byte[];
                    }
                    b = dtTBFile[0]["BinFile"] as byte[];
                    fileLx = dtTBFile[0]["FileLX"].ToString();
                    fileCatalog = dtTBFile[0]["FileCatalog"].ToString();
                    filename = dtTBFile[0]["FileName"].ToString();
                    RealName = dtTBFile[0]["RealName"].ToString();
                }
                else
                {
                    // When the new document has no match, an empty file is stored under the change
                    // row's RealName and catalog, with FileLX "0".
                    b = System.Text.Encoding.Default.GetBytes("");
                    DataView chgView = new DataView(tbFileChgInfo);
                    chgView.RowFilter = "NeedChange=true and ChangeDesc<>'删除' and RealName='" + tbCkclView[i]["RealName"].ToString() + "'";
                    fileCatalog = chgView[0]["FileCatalog"].ToString();
                    filename = chgView[0]["RealName"].ToString();
                    RealName = chgView[0]["RealName"].ToString();
                }
                InsertFiles(filename, RealName, b, "0", fileLx, fileCatalog, "");
            }

            context.FireDoProcess("更新投标材料", 40);
            //投标材料
            //一般的招标文件加载过来之后，就可以使用DataView了
            DataView zbFiles = dyFileInfo.GetTBFileTender();
            DataView otherTBFile = dyFileInfo.GetTBFileTenderOther();

            // TBFileForm is rebuilt from scratch, so its rows always mirror the new document's
            // tender list.
            ExecuteNonQuery("delete from TBFileForm");

            //循环遍历出文件中的子文件
            foreach (DataRowView dr in zbFiles)
            {
                // For each DisplayType "10" row, every other-file entry is inserted into TBFiles
                // under that row's catalog with a cleaned name, before the form row itself is
                // added.
                if (dr["DisplayType"].ToString() == "10")
                {
                    foreach (DataRowView drr in otherTBFile)
                    {
                        Bin = drr["BinFile"] as byte[];
                        InsertFiles(drr["FileName"].ToString(), ComFunction.ReplaceFileName(drr["RealName"].ToString()), Bin, "0", "0", dr["FileCatalog"].ToString(), "");
                    }
                }

                //获取临时表中匹配的字段完成获取
                commonDataRow = GetCommonDataRow("TBFileForm");
                commonDataRow["FileName"] = dr["RealName"];
                commonDataRow["FileLX"] = dr["FileLx"];
                commonDataRow["FileCatalog"] = dr["FileCatalog"];
                commonDataRow["DisplayType"] = dr["DisplayType"];
                commonDataRow["IsNeedQianZhang"] = dr["IsNeedQianZhang"];
                commonDataRow.Insert();
            }

            //遍历TBFiles中存在而在TBFileForm不存在的文件并存至TBFileForm步骤已舍弃

            string strSql = "select RealName from TBFiles where FileCatalog not in (select FileCatalog from TBFileForm) and FileType=0";
            ExecuteDataView(strSql);

            // Gives this round's files (ZBDYTimes equal to dyNum) the document GUID, with quotes
            // doubled and null treated as empty.
            strSql = "update TBFiles set FileGuid='" + (dyFileInfo.ZBGuid ?? "").Replace("'", "''") + "' where ZBDYTimes=" + dyNum;
            ExecuteNonQuery(strSql);
            context.FireDoProcess("更新投标所需材料", 50);

            #region 角色公钥
            //保存最新招标人公钥,及加密文件
            ExecuteNonQuery("delete from ZBRPubKey");
            commonDataRow = GetCommonDataRow("ZBRPubKey");
            commonDataRow["ZBREncryptPubKey"] = Convert.FromBase64String(dyFileInfo.ZBREncryptPublicKey);
            commonDataRow["ZBRPubKey"] = Convert.FromBase64String(dyFileInfo.ZBRPublicKey);
            commonDataRow["ZBRQianMingBase64"] = Convert.FromBase64String(dyFileInfo.ZBRQianMingBase64);
            commonDataRow.Insert();

            #endregion
            context.FireDoProcess("更新招标人公钥", 60);
            //更新CAD
            XmlNode CADXmlNode = dyFileInfo.GetZBFileCAD();

            // Only this round's CAD rows are replaced; rows from other rounds keep their ZBDYTimes
            // and stay. The rows built below follow CreateProject's layout but carry dyNum.
            context.ProjectFileInfo.ExecuteNonQuery("delete from CADFile where ZBDYTimes=" + dyNum);
            //遍历CAD目录
            foreach (XmlNode Node in CADXmlNode.ChildNodes)
            {
                commonDataRow = GetCommonDataRow("CADFile", "RealName");
                commonDataRow["RealName"] = Node.Attributes["MuLuName"].Value;
                commonDataRow["NodeDepth"] = "1";
                commonDataRow["IsDaoRu"] = "0";
                commonDataRow["MotherXh"] = Node.Attributes["Xh"].Value;
                commonDataRow["Realxh"] = Node.Attributes["Xh"].Value;
                commonDataRow["ZBDYTimes"] = dyNum;
                commonDataRow.Insert();
                foreach (XmlNode cadNode in Node.ChildNodes)
                {
                    commonDataRow = GetCommonDataRow("CADFile", "RealName");
                    commonDataRow["RealName"] = cadNode.Attributes["CADTenderName"].Value;
                    commonDataRow["FileName"] = cadNode.Attributes["CADFileName"].Value;
                    commonDataRow["NodeDepth"] = "2";
                    commonDataRow["IsDaoRu"] = "1";
                    commonDataRow["MotherXh"] = Node.Attributes["Xh"].Value;
                    commonDataRow["Realxh"] = Node.Attributes["Xh"].Value + "." + cadNode.Attributes["NO"].Value;
                    if (cadNode.Attributes["CADFileLx"].Value == "9")
                    {
                        commonDataRow["IsUrl"] = "1";
                    }
                    else
                    {
                        commonDataRow["IsUrl"] = "0";
                    }
                    Bin = null;
                    string cadPath = dyFileInfo.TmpPath + "/ZB/" + cadNode.Attributes["CADTenderName"].Value;
                    // The same inside-folder and existence checks as in CreateProject decide
                    // whether BinFile gets bytes or stays null.
                    if (IsInsideFolder(dyFileInfo.TmpPath + "/ZB/", cadPath) && File.Exists(cadPath))
                    {
                        Bin = File.ReadAllBytes(cadPath);
                    }
                    commonDataRow["BinFile"] = Bin;
                    commonDataRow["ZBDYTimes"] = dyNum;
                    commonDataRow.Insert();
                }
            }
            context.FireDoProcess("更新CAD", 70);
            //更新网上资料库
            XmlNode NetZiLiaoXmlNode = dyFileInfo.GetNetFile();
            // NetZiLiao is replaced as a whole, with the same two-level layout CreateProject
            // writes.
            ExecuteNonQuery("delete from NetZiLiao");
            //遍历网上资料库结点
            foreach (XmlNode Node in NetZiLiaoXmlNode.ChildNodes)
            {
                commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC");
                commonDataRow["CLMC"] = Node.Attributes["ZLMC"].Value;
                commonDataRow["CLBM"] = Node.Attributes["ZLLX"].Value;
                commonDataRow["Depth"] = "1";
                commonDataRow["NetType"] = Node.Attributes["NetType"].Value;
                commonDataRow["BeiZhu"] = "";
                commonDataRow.Insert();
                foreach (XmlNode zlNode in Node.ChildNodes)
                {
                    commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC");
                    commonDataRow["CLMC"] = zlNode.Attributes["ZLMC"].Value;
                    commonDataRow["CLBM"] = zlNode.Attributes["ZLLX"].Value;
                    commonDataRow["Depth"] = "2";
                    commonDataRow["BeiZhu"] = zlNode.Attributes["Remark"].Value;
                    commonDataRow.Insert();
                }
            }
            context.FireDoProcess("更新网上会员资料", 80);
            // The PSYS child nodes under 正文内容 are rebuilt only when a change row with DisplayType
            // 1 or 17 is marked 修改. The fixed depth-0 and depth-1 nodes are left untouched.
            if (tbFileChgInfo.Select("DisplayType in (1,17) and ChangeDesc='修改'").Length > 0)
            {
                ExecuteNonQuery("delete from TechTreeList where NodeType=2 and NodeDepth=2");
                zbFiles = dyFileInfo.GetTechPS();
                foreach (DataRowView drv in zbFiles)
                {
                    commonDataRow = GetCommonDataRow("TechTreeList");
                    commonDataRow["NodeName"] = drv["Psys"];
                    commonDataRow["NodeType"] = "2";
                    commonDataRow["NodeDepth"] = "2";
                    commonDataRow["BookMark"] = Guid.NewGuid().ToString();
                    commonDataRow["FileType"] = "1";
                    commonDataRow["NodePage"] = "0";
                    commonDataRow["IsZBHave"] = "1";
                    commonDataRow.Insert();
                }
            }

            //看标控制信息
            XmlNode KBInfo = dyFileInfo.GetKBInfo();
            // Existing MC/Value pairs are read before TBYiLanBiao is emptied, so a value survives
            // when the new document keeps the same MC. For example, an old row with MC "A" and
            // Value "10" gets Value "10" again after re-insertion. Items whose MC disappears lose
            // their value, and a null KB node leaves the table empty.
            DataView dvYlb = ExecuteDataView("SELECT MC,Value from TBYiLanBiao");
            //删除异常表
            ExecuteNonQuery("delete from TBYiLanBiao");
            if (KBInfo != null)
            {
                foreach (XmlNode kbInfo in KBInfo.ChildNodes)
                {
                    // Each item is inserted through its own CommonDataRow on ProjectFile. The
                    // saved value is then put back by loading the row keyed by that MC and
                    // updating its Value.
                    Alvorio.Data.CommonDataRow yilanRow = new Alvorio.Data.CommonDataRow("TBYiLanBiao", "ID", true, ProjectFile, "<DB_PASSWORD>", ProviderType.DB, null, null);
                    yilanRow["MC"] = kbInfo.Attributes["MC"].Value;
                    yilanRow["DW"] = kbInfo.Attributes["DW"].Value;
                    yilanRow["Type"] = kbInfo.Attributes["Type"].Value;
                    yilanRow["AttributeBeiZhu"] = kbInfo.Attributes["AttributeBeiZhu"].Value;
                    yilanRow.Insert();
                    dvYlb.RowFilter = "MC ='" + yilanRow["MC"] + "'";
                    if (dvYlb.Count > 0)
                    {
                        CommonDataRow commondaRow = GetCommonDataRow("TBYiLanBiao", "MC");
                        commondaRow.R_KeyField.FieldValue = yilanRow["MC"];
                        commondaRow.Init();
                        commondaRow["Value"] = dvYlb[0]["Value"].ToString();
                        commondaRow.Update();
                    }
                }
            }
            // The document object is closed after its last view and node have been read, as
            // CreateProject also does.
            dyFileInfo.Close();
        }
    }
}
