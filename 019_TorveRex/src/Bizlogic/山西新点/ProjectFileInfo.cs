/*
 * Creates, opens and updates tender-project databases for one regional variant, on top of the
 * shared global ProjectFileInfo base. CreateProject copies a template SQLite file into the
 * context's TemplatePath and fills it from a parsed tender document (ZBFileInfo). It writes
 * project fields, document and bid files, form rows, public keys, CAD and member-material trees,
 * technical and BIM outlines, an overview table and extra key/value info. It then zips a copy over
 * the target project path and reloads CurrentProject from the working database. OpenProject
 * adjusts rows after the base open, and ImportDYFile merges an amendment numbered dyNum into an
 * existing project. All of this shares base.context for paths, progress events and helpers.
 */
using Alvorio.Data;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.DBBasic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Enums;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.DQBiaoKai;
using log4net;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.山西新点
{
	/// <summary>
	/// Every database write here goes through base-class helpers (GetCommonDataRow, InsertFiles,
	/// ExecuteNonQuery, SaveProjectExInfor) against the project file held by the base; the class
	/// itself keeps no fields.
	/// </summary>
	public class ProjectFileInfo : @global.ProjectFileInfo
	{
		/// <summary>
		/// Builds a new project from zbInfo, reporting progress from 20 to 100 under the label
		/// 新建工程. The working copy stays at TemplatePath\Project.db3, while ProjectName receives a
		/// zip holding a copy of it. Any failure after the connection opens leaves the partly built
		/// Project.db3 behind, and the connection is closed in the finally block.
		/// </summary>
		public override void CreateProject(string ProjectName, @global.ZBFileInfo zbInfo)
		{
			base.context.FireDoProcess("新建工程", 20m);
			base.context.ProjectFilePathName = ProjectName;
			base.m_currentProject = new ProjectInfor();
			base.m_currentProject.XiangMuMC = zbInfo.XiangMuMC;
			base.m_currentProject.XiangMuBM = zbInfo.XiangMuBM;
			base.m_currentProject.GCBH = zbInfo.BiaoDuanBM;
			base.m_currentProject.GCMC = zbInfo.BiaoDuanMC;
			// Project.db3 is only looked for after this call on TemplatePath; the loop below then
			// asks for a template copy every 100 ms, pumping UI messages between tries, and does
			// not end until the file exists.
			DirectoryOpi.TruncateDirPath(base.context.TemplatePath, true);
			ProjectFile = base.context.TemplatePath + "\\Project.db3";
			while (!File.Exists(ProjectFile))
			{
				base.context.CopyTemplateDB(ProjectFile);
				Thread.Sleep(100);
				Application.DoEvents();
			}
			// One connection is opened here and passed to every helper overload that takes
			// (dataBase, cn); it is closed in the finally block whether or not the build succeeds.
			Database dataBase = GetDataBase();
			DbConnection cn = dataBase.CreateConnection();
			try
			{
				cn.Open();
				// Holds the raw EcoMain.xml bytes so they can be written out as 招标工程量清单.xml after
				// the zip step; it stays null when that file is absent, and then no copy is
				// written.
				byte[] fileData = null;
				CommonDataRow commonDataRow = GetCommonDataRow("ProjectInfor", dataBase, cn);
				commonDataRow["XiangMuMC"] = m_currentProject.XiangMuMC;
				commonDataRow["XiangMuBM"] = m_currentProject.XiangMuBM;
				commonDataRow["GCBH"] = zbInfo.BiaoDuanBM;
				commonDataRow["GCMC"] = m_currentProject.GCMC;
				commonDataRow["JSDW"] = zbInfo.JianSheDW;
				commonDataRow["ZBDL"] = zbInfo.ZhaoBiaoDL;
				commonDataRow["AreaName"] = zbInfo.AreaName;
				commonDataRow["XMType"] = zbInfo.ProjectType;
				commonDataRow["BiaoDuanType"] = zbInfo.BiaoDuanType;
				commonDataRow["UseZBTempCode"] = zbInfo.UseZBTempCode;
				commonDataRow["UseZBTempName"] = zbInfo.UseZBTempName;
				commonDataRow["DBVersion"] = BasicDB.Instance.BanBenHao;
				// A template name containing 资格预审 (prequalification) or 资格审查 (qualification
				// review) marks the project as prequalification. For example, a name ending in
				// 资格预审文件 gives "1", and any other name gives "0".
				if (zbInfo.UseZBTempName.Contains("资格预审") || zbInfo.UseZBTempName.Contains("资格审查"))
				{
					commonDataRow["IsZGYS"] = "1";
				}
				else
				{
					commonDataRow["IsZGYS"] = "0";
				}
				commonDataRow["BanBenHao"] = zbInfo.Version;
				commonDataRow["UseZBFileGuid"] = zbInfo.ZBGuid;
				CommonDataRow obj = commonDataRow;
				string columnName = "CreateDate";
				DateTime now = DateTime.Now;
				obj[columnName] = now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
				// An empty TechAB leaves the column unset; "1" is stored as "1" and any other
				// non-empty value as "0". ImportDYFile stores the value unchanged instead.
				if (zbInfo.TechAB != "")
				{
					commonDataRow["TechAB"] = ((zbInfo.TechAB == "1") ? "1" : "0");
				}
				if (!string.IsNullOrEmpty(zbInfo.IsAllowZGYS))
				{
					commonDataRow["IsZGHS"] = zbInfo.IsAllowZGYS;
				}
				commonDataRow["TechPFLX"] = zbInfo.TechPFLX;
				commonDataRow["ZBMoBanFileName"] = zbInfo.ZBMoBanFileName;
				commonDataRow["ZBQDFileName"] = zbInfo.ZBQDFileName;
				commonDataRow["ZBQDPDFFileName"] = zbInfo.ZBQDPDFFileName;
				commonDataRow["ZBDYFileName"] = zbInfo.ZBDYFileName;
				// A fresh GUID is used unless the context is in QUICKMAKE mode, where the
				// context's own CreateGuid is reused for the project.
				string text = Guid.NewGuid().ToString();
				if (base.context.OpenModel == TBContext.OCType.QUICKMAKE)
				{
					text = base.context.CreateGuid;
				}
				commonDataRow["CreateGuid"] = text;
				commonDataRow["PlatFormCode"] = zbInfo.PlatFormCode;
				commonDataRow["ZBFileCAType"] = zbInfo.ZBFileCAType;
				commonDataRow.Insert();
				base.context.FireDoProcess("新建工程", 30m);
				// Tender-document files are read from TmpPath/ZB with catalog "-1" and amendment
				// count 0. PBZB.xml is then added without an existence check, unlike the three
				// optional files after it, which are added only when present.
				foreach (DataRowView item2 in zbInfo.GetZBFileTender())
				{
					InsertFiles(item2["FileName"].ToString(), item2["RealName"].ToString(), zbInfo.TmpPath + "/ZB/" + item2["FileName"], item2["FileType"].ToString(), item2["FileLX"].ToString(), "-1", dataBase, cn, zbInfo.ZBGuid, 0, item2["SignatureType"].ToString());
				}
				InsertFiles("PBZB.xml", "PBZB.xml", zbInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", dataBase, cn, zbInfo.ZBGuid, 0, "");
				if (File.Exists(zbInfo.TmpPath + "/ZB/EcoMain.xml"))
				{
					InsertFiles("工程量清单.xml", "工程量清单.xml", zbInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", dataBase, cn, zbInfo.ZBGuid, 0, "");
					fileData = File.ReadAllBytes(zbInfo.TmpPath + "/ZB/EcoMain.xml");
				}
				if (File.Exists(zbInfo.TmpPath + "/ZB/anbiaoformat.txt"))
				{
					InsertFiles("anbiaoformat.txt", "anbiaoformat.txt", zbInfo.TmpPath + "/ZB/anbiaoformat.txt", "912", "0", "-1", dataBase, cn, zbInfo.ZBGuid, 0, "");
				}
				if (File.Exists(zbInfo.TmpPath + "/ZB/anbiaoformat.json"))
				{
					InsertFiles("anbiaoformat.json", "anbiaoformat.json", zbInfo.TmpPath + "/ZB/anbiaoformat.json", "912", "0", "-1", dataBase, cn, zbInfo.ZBGuid, 0, "");
				}
				base.context.FireDoProcess("新建工程", 35m);
				DataView tBFileTender = zbInfo.GetTBFileTender();
				DataView dataView = zbInfo.GetTBFileTenderOther();
				// Bid-file rows are filtered before storing. DisplayType "31" is always skipped,
				// and "10" is skipped only when the other-file list is empty. For example, a "10"
				// row is stored when dataView has 2 rows and dropped when it has 0. Rows with
				// DisplayType "3" are stored with null content.
				foreach (DataRowView item3 in tBFileTender)
				{
					byte[] array = null;
					if ((!(item3["DisplayType"].ToString() == "10") || dataView.Count != 0) && !(item3["DisplayType"].ToString() == "31"))
					{
						if (item3["DisplayType"].ToString() != "3")
						{
							array = (item3["BinFile"] as byte[]);
						}
						InsertFiles(item3["FileName"].ToString(), item3["RealName"].ToString(), array, "0", item3["FileLX"].ToString(), item3["FileCatalog"].ToString(), dataBase, cn, "", 0, "");
					}
				}
				// Every other-file row is stored with FileLX "0" under its own FileCatalog.
				foreach (DataRowView item4 in dataView)
				{
					byte[] array2 = null;
					array2 = (item4["BinFile"] as byte[]);
					InsertFiles(item4["FileName"].ToString(), item4["RealName"].ToString(), array2, "0", "0", item4["FileCatalog"].ToString(), dataBase, cn, "", 0, "");
				}
				base.context.FireDoProcess("新建工程", 40m);
				// Form rows use the same DisplayType "10" rule but do not exclude "31", so a "31"
				// row gets a TBFileForm entry without a matching TBFiles entry.
				foreach (DataRowView item5 in zbInfo.GetTBFileTender())
				{
					if (!(item5["DisplayType"].ToString() == "10") || dataView.Count != 0)
					{
						commonDataRow = GetCommonDataRow("TBFileForm", dataBase, cn);
						commonDataRow["FileName"] = item5["RealName"];
						commonDataRow["FileLX"] = item5["FileLx"];
						commonDataRow["FileCatalog"] = item5["FileCatalog"];
						commonDataRow["DisplayType"] = item5["DisplayType"];
						commonDataRow["IsNeedQianZhang"] = item5["IsNeedQianZhang"];
						commonDataRow.Insert();
					}
				}
				// Only rows with FileType other than 0 and amendment count 0 receive the tender
				// GUID. Those are the document files inserted above; the bid files were inserted
				// with type "0". SqlText doubles any quote in the GUID text.
				ExecuteNonQuery("update TBFiles set FileGuid='" + SqlText(zbInfo.ZBGuid) + "' where ZBDYTimes=0 and FileType<>0");
				base.context.FireDoProcess("新建工程", 50m);
				commonDataRow = GetCommonDataRow("ZBRPubKey", dataBase, cn);
				// At encryption level 2 or higher, a missing encryption key stops the build. Below
				// that level, a missing or malformed key is only logged and ZBREncryptPubKey stays
				// unset. ZBRPubKey and ZBRQianMingBase64 have no such guard, so bad Base64 in
				// either one ends the build.
				if (BasicDB.Instance.JiaMi >= 2 && string.IsNullOrEmpty(zbInfo.ZBREncryptPublicKey))
				{
					throw new Exception("您使用的招标文件加密证书有误，请联系代理！");
				}
				try
				{
					commonDataRow["ZBREncryptPubKey"] = Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);
				}
				catch (Exception ex)
				{
					Golobal.Log.Info("您使用的招标文件加密证书有误，请联系代理：" + ex);
					if (BasicDB.Instance.JiaMi >= 2)
					{
						throw new Exception("您使用的招标文件加密证书有误，请联系代理：" + ex);
					}
				}
				commonDataRow["ZBRPubKey"] = Convert.FromBase64String(zbInfo.ZBRPublicKey);
				commonDataRow["ZBRQianMingBase64"] = Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
				commonDataRow.Insert();
				base.context.FireDoProcess("新建工程", 60m);
				XmlNode zBFileCAD = zbInfo.GetZBFileCAD();
				// CADFile is emptied and then rebuilt as a two-level tree. Directory nodes go at
				// depth 1 and their files at depth 2, with Realxh formed as parent Xh, a dot, and
				// the child NO; for example, Xh "3" and NO "2" give "3.2".
				ExecuteNonQuery("delete from CADFile");
				foreach (XmlNode childNode in zBFileCAD.ChildNodes)
				{
					commonDataRow = GetCommonDataRow("CADFile", "RealName", dataBase, cn);
					commonDataRow["RealName"] = childNode.Attributes["MuLuName"].Value;
					commonDataRow["NodeDepth"] = "1";
					commonDataRow["IsDaoRu"] = "0";
					commonDataRow["MotherXh"] = childNode.Attributes["Xh"].Value;
					commonDataRow["Realxh"] = childNode.Attributes["Xh"].Value;
					commonDataRow["ZBDYTimes"] = 0;
					commonDataRow.Insert();
					foreach (XmlNode childNode2 in childNode.ChildNodes)
					{
						commonDataRow = GetCommonDataRow("CADFile", "RealName", dataBase, cn);
						commonDataRow["RealName"] = childNode2.Attributes["CADTenderName"].Value;
						commonDataRow["FileName"] = childNode2.Attributes["CADFileName"].Value;
						commonDataRow["NodeDepth"] = "2";
						commonDataRow["IsDaoRu"] = "1";
						commonDataRow["MotherXh"] = childNode.Attributes["Xh"].Value;
						commonDataRow["Realxh"] = childNode.Attributes["Xh"].Value + "." + childNode2.Attributes["NO"].Value;
						commonDataRow["ZBDYTimes"] = 0;
						// CADFileLx "9" marks a link entry that carries no content. For other
						// entries, the bytes are read only when the named file resolves inside
						// TmpPath/ZB and exists; otherwise BinFile is set to null.
						commonDataRow["IsUrl"] = ((childNode2.Attributes["CADFileLx"].Value == "9") ? "1" : "0");
						if (commonDataRow["IsUrl"] == "0")
						{
							byte[] value = null;
							string cadPath = zbInfo.TmpPath + "/ZB/" + childNode2.Attributes["CADTenderName"].Value;
							if (IsInsideFolder(zbInfo.TmpPath + "/ZB/", cadPath) && File.Exists(cadPath))
							{
								value = File.ReadAllBytes(cadPath);
							}
							commonDataRow["BinFile"] = value;
						}
						commonDataRow.Insert();
					}
				}
				base.context.FireDoProcess("新建工程", 70m);
				// Member-material entries form a two-level tree: depth-1 groups carry NetType and
				// an empty remark, and depth-2 items carry the Remark attribute. No delete runs
				// before this block, unlike in ImportDYFile.
				zBFileCAD = zbInfo.GetNetFile();
				foreach (XmlNode childNode3 in zBFileCAD.ChildNodes)
				{
					commonDataRow = (commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC", dataBase, cn));
					commonDataRow["CLMC"] = childNode3.Attributes["ZLMC"].Value;
					commonDataRow["CLBM"] = childNode3.Attributes["ZLLX"].Value;
					commonDataRow["Depth"] = "1";
					commonDataRow["NetType"] = childNode3.Attributes["NetType"].Value;
					commonDataRow["BeiZhu"] = "";
					commonDataRow.Insert();
					foreach (XmlNode childNode4 in childNode3.ChildNodes)
					{
						commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC", dataBase, cn);
						commonDataRow["CLMC"] = childNode4.Attributes["ZLMC"].Value;
						commonDataRow["CLBM"] = childNode4.Attributes["ZLLX"].Value;
						commonDataRow["Depth"] = "2";
						commonDataRow["BeiZhu"] = childNode4.Attributes["Remark"].Value;
						commonDataRow.Insert();
					}
				}
				base.context.FireDoProcess("新建工程", 80m);
				// The technical outline root takes the RealName of the first tender row with
				// DisplayType 1, 17 or 37, or 施工组织设计 when there is none. It is followed by fixed
				// depth-1 nodes of NodeType 1 to 4, and each node gets a new GUID as its BookMark.
				DataView dataView2 = zbInfo.GetTBFileTender();
				dataView2.RowFilter = "DisplayType ='1' or DisplayType ='17' or DisplayType ='37'";
				string bookMarkName = "施工组织设计";
				if (dataView2.Count > 0)
				{
					bookMarkName = dataView2[0]["RealName"].ToString();
				}
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, cn);
				commonDataRow["NodeName"] = bookMarkName;
				commonDataRow["NodeType"] = "0";
				commonDataRow["NodeDepth"] = "0";
				CommonDataRow obj2 = commonDataRow;
				string columnName2 = "BookMark";
				Guid guid = Guid.NewGuid();
				obj2[columnName2] = guid.ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, cn);
				commonDataRow["NodeName"] = "编制说明";
				commonDataRow["NodeType"] = "1";
				commonDataRow["NodeDepth"] = "1";
				CommonDataRow obj3 = commonDataRow;
				string columnName3 = "BookMark";
				guid = Guid.NewGuid();
				obj3[columnName3] = guid.ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, cn);
				commonDataRow["NodeName"] = "正文内容";
				commonDataRow["NodeType"] = "2";
				commonDataRow["NodeDepth"] = "1";
				CommonDataRow obj4 = commonDataRow;
				string columnName4 = "BookMark";
				guid = Guid.NewGuid();
				obj4[columnName4] = guid.ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				DataView techPS = zbInfo.GetTechPS();
				// When a technical form catalog is found, scoring items are limited to those whose
				// MapUrl contains it and whose PFDMapDesp is not '1'. When no catalog is found, no
				// filter is set and every scoring item, including PFDMapDesp '1' ones, becomes a
				// depth-2 node under 正文内容.
				string str = ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
				if (!string.IsNullOrEmpty(str))
				{
					techPS.RowFilter = "MapUrl like '%" + str + "%' and PFDMapDesp<>'1'";
				}
				foreach (DataRowView item6 in techPS)
				{
					commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, cn);
					commonDataRow["NodeName"] = item6["PSYS"];
					commonDataRow["NodeType"] = "2";
					commonDataRow["NodeDepth"] = "2";
					CommonDataRow obj5 = commonDataRow;
					string columnName5 = "BookMark";
					guid = Guid.NewGuid();
					obj5[columnName5] = guid.ToString();
					commonDataRow["FileType"] = "1";
					commonDataRow["NodePage"] = "0";
					commonDataRow["IsZBHave"] = "1";
					commonDataRow.Insert();
				}
				// These two fixed sections come after the scoring items; 附件部分 is the only node
				// here with FileType "2".
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, cn);
				commonDataRow["NodeName"] = "其他内容";
				commonDataRow["NodeType"] = "3";
				commonDataRow["NodeDepth"] = "1";
				CommonDataRow obj6 = commonDataRow;
				string columnName6 = "BookMark";
				guid = Guid.NewGuid();
				obj6[columnName6] = guid.ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, cn);
				commonDataRow["NodeName"] = "附件部分";
				commonDataRow["NodeType"] = "4";
				commonDataRow["NodeDepth"] = "1";
				CommonDataRow obj7 = commonDataRow;
				string columnName7 = "BookMark";
				guid = Guid.NewGuid();
				obj7[columnName7] = guid.ToString();
				commonDataRow["FileType"] = "2";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				// The same tender view is refiltered for DisplayType 30, and a BIM outline root is
				// added only when such a row exists.
				dataView2.RowFilter = "DisplayType ='30'";
				if (dataView2.Count > 0)
				{
					string value2 = dataView2[0]["RealName"].ToString();
					commonDataRow = GetCommonDataRow("BIMTreeList", "BookMark", dataBase, cn);
					commonDataRow["NodeName"] = value2;
					commonDataRow["NodeType"] = "0";
					commonDataRow["NodeDepth"] = "0";
					CommonDataRow obj8 = commonDataRow;
					string columnName8 = "BookMark";
					guid = Guid.NewGuid();
					obj8[columnName8] = guid.ToString();
					commonDataRow["FileType"] = "1";
					commonDataRow["NodePage"] = "0";
					commonDataRow["IsZBHave"] = "1";
					commonDataRow.Insert();
				}
				// Replacing the filter selects the PFDMapDesp '1' scoring items. They become
				// depth-1 BIM nodes even when no BIM root was inserted above.
				techPS.RowFilter = "PFDMapDesp='1'";
				foreach (DataRowView item7 in techPS)
				{
					commonDataRow = GetCommonDataRow("BIMTreeList", "BookMark", dataBase, cn);
					commonDataRow["NodeName"] = item7["PSYS"];
					commonDataRow["NodeType"] = "2";
					commonDataRow["NodeDepth"] = "1";
					CommonDataRow obj9 = commonDataRow;
					string columnName9 = "BookMark";
					guid = Guid.NewGuid();
					obj9[columnName9] = guid.ToString();
					commonDataRow["FileType"] = "1";
					commonDataRow["NodePage"] = "0";
					commonDataRow["IsZBHave"] = "1";
					commonDataRow.Insert();
				}
				base.context.FireDoProcess("新建工程", 85m);
				// The overview table is cleared and refilled only when the tender supplies
				// overview data; a null result leaves the template's rows in place.
				zBFileCAD = zbInfo.GetKBInfo();
				if (zBFileCAD != null)
				{
					ExecuteNonQuery("delete from TBYiLanBiao");
					foreach (XmlNode childNode5 in zBFileCAD.ChildNodes)
					{
						commonDataRow = GetCommonDataRow("TBYiLanBiao", dataBase, cn);
						commonDataRow["MC"] = childNode5.Attributes["MC"].Value;
						commonDataRow["DW"] = childNode5.Attributes["DW"].Value;
						commonDataRow["Type"] = childNode5.Attributes["Type"].Value;
						commonDataRow["AttributeBeiZhu"] = childNode5.Attributes["AttributeBeiZhu"].Value;
						commonDataRow.Insert();
					}
				}
				foreach (DataRowView item8 in zbInfo.GetZBExInfo())
				{
					SaveProjectExInfor(item8["KeyName"].ToString(), item8["Value"].ToString());
				}
				// The finished database is copied under the name ZTBProjectDB.db3 and zipped at
				// level 6. The zip then replaces whatever was at ProjectName, and both temporary
				// files are removed. Project.db3 itself stays in TemplatePath as the working
				// database.
				base.context.FileOpi.Copy(base.context.TemplatePath + "\\Project.db3", base.context.TemplatePath + "\\ZTBProjectDB.db3", false);
				base.context.ZipFile.MakeZipFile(base.context.TemplatePath + "\\", new string[1]
				{
					base.context.TemplatePath + "\\ZTBProjectDB.db3"
				}, base.context.TemplatePath + "\\tmp.zip", 6, "AlvorioTB", "", true, false);
				base.context.FireDoProcess("新建工程", 90m);
				FileOpi.Delete(ProjectName);
				base.context.FileOpi.Copy(base.context.TemplatePath + "\\tmp.zip", ProjectName, false);
				FileOpi.Delete(base.context.TemplatePath + "\\tmp.zip");
				FileOpi.Delete(base.context.TemplatePath + "\\ZTBProjectDB.db3");
				// CurrentProject is reloaded from the ProjectInfor row with ID 1, so it reflects
				// stored column values rather than the partly filled object built at the start.
				ProjectDB2<ProjectInfor> projectDB = new ProjectDB2<ProjectInfor>(ProjectFile);
				CommonDataRow2<ProjectInfor> commonDataRow2 = projectDB.GetCommonDataRow("ProjectInfor", new DataField("ID", typeof(string), 1));
				commonDataRow2.Init();
				m_currentProject = commonDataRow2.POCO_Entity;
				zbInfo.Close();
				if (fileData != null && fileData.Length != 0)
				{
					File.WriteAllBytes(base.context.TemplatePath + "\\招标工程量清单.xml", fileData);
				}
				base.context.CanExpQD = true;
				if (base.context.BasicDB.ExistsWeakenedFunctionType("9"))
				{
					// An extra configured delay step runs here only when
					// ExistsWeakenedFunctionType("9") returns true.
					OptimizationHelper.RanSleepByConfig(GetType().Name, "新建工程", null, base.context, 0, 40);
				}
				base.context.FireDoProcess("打开工程文件中，请稍候", 100m);
			}
			catch (Exception ex2)
			{
				throw ex2;
			}
			finally
			{
				cn.Close();
			}
		}

		/// <summary>
		/// Returns false as soon as the base open fails, and true after all adjustments below.
		/// Before returning true it shows a modal tip dialog, so the caller resumes only after the
		/// user closes it.
		/// </summary>
		public override bool OpenProject(string FileName)
		{
			if (!base.OpenProject(FileName))
			{
				return false;
			}
			// Projects built from template code SXSGZGYSWJ are flagged as prequalification in
			// memory only; nothing is written to the database here.
			if (base.context.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXSGZGYSWJ")
			{
				base.context.ProjectFileInfo.CurrentProject.IsZGYS = 1;
			}
			try
			{
				// Every open rewrites technical form rows from DisplayType 1 to 37. Repeating it
				// is harmless, because a second pass finds no DisplayType 1 rows.
				ExecuteNonQuery("update TBFileForm set DisplayType=37 where DisplayType=1");
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// For this one GCBH value, files under each DisplayType 37 form entry are marked as
			// not stamped. If any such form row needed a stamp, the FileLx 7 entries among them
			// are cleared too.
			if (base.context.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000461001001")
			{
				DataView dataView = base.context.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where DisPlayType='37'");
				foreach (DataRowView item in dataView)
				{
					base.context.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0  where FileCatalog='" + SqlText(item["FileCatalog"].ToString()) + "' and RealName='" + SqlText(item["FileName"].ToString()) + "'");
				}
				dataView.RowFilter = "IsNeedQianZhang=1";
				if (dataView.Count > 0)
				{
					base.context.ProjectFileInfo.ExecuteNonQuery("update TBFileForm set IsNeedQianZhang=0  where DisPlayType='37' and FileLx='7'");
				}
			}
			try
			{
				// An optional 标段信息.xml beside the executable can list GCBH codes. For a listed
				// project, form rows with FileLx 12 whose catalog contains "1." are moved to
				// FileLx 9 in both TBFileForm and TBFiles, matched by name and catalog. Any
				// exception in this block is ignored, so the open still succeeds.
				string path = Application.StartupPath + "\\标段信息.xml";
				if (File.Exists(path))
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(path);
					XmlNode xmlNode = xmlDocument.SelectSingleNode("GCBH/BiaoDuanBM[@BHCode='" + base.context.ProjectFileInfo.CurrentProject.GCBH + "']");
					if (xmlNode != null)
					{
						xmlNode.Attributes["FileCatalogName"].Value.Split('★');
						DataView dataView2 = base.context.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where FileCatalog like '%1.%' and FileLx='12'");
						if (dataView2.Count > 0)
						{
							foreach (DataRowView item2 in dataView2)
							{
								base.context.ProjectFileInfo.ExecuteNonQuery("update TBFileForm set FileLx='9'  where FileName='" + SqlText(item2["FileName"].ToString()) + "' and FileCatalog='" + SqlText(item2["FileCatalog"].ToString()) + "'");
								base.context.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx='9'  where RealName='" + SqlText(item2["FileName"].ToString()) + "' and FileCatalog='" + SqlText(item2["FileCatalog"].ToString()) + "'");
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			MsgTip msgTip = new MsgTip();
			msgTip.ShowDialog();
			return true;
		}

		/// <summary>
		/// Merges amendment number dyNum into the open project. It updates the ProjectInfor row
		/// with ID 1 in place and adds the amendment's document files under dyNum. It then resets
		/// and replaces the bid files listed as changed in tbFileChgInfo and rebuilds the form,
		/// key, member-material and overview tables. Only the CAD rows for this dyNum are replaced.
		/// It requires a project already created with a ProjectInfor row whose ID is 1.
		/// </summary>
		public override void ImportDYFile(@global.ZBFileInfo dyFileInfo, int dyNum, DataTable tbFileChgInfo)
		{
			CommonDataRow commonDataRow = null;
			// Cleared first because a single replacement key row is inserted further down.
			ExecuteNonQuery("delete from ZBRPubKey");
			commonDataRow = GetCommonDataRow("ProjectInfor");
			commonDataRow.R_KeyField.FieldValue = 1;
			commonDataRow.Init();
			commonDataRow["XiangMuMC"] = dyFileInfo.XiangMuMC;
			commonDataRow["XiangMuBM"] = dyFileInfo.XiangMuBM;
			commonDataRow["GCBH"] = dyFileInfo.BiaoDuanBM;
			commonDataRow["GCMC"] = dyFileInfo.BiaoDuanMC;
			commonDataRow["JSDW"] = dyFileInfo.JianSheDW;
			commonDataRow["ZBDL"] = dyFileInfo.ZhaoBiaoDL;
			commonDataRow["XMType"] = dyFileInfo.ProjectType;
			commonDataRow["BiaoDuanType"] = dyFileInfo.BiaoDuanType;
			commonDataRow["AreaName"] = dyFileInfo.AreaName;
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
			CommonDataRow obj = commonDataRow;
			string columnName = "CreateDate";
			DateTime now = DateTime.Now;
			obj[columnName] = now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
			// Unlike CreateProject, TechAB is stored as given, with no "1"/"0" mapping.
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
			commonDataRow["PlatFormCode"] = dyFileInfo.PlatFormCode;
			commonDataRow["ZBFileCAType"] = dyFileInfo.ZBFileCAType;
			commonDataRow.Update();
			DataView zBFileTender = dyFileInfo.GetZBFileTender();
			byte[] fileData = null;
			foreach (DataRowView item in zBFileTender)
			{
				// These overloads use the base's own connection and tag each document file with
				// dyNum instead of 0.
				InsertFiles(item["FileName"].ToString(), item["RealName"].ToString(), dyFileInfo.TmpPath + "/ZB/" + item["FileName"], item["FileType"].ToString(), item["FileLX"].ToString(), "-1", dyFileInfo.ZBGuid, dyNum, item["SignatureType"].ToString());
			}
			InsertFiles("PBZB.xml", "PBZB.xml", dyFileInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
			if (File.Exists(dyFileInfo.TmpPath + "/ZB/EcoMain.xml"))
			{
				InsertFiles("工程量清单.xml", "工程量清单.xml", dyFileInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
			}
			if (File.Exists(dyFileInfo.TmpPath + "/ZB/anbiaoformat.txt"))
			{
				InsertFiles("anbiaoformat.txt", "anbiaoformat.txt", dyFileInfo.TmpPath + "/ZB/anbiaoformat.txt", "912", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
			}
			if (File.Exists(dyFileInfo.TmpPath + "/ZB/anbiaoformat.json"))
			{
				InsertFiles("anbiaoformat.json", "anbiaoformat.json", dyFileInfo.TmpPath + "/ZB/anbiaoformat.json", "912", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
			}
			base.context.FireDoProcess("更新基本信息", 20m);
			DataView dataView = new DataView(tbFileChgInfo);
			dataView.RowFilter = "NeedChange=true";
			// Every changed row, including those marked 删除 (delete), has its stored file removed
			// and related data reset by DisplayType. Types 1 or 37 drop technical PDFs, non-tender
			// outline nodes and the Tech folder. Types 3 or 12 drop files of FileType 330, 105 and
			// 108. Type 4 blanks the bid columns in EconHWQingDanCS. Type 11 empties the folder
			// named RealName plus 库.
			foreach (DataRowView item2 in dataView)
			{
				DeleteFiles(item2["RealName"].ToString(), item2["FileCatalog"].ToString(), "0");
				if (item2["DisplayType"].ToString() == "1" || item2["DisplayType"].ToString() == "37")
				{
					ExecuteNonQuery("delete from TechPDFFile");
					ExecuteNonQuery("update TechTreeList set FileName=null, NodePage=0");
					ExecuteNonQuery("delete from TechTreeList where isZBHave<>1");
					ExecuteNonQuery("delete from TechTreeList1");
					DirectoryOpi.TruncateDirPath(base.context.TemplateSavaPath + "\\Tech", false);
				}
				else if (item2["DisplayType"].ToString() == "3" || item2["DisplayType"].ToString() == "12")
				{
					DeleteFilesByFileType("FileType=330");
					DeleteFilesByFileType("FileType=105");
					DeleteFilesByFileType("FileType=108");
				}
				else if (item2["DisplayType"].ToString() == "4")
				{
					ExecuteNonQuery("update EconHWQingDanCS set DanJia = '',TBTotal='',ZZShName ='',PinPai ='',ChanDi ='',TBCanShu=''");
				}
				else if (item2["DisplayType"].ToString() == "11")
				{
					DirectoryOpi.TruncateDirPath(base.context.TemplateSavaPath + item2["RealName"].ToString() + "库", false);
				}
			}
			DataView tBFileTender = dyFileInfo.GetTBFileTender();
			dataView.RowFilter = "NeedChange=true and ChangeDesc<>'删除'";
			for (int i = 0; i < dataView.Count; i++)
			{
				// Each changed, non-deleted file is looked up in the new tender list by name and
				// display type. DisplayType "3" gets an empty array instead of BinFile, and a file
				// with no match is added empty with FileLX "0". Either way it is inserted with
				// count 0 and no GUID.
				tBFileTender.RowFilter = "RealName='" + dataView[i]["RealName"] + "' and DisplayType='" + dataView[i]["DisplayType"] + "'";
				byte[] fileData2 = null;
				string value = "0";
				string value2 = "";
				string fileName = "";
				string realName = "";
				if (tBFileTender.Count > 0)
				{
					if (tBFileTender[0]["DisplayType"].ToString() == "3")
					{
						fileData2 = new byte[0];
					}
					else
					{
						fileData2 = (tBFileTender[0]["BinFile"] as byte[]);
					}
					value = tBFileTender[0]["FileLX"].ToString();
					value2 = tBFileTender[0]["FileCatalog"].ToString();
					fileName = tBFileTender[0]["FileName"].ToString();
					realName = tBFileTender[0]["RealName"].ToString();
				}
				else
				{
					fileData2 = Encoding.Default.GetBytes("");
					// When the amendment has no matching tender row, an empty file is added; the
					// loop view's filter is narrowed to one name here and then restored so later
					// iterations index the same row set.
					dataView.RowFilter = "NeedChange=true and ChangeDesc<>'删除' and RealName='" + dataView[i]["RealName"] + "'";
					value2 = dataView[0]["FileCatalog"].ToString();
					fileName = dataView[0]["RealName"].ToString();
					realName = dataView[0]["RealName"].ToString();
					dataView.RowFilter = "NeedChange=true and ChangeDesc<>'删除'";
				}
				InsertFiles(fileName, realName, fileData2, "0", value, value2, "", 0, "");
			}
			base.context.FireDoProcess("更新投标材料", 40m);
			zBFileTender = dyFileInfo.GetTBFileTender();
			DataView dataView2 = dyFileInfo.GetTBFileTenderOther();
			// TBFileForm is rebuilt from scratch with one row per tender entry, with no
			// DisplayType skip. For each DisplayType "10" entry, every other file is inserted
			// under that entry's catalog, with its name passed through ReplaceFileName.
			ExecuteNonQuery("delete from TBFileForm");
			foreach (DataRowView item3 in zBFileTender)
			{
				if (item3["DisplayType"].ToString() == "10")
				{
					foreach (DataRowView item4 in dataView2)
					{
						fileData = (item4["BinFile"] as byte[]);
						InsertFiles(item4["FileName"].ToString(), ComFunction.ReplaceFileName(item4["RealName"].ToString()), fileData, "0", "0", item3["FileCatalog"].ToString(), "", 0, "");
					}
				}
				commonDataRow = GetCommonDataRow("TBFileForm");
				commonDataRow["FileName"] = item3["RealName"];
				commonDataRow["FileLX"] = item3["FileLx"];
				commonDataRow["FileCatalog"] = item3["FileCatalog"];
				commonDataRow["DisplayType"] = item3["DisplayType"];
				commonDataRow["IsNeedQianZhang"] = item3["IsNeedQianZhang"];
				commonDataRow.Insert();
			}
			string txt = "select RealName from TBFiles where FileCatalog not in (select FileCatalog from TBFileForm) and FileType=0";
			ExecuteDataView(txt);
			// Only this amendment's document rows get the new GUID. For example, dyNum 2 gives
			// "ZBDYTimes=2 and FileCatalog='-1'", so earlier amendments keep theirs.
			txt = "update TBFiles set FileGuid='" + SqlText(dyFileInfo.ZBGuid) + "' where ZBDYTimes=" + dyNum + " and FileCatalog='-1'";
			ExecuteNonQuery(txt);
			base.context.FireDoProcess("更新投标所需材料", 50m);
			// There is no upfront check here; at encryption level 2 or higher, a missing or
			// malformed encryption key is rethrown from the catch. At lower levels it is only
			// logged.
			commonDataRow = GetCommonDataRow("ZBRPubKey");
			try
			{
				commonDataRow["ZBREncryptPubKey"] = Convert.FromBase64String(dyFileInfo.ZBREncryptPublicKey);
			}
			catch (Exception ex)
			{
				Golobal.Log.Info("您使用的答疑文件加密证书有误，请联系代理：" + ex);
				if (BasicDB.Instance.JiaMi >= 2)
				{
					throw new Exception("您使用的答疑文件加密证书有误，请联系代理：" + ex);
				}
			}
			commonDataRow["ZBRPubKey"] = Convert.FromBase64String(dyFileInfo.ZBRPublicKey);
			commonDataRow["ZBRQianMingBase64"] = Convert.FromBase64String(dyFileInfo.ZBRQianMingBase64);
			commonDataRow.Insert();
			base.context.FireDoProcess("更新招标人公钥", 60m);
			XmlNode zBFileCAD = dyFileInfo.GetZBFileCAD();
			// Only the CAD rows for this amendment number are replaced; rows from the original
			// tender (0) and from other amendments stay.
			base.context.ProjectFileInfo.ExecuteNonQuery("delete from CADFile where ZBDYTimes=" + dyNum);
			foreach (XmlNode childNode in zBFileCAD.ChildNodes)
			{
				commonDataRow = GetCommonDataRow("CADFile", "RealName");
				commonDataRow["RealName"] = childNode.Attributes["MuLuName"].Value;
				commonDataRow["NodeDepth"] = "1";
				commonDataRow["IsDaoRu"] = "0";
				commonDataRow["MotherXh"] = childNode.Attributes["Xh"].Value;
				commonDataRow["Realxh"] = childNode.Attributes["Xh"].Value;
				commonDataRow["ZBDYTimes"] = dyNum;
				commonDataRow.Insert();
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					commonDataRow = GetCommonDataRow("CADFile", "RealName");
					commonDataRow["RealName"] = childNode2.Attributes["CADTenderName"].Value;
					commonDataRow["FileName"] = childNode2.Attributes["CADFileName"].Value;
					commonDataRow["NodeDepth"] = "2";
					commonDataRow["IsDaoRu"] = "1";
					commonDataRow["MotherXh"] = childNode.Attributes["Xh"].Value;
					commonDataRow["Realxh"] = childNode.Attributes["Xh"].Value + "." + childNode2.Attributes["NO"].Value;
					commonDataRow["IsUrl"] = ((childNode2.Attributes["CADFileLx"].Value == "9") ? "1" : "0");
					if (commonDataRow["IsUrl"] == "0")
					{
						byte[] value3 = null;
						string cadPath = dyFileInfo.TmpPath + "/ZB/" + childNode2.Attributes["CADTenderName"].Value;
						if (IsInsideFolder(dyFileInfo.TmpPath + "/ZB/", cadPath) && File.Exists(cadPath))
						{
							value3 = File.ReadAllBytes(cadPath);
						}
						commonDataRow["BinFile"] = value3;
					}
					commonDataRow["ZBDYTimes"] = dyNum;
					commonDataRow.Insert();
				}
			}
			base.context.FireDoProcess("更新CAD", 70m);
			zBFileCAD = dyFileInfo.GetNetFile();
			// Unlike CAD, the member-material tree is replaced completely by the amendment's
			// version.
			ExecuteNonQuery("delete from NetZiLiao");
			foreach (XmlNode childNode3 in zBFileCAD.ChildNodes)
			{
				commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC");
				commonDataRow["CLMC"] = childNode3.Attributes["ZLMC"].Value;
				commonDataRow["CLBM"] = childNode3.Attributes["ZLLX"].Value;
				commonDataRow["Depth"] = "1";
				commonDataRow["NetType"] = childNode3.Attributes["NetType"].Value;
				commonDataRow["BeiZhu"] = "";
				commonDataRow.Insert();
				foreach (XmlNode childNode4 in childNode3.ChildNodes)
				{
					commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC");
					commonDataRow["CLMC"] = childNode4.Attributes["ZLMC"].Value;
					commonDataRow["CLBM"] = childNode4.Attributes["ZLLX"].Value;
					commonDataRow["Depth"] = "2";
					commonDataRow["BeiZhu"] = childNode4.Attributes["Remark"].Value;
					commonDataRow.Insert();
				}
			}
			base.context.FireDoProcess("更新网上会员资料", 80m);
			// When a technical file (DisplayType 1, 17 or 37) is modified (修改) or added (新增), the
			// depth-2 scoring nodes are deleted and rebuilt. They use the same MapUrl filter as
			// CreateProject, while the fixed sections and any user nodes remain.
			if (tbFileChgInfo.Select("DisplayType in (1,17,37) and ChangeDesc in('修改','新增')").Length != 0)
			{
				ExecuteNonQuery("delete from TechTreeList where NodeType=2 and NodeDepth=2");
				tBFileTender = dyFileInfo.GetTechPS();
				string str = ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
				if (!string.IsNullOrEmpty(str))
				{
					tBFileTender.RowFilter = "MapUrl like '%" + str + "%' and PFDMapDesp<>'1'";
				}
				foreach (DataRowView item5 in tBFileTender)
				{
					commonDataRow = GetCommonDataRow("TechTreeList");
					commonDataRow["NodeName"] = item5["Psys"];
					commonDataRow["NodeType"] = "2";
					commonDataRow["NodeDepth"] = "2";
					commonDataRow["BookMark"] = Guid.NewGuid().ToString();
					commonDataRow["FileType"] = "1";
					commonDataRow["NodePage"] = "0";
					commonDataRow["IsZBHave"] = "1";
					commonDataRow.Insert();
				}
			}
			// For a changed BIM file (DisplayType 30), scoring nodes at depth 2, and tender-origin
			// nodes at depth 1, are removed. The PFDMapDesp '1' items are then inserted at
			// NodeDepth 2.
			if (tbFileChgInfo.Select("DisplayType in (30) and ChangeDesc in('修改','新增')").Length != 0)
			{
				ExecuteNonQuery("delete from BIMTreeList where NodeType=2 and (NodeDepth=2 or (NodeDepth=1 and IsZBHave=1))");
				tBFileTender = dyFileInfo.GetTechPS();
				tBFileTender.RowFilter = "PFDMapDesp='1'";
				ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (30)");
				foreach (DataRowView item6 in tBFileTender)
				{
					commonDataRow = GetCommonDataRow("BIMTreeList");
					commonDataRow["NodeName"] = item6["Psys"];
					commonDataRow["NodeType"] = "2";
					commonDataRow["NodeDepth"] = "2";
					commonDataRow["BookMark"] = Guid.NewGuid().ToString();
					commonDataRow["FileType"] = "1";
					commonDataRow["NodePage"] = "0";
					commonDataRow["IsZBHave"] = "1";
					commonDataRow.Insert();
				}
			}
			// Existing MC/Value pairs are read before the table is cleared, so entered values
			// survive when the overview is rebuilt. For example, an old row with MC 工期 and Value
			// 180 gives the new 工期 row Value 180, while new MC names start without a value. The
			// table is emptied even when the amendment has no overview data.
			zBFileCAD = dyFileInfo.GetKBInfo();
			DataView kBYiLanBiao = ExecuteDataView("SELECT MC,Value from TBYiLanBiao");
			ExecuteNonQuery("delete from TBYiLanBiao");
			if (zBFileCAD != null)
			{
				foreach (XmlNode childNode5 in zBFileCAD.ChildNodes)
				{
					commonDataRow = GetCommonDataRow("TBYiLanBiao");
					commonDataRow["MC"] = childNode5.Attributes["MC"].Value;
					commonDataRow["DW"] = childNode5.Attributes["DW"].Value;
					commonDataRow["Type"] = childNode5.Attributes["Type"].Value;
					commonDataRow["AttributeBeiZhu"] = childNode5.Attributes["AttributeBeiZhu"].Value;
					commonDataRow.Insert();
					kBYiLanBiao.RowFilter = "MC ='" + commonDataRow["MC"] + "'";
					if (kBYiLanBiao.Count > 0)
					{
						CommonDataRow commonDataRow2 = GetCommonDataRow("TBYiLanBiao", "MC");
						commonDataRow2.R_KeyField.FieldValue = commonDataRow["MC"];
						commonDataRow2.Init();
						commonDataRow2["Value"] = kBYiLanBiao[0]["Value"].ToString();
						commonDataRow2.Update();
					}
				}
			}
			// The extra-info keys listed in the PBZB.xml kept under the folder named by the
			// current UseZBFileGuid are removed first, and then the amendment's keys are saved. A
			// key present only in the older list therefore disappears.
			DataView kBInfo = ZBFileInfo.CreateFormPBZB(base.context, base.context.TemplateSavaPath + base.CurrentProject.UseZBFileGuid + "\\PBZB.xml").GetZBExInfo();
			foreach (DataRowView item7 in kBInfo)
			{
				ExecuteNonQuery("Delete From ProjectInforEx where KeyName ='" + SqlText(item7["KeyName"].ToString()) + "'");
			}
			kBInfo = dyFileInfo.GetZBExInfo();
			foreach (DataRowView item8 in kBInfo)
			{
				SaveProjectExInfor(item8["KeyName"].ToString(), item8["Value"].ToString());
			}
			dyFileInfo.Close();
		}

		/// <summary>
		/// Within each top-level menu whose text contains 导出 (export), the item whose text contains
		/// 招标清单文件 is hidden when checkQD reports no DisplayType 3 form row, and shown otherwise.
		/// </summary>
		public override void InitalTopMemuToolBar(FlowLayoutPanel navToolLeft, MenuStrip ucMainMenu)
		{
			for (int i = 0; i < ucMainMenu.Items.Count; i++)
			{
				if (ucMainMenu.Items[i].Text.Contains("导出"))
				{
					ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)ucMainMenu.Items[i];
					for (int j = 0; j < toolStripMenuItem.DropDownItems.Count; j++)
					{
						if (toolStripMenuItem.DropDownItems[j].Text.Contains("招标清单文件"))
						{
							if (checkQD())
							{
								toolStripMenuItem.DropDownItems[j].Visible = false;
							}
							else
							{
								toolStripMenuItem.DropDownItems[j].Visible = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when TBFileForm has no row with DisplayType '3'.
		/// </summary>
		private bool checkQD()
		{
			bool result = false;
			if (base.context.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType='3'") == 0)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal; for example, a'b
		/// becomes a''b. A null input returns null, which string concatenation then treats as
		/// empty.
		/// </summary>
		private static string SqlText(string value)
		{
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Resolves both paths and tests, ignoring case, whether the file's full path starts with
		/// the base folder plus exactly one separator. For example, base ".../ZB/" with the name
		/// "..\x.dwg" resolves outside ZB and returns false, as does the folder path itself. Any
		/// path-resolution exception also gives false.
		/// </summary>
		private static bool IsInsideFolder(string baseDir, string path)
		{
			try
			{
				string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
				return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
