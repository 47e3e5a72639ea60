/*
 * Creates and opens zipped bid project files by overriding the shared global ProjectFileInfo.
 * CreateProject copies a template SQLite database into context.TemplatePath as Project.db3 and
 * fills its tables from a ZBFileInfo tender package over one shared connection. It then zips a
 * copy to the chosen project path and reloads m_currentProject from the ProjectInfor row it wrote.
 * OpenProject runs the reverse path: it unzips a project file into context.FileTmpPath and reads
 * ProjectInfor. It then runs area, suffix, version and CA-type checks, moves the database into
 * context.TemplatePath, restores saved data and reinitialises the context. Both methods share the
 * inherited context, ProjectFile and m_currentProject, report progress through FireDoProcess and
 * call FireProcessEnd in their finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AlvorioJWTDGLib.Help;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.ms;
using TorveRex.Bizlogic.ms.InterfaceSignature;
using TorveRex.Bizlogic.ms.MSDict;
using TorveRex.Bizlogic.ms.MSModel;
using TorveRex.Bizlogic.xj;
using TorveRex.Bizlogic.xz;
using TorveRex.Bizlogic.gansu;
using TorveRex.Bizlogic.ms.CA;
using TorveRex.Bizlogic.qz;
using AlvorioCyApi;
using TorveRex.Bizlogic.鞍心橙;
using TorveRex.Bizlogic.安康云招标;
using TorveRex.Bizlogic.公共方法包;
using System.Linq;
using System.Data.SQLite;
using TorveRex.Bizlogic.hn;
using TorveRex.Bizlogic.@global;
using System.Runtime.InteropServices;
using TorveRex.Bizlogic.福州;
using Newtonsoft.Json;
using TorveRex.Bizlogic.四川超算;
using System.Net.Http;
using TorveRex.Bizlogic.@MacAnd;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Data;
using AlvorioCyApi.ExClass;
using Alvorio.ZTB.QingBiao;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Data;
using System.Collections.Concurrent;
using CertEngine;
using System.Globalization;
using TorveRex.Bizlogic.ms.MSDict.Ding;
using TorveRex.Bizlogic.ms.Cloud;
using TorveRex.Bizlogic.ms.Cloud.ExChangeClass;
using System.Runtime.Remoting.Contexts;
using TorveRex.Bizlogic.@LQJB3;
using TorveRex.Bizlogic.ms.MSModel.app;
using TorveRex.Bizlogic.黑龙江;
using TorveRex.Bizlogic.重庆;
using TorveRex.Bizlogic.@global.ExChangeCls;


namespace TorveRex.Bizlogic.新疆
{
    using ProjectInfor = TorveRex.Bizlogic.Entities.ProjectInfor;
    /// <summary>
    /// After either method succeeds, ProjectFile points at the working database inside
    /// context.TemplatePath and m_currentProject holds the ProjectInfor row read back from it, so
    /// later code works on that copy rather than on the zipped project file.
    /// </summary>
    public class ProjectFileInfo : global::TorveRex.Bizlogic.@global.ProjectFileInfo
    {
        /// <summary>
        /// ProjectName is the output path: any existing file there is deleted and replaced by the
        /// zipped database near the end. Progress is reported at fixed steps from 20 to 100; any
        /// exception propagates, and the finally block still closes the connection and ends the
        /// progress display.
        /// </summary>
        public override void CreateProject(string ProjectName, ZBFileInfo zbInfo)
        {
            context.FireDoProcess("新建工程", 20, "", -1);
            context.ProjectFilePathName = ProjectName;
            // Only four fields are set here; this object is replaced at the end by the full row
            // read back from the new database.
            m_currentProject = new ProjectInfor();
            m_currentProject.XiangMuMC = zbInfo.XiangMuMC;
            m_currentProject.XiangMuBM = zbInfo.XiangMuBM;
            m_currentProject.GCBH = zbInfo.BiaoDuanBM;
            m_currentProject.GCMC = zbInfo.BiaoDuanMC;
            // Basic settings are reloaded for the tender's area and template code before the
            // template database is copied and filled.
            context.BasicDB.ReloadBasinInfo(zbInfo.AreaName, zbInfo.UseZBTempCode, true);
            // Emptying the template directory removes any Project.db3 left by an earlier project,
            // so the loop below always copies a fresh template.
            DirectoryOpi.TruncateDirPath(context.TemplatePath, true);  //清空模板目录
            ProjectFile = context.TemplatePath + "\\Project.db3";
            //写入工程
            while (!File.Exists(ProjectFile))
            {
                // The copy is retried every 100 ms, with UI messages pumped between attempts,
                // until the file exists; the loop has no other exit.
                context.CopyTemplateDB(ProjectFile);
                Thread.Sleep(100);
                Application.DoEvents();
            }

            //写入工程文件信息
            Database db = GetDataBase();
            // This single connection is passed to every GetCommonDataRow and InsertFiles call
            // below and is closed only in the finally block.
            DbConnection conn = db.CreateConnection();
            try
            {
                conn.Open();
                // Holds the raw EcoMain.xml bytes so they can be written out as a separate file
                // after zbInfo is closed.
                byte[] clbin = null;
                // ProjectInfor gets one row; OpenProject and the reload at the end both read it
                // back as the row with ID 1.
                CommonDataRow projectRow = GetCommonDataRow("ProjectInfor", db, conn);

                projectRow["XiangMuMC"] = m_currentProject.XiangMuMC;
                projectRow["XiangMuBM"] = m_currentProject.XiangMuBM;
                projectRow["GCBH"] = zbInfo.BiaoDuanBM;
                projectRow["GCMC"] = m_currentProject.GCMC;
                projectRow["JSDW"] = zbInfo.JianSheDW;
                projectRow["ZBDL"] = zbInfo.ZhaoBiaoDL;
                projectRow["AreaName"] = zbInfo.AreaName;
                projectRow["XMType"] = zbInfo.ProjectType;
                projectRow["BiaoDuanType"] = zbInfo.BiaoDuanType;
                projectRow["UseZBTempCode"] = zbInfo.UseZBTempCode;
                projectRow["UseZBTempName"] = zbInfo.UseZBTempName;
                // The version stored here is what OpenProject later passes to CheckDBVersion.
                projectRow["DBVersion"] = GetProjectDBVersion(zbInfo.AreaName, zbInfo.UseZBTempCode);
                projectRow["TBDW"] = context.TBDW;
                // The flag becomes "1" when the template name contains either of the two phrases;
                // OpenProject sets context.IsNoZGYS to false only when IsZGYS reads back as 1.
                if (zbInfo.UseZBTempName.Contains("资格预审") || zbInfo.UseZBTempName.Contains("资格审查"))
                {
                    projectRow["IsZGYS"] = "1";
                }
                else
                {
                    projectRow["IsZGYS"] = "0";
                }

                //写入文件特别声明
                projectRow["BanBenHao"] = zbInfo.Version;
                projectRow["UseZBFileGuid"] = zbInfo.ZBGuid;
                // The invariant culture with an explicit pattern gives the same 24-hour,
                // dash-separated text on any system locale.
                projectRow["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                // TechAB is written only when the tender supplies it; any value other than "1" is
                // stored as "0", so "2" becomes "0".
                if (zbInfo.TechAB != "")
                {
                    projectRow["TechAB"] = zbInfo.TechAB == "1" ? "1" : "0";
                }
                //此字段判断是否给投标部门电子标书查看研究所用。
                if (!string.IsNullOrEmpty(zbInfo.IsAllowZGYS))
                {
                    projectRow["IsZGHS"] = zbInfo.IsAllowZGYS;
                }
                projectRow["TechPFLX"] = zbInfo.TechPFLX;
                // In CSOne mode the row reuses the GUID already held in context; in every other
                // mode a new GUID is generated, so two projects created from the same tender get
                // different values.
                if (context.OpenModel == TBContext.OCType.CSOne)
                {
                    projectRow["CreateGuid"] = context.CreateGuid;
                }
                else
                {
                    projectRow["CreateGuid"] = Guid.NewGuid().ToString();
                }

                // These four file names are copied as given; none of them is checked for existence
                // here.
                projectRow["ZBMoBanFileName"] = zbInfo.ZBMoBanFileName;
                projectRow["ZBQDFileName"] = zbInfo.ZBQDFileName;
                projectRow["ZBQDPDFFileName"] = zbInfo.ZBQDPDFFileName;
                projectRow["ZBDYFileName"] = zbInfo.ZBDYFileName;
                projectRow["PlatFormCode"] = zbInfo.PlatFormCode;
                projectRow["ZBFileCAType"] = zbInfo.ZBFileCAType;
                
                // The ProjectInfor row must be inserted before the file rows, which are attached
                // to the same connection.
                projectRow.Insert();
                context.FireDoProcess("新建工程", 30, "", -1);
                //写入标段文件信息
                foreach (DataRowView drv in zbInfo.GetZBFileTender())
                {
                    // Tender files whose name ends with _webBrWord.exe are not stored in the
                    // project.
                    if (drv["FileName"].ToString().EndsWith("_webBrWord.exe"))
                    {
                        
                        continue;
                    }
                    // Each tender file is read from the ZB subfolder of zbInfo.TmpPath and stored
                    // with catalog "-1", the tender GUID, the 翻模软件 source and its own signature
                    // type.
                    InsertFiles(drv["FileName"].ToString(),
                        drv["RealName"].ToString(), zbInfo.TmpPath + "/ZB/" + drv["FileName"], drv["FileType"].ToString(), drv["FileLX"].ToString(),
                        "-1", db, conn,zbInfo.ZBGuid,ProjectFileInfo.FileSource.翻模软件,drv["SignatureType"].ToString());

                }

                //添加工程信息、标段信息、工程量清单
                InsertFiles("PBZB.xml", "PBZB.xml", zbInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", db, conn, zbInfo.ZBGuid, FileSource.翻模软件);
                // EcoMain.xml is stored under the name 工程量清单.xml with type code 99, and its bytes
                // are kept in clbin for the export at the end.
                if (File.Exists(zbInfo.TmpPath + "/ZB/EcoMain.xml"))
                {
                    InsertFiles("工程量清单.xml", "工程量清单.xml", zbInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", db, conn, zbInfo.ZBGuid, FileSource.翻模软件);
                    clbin = File.ReadAllBytes(zbInfo.TmpPath + "/ZB/EcoMain.xml");
                }

                //保存静态校验缓存结果
                if (File.Exists(zbInfo.TmpPath + "/ZB/anbiaoformat.txt"))
                {
                    // This and the following optional files are stored only when present in the ZB
                    // folder; the txt and json variants share type code 912.
                    InsertFiles("anbiaoformat.txt", "anbiaoformat.txt", zbInfo.TmpPath + "/ZB/anbiaoformat.txt", "912", "0", "-1", db, conn, zbInfo.ZBGuid, FileSource.翻模软件);
                }
                if (File.Exists(zbInfo.TmpPath + "/ZB/anbiaoformat.json"))
                {
                    InsertFiles("anbiaoformat.json", "anbiaoformat.json", zbInfo.TmpPath + "/ZB/anbiaoformat.json", "912", "0", "-1", db, conn, zbInfo.ZBGuid, FileSource.翻模软件);
                }


                //保存智能化信息
                if (File.Exists(zbInfo.TmpPath + "/ZB/Intelligent.xml"))
                {
                    // Stored with type code 913 when present.
                    InsertFiles("Intelligent.xml", "Intelligent.xml", zbInfo.TmpPath + "/ZB/Intelligent.xml", "913", "0", "-1", db, conn, zbInfo.ZBGuid, FileSource.翻模软件);
                }

                if (File.Exists(zbInfo.TmpPath + "/ZB/PBBF.json"))
                {
                    // Stored with type code 914 when present.
                    InsertFiles("PBBF.json", "PBBF.json", zbInfo.TmpPath + "/ZB/PBBF.json", "914", "0", "-1", db, conn, zbInfo.ZBGuid, FileSource.翻模软件);
                }
                
                context.FireDoProcess("新建工程", 35, "", -1);
                //保存编制进度
                DataView dvForm = zbInfo.GetTBFileTender();
                DataView dvForm2 = zbInfo.GetTBFileTenderOther();

                foreach (DataRowView drv in dvForm)
                {
                    // A DisplayType 10 row is skipped when there are no other tender files, and
                    // DisplayType 31 rows are never stored as files here.
                    byte[] ctSetBin = null;
                    //如果是图片格式、判断是否有其他招标文件，如果没有则不生成图片格式文件，且工程没有投标文件记录
                    if (drv["DisplayType"].ToString() == "10" && dvForm2.Count == 0)
                        continue;
                    if (drv["DisplayType"].ToString() == "31")
                        continue;

                    // DisplayType 3 rows are stored with null content; every other kept row takes
                    // its BinFile bytes, or null when that column does not hold a byte array.
                    if (drv["DisplayType"].ToString() != "3")
                    {
                        ctSetBin = drv["BinFile"] as byte[];
                    }

                    //编制进度不需要根据书签数量判断，直接保存就行
                    InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), ctSetBin, "0", drv["FileLX"].ToString(),
                        drv["FileCatalog"].ToString(), db, conn);

                }

                //保存其他招标文件信息
                foreach (DataRowView drv in dvForm2)
                {
                    // Other tender files are stored with FileLX "0" and whatever bytes their
                    // BinFile column holds.
                    byte[] ctSetBin = null;
                    ctSetBin = drv["BinFile"] as byte[];
                    InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), ctSetBin, "0", "0",
                        drv["FileCatalog"].ToString(), db, conn);
                }

                context.FireDoProcess("新建工程", 40, "", -1);
                //保存书签信息
                DataView dvTemp = zbInfo.GetTBFileTender();
                foreach (DataRowView drv in dvTemp)
                {
                    //如果是图片格式、判断是否有其他招标文件，如果没有则不生成图片格式文件，且工程没有投标文件记录
                    if (drv["DisplayType"].ToString() == "10" && dvForm2.Count == 0)
                        continue;

                    projectRow = GetCommonDataRow("TBFileForm", db, conn);

                    // TBFileForm.FileName receives the display name (RealName), not the stored
                    // FileName.
                    projectRow["FileName"] = drv["RealName"];
                    projectRow["FileLX"] = drv["FileLx"];
                    projectRow["FileCatalog"] = drv["FileCatalog"];
                    projectRow["DisplayType"] = drv["DisplayType"];
                    projectRow["IsNeedQianZhang"] = drv["IsNeedQianZhang"];
                    projectRow.Insert();
                }

                // Stamps the tender GUID on every TBFiles row with ZBDYTimes 0 and a non-zero
                // FileType; bid forms were inserted with FileType "0" and are left out. Single
                // quotes are doubled so they stay inside the SQL literal, and a null GUID becomes
                // an empty string.
                ExecuteNonQuery("update TBFiles set FileGuid='" + (zbInfo.ZBGuid ?? "").Replace("'", "''") + "' where ZBDYTimes=0 and FileType<>0", null);

                //保存招标人信息
                context.FireDoProcess("新建工程", 50, "", -1);
                // ZBRPubKey gets one row holding the tender party's three keys as decoded bytes.
                projectRow = GetCommonDataRow("ZBRPubKey", db, conn);

                // When JiaMi is 2 or more, an empty or null encryption key stops creation with a
                // message; below that level an empty string decodes to an empty array, while null
                // makes Convert.FromBase64String throw.
                if (BasicDB.Instance.JiaMi >= 2 && string.IsNullOrEmpty(zbInfo.ZBREncryptPublicKey))
                {
                    throw new Exception("您使用的招标文件加密证书有误，请联系代理！");
                }
                // Any text that is not valid Base64 throws FormatException here, which aborts
                // creation.
                projectRow["ZBREncryptPubKey"] = Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);
                projectRow["ZBRPubKey"] = Convert.FromBase64String(zbInfo.ZBRPublicKey);
                projectRow["ZBRQianMingBase64"] = Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
                projectRow.Insert();


                context.FireDoProcess("新建工程", 60, "", -1);

                //添加CAD图纸清单
                System.Xml.XmlNode xnCadFile = zbInfo.GetZBFileCAD();
                // CADFile is emptied first so template rows are not mixed with the tender's
                // drawing list.
                ExecuteNonQuery("delete from CADFile", null);
                foreach (XmlNode xn in xnCadFile.ChildNodes)
                {
                    projectRow = GetCommonDataRow("CADFile", "RealName", db, conn);

                    // Each directory node becomes a depth-1 row that is not imported, with
                    // MotherXh and Realxh both set to its Xh.
                    projectRow["RealName"] = xn.Attributes["MuLuName"].Value;
                    projectRow["NodeDepth"] = "1";
                    projectRow["IsDaoRu"] = "0";
                    projectRow["MotherXh"] = xn.Attributes["Xh"].Value;
                    projectRow["Realxh"] = xn.Attributes["Xh"].Value;
                    projectRow["ZBDYTimes"] = 0;
                    projectRow.Insert();

                    // Each drawing under a directory becomes a depth-2 imported row whose Realxh
                    // joins the parent Xh and its NO, so Xh "2" and NO "3" give "2.3".
                    foreach (XmlNode xn2 in xn.ChildNodes)
                    {
                        projectRow = GetCommonDataRow("CADFile", "RealName", db, conn);
                        projectRow["RealName"] = xn2.Attributes["CADTenderName"].Value;

                        projectRow["FileName"] = xn2.Attributes["CADFileName"].Value;


                        projectRow["NodeDepth"] = "2";
                        projectRow["IsDaoRu"] = "1";
                        projectRow["MotherXh"] = xn.Attributes["Xh"].Value;
                        projectRow["Realxh"] = xn.Attributes["Xh"].Value + "." + xn2.Attributes["NO"].Value;
                        projectRow["ZBDYTimes"] = 0;
                        // CADFileLx "9" marks the drawing as a link (IsUrl "1"); any other type is
                        // "0".
                        projectRow["IsUrl"] = xn2.Attributes["CADFileLx"].Value == "9" ? "1" : "0";

                        if ((object)projectRow["IsUrl"] == (object)"0")
                        {
                            byte[] CADBIN = null;
                            // The drawing bytes are read from the ZB folder when the file exists;
                            // otherwise BinFile is set to null.
                            if (File.Exists(zbInfo.TmpPath + "/ZB/" + xn2.Attributes["CADTenderName"].Value))
                            {
                                CADBIN = File.ReadAllBytes(zbInfo.TmpPath + "/ZB/" + xn2.Attributes["CADTenderName"].Value);
                            }
                            projectRow["BinFile"] = CADBIN;
                        }
                        projectRow.Insert();
                    }
                }

                context.FireDoProcess("新建工程", 70, "", -1);
                //添加资料
                XmlNode xnZiLiao = zbInfo.GetNetFile();
                // Materials form a two-level list: depth-1 rows take NetType and an empty remark,
                // depth-2 rows take their Remark attribute and no NetType.
                foreach (XmlNode xn in xnZiLiao.ChildNodes)
                {
                    projectRow = projectRow = GetCommonDataRow("NetZiLiao", "CLMC", db, conn);
                    projectRow["CLMC"] = xn.Attributes["ZLMC"].Value;
                    projectRow["CLBM"] = xn.Attributes["ZLLX"].Value;
                    projectRow["Depth"] = "1";
                    projectRow["NetType"] = xn.Attributes["NetType"].Value;
                    projectRow["BeiZhu"] = "";
                    projectRow.Insert();
                    foreach (XmlNode cxn in xn.ChildNodes)
                    {
                        projectRow = GetCommonDataRow("NetZiLiao", "CLMC", db, conn);
                        projectRow["CLMC"] = cxn.Attributes["ZLMC"].Value;
                        projectRow["CLBM"] = cxn.Attributes["ZLLX"].Value;
                        projectRow["Depth"] = "2";
                        projectRow["BeiZhu"] = cxn.Attributes["Remark"].Value;
                        projectRow.Insert();
                    }
                }

                context.FireDoProcess("新建工程", 80, "", -1);
                // The tree root takes the name of the first bid form with DisplayType 1, 17 or 37,
                // falling back to 施工组织设计 when there is none.
                DataView dv = zbInfo.GetTBFileTender();
                dv.RowFilter = "DisplayType ='1' or DisplayType ='17' or DisplayType ='37'";
                string ttMC = "施工组织设计";
                if (dv.Count > 0)
                {
                    ttMC = dv[0]["RealName"].ToString();
                }
                // TechTreeList is rebuilt as a fixed skeleton in insertion order: root (type 0,
                // depth 0), 编制说明 (type 1), 正文内容 (type 2), one depth-2 node per scoring item, 其他内容
                // (type 3) and 附件部分 (type 4, FileType 2). Each node gets a new GUID bookmark.
                projectRow = GetCommonDataRow("TechTreeList", "BookMark", db, conn);

                projectRow["NodeName"] = ttMC;
                projectRow["NodeType"] = "0";
                projectRow["NodeDepth"] = "0";
                projectRow["BookMark"] = Guid.NewGuid().ToString();
                projectRow["FileType"] = "1";
                projectRow["NodePage"] = "0";
                projectRow["IsZBHave"] = "1";

                projectRow.Insert();

                projectRow = GetCommonDataRow("TechTreeList", "BookMark", db, conn);
                projectRow["NodeName"] = "编制说明";
                projectRow["NodeType"] = "1";
                projectRow["NodeDepth"] = "1";
                projectRow["BookMark"] = Guid.NewGuid().ToString();
                projectRow["FileType"] = "1";
                projectRow["NodePage"] = "0";
                projectRow["IsZBHave"] = "1";
                projectRow.Insert();

                projectRow = GetCommonDataRow("TechTreeList", "BookMark", db, conn);
                projectRow["NodeName"] = "正文内容";
                projectRow["NodeType"] = "2";
                projectRow["NodeDepth"] = "1";
                projectRow["BookMark"] = Guid.NewGuid().ToString();
                projectRow["FileType"] = "1";
                projectRow["NodePage"] = "0";
                projectRow["IsZBHave"] = "1";
                projectRow.Insert();




                DataView dvTechPS = zbInfo.GetTechPS();
                // The catalog of the matching TBFileForm row, written earlier in this method,
                // limits scoring items to those whose MapUrl contains it and whose PFDMapDesp is
                // not '1'; with an empty catalog every item is kept.
                string tbUrl = ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)", null);
                if (!string.IsNullOrEmpty(tbUrl))
                {
                    if (BasicDB.Instance.Bid_TB_NeedUseMapUrl)
                    {
                        dvTechPS.RowFilter = "MapUrl like '%" + tbUrl + "%' and PFDMapDesp<>'1'";
                    }
                    else
                    {
                        dvTechPS.RowFilter = "MapUrl like '%" + tbUrl + "%' and PFDMapDesp<>'1'";
                    }
                }

                // For this template code, the part before the dot of every dotted XH is collected,
                // and items whose XH is in that list are filtered out, so a parent that has
                // sub-items is not added. This assignment replaces the MapUrl filter above rather
                // than adding to it.
                if (zbInfo.UseZBTempCode == "TLFSLSG2025")
                {
                    string aaa = "";
                    for (int i = 0; i < dvTechPS.Count; i++)
                    {
                        if (dvTechPS[i]["XH"].ToString().Contains("."))
                        {
                            aaa += dvTechPS[i]["XH"].ToString().Split('.')[0] + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(aaa))
                    {
                        // Drops the trailing comma, so "2,3," becomes "2,3" before it goes into
                        // the IN list.
                        aaa = aaa.Remove(aaa.LastIndexOf(","), 1);
                        dvTechPS.RowFilter = "XH" + " not in (" + aaa + ")";
                    }
                  
                }
                

                // Each remaining scoring item becomes a depth-2 content node named by its PSYS
                // value.
                foreach (DataRowView drv in dvTechPS)
                {
                    projectRow = GetCommonDataRow("TechTreeList", "BookMark", db, conn);

                    projectRow["NodeName"] = drv["PSYS"];
                    projectRow["NodeType"] = "2";
                    projectRow["NodeDepth"] = "2";
                    projectRow["BookMark"] = Guid.NewGuid().ToString();
                    projectRow["FileType"] = "1";
                    projectRow["NodePage"] = "0";
                    projectRow["IsZBHave"] = "1";
                    projectRow.Insert();
                }

                projectRow = GetCommonDataRow("TechTreeList", "BookMark", db, conn);
                projectRow["NodeName"] = "其他内容";
                projectRow["NodeType"] = "3";
                projectRow["NodeDepth"] = "1";
                projectRow["BookMark"] = Guid.NewGuid().ToString();
                projectRow["FileType"] = "1";
                projectRow["NodePage"] = "0";
                projectRow["IsZBHave"] = "1";
                projectRow.Insert();

                projectRow = GetCommonDataRow("TechTreeList", "BookMark", db, conn);
                projectRow["NodeName"] = "附件部分";
                projectRow["NodeType"] = "4";
                projectRow["NodeDepth"] = "1";
                projectRow["BookMark"] = Guid.NewGuid().ToString();
                projectRow["FileType"] = "2";
                projectRow["NodePage"] = "0";
                projectRow["IsZBHave"] = "1";
                projectRow.Insert();

                // projectRow at this point is the 附件部分 row just inserted.
                if (context.BasicDB.IsNeedRelate)
                {
                    InsertRelateInfo(zbInfo, projectRow);
                }




                context.FireDoProcess("新建工程", 85, "", -1);
                //保存控标信息
                XmlNode xnKBInfo = zbInfo.GetKBInfo();
                if (xnKBInfo != null)
                {
                    ExecuteNonQuery("delete from TBYiLanBiao", null);

                    foreach (XmlNode cxn in xnKBInfo.ChildNodes)
                    {
                        projectRow = GetCommonDataRow("TBYiLanBiao", db, conn);
                        projectRow["MC"] = cxn.Attributes["MC"].Value;
                        projectRow["DW"] = cxn.Attributes["DW"].Value;
                        projectRow["Type"] = cxn.Attributes["Type"].Value;
                        projectRow["AttributeBeiZhu"] =
                            cxn.Attributes["AttributeBeiZhu"].Value;
                        //添加废标类型
                        if (cxn.Attributes["istblr"] != null)
                            projectRow["Istblr"] = cxn.Attributes["istblr"].Value;
                        if (cxn.Attributes["kbinfotype"] != null)
                            projectRow["XFType"] = cxn.Attributes["kbinfotype"].Value;
                        if (cxn.Attributes["KBInfoType"] != null)
                            projectRow["XFType"] = cxn.Attributes["KBInfoType"].Value;
                        if (cxn.Attributes["ZBSetValue"] != null)
                            projectRow["ZBSetValue"] = cxn.Attributes["ZBSetValue"].Value;
                        // For DQString "ly" the type code is converted by ZBToTBY_FBType, and for
                        // the 投标保险保单 item it is then overwritten with 70 when the code is
                        // "1000504" and 71 otherwise.
                        if (BasicDB.Instance.DQString == "ly") //领域废标类型代码转换
                        {
                            if (cxn.Attributes["kbinfotype"] != null)
                                projectRow["XFType"] = ZBToTBY_FBType(cxn.Attributes["kbinfotype"].Value);
                            if (cxn.Attributes["KBInfoType"] != null)
                                projectRow["XFType"] = ZBToTBY_FBType(cxn.Attributes["KBInfoType"].Value);

                            //保险扩展废标类型
                            if (Equals(projectRow["MC"], "投标保险保单"))
                            {
                                if (cxn.Attributes["kbinfotype"] != null)
                                    projectRow["XFType"] = cxn.Attributes["kbinfotype"].Value == "1000504" ? 70 : 71;
                                if (cxn.Attributes["KBInfoType"] != null)
                                    projectRow["XFType"] = cxn.Attributes["KBInfoType"].Value == "1000504" ? 70 : 71;
                            }
                        }

                        projectRow.Insert();

                    }
                }


                // Every extra key/value pair from the tender is saved through SaveProjectExInfor.
                foreach (DataRowView drv in zbInfo.GetZBExInfo())
                {
                    SaveProjectExInfor(drv["KeyName"].ToString(), drv["Value"].ToString());
                }

                InsertMutipleQDFiles(zbInfo, 0);
                // The working Project.db3 stays in place; a copy named ZTBProjectDB.db3 is zipped
                // at level 6 with the same key string that OpenProject passes when unzipping.
                context.FileOpi.Copy(context.TemplatePath + "\\Project.db3", context.TemplatePath + "\\ZTBProjectDB.db3");
                context.ZipFile.MakeZipFile(context.TemplatePath + "\\", new string[] { context.TemplatePath + "\\ZTBProjectDB.db3" }, context.TemplatePath + "\\tmp.zip", 6, "AlvorioTB");
                context.FireDoProcess("新建工程", 90, "", -1);
                // The old file at ProjectName is deleted before the zip is copied over it, and the
                // temporary zip and database copy are then removed.
                FileOpi.Delete(ProjectName);
                context.FileOpi.Copy(context.TemplatePath + "\\tmp.zip", ProjectName);
                FileOpi.Delete(context.TemplatePath + "\\tmp.zip");
                FileOpi.Delete(context.TemplatePath + "\\ZTBProjectDB.db3");

                // Reading ProjectInfor row 1 back gives m_currentProject every column written
                // above, including DBVersion and CreateGuid, rather than the four fields set at
                // the start.
                var dbp = new ProjectDB2<ProjectInfor>(ProjectFile);
                var pi = dbp.GetCommonDataRow("ProjectInfor", new DataField("ID", typeof (String), 1));
                pi.Init();

                m_currentProject = pi.POCO_Entity;
                // zbInfo is closed only after all its data has been read; the saved
                // bill-of-quantities bytes are written afterwards as 招标工程量清单.xml when non-empty.
                zbInfo.Close();
                if (clbin != null && clbin.Length != 0)  //添加附件的工程量清单
                {
                    File.WriteAllBytes(context.TemplatePath + "\\招标工程量清单.xml", clbin);
                }

                // Export of the bill of quantities is enabled once creation has finished.
                context.CanExpQD = true;
                // The configured delay runs only when the weakened-function setting for it exists.
                if (context.BasicDB.ExistsWeakenedFunctionType(WeakenedFunctionConfigBLL.RanSleepType))
                {
                    OptimizationHelper.RanSleepByConfig(GetType().Name, "新建工程", null, context);
                }

                context.FireDoProcess("即将打开工程文件中，请稍候", 100, "", -1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed and the progress
                // display ended even when an exception is rethrown.
                conn.Close();
                context.FireProcessEnd();
            }
        }


        /// <summary>
        ///     打开工程文件
        /// </summary>
        /// <param name="FileName">工程名</param>
        /// <returns>是否打开成功</returns>
        public override bool OpenProject(string FileName, bool IfNewPrj = false)
        {
            // Returns false when the area, suffix, CA-type or extension checks refuse the file,
            // and true once the project is loaded and context.IsOpened is set; other failures
            // propagate as exceptions. The finally block ends progress reporting on every path.
            try
            {
                // When called while creating a new project the progress bar is already running, so
                // it is not initialised again.
                if (!IfNewPrj)
                {
                    context.FireInitProcessBar("打开工程", 0, 100);
                }

                context.ProjectFilePathName = FileName;
                string tmpPath = context.FileTmpPath;
                // The temp folder is emptied first so files from a previous project cannot be
                // picked up by the scan below.
                DirectoryOpi.TruncateDirPath(tmpPath, true);
                try
                {
                    // Any unzip failure is rethrown as a "file damaged" message with the original
                    // error kept as the inner exception.
                    context.ZipFile.UnZipFile(FileName, tmpPath, "AlvorioTB");
                }
                catch (Exception ex)
                {
                    throw new Exception("文件已经损坏!", ex);
                }
                string DBSavePath = "";
                // Any name containing ".zip" after its first character becomes the saved-data
                // archive, and a .db3 or .accdb becomes the project database; if several match,
                // the last one listed wins. A file written by CreateProject holds only
                // ZTBProjectDB.db3.
                foreach (string f in Directory.GetFiles(tmpPath))
                {
                    if (f.ToLower().IndexOf(".zip") > 0)
                    {
                        DBSavePath = f;
                    }
                    else if (f.ToLower().EndsWith(".db3"))
                    {
                        ProjectFile = f;
                    }
                    //为兼容join工程文件
                    else if (f.ToLower().EndsWith(".accdb"))
                    {
                        ProjectFile = f;
                    }
                }
                // The database is copied under a GUID name, so tmp\ZTBProjectDB.db3 becomes
                // tmp\<new guid>.db3, and ProjectFile follows the copy.
                if (File.Exists(ProjectFile)) //工程的新名字 （避免与当前模板名字冲突）
                {
                    string ProjNameNoExt = Path.GetFileNameWithoutExtension(ProjectFile);
                    string strNewProjDBFullPath = ProjectFile.Replace(ProjNameNoExt, System.Guid.NewGuid().ToString());
                    File.Copy(ProjectFile, strNewProjDBFullPath);
                    ProjectFile = strNewProjDBFullPath;
                }
                //为join工程文件 兼容处理
                if (string.IsNullOrEmpty(DBSavePath))
                {
                    // Without an archive, saved data is looked for in a saveData folder inside the
                    // temp path.
                    DBSavePath = tmpPath + "\\saveData";
                }

                // ProjectInfor row 1 is read from the temp copy so the checks below can use the
                // project's area, TBDW and DBVersion before anything is moved.
                var dbp = new ProjectDB2<ProjectInfor>(ProjectFile);
                var pi = dbp.GetCommonDataRow("ProjectInfor", new DataField("ID", typeof (String), 1));
                pi.Init();

                m_currentProject = pi.POCO_Entity;
                context.TBDW = m_currentProject.TBDW;
                //判断打开的工程文件是否属于当前标段，否则无法打开
                if (!CheckProjectArea())
                {
                    return false;
                }
                //修改工程文件的后缀名（文件头的3个字符）
                if (!UpdateProjectSuffix(FileName))
                {
                    return false;
                }
                tmpPath = context.TemplatePath;
                DirectoryOpi.Exists(context.TemplateSavaPath, true);
                DirectoryOpi.Exists(context.TemplateTmpPath, true);

                // The original extension is kept, so an .accdb database becomes Project.accdb in
                // the template folder.
                string tmpProjectFile = "Project" + Path.GetExtension(ProjectFile);
                context.FireDoProcess("打开工程", 40, "", -1);
                //解压缩到模板目录
                DirectoryOpi.TruncateDirPath(tmpPath, true);  //清空模板目录
                File.Move(ProjectFile, tmpPath + "\\" + tmpProjectFile);
                // An archive is renamed to saveDate.zip in the template folder, extracted into
                // saveData and then deleted; otherwise an existing saveData folder is emptied and
                // the extracted one copied over it.
                if (!string.IsNullOrEmpty(DBSavePath) && DBSavePath.ToLower().IndexOf(".zip") > 0)  //如果是加密过的文件 解密
                {
                    if (FileOpi.Exists(DBSavePath))
                    {
                        FileOpi.Delete(tmpPath + "\\saveDate.zip");
                        File.Move(DBSavePath, tmpPath + "\\saveDate.zip");
                        try
                        {
                            context.ZipFile.UnZipFile(tmpPath + "\\saveDate.zip", tmpPath + "\\saveData");
                            Application.DoEvents();
                            File.Delete(tmpPath + "\\saveDate.zip");
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
                else if (Directory.Exists(DBSavePath))  //如果存在投标数据库
                {
                    DirectoryOpi.TruncateDirPath(tmpPath + "\\saveData", false);
                    DirectoryOpi.Copy(DBSavePath, tmpPath);
                }

                FileOpi.Delete(ProjectFile);
                context.FireDoProcess("检查工程文件版本", 60, "", -1);
                // From here on ProjectFile names the moved database inside the template folder.
                ProjectFile = context.TemplatePath + "\\" + tmpProjectFile;
                //检查工程文件版本
                CheckDBVersion(ProjectFile, m_currentProject.DBVersion);
                if (!CheckZBFileCAType())
                {
                    return false;
                }
                //内存中打开工程文件。
                var db = new ProjectDB(ProjectFile).GetProjectDB();
                DirectoryOpi.Exists(tmpPath + "\\tmp", true);
                DirectoryOpi.Exists(tmpPath + "\\saveData\\Tech", true);
                context.FireDoProcess("打开工程", 80, "", -1);
                SwitchDBToFileMode(db, context.TemplatePath);
                db.CloseConn();

                //打开工程时重新记录下招标人的信息，因为当后期打开标段信息管理窗体的时候会从
                //context中读取招标人的一些信息
                GetXiangMuBMFromPBZB();
                // Basic settings, bill-of-quantities context and conditions are reloaded for the
                // opened project's area and template code before the extended logic runs.
                context.BasicDB.ReloadBasinInfo(context.DQInfo, context.ProjectFileInfo.CurrentProject.UseZBTempCode, true);
                context.QDContext.QDInit(context.ProjectFileInfo.CurrentProject);
                context.CondtionContext.GetPerConditions("", "");

                InitMutipleQDInfo();
                context.CopyTempCtyle();
                //等待异步下载资料库素材
                AwaitAsyncInitNetZiLiao();
                WeakenOpenProject();
                // If the extended logic refuses the project, the method returns false before
                // IsOpened is set.
                if (!OpenProjectExtLogic())
                {
                    return false;
                }

                // A CSOne open pushes the project path once and then switches the mode to OP.
                if (context.OpenModel == TBContext.OCType.CSOne)
                {
                    context.TalmeLiaContext.PushTBPrjPath(m_currentProject);
                    context.OpenModel = TBContext.OCType.OP;
                }

                context.IsOpened = true;
                
                
                

                // IsNoZGYS is the inverse of the stored flag: only IsZGYS equal to 1 sets it to
                // false.
                if (m_currentProject.IsZGYS == 1)
                {
                    context.IsNoZGYS = false;
                }
                else
                {
                    context.IsNoZGYS = true;
                }
                context.CanExpQD = true;

                // For this template code and the two listed section codes, a tree that still
                // contains a type-2 node named 施工组织设计 triggers a rebuild of the technical section.
                if (CurrentProject.UseZBTempCode == "TLFSLSG2025")
                {
                    if (CurrentProject.GCBH == "E6504003938000393001001" || CurrentProject.GCBH == "E6504003938000379002001")
                    {
                        if (ExecuteToInt("select count(*) from TechTreeList where NodeName='施工组织设计' and NodeType='2'") > 0)
                        {
                            // Technical documents, the error database, saved Tech data, per-node
                            // PDFs and all three tech tables are removed before the tree is
                            // rebuilt.
                            DirectoryOpi.TruncateDirPath(context.TemplateTechDocPath, false);
                            FileOpi.Delete(context.TemplateTmpPath + "error.db3");
                            FileOpi.Delete(context.TemplateSavaPath + "Tech\\");


                            DataView dv = db.ExecuteDataView("select* from TechTreeList1 ");
                            for (int i = 0; i < dv.Count; i++)
                            {
                                DeleteTechPDF(dv[i]["PFDInTree"].ToString());
                            }
                            DeletePDF("施工组织设计", "3.02");
                            ExecuteNonQuery("delete from TechPDFFile");
                            ExecuteNonQuery("delete from TechTreeList");
                            ExecuteNonQuery("delete from TechTreeList1");

                            // The rebuild reads the tender from PbzbPath instead of a ZBFileInfo
                            // passed in, and uses GetCommonDataRow without an explicit connection.
                            var zbinfo = ZBFileInfo.CreateFormPBZB(context, PbzbPath);
                            var dvForm = zbinfo.GetTBFileTender();
                            dvForm.RowFilter = "DisplayType ='1' or DisplayType ='17' or DisplayType ='37'";
                            string ttMC = "施工组织设计";
                            if (dvForm.Count > 0)
                            {
                                ttMC = dvForm[0]["RealName"].ToString();
                            }
                            CommonDataRow projectRow = GetCommonDataRow("TechTreeList");

                            projectRow["NodeName"] = ttMC;
                            projectRow["NodeType"] = "0";
                            projectRow["NodeDepth"] = "0";
                            projectRow["BookMark"] = Guid.NewGuid().ToString();
                            projectRow["FileType"] = "1";
                            projectRow["NodePage"] = "0";
                            projectRow["IsZBHave"] = "1";
                            projectRow.Insert();

                            projectRow = GetCommonDataRow("TechTreeList");
                            projectRow["NodeName"] = "编制说明";
                            projectRow["NodeType"] = "1";
                            projectRow["NodeDepth"] = "1";
                            projectRow["BookMark"] = Guid.NewGuid().ToString();
                            projectRow["FileType"] = "1";
                            projectRow["NodePage"] = "0";
                            projectRow["IsZBHave"] = "1";
                            projectRow.Insert();

                            projectRow = GetCommonDataRow("TechTreeList");
                            projectRow["NodeName"] = "正文内容";
                            projectRow["NodeType"] = "2";
                            projectRow["NodeDepth"] = "1";
                            projectRow["BookMark"] = Guid.NewGuid().ToString();
                            projectRow["FileType"] = "1";
                            projectRow["NodePage"] = "0";
                            projectRow["IsZBHave"] = "1";
                            projectRow.Insert();




                            var dvTechPS = zbinfo.GetTechPS();
                            // Here the filter also requires Identification<>0, and the parent-item
                            // XH filtering used by CreateProject is not applied.
                            var tbUrl = ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
                            if (!string.IsNullOrEmpty(tbUrl))
                            {
                                if (CurrentProject.UseZBTempCode == "TLFSLSG2025")
                                {
                                    dvTechPS.RowFilter = "MapUrl like '%" + tbUrl + "%' and PFDMapDesp<>'1' and Identification<>0";
                                }
                                else
                                {
                                    dvTechPS.RowFilter = "MapUrl like '%" + tbUrl + "%' and PFDMapDesp<>'1'";
                                }


                            }
                            foreach (DataRowView drv in dvTechPS)
                            {
                                projectRow = GetCommonDataRow("TechTreeList");

                                projectRow["NodeName"] = drv["PSYS"];
                                projectRow["NodeType"] = "2";
                                projectRow["NodeDepth"] = "2";
                                projectRow["BookMark"] = Guid.NewGuid().ToString();
                                projectRow["FileType"] = "1";
                                projectRow["NodePage"] = "0";
                                projectRow["IsZBHave"] = "1";
                                projectRow.Insert();
                            }

                            projectRow = GetCommonDataRow("TechTreeList");
                            projectRow["NodeName"] = "其他内容";
                            projectRow["NodeType"] = "3";
                            projectRow["NodeDepth"] = "1";
                            projectRow["BookMark"] = Guid.NewGuid().ToString();
                            projectRow["FileType"] = "1";
                            projectRow["NodePage"] = "0";
                            projectRow["IsZBHave"] = "1";
                            projectRow.Insert();

                            projectRow = GetCommonDataRow("TechTreeList");
                            projectRow["NodeName"] = "附件部分";
                            projectRow["NodeType"] = "4";
                            projectRow["NodeDepth"] = "1";
                            projectRow["BookMark"] = Guid.NewGuid().ToString();
                            projectRow["FileType"] = "2";
                            projectRow["NodePage"] = "0";
                            projectRow["IsZBHave"] = "1";
                            projectRow.Insert();


                            // The user is told to redo the construction-organisation section,
                            // since its earlier content has been deleted.
                            AlvorioWinLib.Common.MsgBox.ShowInformation("温馨提示：检测到工具软件有更新，请对施工组织设计环节重新制作！");
                        }
                    }
                }


                // Reached only after every check passed; the finally block still ends the progress
                // display.
                context.FireDoProcess("打开成功", 100, "", -1);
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
    }
}
