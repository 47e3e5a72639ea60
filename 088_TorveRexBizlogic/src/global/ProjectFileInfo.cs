/*
 * Builds a new bid project file from an opened tender package in `zbInfo`. It stages a template
 * SQLite database under `context.TemplatePath` and opens one connection to it. It then fills the
 * database table by table: project header, attachments, bid files and their relations, tenderer
 * signature keys, CA stamp paths, remote paths, bid-opening configuration, extension data and
 * multi-language bill files. Progress is reported through `context.FireDoProcess` in rising
 * percentages. At the end the database is copied, zipped and placed at the requested path, and
 * `m_currentProject` is reloaded from the staged database. `FireProcessEnd` and the connection
 * close run whether or not a step throws.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using ServiceSecurity;
using System.Globalization;
using Alvorio.Data;
using TorveRex.Bizlogic.Common;
using Alvorio.QB.Api;
using System.Data.Common;
using TorveRex.Bizlogic.@object;
using MeasureBill.Entrance.Module.Base.Services;
using System.Threading;
using TorveRex.Bizlogic.Dao.zbfx;
using Davinsys.RestCheck2014.Rule.Testmain;
using Davinsys.RestCheck2014.Rule.Testitem;
using TorveRex.Bizlogic.Entities;
using System.Xml.Serialization;
using System.Net.Http;
using System.IO.Compression;
using TorveRex.Bizlogic.Helper;
using Newtonsoft.Json.Linq;
using TorveRex.Bizlogic.ZTB_SSQ.Model;
using Alvorio.QB.Api.Model.RequestMode;
using TorveRex.Bizlogic.ZTB_SSQ;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TorveRex.Bizlogic.global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// `ProjectName` is the output file path and is overwritten at the end. `zbInfo` must
        /// already hold the unpacked tender data, whose files are read from
        /// `context.TempUnZipPath`. `zbInfo` is closed only when every step succeeds.
        /// </summary>
        public virtual void CreateProject(string ProjectName, ZBFileInfo zbInfo)
        {
            context.FireDoProcess("生成工程...", 20);

            // The output path is recorded on the shared context before any database work starts,
            // so other code reading the context sees the path of the project being built.
            context.ProjectFilePathName = ProjectName;

            // A provisional entity is built from the tender names and codes. It is replaced at the
            // end by the row read back from the database.
            m_currentProject = new TorveRex.Bizlogic.Entities.ProjectInfor();
            m_currentProject.XiangMuMC = zbInfo.XiangMuMC;
            m_currentProject.XiangMuBM = zbInfo.XiangMuBM;
            m_currentProject.GCBH = zbInfo.BiaoDuanBM;
            m_currentProject.GCMC = zbInfo.BiaoDuanMC;

            //清空空白工程数据
            context.BasicDB.ReloadBasinInfo(zbInfo.AreaName, zbInfo.UseZBTempCode, true);
            DirectoryOpi.TruncateDirPath(context.TemplatePath, true);
            // `ProjectFile` is the staged working database. All inserts below go to it, not to
            // `ProjectName`.
            ProjectFile = context.TemplatePath + TBContext.ProjectFolder;

            //等待文件写出
            while (!File.Exists(ProjectFile))
            {
                // The copy is retried every 100 ms, and the UI message queue is pumped so the
                // window stays responsive. If the copy never produces the file, this loop never
                // ends.
                context.CopyTemplateDB(ProjectFile);
                Thread.Sleep(100);
                Application.DoEvents();
            }

            //建立数据库连接
            Database db = GetDataBase();
            DbConnection conn = db.CreateConnection();
            try
            {
                // One opened connection is shared by every `InsertFiles` and `GetCommonDataRow`
                // call below. It is closed only in the finally block.
                conn.Open();
                // This holds the appendix bill file content when that file exists. It is written
                // out as BaoSongDic.db3 only after the project is built.
                byte[] baoSongFileBytes = null;
                //基本信息表
                CommonDataRow drTmp = GetCommonDataRow(Entities.ProjectInfor.TableName, db, conn);
                drTmp[ProjectDB.XiangMuMCCol] = m_currentProject.XiangMuMC;
                drTmp[ProjectDB.XiangMuBMCol] = m_currentProject.XiangMuBM;
                drTmp[ProjectDB.BiaoDuanBMCol] = zbInfo.BiaoDuanBM;
                drTmp[ProjectDB.BiaoDuanMCCol] = m_currentProject.GCMC;
                drTmp[ProjectDB.JianSheDWCol] = zbInfo.JianSheDW;
                drTmp[ProjectDB.ZhaoBiaoDLCol] = zbInfo.ZhaoBiaoDL;
                drTmp[ProjectDB.XZQH] = zbInfo.AreaName;
                drTmp[ProjectDB.XMLX] = zbInfo.ProjectType;
                drTmp[ProjectDB.BDLX] = zbInfo.BiaoDuanType;
                drTmp[ProjectDB.USEZBMODELID] = zbInfo.UseZBTempCode;
                drTmp[ProjectDB.USEZBMODELNAME] = zbInfo.UseZBTempName;
                // The database version is looked up from the same area and template code that were
                // passed to `ReloadBasinInfo` above.
                drTmp[ProjectDB.DBVERSION] = GetProjectDBVersion(zbInfo.AreaName, zbInfo.UseZBTempCode);
                drTmp[ProjectDB.CorpName] = context.BasicDB.CompanyName;
                //招标文件版本号
                if (zbInfo.UseZBTempName.Contains("主词库（招投标统一版新）") || zbInfo.UseZBTempName.Contains("ZJGSITBTemp"))
                {
                    // Either marker in the template name selects the "2020新版" label. Any other
                    // template name falls through to "2009老版".
                    drTmp[ProjectDB.ZBFileVersion] = "2020新版";
                }
                else
                {
                    drTmp[ProjectDB.ZBFileVersion] = "2009老版";
                }
                //投标工具类型
                drTmp[ProjectDB.ZBVERSION] = zbInfo.Version;
                drTmp[ProjectDB.ZBGuid] = zbInfo.ZBGuid;
                // `InvariantInfo` keeps the stored timestamp independent of the user's regional
                // settings.
                drTmp[ProjectDB.InsertTime] = DateTime.Now.ToString(ProjectDB.DateFormatString, DateTimeFormatInfo.InvariantInfo);
                if (zbInfo.TechAB != "")
                {
                    // An empty `TechAB` leaves the column untouched. Every other value, null
                    // included, is normalised: "否" stays "否" and anything else becomes "是".
                    drTmp[ProjectDB.TECH_AB] = zbInfo.TechAB == "否" ? "否" : "是";
                }
                if (!string.IsNullOrEmpty(zbInfo.IsAllowZGYS))
                {
                    drTmp[ProjectDB.IsAllowZGYS] = zbInfo.IsAllowZGYS;
                }
                drTmp[ProjectDB.TechPFLX] = zbInfo.TechPFLX;
                drTmp[ProjectDB.ZBMoBanFileName] = zbInfo.ZBMoBanFileName;
                drTmp[ProjectDB.ZBQDFileName] = zbInfo.ZBQDFileName;
                drTmp[ProjectDB.ZBQDPDFFileName] = zbInfo.ZBQDPDFFileName;
                drTmp[ProjectDB.ZBDYFileName] = zbInfo.ZBDYFileName;
                // A fresh GUID is the default. In the OC创建工程 open mode, the GUID already prepared
                // on the context is reused instead, so the project keeps the identifier chosen by
                // the caller.
                var projectGuid = Guid.NewGuid().ToString();
                if (context.OpenModel == TBContext.OCType.OC创建工程)
                {
                    projectGuid = context.CreateGuid;
                }
                drTmp[ProjectDB.ProjectGuid] = projectGuid;
                drTmp[ProjectDB.PlatFormCode] = zbInfo.PlatFormCode;
                drTmp[ProjectDB.ZBFileCAType] = zbInfo.ZBFileCAType;
                // The header row is inserted before any attachment rows.
                drTmp.Insert();


                #region 附件信息表
                #region 招标文件与投标模板
                context.FireDoProcess("生成文件信息...", 30);
                // Each tender attachment is read from the unzip folder under its `AttachID` as the
                // file name. Its display name, sort index and type come from the same row.
                foreach (DataRowView dr in zbInfo.GetZBFileTender())
                {
                    InsertFiles(dr["AttachID"].ToString(), dr["FileName"].ToString(), context.TempUnZipPath + "\\" + dr["AttachID"]?.ToString(), dr["SortIndex"].ToString(),
                        dr["FileTypeName"].ToString(), ProjectDB.AttchCodeCol, db, conn, zbInfo.ZBGuid);
                }
                #endregion
                #region 清单
                //清单文件
                InsertFiles(ProjectDB.BILL_ATTACH, ProjectDB.BILL_ATTACH, context.TempUnZipPath + "\\" + ProjectDB.BILL_ATTACH, ProjectDB.BILL_ATTACH_INDEX, ProjectDB.BILLCODE,
                ProjectDB.AttchCodeCol, db, conn, zbInfo.ZBGuid);

                //附录文件
                if (File.Exists(context.TempUnZipPath + "\\" + ProjectDB.FUBILL_ATTACH))
                {
                    // The appendix bill is optional and is inserted only when its file was
                    // unpacked. Its bytes are also kept for the BaoSongDic.db3 export after the
                    // build.
                    InsertFiles(ProjectDB.FuBILL_ATTACH_INDEX, ProjectDB.FuBILL_ATTACH_INDEX, context.TempUnZipPath + "\\" + ProjectDB.FUBILL_ATTACH, ProjectDB.FUBILL_ATTACH_Name, ProjectDB.BILLCODE,
                        ProjectDB.AttchCodeCol, db, conn, zbInfo.ZBGuid);
                    baoSongFileBytes = File.ReadAllBytes(context.TempUnZipPath + "\\" + ProjectDB.FUBILL_ATTACH);
                }

                //BOQ
                if (File.Exists(context.TempUnZipPath + "\\" + ProjectDB.FXBILL_ATTACH))
                {
                    // The BOQ, report and survey files below are each optional and are inserted
                    // only when present in the unzip folder. They differ in the id, index and
                    // target column they pass to `InsertFiles`.
                    InsertFiles(ProjectDB.FacBILLCodeCol, ProjectDB.FacBILLCodeCol, context.TempUnZipPath + "\\" + ProjectDB.FXBILL_ATTACH, ProjectDB.FXBILL_ATTACH + "..", ProjectDB.BILLCODE,
                        ProjectDB.EnterpriseDBFileCol, db, conn, zbInfo.ZBGuid);
                }

                //报送表
                if (File.Exists(context.TempUnZipPath + "\\" + ProjectDB.BaoSong_Attach))
                {
                    InsertFiles(ProjectDB.BaoSongCol, ProjectDB.BaoSongCol, context.TempUnZipPath + "\\" + ProjectDB.BaoSong_Attach, ProjectDB.BaoSong_indexFile, ProjectDB.BILLCODE,
                        ProjectDB.EnterpriseDBFileCol, db, conn, zbInfo.ZBGuid);
                }

                if (File.Exists(context.TempUnZipPath + "\\" + ProjectDB.banYueAttchFile))
                {
                    InsertFiles(ProjectDB.banYueAttchCol, ProjectDB.banYueAttchCol, context.TempUnZipPath + "\\" + ProjectDB.banYueAttchFile, ProjectDB.BaoSong_Index, ProjectDB.BILLCODE,
    ProjectDB.banYueAttchCol, db, conn, zbInfo.ZBGuid);
                }

                //工料评估表
                if (File.Exists(context.TempUnZipPath + "\\" + ProjectDB.gongLiaoAttchFile))
                {
                    InsertFiles(ProjectDB.gongLiaoAttchCol, ProjectDB.gongLiaoAttchCol, context.TempUnZipPath + "\\" + ProjectDB.gongLiaoAttchFile, ProjectDB.gongLiao_indexFile, ProjectDB.BILLCODE,
                        ProjectDB.gongLiaoAttchCol, db, conn, zbInfo.ZBGuid);
                }
                #endregion

                #region 投标文件
                context.FireDoProcess("生成投标文件...", 40);
                // The main bid file list and the "other" list are read once here. The count of the
                // "other" list decides below whether modified rows are stored.
                var tbFile = zbInfo.GetTBFileTender();
                var otherTBFile = zbInfo.GetTBFileTenderOther();

                foreach (DataRowView dr in tbFile)
                {
                    byte[] attachBytes = null;
                    // Rows are filtered by their status text in `DownUrlCol`. "已修改" is skipped
                    // when there are no other bid files. "未修改" is always skipped. "缺失" is inserted
                    // with null content. Any other status, including "已修改" when other files exist,
                    // is inserted with the bytes from `EnterpriseDBFileCol`.
                    if (!(dr[ProjectDB.DownUrlCol].ToString() == "已修改" && otherTBFile.Count == 0))
                    {
                        if (!(dr[ProjectDB.DownUrlCol].ToString() == "未修改"))
                        {
                            if (dr[ProjectDB.DownUrlCol].ToString() != "缺失")
                            {
                                attachBytes = dr[ProjectDB.EnterpriseDBFileCol] as byte[];
                            }
                            InsertFiles(dr["sTBNO"].ToString(), dr["sTBName"].ToString(), attachBytes, ProjectDB.BILLCODE,
                                dr[ProjectDB.AttchFile_LocalPath].ToString(), dr["CertificateID"].ToString(), db, conn, "");
                        }
                    }

                }

                // Every "other" bid file is inserted unconditionally with its stored bytes.
                // `BILLCODE` is passed where the main loop passes the local path.
                foreach (DataRowView dr in otherTBFile)
                {
                    byte[] attachBytes1 = null;
                    attachBytes1 = dr[ProjectDB.EnterpriseDBFileCol] as byte[];
                    InsertFiles(dr["sTBNO"].ToString(), dr["sTBName"].ToString(), attachBytes1, ProjectDB.BILLCODE,
                                ProjectDB.BILLCODE, dr["CertificateID"].ToString(), db, conn, "");
                }
                #endregion
                #endregion

                #region 投标文件表
                context.FireDoProcess("生成文件关系...", 50);
                //工程量清单文件
                foreach (DataRowView dr in zbInfo.GetTBFileTender())
                {
                    // Only the first filter of the loop above is repeated here. Rows marked "未修改"
                    // therefore still get a relation row even though their file content was not
                    // inserted.
                    if (!(dr[ProjectDB.DownUrlCol].ToString() == "已修改" && otherTBFile.Count == 0))
                    {
                        drTmp = GetCommonDataRow(ProjectDB.TB_AttachFileTable, db, conn);
                        drTmp[ProjectDB.AttchCodeCol] = dr["sTBNO"];
                        drTmp[ProjectDB.sTBName] = dr[ProjectDB.sTBName];
                        drTmp[ProjectDB.CertificateIDCol] = dr["CertificateID"];
                        drTmp[ProjectDB.DownUrlCol] = dr[ProjectDB.DownUrlCol];
                        // The version id is copied as is, so the relation row matches the version
                        // of the source row.
                        drTmp["Version_ID"] = dr["Version_ID"];
                        drTmp.Insert();
                    }
                }
                #endregion

                #region 公章信息
                context.FireDoProcess("生成标段签名...", 60);
                drTmp = GetCommonDataRow("ZB_ZBRQianMing", db, conn);
                // When `JiaMi` is 2 or more, a tender file without an encryption public key is
                // rejected before any key is decoded. The message asks the user to download the
                // latest software, because the tender file uses the newer encryption scheme.
                if (BasicDB.Instance.JiaMi >= 2 && string.IsNullOrEmpty(zbInfo.ZBREncryptPublicKey))
                {
                    throw new Exception("招标文件使用新加密机制制作，老版软件不兼容，请下载最新版软件！");
                }
                // All three keys are stored as decoded Base64 bytes. A value that is not valid
                // Base64 makes `Convert.FromBase64String` throw, which aborts the whole build.
                drTmp["EncryptPublicKey"] = Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);
                drTmp["PublicKey"] = Convert.FromBase64String(zbInfo.ZBRPublicKey);
                drTmp["QianMing"] = Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
                drTmp.Insert();
                #endregion

                #region 盖章信息
                context.FireDoProcess("写盖章信息...", 65);
                var caXml = zbInfo.GetZBFileCAD();
                // `ZB_CAAuthDownload` is cleared before the CA tree is written, so no rows left in
                // the template survive.
                ExecuteNonQuery("delete from ZB_CAAuthDownload", null);
                foreach (XmlNode node1 in caXml.ChildNodes)
                {
                    // Each top-level XML node becomes a folder row keyed by its CA code, with its
                    // own `PATH`.
                    drTmp = GetCommonDataRow("ZB_CAADInfo", ProjectDB.CaCodeCol, db, conn);
                    drTmp[ProjectDB.CaCodeCol] = node1.Attributes[ProjectDB.CaCodeCol].Value;
                    drTmp["Other"] = "";
                    drTmp["CAAuthDownload"] = "";
                    drTmp["Name"] = node1.Attributes["Name"].Value;
                    drTmp["PATH"] = node1.Attributes["PATH"].Value;
                    drTmp["ModifyFlag"] = 0;
                    drTmp.Insert();

                    foreach (XmlNode node2 in node1.ChildNodes)
                    {
                        drTmp = GetCommonDataRow("ZB_CAADInfo", ProjectDB.CaCodeCol, db, conn);
                        // Child rows take their code from the child's `ID` attribute and their
                        // `ID` column from `AttchID`. They inherit the parent's `PATH`.
                        drTmp[ProjectDB.CaCodeCol] = node2.Attributes["ID"].Value;
                        drTmp["ID"] = node2.Attributes["AttchID"].Value;
                        drTmp["Other"] = "";
                        drTmp["CAAuthDownload"] = "";
                        drTmp["Name"] = node2.Attributes["Name"].Value;
                        drTmp["PATH"] = node1.Attributes["PATH"].Value;
                        drTmp["ModifyFlag"] = 0;
                        // The combination key joins the parent path and the child name. For
                        // example, `PATH` "seal" with `Name` "a.pdf" gives "seal\a.pdf".
                        drTmp["CombinationKey"] = node1.Attributes["PATH"].Value+ "\\"+ node2.Attributes["Name"].Value;
                        // Only the attribute value "-1" maps to "1". Every other value maps to
                        // "0".
                        drTmp["IsCodePath"] = node2.Attributes["IsCodePath"].Value == "-1" ? "1" : "0";
                        drTmp.Insert();
                    }
                }
                #endregion

                #region 插入远程服务器路径
                context.FireDoProcess("写入远程路径...", 70);
                var netXml = zbInfo.GetNetFile();
                foreach (XmlNode node1 in netXml.ChildNodes)
                {
                    drTmp = drTmp = GetCommonDataRow("ZB_ZBFYSYHPZB", "CertificateID", db, conn);
                    // Parent nodes are stored with `IsCodePath` "1", an empty `ID` and their
                    // `CA_FileType`. Children below are stored with `IsCodePath` "0`, their
                    // `AttchID` and no file type.
                    drTmp["CertificateID"] = node1.Attributes["PatchUrl"].Value;
                    drTmp["Certificate"] = node1.Attributes["Name"].Value;
                    drTmp["IsCodePath"] = "1";
                    drTmp["CA_FileType"] = node1.Attributes["CA_FileType"].Value;
                    drTmp["ID"] = "";
                    drTmp.Insert();
                    foreach (XmlNode subnode1 in node1.ChildNodes)
                    {
                        drTmp = GetCommonDataRow("ZB_ZBFYSYHPZB", "CertificateID", db, conn);
                        drTmp["CertificateID"] = subnode1.Attributes["PatchUrl"].Value;
                        drTmp["Certificate"] = subnode1.Attributes["Name"].Value;
                        drTmp["IsCodePath"] = "0";
                        drTmp["ID"] = subnode1.Attributes["AttchID"].Value;
                        drTmp.Insert();
                    }
                }
                #endregion

                #region 获取开标一览表
                context.FireDoProcess("整理开标数据...", 80);
                var tmpFileRows = zbInfo.GetTBFileTender();
               // The view is narrowed to rows with `SortIndex` '4'. The `sTBNO` of the first match
               // replaces the fixed default id. With no match, the default id is kept.
               tmpFileRows.RowFilter = "SortIndex='4'";
                string rowID = "e2b7b8714e4a4913971b01f0f209d0fe";
                if (tmpFileRows.Count > 0)
                {
                    rowID = tmpFileRows[0]["sTBNO"].ToString();
                }

                // Two configuration rows are always written. The first, "tender_create", points at
                // the selected bid-opening file. The second, "tender", uses a fixed id and
                // `IsCodeFile` "1".
                drTmp = GetCommonDataRow("ZB_ZBFYSYPZ", db, conn);
                drTmp["TBBDSM"] = rowID;
                drTmp["IsCodeFile"] = "0";
                drTmp["ID"] = Guid.NewGuid().ToString();
                drTmp["TenderBDSM"] = "tender_create";
                drTmp.Insert();

                drTmp = GetCommonDataRow("ZB_ZBFYSYPZ", db, conn);
                drTmp["TBBDSM"] = "e2b7b8714e4a4913971b01f0f209d0fe1";
                drTmp["IsCodeFile"] = "1";
                drTmp["ID"] = Guid.NewGuid().ToString();
                drTmp["TenderBDSM"] = "tender";
                drTmp.Insert();

                if (context.BasicDB.IsNeedRelate)
                {
                    // `InsertRelateInfo` receives the last inserted configuration row, the
                    // "tender" one.
                    InsertRelateInfo(zbInfo, drTmp);
                }
                #endregion
                context.FireDoProcess("整理评标数据...", 85);
                #region 项目扩展信息
                //项目扩展信息
                caXml = zbInfo.GetKBInfo();
                // When the tender has no bid-opening info, `ZB_ProjectExInfo` is neither cleared
                // nor filled here.
                if (caXml != null)
                {
                    ExecuteNonQuery("delete from ZB_ProjectExInfo", null);
                    foreach (XmlNode node1 in caXml.ChildNodes)
                    {
                        drTmp = GetCommonDataRow("ZB_ProjectExInfo", db, conn);
                        // `ID`, `KEY`, `TYPE` and `VALUE` are read without a null check, so a node
                        // missing any of them throws. `VALUE1` to `VALUE4` are optional and are
                        // left unset when absent.
                        drTmp["ID"] = node1.Attributes["ID"].Value;
                        drTmp["KEY"] = node1.Attributes["KEY"].Value;
                        drTmp["TYPE"] = node1.Attributes["TYPE"].Value;
                        drTmp["VALUE"] = node1.Attributes["VALUE"].Value;
                        if (node1.Attributes["VALUE1"] != null)
                        {
                            drTmp["VALUE1"] = node1.Attributes["VALUE1"].Value;
                        }

                        if (node1.Attributes["VALUE2"] != null)
                        {
                            drTmp["VALUE2"] = node1.Attributes["VALUE2"].Value;
                        }

                        if (node1.Attributes["VALUE3"] != null)
                        {
                            drTmp["VALUE3"] = node1.Attributes["VALUE3"].Value;
                        }
                        if (node1.Attributes["VALUE4"] != null)
                        {
                            drTmp["VALUE4"] = node1.Attributes["VALUE4"].Value;
                        }
                        drTmp.Insert();
                    }
                }

                //插入项目其它信息
                foreach (DataRowView dr in zbInfo.GetZBExInfo())
                {
                    // Each extra key/value pair from the tender is saved through
                    // `SaveProjectExInfor`, in addition to the XML rows above.
                    SaveProjectExInfor(dr["Key"].ToString(), dr["Value"].ToString());
                }
                #endregion

                #region 插入多语言包
                InsertMutipleQDFiles(zbInfo, 0);
                #endregion

                #region 写库结束
                //复制一份工程文件，然后压缩存放
                context.FileOpi.Copy(context.TemplatePath + TBContext.ProjectFolder, context.TemplatePath + "TempProject.db3", false);
                context.ZipFile.MakeZipFile(context.TemplatePath + "data.yz", new string[] { context.TemplatePath + "TempProject.db3" },
                context.TemplatePath + "TempProject.yz", 6, "", true, false);

                context.FireDoProcess("生成工程...", 90);
                // An existing file at the output path is deleted first, then the zip is copied
                // there. The temporary zip and database copy are removed afterwards.
                FileOpi.Delete(ProjectName);

                context.FileOpi.Copy(context.TemplatePath + "TempProject.yz", ProjectName, false);
                FileOpi.Delete(context.TemplatePath + "TempProject.yz");
                FileOpi.Delete(context.TemplatePath + "TempProject.db3");



                //读取工程信息
                ProjectDB2<Entities.ProjectInfor> prjDB = new ProjectDB2<Entities.ProjectInfor>(ProjectFile);
                CommonDataRow2<Entities.ProjectInfor> drOrg = prjDB.GetCommonDataRow(Entities.ProjectInfor.TableName, new DataField(ProjectDB.ID, typeof(string), 1));
                drOrg.Init();
                m_currentProject = drOrg.POCO_Entity;
                #endregion

                zbInfo.Close();

                // The appendix bytes are written only when the appendix existed and was not empty.
                if (baoSongFileBytes != null && baoSongFileBytes.Length != 0)
                {
                    File.WriteAllBytes(context.TemplatePath + "BaoSongDic.db3", baoSongFileBytes);
                }
                //是否可以导出清单
                context.CanExpQD = true;
                // When "工程量清单" is among the weakened function types, a configured pause keyed by
                // this class and method name runs before the final progress report.
                if (context.BasicDB.ExistsWeakenedFunctionType("工程量清单"))
                {
                    OptimizationHelper.RanSleepByConfig(GetType().Name, "CreateProject", null, context);
                }
                context.FireDoProcess("生成工程结束", 100);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // These run on both success and failure. The connection is closed and listeners
                // are told the process ended, even when an exception propagates.
                conn.Close();
                context.FireProcessEnd();
            }
        }
    }
}
