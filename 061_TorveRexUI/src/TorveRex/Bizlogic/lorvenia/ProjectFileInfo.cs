/*
 * Builds, updates and checks bid project databases for this region family. CreateProject copies a
 * template database and fills ProjectInfor, TBFiles, TBFileForm, ZBRPubKey, CADFile, NetZiLiao,
 * TechTreeList and TBYiLanBiao from a parsed tender file, then zips the database into the project
 * file. ImportDYFile applies a later clarification round to an existing project, and GetListData
 * reports which form nodes are finished. When GetZBTempPath finds a local template XML, the file
 * lists, network materials and opening table come from that XML instead of the tender.
 * OpenProject, CheckProjectArea and OpenProjectExtLogic run region and template fix-ups after the
 * base class opens a file, sharing the inherited context and m_currentProject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Net;
using TorveRex.Bizlogic.ZhiSheng;
using TorveRex.Bizlogic.@global;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Pro;
using TorveRex.Pro.ProForm;
using TorveRex.UI;
using TorveRex.UI.IxriRen.Service;
using TorveRex.UI.IxriRen.WordShow;
using TorveRex.UI.IxriRen.GetElecGuarantee;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Win32;
using TorveRex.UI.DQNanTong;
using AlvorioWinLib.Common;
using System.Configuration;
using Database = Microsoft.Practices.EnterpriseLibrary.Data.Database;
using DbConnection = System.Data.Common.DbConnection;
using Newtonsoft.Json;
using System.Collections;
using Version = System.Version;
using TorveRex.UI.DQXuZhou;
using TorveRex.UI.DQChangZhouXin;
using System.Web;
using TorveRex.UI.IxriRen;
using BaoHanInfo = TorveRex.UI.IxriRen.GetElecGuarantee.BaoHanInfo;
using DanWeiInfo = TorveRex.UI.IxriRen.GetElecGuarantee.DanWeiInfo;

namespace TorveRex.Bizlogic.lorvenia
{
	public class ProjectFileInfo : TorveRex.Bizlogic.@global.ProjectFileInfo
	{
		/// <summary>
		/// Every write goes through the one connection `conn`, which is opened inside the try.
		/// Progress is reported at fixed steps from 20 to 100. Any exception is rethrown, but the
		/// finally block still closes the connection and fires ProcessEnd, so the caller's progress
		/// UI is always closed. The project file named by ProjectName is replaced only near the
		/// end, after the database is fully built.
		/// </summary>
		public override void CreateProject(string ProjectName, @global.ZBFileInfo zbInfo)
		{
			context.FireDoProcess("新建工程", 20m);
			context.ProjectFilePathName = ProjectName;
			// m_currentProject starts with only the four identity fields. It is replaced near the
			// end by the row read back from the finished database.
			m_currentProject = new ProjectInfor();
			m_currentProject.XiangMuMC = zbInfo.XiangMuMC;
			m_currentProject.XiangMuBM = zbInfo.XiangMuBM;
			m_currentProject.GCBH = zbInfo.BiaoDuanBM;
			m_currentProject.GCMC = zbInfo.BiaoDuanMC;
			context.BasicDB.ReloadBasinInfo(zbInfo.AreaName, zbInfo.UseZBTempCode, IsNew: true);
			// The copy loop below runs only while Project.db3 is missing, so a file already at
			// that path would be reused as it is. The working folder is therefore truncated before
			// the template is copied in.
			DirectoryOpi.TruncateDirPath(context.TemplatePath);
			ProjectFile = context.TemplatePath + "\\Project.db3";
			// Polls every 100 ms with no upper limit and pumps Windows messages between tries so
			// the UI stays responsive. Creation blocks here until CopyTemplateDB has produced the
			// file.
			while (!File.Exists(ProjectFile))
			{
				context.CopyTemplateDB(ProjectFile);
				System.Threading.Thread.Sleep(100);
				System.Windows.Forms.Application.DoEvents();
			}
			Database dataBase = GetDataBase();
			DbConnection conn = dataBase.CreateConnection();
			string ZBTempPath = GetZBTempPath(zbInfo);
			try
			{
				conn.Open();
				byte[] clistFile = null;
				// GetCommonDataRow returns a row builder bound to the table and connection. Fields
				// are assigned by name, and Insert writes them as one new row.
				CommonDataRow commonDataRow = GetCommonDataRow("ProjectInfor", dataBase, conn);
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
				// The stored DBVersion depends on the area and template code. CheckDBVersion later
				// compares it with script versions to decide which upgrade statements to run.
				commonDataRow["DBVersion"] = GetProjectDBVersion(zbInfo.AreaName, zbInfo.UseZBTempCode);
				commonDataRow["TBDW"] = context.TBDW;
				// The pre-qualification flag comes only from the template name: "1" if it contains
				// either of the two qualification-review phrases, otherwise "0".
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
				commonDataRow["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
				// TechAB is normalised here: "1" stays "1" and any other non-empty value becomes
				// "0". An empty string leaves the template's default in place. ImportDYFile copies
				// the raw value instead.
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
				// A fresh GUID is used unless the context was opened in Creater mode. In that mode
				// the context's existing CreateGuid is reused, so the project keeps the identity
				// supplied by the caller.
				string value = Guid.NewGuid().ToString();
				if (context.OpenModel == TorveRex.Bizlogic.@global.TBContext.OCType.Creater)
				{
					value = context.CreateGuid;
				}
				commonDataRow["CreateGuid"] = value;
				commonDataRow["PlatFormCode"] = zbInfo.PlatFormCode;
				commonDataRow["ZBFileCAType"] = zbInfo.ZBFileCAType;
				commonDataRow.Insert();
				context.FireDoProcess("新建工程", 30m);
				// Files from the tender's ZB folder are stored with catalog "-1" and round 0.
				// Round 0 marks the original tender, and clarification rounds use their own
				// number. File type, kind and signature type come from each tender row.
				DataView zBFileTender = zbInfo.GetZBFileTender();
				foreach (DataRowView item in zBFileTender)
				{
					InsertFiles(item["FileName"].ToString(), item["RealName"].ToString(), zbInfo.TmpPath + "/ZB/" + item["FileName"], item["FileType"].ToString(), item["FileLX"].ToString(), "-1", dataBase, conn, zbInfo.ZBGuid, 0, item["SignatureType"].ToString());
				}
				// PBZB.xml is always stored, as type 199. EcoMain.xml is optional: it is stored as
				// type 99, and its bytes are also kept in clistFile so they can be written to disk
				// after the database is packed.
				InsertFiles("PBZB.xml", "PBZB.xml", zbInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", dataBase, conn, zbInfo.ZBGuid, 0);
				if (File.Exists(zbInfo.TmpPath + "/ZB/EcoMain.xml"))
				{
					InsertFiles("工程量清单.xml", "工程量清单.xml", zbInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", dataBase, conn, zbInfo.ZBGuid, 0);
					clistFile = File.ReadAllBytes(zbInfo.TmpPath + "/ZB/EcoMain.xml");
				}
				// The format files (type 912) and Intelligent.xml (type 913) are taken from the
				// tender only for the vendor tested here or when no local template exists.
				// GetAnbiaoformat later looks for type 912 and can build it from PBZB.xml if none
				// was stored.
				if (zbInfo.ZBSoftName == "新点" || string.IsNullOrEmpty(ZBTempPath))
				{
					if (File.Exists(zbInfo.TmpPath + "/ZB/anbiaoformat.txt"))
					{
						InsertFiles("anbiaoformat.txt", "anbiaoformat.txt", zbInfo.TmpPath + "/ZB/anbiaoformat.txt", "912", "0", "-1", dataBase, conn, zbInfo.ZBGuid, 0);
					}
					if (File.Exists(zbInfo.TmpPath + "/ZB/anbiaoformat.json"))
					{
						InsertFiles("anbiaoformat.json", "anbiaoformat.json", zbInfo.TmpPath + "/ZB/anbiaoformat.json", "912", "0", "-1", dataBase, conn, zbInfo.ZBGuid, 0);
					}
					if (File.Exists(zbInfo.TmpPath + "/ZB/Intelligent.xml"))
					{
						InsertFiles("Intelligent.xml", "Intelligent.xml", zbInfo.TmpPath + "/ZB/Intelligent.xml", "913", "0", "-1", dataBase, conn, zbInfo.ZBGuid, 0);
					}
				}
				// The first two assignments are only defaults. Each branch below picks either the
				// tender's lists or the local template's lists, using the same test as the anbiao
				// block above.
				zBFileTender = zbInfo.GetTBFileTender();
				DataView dataView = zbInfo.GetTBFileTenderOther();
				if (zbInfo.ZBSoftName == "新点" || string.IsNullOrEmpty(ZBTempPath))
				{
					zBFileTender = zbInfo.GetTBFileTender();
				}
				else
				{
					zBFileTender = GetTBFileTender(ZBTempPath);
				}
				if (zbInfo.ZBSoftName == "新点" || string.IsNullOrEmpty(ZBTempPath))
				{
					dataView = zbInfo.GetTBFileTenderOther();
				}
				else
				{
					dataView = GetTBFileTenderOther(ZBTempPath);
				}
				// Bid-material nodes are stored as empty-type (FileType "0") files under their
				// catalog. DisplayType 31 rows are never stored, and DisplayType 3 rows get null
				// content. A DisplayType 10 row is skipped only when there are no "other" files.
				// For example, a type-10 row with two other files is stored, while the same row
				// with none is dropped.
				foreach (DataRowView item2 in zBFileTender)
				{
					byte[] bytecontent = null;
					if (item2["DisplayType"].ToString() != "10" || dataView.Count != 0)
					{
						if (item2["DisplayType"].ToString() == "31")
						{
							continue;
						}
						if (item2["DisplayType"].ToString() != "3")
						{
							bytecontent = (item2["BinFile"] as byte[]);
						}
						InsertFiles(item2["FileName"].ToString(), item2["RealName"].ToString(), bytecontent, "0", item2["FileLX"].ToString(), item2["FileCatalog"].ToString(), dataBase, conn);
					}
				}
				// Each "other" file is stored with FileLX "0" under the catalog of the node that
				// contains it. GetTBFileTenderOther takes that catalog from the parent TBFileMx
				// element.
				foreach (DataRowView item3 in dataView)
				{
					byte[] bytecontent2 = null;
					bytecontent2 = (item3["BinFile"] as byte[]);
					InsertFiles(item3["FileName"].ToString(), item3["RealName"].ToString(), bytecontent2, "0", "0", item3["FileCatalog"].ToString(), dataBase, conn);
				}
				context.FireDoProcess("新建工程", 40m);
				// This view keeps only DisplayType 24 rows. It is used only to test whether the
				// tender already supplies sub-forms, which decides whether the fixed six are added
				// below.
				DataView tbFiles = zbInfo.GetTBFileTender();
				tbFiles.RowFilter = " DisplayType=24";
				// Builds TBFileForm, the node list that GetListData and the UI read. The type-10
				// skip rule matches the TBFiles loop above, so form nodes and stored files stay
				// aligned.
				foreach (DataRowView item4 in zBFileTender)
				{
					if (item4["DisplayType"].ToString() == "10" && dataView.Count == 0)
					{
						continue;
					}
					commonDataRow = GetCommonDataRow("TBFileForm", dataBase, conn);
					commonDataRow["FileName"] = item4["RealName"];
					commonDataRow["FileLX"] = item4["FileLx"];
					commonDataRow["FileCatalog"] = item4["FileCatalog"];
					commonDataRow["DisplayType"] = item4["DisplayType"];
					commonDataRow["IsNeedQianZhang"] = item4["IsNeedQianZhang"];
					// In the areas this check accepts, FileLx 5 nodes are shown as DisplayType
					// 900. A DisplayType 23 node with no type-24 rows in the tender gets six fixed
					// type-24 children whose catalogs are the parent's plus ".01" to ".06". For
					// example, parent "1.05" gives "1.05.01" through "1.05.06". These children are
					// inserted before their parent row.
					if (ComFunction.IsCaldeMexArea(zbInfo.AreaName))
					{
						if (item4["FileLx"].ToString() == "5")
						{
							commonDataRow["DisplayType"] = "900";
						}
						if (commonDataRow["DisplayType"].ToString() == "23" && tbFiles.Count == 0)
						{
							// One builder is reused for all six children. Each Insert writes the
							// current field values, and the next loop pass overwrites them.
							CommonDataRow commonDataRow2 = GetCommonDataRow("TBFileForm", dataBase, conn);
							string[] array = new string[6] { "投标人基本情况表", "主要项目管理人员简历表", "近年完成的类似项目情况表", "财务状况", "企业其他信誉情况表", "联合体协议书" };
							for (int num = 0; num < 6; num++)
							{
								commonDataRow2["FileName"] = array[num];
								commonDataRow2["FileLX"] = item4["FileLx"].ToString();
								commonDataRow2["DisplayType"] = "24";
								commonDataRow2["FileCatalog"] = item4["FileCatalog"].ToString() + "." + (num + 1).ToString("00");
								commonDataRow2.Insert();
							}
						}
					}
					commonDataRow.Insert();
				}
				// Tags every non-node file from the original tender (round 0, FileType not 0) with
				// the tender GUID. This covers PBZB.xml, EcoMain.xml and the format files inserted
				// above.
				ExecuteNonQuery("update TBFiles set FileGuid=@FileGuid where ZBDYTimes=0 and FileType<>0", new
				{
					FileGuid = zbInfo.ZBGuid
				});
				context.FireDoProcess("新建工程", 50m);
				commonDataRow = GetCommonDataRow("ZBRPubKey", dataBase, conn);
				// At encryption level 2 or higher, a tender without an encryption public key is
				// rejected, unless its template code or area is in this exemption list. The
				// exception travels to the outer catch and is rethrown, so no project file is
				// written.
				if (BasicDB.Instance.JiaMi >= 2 && string.IsNullOrEmpty(zbInfo.ZBREncryptPublicKey) && zbInfo.UseZBTempCode != "NTSZFCGWFB" && zbInfo.UseZBTempCode != "NTSZFCG" && zbInfo.UseZBTempCode != "NTZFCGYL" && zbInfo.UseZBTempCode != "NTCGJZYFB" && zbInfo.UseZBTempCode != "NTCGWFB" && zbInfo.UseZBTempCode != "NTCGXJYFB" && zbInfo.UseZBTempCode != "NTZFCGJZXCS" && zbInfo.UseZBTempCode != "NTZFCGGKYFB" && zbInfo.UseZBTempCode != "NTZFCGXJYFB" && zbInfo.UseZBTempCode != "NTZFCGDYYFB" && zbInfo.UseZBTempCode != "NTZFCGTPYFB" && zbInfo.UseZBTempCode != "NTZFCGCSYFB" && zbInfo.UseZBTempCode != "TZZFCGWFB" && zbInfo.UseZBTempCode != "NTFBWFB" && zbInfo.UseZBTempCode != "LYGSCJKGJT" && zbInfo.AreaName != "DQChangZhouXin")
				{
					throw new Exception("您使用的招标文件加密证书有误，请联系代理！");
				}
				// The three key fields are stored as decoded bytes. A value that is not valid
				// Base64 throws FormatException and aborts creation.
				commonDataRow["ZBREncryptPubKey"] = Convert.FromBase64String(zbInfo.ZBREncryptPublicKey);
				commonDataRow["ZBRPubKey"] = Convert.FromBase64String(zbInfo.ZBRPublicKey);
				commonDataRow["ZBRQianMingBase64"] = Convert.FromBase64String(zbInfo.ZBRQianMingBase64);
				commonDataRow.Insert();
				context.FireDoProcess("新建工程", 60m);
				XmlNode zBFileCAD = zbInfo.GetZBFileCAD();
				// Clears CADFile before filling it, because the copied template may already hold
				// rows. Each directory element becomes a depth-1 row, and each child becomes a
				// depth-2 row whose Realxh is the parent Xh, a dot and the child NO. For example,
				// Xh "2" and NO "3" give "2.3".
				base.ExecuteNonQuery("delete from CADFile");
				foreach (XmlNode childNode in zBFileCAD.ChildNodes)
				{
					commonDataRow = GetCommonDataRow("CADFile", "RealName", dataBase, conn);
					commonDataRow["RealName"] = childNode.Attributes["MuLuName"].Value;
					commonDataRow["NodeDepth"] = "1";
					commonDataRow["IsDaoRu"] = "0";
					commonDataRow["MotherXh"] = childNode.Attributes["Xh"].Value;
					commonDataRow["Realxh"] = childNode.Attributes["Xh"].Value;
					commonDataRow["ZBDYTimes"] = 0;
					commonDataRow.Insert();
					foreach (XmlNode childNode2 in childNode.ChildNodes)
					{
						commonDataRow = GetCommonDataRow("CADFile", "RealName", dataBase, conn);
						commonDataRow["RealName"] = childNode2.Attributes["CADTenderName"].Value;
						commonDataRow["FileName"] = childNode2.Attributes["CADFileName"].Value;
						commonDataRow["NodeDepth"] = "2";
						commonDataRow["IsDaoRu"] = "1";
						commonDataRow["MotherXh"] = childNode.Attributes["Xh"].Value;
						commonDataRow["Realxh"] = childNode.Attributes["Xh"].Value + "." + childNode2.Attributes["NO"].Value;
						commonDataRow["ZBDYTimes"] = 0;
						// CADFileLx "9" marks the entry as a link (IsUrl "1"). Only non-link
						// entries try to load file bytes from the tender folder.
						commonDataRow["IsUrl"] = ((childNode2.Attributes["CADFileLx"].Value == "9") ? "1" : "0");
						if (commonDataRow["IsUrl"] == "0")
						{
							byte[] bytecontent3 = null;
							// GetZBFilePath returns null when the name resolves outside
							// TmpPath/ZB. In that case, or when the file does not exist, BinFile
							// is stored as null.
							string cadFile = GetZBFilePath(zbInfo.TmpPath, childNode2.Attributes["CADTenderName"].Value);
							if (cadFile != null && File.Exists(cadFile))
							{
								bytecontent3 = File.ReadAllBytes(cadFile);
							}
							commonDataRow["BinFile"] = bytecontent3;
						}
						commonDataRow.Insert();
					}
				}
				context.FireDoProcess("新建工程", 70m);
				zBFileCAD = zbInfo.GetNetFile();
				if (zbInfo.ZBSoftName == "新点" || string.IsNullOrEmpty(ZBTempPath))
				{
					zBFileCAD = zbInfo.GetNetFile();
				}
				else
				{
					zBFileCAD = GetNetFile(ZBTempPath);
				}
				// NetZiLiao is a two-level tree of network materials. Only depth-1 rows carry
				// NetType, and only depth-2 rows carry the Remark text, in BeiZhu. A missing
				// attribute on any element throws NullReferenceException.
				foreach (XmlNode childNode3 in zBFileCAD.ChildNodes)
				{
					commonDataRow = (commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC", dataBase, conn));
					commonDataRow["CLMC"] = childNode3.Attributes["ZLMC"].Value;
					commonDataRow["CLBM"] = childNode3.Attributes["ZLLX"].Value;
					commonDataRow["Depth"] = "1";
					commonDataRow["NetType"] = childNode3.Attributes["NetType"].Value;
					commonDataRow["BeiZhu"] = "";
					commonDataRow.Insert();
					foreach (XmlNode childNode4 in childNode3.ChildNodes)
					{
						commonDataRow = GetCommonDataRow("NetZiLiao", "CLMC", dataBase, conn);
						commonDataRow["CLMC"] = childNode4.Attributes["ZLMC"].Value;
						commonDataRow["CLBM"] = childNode4.Attributes["ZLLX"].Value;
						commonDataRow["Depth"] = "2";
						commonDataRow["BeiZhu"] = childNode4.Attributes["Remark"].Value;
						commonDataRow.Insert();
					}
				}
				context.FireDoProcess("新建工程", 80m);
				// The technical tree's root takes the name of the first DisplayType 1, 17 or 37
				// node. If there is none, it falls back to the fixed construction-design title.
				// Every tree node gets a new GUID BookMark, and all are flagged IsZBHave "1" as
				// coming from the tender.
				DataView dataView2 = zbInfo.GetTBFileTender();
				if (zbInfo.ZBSoftName == "新点" || string.IsNullOrEmpty(ZBTempPath))
				{
					dataView2 = zbInfo.GetTBFileTender();
				}
				else
				{
					dataView2 = GetTBFileTender(ZBTempPath);
				}
				dataView2.RowFilter = "DisplayType ='1' or DisplayType ='17' or DisplayType ='37'";
				string nodeName = "施工组织设计";
				if (dataView2.Count > 0)
				{
					nodeName = dataView2[0]["RealName"].ToString();
				}
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
				commonDataRow["NodeName"] = nodeName;
				commonDataRow["NodeType"] = "0";
				commonDataRow["NodeDepth"] = "0";
				commonDataRow["BookMark"] = Guid.NewGuid().ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				// Fixed level-1 sections are NodeType 1 (preparation notes), 2 (body), 3 (other)
				// and 4 (attachments). Only the attachments section uses FileType "2". The
				// tender's scoring items are added as depth-2 children of NodeType 2.
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
				commonDataRow["NodeName"] = "编制说明";
				commonDataRow["NodeType"] = "1";
				commonDataRow["NodeDepth"] = "1";
				commonDataRow["BookMark"] = Guid.NewGuid().ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
				commonDataRow["NodeName"] = "正文内容";
				commonDataRow["NodeType"] = "2";
				commonDataRow["NodeDepth"] = "1";
				commonDataRow["BookMark"] = Guid.NewGuid().ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				DataView techPS = zbInfo.GetTechPS();
				// getTech sorts the scoring items by their Xh parts and hides parents that have
				// sub-items. For template JSBZGCZBHSHA2025, only items whose leading number is 2
				// are kept.
				techPS = getTech(techPS);
				if (zbInfo.UseZBTempCode == "JSBZGCZBHSHA2025")
				{
					techPS.RowFilter = "OrdXH = '2'";
				}
				foreach (DataRowView item5 in techPS)
				{
					commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
					commonDataRow["NodeName"] = item5["PSYS"];
					commonDataRow["NodeType"] = "2";
					commonDataRow["NodeDepth"] = "2";
					commonDataRow["BookMark"] = Guid.NewGuid().ToString();
					commonDataRow["FileType"] = "1";
					commonDataRow["NodePage"] = "0";
					commonDataRow["IsZBHave"] = "1";
					commonDataRow.Insert();
				}
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
				commonDataRow["NodeName"] = "其他内容";
				commonDataRow["NodeType"] = "3";
				commonDataRow["NodeDepth"] = "1";
				commonDataRow["BookMark"] = Guid.NewGuid().ToString();
				commonDataRow["FileType"] = "1";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
				commonDataRow["NodeName"] = "附件部分";
				commonDataRow["NodeType"] = "4";
				commonDataRow["NodeDepth"] = "1";
				commonDataRow["BookMark"] = Guid.NewGuid().ToString();
				commonDataRow["FileType"] = "2";
				commonDataRow["NodePage"] = "0";
				commonDataRow["IsZBHave"] = "1";
				commonDataRow.Insert();
				// Only for these two scoring methods, an extra NodeType 5 design section is added,
				// holding the PSType 7 items from GetTechPS_XuZhou. The section is created only if
				// at least one such item exists.
				if (zbInfo.PBBF == "XZSGCZCBLJD" || zbInfo.PBBF == "XZSGCZCBLJDWQD")
				{
					DataView techPS_XuZhou = GetTechPS_XuZhou(zbInfo);
					techPS_XuZhou = getTech(techPS_XuZhou);
					if (techPS_XuZhou.Count > 0)
					{
						commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
						commonDataRow["NodeName"] = "设计内容";
						commonDataRow["NodeType"] = "5";
						commonDataRow["NodeDepth"] = "1";
						commonDataRow["BookMark"] = Guid.NewGuid().ToString();
						commonDataRow["FileType"] = "1";
						commonDataRow["NodePage"] = "0";
						commonDataRow["IsZBHave"] = "1";
						commonDataRow.Insert();
						foreach (DataRowView item6 in techPS_XuZhou)
						{
							commonDataRow = GetCommonDataRow("TechTreeList", "BookMark", dataBase, conn);
							commonDataRow["NodeName"] = item6["PSYS"];
							commonDataRow["NodeType"] = "5";
							commonDataRow["NodeDepth"] = "2";
							commonDataRow["BookMark"] = Guid.NewGuid().ToString();
							commonDataRow["FileType"] = "1";
							commonDataRow["NodePage"] = "0";
							commonDataRow["IsZBHave"] = "1";
							commonDataRow.Insert();
						}
					}
				}
				// The AI flag is saved only as "1" here. ImportDYFile writes "1" or "0" for
				// specific templates, so a later change of method is recorded there.
				if (zbInfo.PBBF == "HLDJFSHW（AI）" || zbInfo.PBBF == "XZSSGLLJD（AI）")
				{
					SaveProjectExInfor("IsXuZhouAI", "1");
				}
				context.FireDoProcess("新建工程", 85m);
				XmlNode kBInfo;
				// With a local template, the tender's KBInfo is replaced by the template's.
				// GetKBInfoGLT returns null if that file or node is missing, and the template's
				// TBYiLanBiao rows are then left untouched.
				if (zbInfo.ZBSoftName == "新点" || string.IsNullOrEmpty(ZBTempPath))
				{
					kBInfo = zbInfo.GetKBInfo();
				}
				else
				{
					kBInfo = zbInfo.GetKBInfo();
					kBInfo = GetKBInfoGLT(ZBTempPath);
				}
				// Rebuilds the opening summary table, one row per KBInfo child. The istblr and
				// kbinfotype attributes are optional, and the other four are required.
				if (kBInfo != null)
				{
					ExecuteNonQuery("delete from TBYiLanBiao");
					foreach (XmlNode childNode5 in kBInfo.ChildNodes)
					{
						commonDataRow = GetCommonDataRow("TBYiLanBiao", dataBase, conn);
						commonDataRow["MC"] = childNode5.Attributes["MC"].Value;
						commonDataRow["DW"] = childNode5.Attributes["DW"].Value;
						commonDataRow["Type"] = childNode5.Attributes["Type"].Value;
						commonDataRow["AttributeBeiZhu"] = childNode5.Attributes["AttributeBeiZhu"].Value;
						if (childNode5.Attributes["istblr"] != null)
						{
							commonDataRow["Istblr"] = childNode5.Attributes["istblr"].Value;
						}
						if (childNode5.Attributes["kbinfotype"] != null)
						{
							commonDataRow["XFType"] = childNode5.Attributes["kbinfotype"].Value;
						}
						commonDataRow.Insert();
					}
				}
				// Tender extra info is saved with ExternVal "ZBInfo". Keys that appear in
				// SaveProjectExInfor's reserved list are skipped silently.
				dataView = zbInfo.GetZBExInfo();
				foreach (DataRowView item7 in dataView)
				{
					SaveProjectExInfor(item7["KeyName"].ToString(), item7["Value"].ToString(), "ZBInfo");
				}
				// Records the tender's software name unless it is the vendor tested above.
				// GetAnbiaoformat and OpenProject read this key to decide how format files and the
				// opening table are handled.
				if (zbInfo.ZBSoftName != "新点")
				{
					SaveProjectExInfor("招标文件公司", zbInfo.ZBSoftName);
				}
				InsertMutipleQDFiles(zbInfo);
				// Packs a copy of the database named ZTBProjectDB.db3 into tmp.zip at compression
				// level 6 with a fixed password. The old project file is deleted before the zip is
				// copied over it, and both temporaries are then removed.
				context.FileOpi.Copy(context.TemplatePath + "\\Project.db3", context.TemplatePath + "\\ZTBProjectDB.db3");
				context.ZipFile.MakeZipFile(context.TemplatePath + "\\", new string[1] { context.TemplatePath + "\\ZTBProjectDB.db3" }, context.TemplatePath + "\\tmp.zip", 6, "AlvorioTB", "");
				context.FireDoProcess("新建工程", 90m);
				FileOpi.Delete(ProjectName);
				context.FileOpi.Copy(context.TemplatePath + "\\tmp.zip", ProjectName);
				FileOpi.Delete(context.TemplatePath + "\\tmp.zip");
				FileOpi.Delete(context.TemplatePath + "\\ZTBProjectDB.db3");
				// Reads row ID 1 back through the typed wrapper. m_currentProject then reflects
				// every column as stored, including template defaults that were not set above.
				ProjectDB2<ProjectInfor> projectDB = new ProjectDB2<ProjectInfor>(ProjectFile);
				CommonDataRow2<ProjectInfor> commonDataRow3 = projectDB.GetCommonDataRow("ProjectInfor", new DataField("ID", typeof(string), 1));
				commonDataRow3.Init();
				m_currentProject = commonDataRow3.POCO_Entity;
				zbInfo.Close();
				// Writes the tender's bill-of-quantities XML into the working folder only when
				// EcoMain.xml existed and was not empty.
				if (clistFile != null && clistFile.Length != 0)
				{
					File.WriteAllBytes(context.TemplatePath + "\\招标工程量清单.xml", clistFile);
				}
				context.CanExpQD = true;
				// When weakened function type "9" is configured, a configured pause runs before
				// the final progress report.
				if (context.BasicDB.ExistsWeakenedFunctionType("9"))
				{
					OptimizationHelper.RanSleepByConfig(GetType().Name, "新建工程", null, context);
				}
				context.FireDoProcess("即将打开工程文件中，请稍候", 100m);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				conn.Close();
				context.FireProcessEnd();
			}
		}

		/// <summary>
		/// Reads the PSType 7 scoring items from PBZBPath, or from TmpPath\ZB\ZB_Tech.xml when
		/// PBZBPath is empty. It returns an empty view if that CBPS node is missing. OrdXH holds a
		/// numeric sort key from ConvertToOrderXH, and the result is passed through
		/// TransformationDV keyed on XH. Every listed attribute is required, and a missing one
		/// throws NullReferenceException.
		/// </summary>
		public DataView GetTechPS_XuZhou(@global.ZBFileInfo zbInfo)
		{
			XmlDocument xmlDocument = new XmlDocument();
			if (string.IsNullOrEmpty(zbInfo.PBZBPath))
			{
				xmlDocument.Load(zbInfo.TmpPath + "\\ZB\\ZB_Tech.xml");
			}
			else
			{
				xmlDocument.Load(zbInfo.PBZBPath);
			}
			XmlNode xmlNode = xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='7']");
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("PFDMapDesp");
			dataTable.Columns.Add("PSYS");
			dataTable.Columns.Add("XH");
			dataTable.Columns.Add("MaxDF");
			dataTable.Columns.Add("MinDF");
			dataTable.Columns.Add("MapUrl");
			dataTable.Columns.Add("OrdXH", typeof(double));
			if (xmlNode != null)
			{
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					DataRow dataRow = dataTable.NewRow();
					dataRow["PSYS"] = childNode.Attributes["PSYS"].Value;
					dataRow["XH"] = childNode.Attributes["Xh"].Value;
					dataRow["MaxDF"] = childNode.Attributes["MaxDF"].Value;
					dataRow["MinDF"] = childNode.Attributes["MinDF"].Value;
					dataRow["MapUrl"] = childNode.Attributes["PFDMapUrl"].Value;
					dataRow["PFDMapDesp"] = childNode.Attributes["PFDMapDesp"].Value;
					dataRow["OrdXH"] = TorveRex.Bizlogic.ComFunction.ConvertToOrderXH(dataRow["XH"].ToString());
					dataTable.Rows.Add(dataRow);
				}
			}
			return TorveRex.Bizlogic.ComFunction.TransformationDV(dataTable.DefaultView, "XH");
		}

		/// <summary>
		/// Applies clarification round dyNum to an open project through the default connection
		/// overloads. ProjectInfor row 1 is updated in place, and round files are added under
		/// dyNum. Rows in tbFileChgInfo with NeedChange true discard work in the affected nodes.
		/// TBFileForm, this round's CAD rows and NetZiLiao are rebuilt, and the opening table is
		/// rebuilt while keeping entered values. The tech tree is regenerated only when technical
		/// nodes changed.
		/// </summary>
		public override void ImportDYFile(@global.ZBFileInfo dyFileInfo, int dyNum, DataTable tbFileChgInfo)
		{
			Golobal.Log.Info("导入答疑 - " + dyFileInfo.ZBGuid);
			CommonDataRow commonDataRow = null;
			// Removes the old key row so that only the clarification's keys remain after the
			// single insert further down.
			ExecuteNonQuery("delete from ZBRPubKey");
			commonDataRow = GetCommonDataRow("ProjectInfor");
			// Setting the key to 1 and calling Init loads the existing project row. Update then
			// overwrites the listed fields and keeps the rest.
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
			commonDataRow["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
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
			// For these two templates, the AI flag is rewritten to "1" or "0" on every
			// clarification, so a change of scoring method is reflected.
			if (dyFileInfo.UseZBTempCode == "XZNoFanBenjava7" || dyFileInfo.UseZBTempCode == "XZSSJSGLJDQD")
			{
				if (dyFileInfo.PBBF == "HLDJFSHW（AI）" || dyFileInfo.PBBF == "XZSSGLLJD（AI）")
				{
					SaveProjectExInfor("IsXuZhouAI", "1");
				}
				else
				{
					SaveProjectExInfor("IsXuZhouAI", "0");
				}
			}
			context.CondtionContext.GetPerConditions(dyFileInfo.AreaName, dyFileInfo.UseZBTempCode);
			DataView zBFileTender = dyFileInfo.GetZBFileTender();
			byte[] bytecontent = null;
			foreach (DataRowView item in zBFileTender)
			{
				InsertFiles(item["FileName"].ToString(), item["RealName"].ToString(), dyFileInfo.TmpPath + "/ZB/" + item["FileName"], item["FileType"].ToString(), item["FileLX"].ToString(), "-1", dyFileInfo.ZBGuid, dyNum, item["SignatureType"].ToString());
			}
			InsertFiles("PBZB.xml", "PBZB.xml", dyFileInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", dyFileInfo.ZBGuid, dyNum);
			if (File.Exists(dyFileInfo.TmpPath + "/ZB/EcoMain.xml"))
			{
				InsertFiles("工程量清单.xml", "工程量清单.xml", dyFileInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", dyFileInfo.ZBGuid, dyNum);
			}
			if (File.Exists(dyFileInfo.TmpPath + "/ZB/anbiaoformat.txt"))
			{
				InsertFiles("anbiaoformat.txt", "anbiaoformat.txt", dyFileInfo.TmpPath + "/ZB/anbiaoformat.txt", "912", "0", "-1", dyFileInfo.ZBGuid, dyNum);
			}
			if (File.Exists(dyFileInfo.TmpPath + "/ZB/anbiaoformat.json"))
			{
				InsertFiles("anbiaoformat.json", "anbiaoformat.json", dyFileInfo.TmpPath + "/ZB/anbiaoformat.json", "912", "0", "-1", dyFileInfo.ZBGuid, dyNum);
			}
			if (File.Exists(dyFileInfo.TmpPath + "/ZB/Intelligent.xml"))
			{
				InsertFiles("Intelligent.xml", "Intelligent.xml", dyFileInfo.TmpPath + "/ZB/Intelligent.xml", "913", "0", "-1", dyFileInfo.ZBGuid, dyNum);
			}
			context.FireDoProcess("更新基本信息", 20m);
			// For each changed node, work derived from its old content is removed according to
			// DisplayType. 1 or 17 clears tech PDFs, tree files and user-added nodes. 3 or 12
			// clears bill file types 330, 105 and 108, and also the node's catalog when a
			// multi-bill type is set. 4 clears a bill table, 11 clears the node's library folder,
			// 9 or 19 blanks the opening values, and 18 deletes child catalogs such as "1.04.%".
			DataView dataView = new DataView(tbFileChgInfo);
			dataView.RowFilter = "NeedChange=true";
			foreach (DataRowView item2 in dataView)
			{
				DeleteFiles(item2["RealName"].ToString(), item2["FileCatalog"].ToString(), "0");
				if (item2["DisplayType"].ToString() == "1" || item2["DisplayType"].ToString() == "17")
				{
					ExecuteNonQuery("delete from TechPDFFile");
					ExecuteNonQuery("update TechTreeList set FileName=null, NodePage=0");
					ExecuteNonQuery("delete from TechTreeList where isZBHave<>1");
					ExecuteNonQuery("delete from TechTreeList1");
					DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + "\\Tech", isRemove: false);
				}
				else if (item2["DisplayType"].ToString() == "3" || item2["DisplayType"].ToString() == "12")
				{
					DeleteFilesByFileType("FileType=330");
					DeleteFilesByFileType("FileType=105");
					DeleteFilesByFileType("FileType=108");
					TorveRex.Bizlogic.@global.TBContext.MultiQDType mQDType = context.MQDType;
					if (!mQDType.Equals(default(TorveRex.Bizlogic.@global.TBContext.MultiQDType)))
					{
						DeleteFilesByFileType("FileCatalog = '" + Convert.ToString(item2["FileCatalog"]) + "'");
					}
				}
				else if (item2["DisplayType"].ToString() == "4")
				{
					ExecuteNonQuery("delete from EconHWQingDanCS");
				}
				else if (item2["DisplayType"].ToString() == "11")
				{
					DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + item2["RealName"].ToString() + "库", isRemove: false);
				}
				else if (item2["DisplayType"].ToString() == "9" || item2["DisplayType"].ToString() == "19")
				{
					ExecuteNonQuery("update TBYiLanBiao set Value = ''");
				}
				else if (item2["DisplayType"].ToString() == "18")
				{
					DeleteFilesByFileType("FileCatalog like '" + Convert.ToString(item2["FileCatalog"]) + ".%'");
				}
			}
			// Only when qualification codes are configured, changed nodes with RootOrChild 3 whose
			// name matches a code lose their OCR rows and their extracted PDF in the intelligent
			// folder.
			if (!string.IsNullOrEmpty(context.BasicDB.ZiZhiCodes))
			{
				dataView.RowFilter = "NeedChange=true and RootOrChild=3";
				foreach (DataRowView item3 in dataView)
				{
					string ziZhiCode;
					if (ComFunction.CheckOCRNode(context.BasicDB.ZiZhiCodes, item3["RealName"].ToString(), out ziZhiCode))
					{
						context.ProjectFileInfo.ExecuteNonQuery("delete from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode", new
						{
							ZiZhiCode = ziZhiCode
						});
						FileOpi.Delete(context.IntelligentPath + ziZhiCode + ".pdf");
					}
				}
			}
			// Re-inserts every changed node that is not deleted. Its content is looked up in the
			// new tender by RealName, DisplayType and FileCatalog. DisplayType 3 nodes get an
			// empty byte array instead of file content.
			DataView tbFileTender = dyFileInfo.GetTBFileTender();
			dataView.RowFilter = "NeedChange=true and ChangeDesc<>'删除'";
			for (int i = 0; i < dataView.Count; i++)
			{
				tbFileTender.RowFilter = "RealName='" + dataView[i]["RealName"]?.ToString() + "' and DisplayType='" + dataView[i]["DisplayType"]?.ToString() + "' and FileCatalog='" + dataView[i]["FileCatalog"]?.ToString() + "'";
				byte[] bytecontent2 = null;
				string filelx = "0";
				string text = "";
				string filename = "";
				string realName = "";
				if (tbFileTender.Count > 0)
				{
					if (tbFileTender[0]["DisplayType"].ToString() == "3")
					{
						bytecontent2 = new byte[0];
					}
					else
					{
						bytecontent2 = (tbFileTender[0]["BinFile"] as byte[]);
					}
					filelx = tbFileTender[0]["FileLX"].ToString();
					text = tbFileTender[0]["FileCatalog"].ToString();
					filename = tbFileTender[0]["FileName"].ToString();
					realName = tbFileTender[0]["RealName"].ToString();
				}
				else
				{
					bytecontent2 = Encoding.Default.GetBytes("");
					DataView chgView = new DataView(tbFileChgInfo);
					chgView.RowFilter = "NeedChange=true and ChangeDesc<>'删除' and RealName='" + dataView[i]["RealName"]?.ToString() + "'";
					text = chgView[0]["FileCatalog"].ToString();
					filename = chgView[0]["RealName"].ToString();
					realName = chgView[0]["RealName"].ToString();
				}
				InsertFiles(filename, realName, bytecontent2, "0", filelx, text);
			}
			context.FireDoProcess("更新投标材料", 40m);
			DataView dataView2 = dyFileInfo.GetTBFileTender();
			DataView dataView3 = dyFileInfo.GetTBFileTenderOther();
			// TBFileForm is cleared and rebuilt in full. Unlike CreateProject, DisplayType 10
			// nodes are always kept here, and each "other" file is inserted under the node's
			// catalog with a name passed through ReplaceFileName.
			ExecuteNonQuery("delete from TBFileForm");
			DataView tbFiles = dyFileInfo.GetTBFileTender();
			tbFiles.RowFilter = " DisplayType=24";
			foreach (DataRowView item4 in dataView2)
			{
				if (item4["DisplayType"].ToString() == "10")
				{
					foreach (DataRowView item5 in dataView3)
					{
						bytecontent = (item5["BinFile"] as byte[]);
						InsertFiles(item5["FileName"].ToString(), item5["RealName"].ToString().ReplaceFileName(), bytecontent, "0", "0", item4["FileCatalog"].ToString());
					}
				}
				commonDataRow = GetCommonDataRow("TBFileForm");
				commonDataRow["FileName"] = item4["RealName"];
				commonDataRow["FileLX"] = item4["FileLx"];
				commonDataRow["FileCatalog"] = item4["FileCatalog"];
				commonDataRow["DisplayType"] = item4["DisplayType"];
				commonDataRow["IsNeedQianZhang"] = item4["IsNeedQianZhang"];
				if (ComFunction.IsCaldeMexArea(dyFileInfo.AreaName))
				{
					if (item4["FileLx"].ToString() == "5")
					{
						commonDataRow["DisplayType"] = "900";
					}
					if (commonDataRow["DisplayType"].ToString() == "23" && tbFiles.Count == 0)
					{
						CommonDataRow commonDataRow2 = GetCommonDataRow("TBFileForm");
						string[] array = new string[6] { "投标人基本情况表", "主要项目管理人员简历表", "近年完成的类似项目情况表", "财务状况", "企业其他信誉情况表", "联合体协议书" };
						for (int j = 0; j < 6; j++)
						{
							commonDataRow2["FileName"] = array[j];
							commonDataRow2["FileLX"] = item4["FileLx"].ToString();
							commonDataRow2["DisplayType"] = "24";
							commonDataRow2["FileCatalog"] = item4["FileCatalog"].ToString() + "." + (j + 1).ToString("00");
							commonDataRow2.Insert();
						}
					}
				}
				commonDataRow.Insert();
			}
			string sql = "select RealName from TBFiles where FileCatalog not in (select FileCatalog from TBFileForm) and FileType=0";
			ExecuteDataView(sql);
			// Tags with the new tender GUID only this round's files with catalog "-1", which are
			// the tender files inserted above.
			context.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileGuid=@FileGuid where ZBDYTimes=@ZBDYTimes and FileCatalog='-1'", new
			{
				FileGuid = dyFileInfo.ZBGuid,
				ZBDYTimes = dyNum
			});
			context.FireDoProcess("更新投标所需材料", 50m);
			commonDataRow = GetCommonDataRow("ZBRPubKey");
			commonDataRow["ZBREncryptPubKey"] = Convert.FromBase64String(dyFileInfo.ZBREncryptPublicKey);
			commonDataRow["ZBRPubKey"] = Convert.FromBase64String(dyFileInfo.ZBRPublicKey);
			commonDataRow["ZBRQianMingBase64"] = Convert.FromBase64String(dyFileInfo.ZBRQianMingBase64);
			commonDataRow.Insert();
			context.FireDoProcess("更新招标人公钥", 60m);
			XmlNode zBFileCAD = dyFileInfo.GetZBFileCAD();
			// Only CAD rows of this round are replaced, so rows from earlier rounds remain.
			// NetZiLiao below is wiped completely instead.
			context.ProjectFileInfo.ExecuteNonQuery("delete from CADFile where ZBDYTimes=@ZBDYTimes", new
			{
				ZBDYTimes = dyNum
			});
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
						byte[] bytecontent3 = null;
						string cadFile = GetZBFilePath(dyFileInfo.TmpPath, childNode2.Attributes["CADTenderName"].Value);
						if (cadFile != null && File.Exists(cadFile))
						{
							bytecontent3 = File.ReadAllBytes(cadFile);
						}
						commonDataRow["BinFile"] = bytecontent3;
					}
					commonDataRow["ZBDYTimes"] = dyNum;
					commonDataRow.Insert();
				}
			}
			context.FireDoProcess("更新CAD", 70m);
			zBFileCAD = dyFileInfo.GetNetFile();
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
			context.FireDoProcess("更新网上会员资料", 80m);
			// Depth-2 scoring nodes are regenerated only when the change list marks a technical
			// node (1, 17, 37) as modified or added. The user's other tree nodes are left as they
			// are.
			if (tbFileChgInfo.Select("DisplayType in (1,17,37) and ChangeDesc in('修改','新增')").Length != 0)
			{
				ExecuteNonQuery("delete from TechTreeList where NodeType=2 and NodeDepth=2");
				dataView2 = dyFileInfo.GetTechPS();
				dataView2 = getTech(dataView2);
				if (dyFileInfo.UseZBTempCode == "JSBZGCZBHSHA2025")
				{
					dataView2.RowFilter = "OrdXH = '2'";
				}
				foreach (DataRowView item6 in dataView2)
				{
					commonDataRow = GetCommonDataRow("TechTreeList");
					commonDataRow["NodeName"] = item6["Psys"];
					commonDataRow["NodeType"] = "2";
					commonDataRow["NodeDepth"] = "2";
					commonDataRow["BookMark"] = Guid.NewGuid().ToString();
					commonDataRow["FileType"] = "1";
					commonDataRow["NodePage"] = "0";
					commonDataRow["IsZBHave"] = "1";
					commonDataRow.Insert();
				}
				if (dyFileInfo.PBBF == "XZSGCZCBLJD" || dyFileInfo.PBBF == "XZSGCZCBLJDWQD")
				{
					ExecuteNonQuery("delete from TechTreeList where NodeType=5 ");
					DataView techPS_XuZhou = GetTechPS_XuZhou(dyFileInfo);
					techPS_XuZhou = getTech(techPS_XuZhou);
					if (techPS_XuZhou.Count > 0)
					{
						commonDataRow = GetCommonDataRow("TechTreeList");
						commonDataRow["NodeName"] = "设计内容";
						commonDataRow["NodeType"] = "5";
						commonDataRow["NodeDepth"] = "1";
						commonDataRow["BookMark"] = Guid.NewGuid().ToString();
						commonDataRow["FileType"] = "1";
						commonDataRow["NodePage"] = "0";
						commonDataRow["IsZBHave"] = "1";
						commonDataRow.Insert();
						foreach (DataRowView item7 in techPS_XuZhou)
						{
							commonDataRow = GetCommonDataRow("TechTreeList");
							commonDataRow["NodeName"] = item7["PSYS"];
							commonDataRow["NodeType"] = "5";
							commonDataRow["NodeDepth"] = "2";
							commonDataRow["BookMark"] = Guid.NewGuid().ToString();
							commonDataRow["FileType"] = "1";
							commonDataRow["NodePage"] = "0";
							commonDataRow["IsZBHave"] = "1";
							commonDataRow.Insert();
						}
					}
				}
			}
			// When relations are required, RelateTerm is emptied and rebuilt from the
			// clarification.
			if (context.BasicDB.IsNeedRelate)
			{
				ExecuteNonQuery("delete from RelateTerm");
				InsertRelateInfo(dyFileInfo, commonDataRow);
			}
			// Snapshots MC/Value pairs before the table is emptied. Each re-inserted item whose MC
			// matches an old row gets its value back through an update keyed on MC, and new items
			// start empty.
			zBFileCAD = dyFileInfo.GetKBInfo();
			dataView2 = ExecuteDataView("SELECT MC,Value from TBYiLanBiao");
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
					if (childNode5.Attributes["istblr"] != null)
					{
						commonDataRow["Istblr"] = childNode5.Attributes["istblr"].Value;
					}
					if (childNode5.Attributes["kbinfotype"] != null)
					{
						commonDataRow["XFType"] = childNode5.Attributes["kbinfotype"].Value;
					}
					commonDataRow.Insert();
					foreach (DataRowView item8 in dataView2)
					{
						if (item8["MC"].Equals(commonDataRow["MC"]))
						{
							CommonDataRow commonDataRow3 = GetCommonDataRow("TBYiLanBiao", "MC");
							commonDataRow3.R_KeyField.FieldValue = commonDataRow["MC"];
							commonDataRow3.Init();
							commonDataRow3["Value"] = item8["Value"].ToString();
							commonDataRow3.Update();
						}
					}
				}
			}
			// Removes the extra-info keys of the previously imported tender. These are read from
			// its PBZB.xml, stored under the folder named by the current project's UseZBFileGuid,
			// before the clarification's keys are saved with no ExternVal.
			string text2 = context.TemplateSavaPath + CurrentProject.UseZBFileGuid + "\\PBZB.xml";
			@global.ZBFileInfo zBFileInfo = ZBFileInfo.CreateFormPBZB(context, text2);
			DataView zBExInfo = zBFileInfo.GetZBExInfo();
			foreach (DataRowView item9 in zBExInfo)
			{
				ExecuteNonQuery("Delete From ProjectInforEx where KeyName =@KeyName", new
				{
					KeyName = item9["KeyName"].ToString()
				});
			}
			zBExInfo = dyFileInfo.GetZBExInfo();
			foreach (DataRowView item10 in zBExInfo)
			{
				SaveProjectExInfor(item10["KeyName"].ToString(), item10["Value"].ToString());
			}
			InsertMutipleQDFiles(dyFileInfo, dyNum);
			dyFileInfo.Close();
		}

		/// <summary>
		/// Returns one row per form node (excluding DisplayType -1 and 24) in catalog order. xh is
		/// a 1-based position, IsGen means made, and isPDFMarked and IsQianZhang come from the
		/// matching stored file. dataView2 holds all node files (FileType 0) and is refiltered for
		/// each row, so dataView2.Count and dataView2[0] always refer to the current node's match.
		/// </summary>
		public override DataView GetListData(bool IsOnGen = false)
		{
			DataView dataView = ExecuteDataView("select 0 as xh,FileName,FileName as RealName,FileCatalog,DisplayType, 0 as IsGen,0 as isPDFMarked,0 as IsQianZhang,IsNeedQianZhang,FileLX from TBFileForm where DisplayType not in (-1,24) order by " + GetFileCatalogOrderStr());
			DataView dataView2 = ExecuteDataView("select FileName,RealName,isPDFMarked,IsQianZhang,FileCatalog,FirstPDFFile from TBFiles where FileType=0");
			dataView = TorveRex.Bizlogic.ComFunction.TransformationDV(dataView, "FileCatalog");
			// In these areas, only the first node whose name contains the bill-of-quantities
			// phrase is switched to need a signature.
			if (TorveRex.Bizlogic.@global.TBContext.Instance.DQInfo == "DQZhenJiang" || (TorveRex.Bizlogic.@global.TBContext.Instance.DQInfo == "DQSiHong" && TorveRex.Bizlogic.@global.TBContext.Instance.ProjectFileInfo.CurrentProject.UseZBTempCode == "SHFWHSZ"))
			{
				foreach (DataRowView item in dataView)
				{
					if (item["RealName"].ToString().Contains("工程量清单"))
					{
						item["isNeedQianZhang"] = 1;
						break;
					}
				}
			}
			// The image columns are added to the view's underlying table, so they exist on every
			// row that the loop and the image step below fill.
			DataTable table = dataView.Table;
			if (IsOnGen)
			{
				table.Columns.Add(new DataColumn("IsGenImage", typeof(System.Drawing.Image)));
				table.Columns.Add(new DataColumn("isPDFMarkedImage", typeof(System.Drawing.Image)));
				table.Columns.Add(new DataColumn("IsQianZhangImage", typeof(System.Drawing.Image)));
			}
			for (int i = 0; i < dataView.Count; i++)
			{
				dataView[i]["xh"] = i + 1;
				dataView2.RowFilter = "FileCatalog='" + dataView[i]["FileCatalog"]?.ToString() + "' and RealName='" + dataView[i]["FileName"]?.ToString() + "'";
				// A DisplayType 10 node counts as made only if no other file in its catalog is
				// left unmarked. The node's own file supplies the flags.
				if (dataView[i]["DisplayType"].ToString() == "10")
				{
					dataView2.RowFilter = "FileCatalog='" + dataView[i]["FileCatalog"]?.ToString() + "' and isPDFMarked=false and RealName<>'" + dataView[i]["FileName"]?.ToString() + "'";
					if (dataView2.Count > 0)
					{
						dataView[i]["IsGen"] = 0;
						continue;
					}
					dataView[i]["IsGen"] = 1;
					dataView2.RowFilter = "FileCatalog='" + dataView[i]["FileCatalog"]?.ToString() + "' and RealName='" + dataView[i]["FileName"]?.ToString() + "'";
					if (dataView2.Count > 0)
					{
						dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
					continue;
				}
				// For GX technical nodes, the node is made only when every depth-2 scoring node
				// has at least one TechTreeList1 row with its name as TreeName. When there are no
				// scoring nodes, the depth-1 nodes are checked instead.
				if (GetTechMakeType(dataView[i]["DisplayType"].ToString()) == TorveRex.Bizlogic.@global.TBContext.TechMakeType.GX)
				{
					if (base.ExecuteToInt("select count(*) from TechTreeList where NodeType=2 and NodeDepth=2") > 0)
					{
						string queryStr = "select a.NodeName, (select count(b.TreeName) from TechTreeList1 b where a.NodeName=b.TreeName) as NodeCount from TechTreeList a where a.NodeDepth=2 and a.NodeType=2 and NodeCount=0";
						dataView[i]["IsGen"] = ((ExecuteDataView(queryStr).Count > 0) ? "0" : "1");
					}
					else
					{
						string queryStr2 = "select a.NodeName, (select count(b.TreeName) from TechTreeList1 b where a.NodeName=b.TreeName) as NodeCount from TechTreeList a where a.NodeDepth=1 and NodeCount=0";
						dataView[i]["IsGen"] = ((ExecuteDataView(queryStr2).Count > 0) ? "0" : "1");
					}
					if (dataView2.Count > 0)
					{
						dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
					continue;
				}
				// The node is made when no tree node at the checked depth lacks a FileName. Depth
				// 2 is checked if any exist, otherwise the root. For example, three depth-2 nodes
				// with one null FileName give a count of 1, so IsGen is 0.
				if (GetTechMakeType(dataView[i]["DisplayType"].ToString()) == TorveRex.Bizlogic.@global.TBContext.TechMakeType.GXPF || GetTechMakeType(dataView[i]["DisplayType"].ToString()) == TorveRex.Bizlogic.@global.TBContext.TechMakeType.HWCLWJ)
				{
					int num = base.ExecuteToInt("select count(*) from techTreeList where NodeDepth=2");
					num = ((num != 0) ? base.ExecuteToInt("select count(*) from techTreeList where NodeDepth=2 and FileName is null") : base.ExecuteToInt("select count(*) from techTreeList where NodeDepth=0 and FileName is null"));
					if (num > 0)
					{
						dataView[i]["IsGen"] = 0;
						continue;
					}
					dataView[i]["IsGen"] = 1;
					if (dataView2.Count > 0)
					{
						dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
					continue;
				}
				// Gathers the distinct names that GetSplitList extracts from every TreeName. The
				// node is made, and counted as marked, only when every depth-2 scoring node's name
				// is among them.
				if (GetTechMakeType(dataView[i]["DisplayType"].ToString()) == TorveRex.Bizlogic.@global.TBContext.TechMakeType.HWCLQD)
				{
					List<string> list = new List<string>();
					foreach (DataRowView item2 in ExecuteDataView("select TreeName from TechTreeList1"))
					{
						if (string.IsNullOrEmpty(item2["TreeName"].ToString()))
						{
							continue;
						}
						foreach (string splitList in TorveRex.Bizlogic.ComFunction.GetSplitList(item2["TreeName"].ToString()))
						{
							if (!list.Contains(splitList))
							{
								list.Add(splitList);
							}
						}
					}
					int num2 = 1;
					foreach (DataRowView item3 in ExecuteDataView("select * from TechTreeList where NodeType=2 and NodeDepth=2"))
					{
						if (!list.Contains(item3["NodeName"].ToString()))
						{
							num2 = 0;
							break;
						}
					}
					dataView[i]["IsGen"] = num2;
					dataView[i]["isPDFMarked"] = num2;
					if (dataView2.Count > 0)
					{
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
					continue;
				}
				// A DisplayType 11 node is made when its stored XML loads into a table with at
				// least one row. A file that cannot be read is treated as empty.
				if (dataView[i]["DisplayType"].ToString() == "11")
				{
					string fileName = GetFile(dataView[i]["FileName"].ToString(), dataView[i]["FileCatalog"].ToString());
					DataTable dataTable = new DataTable();
					dataTable.TableName = "LHTXY";
					dataTable.Columns.Add("XH");
					dataTable.Columns.Add("Name");
					dataTable.Columns.Add("Path");
					dataTable.Columns.Add("Hash");
					if (FileOpi.Exists(fileName))
					{
						try
						{
							dataTable.ReadXml(fileName);
						}
						catch (Exception)
						{
						}
					}
					if (dataTable.Rows.Count == 0)
					{
						dataView[i]["IsGen"] = 0;
						continue;
					}
					dataView[i]["IsGen"] = 1;
					if (dataView2.Count > 0)
					{
						dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
				}
				else if (dataView[i]["DisplayType"].ToString() == "25" || dataView[i]["DisplayType"].ToString() == "8" || dataView[i]["DisplayType"].ToString() == "0")
				{
					dataView[i]["IsGen"] = 0;
					if (dataView2.Count <= 0)
					{
						continue;
					}
					if (string.IsNullOrEmpty(dataView2[0]["FirstPDFFile"].ToString()))
					{
						string pDFFile = GetPDFFile(dataView2[0]["RealName"].ToString(), dataView2[0]["FileCatalog"].ToString());
						dataView[i]["IsGen"] = (string.IsNullOrEmpty(pDFFile) ? 0 : 1);
					}
					else
					{
						dataView[i]["IsGen"] = 1;
					}
					dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
					dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					continue;
				}
				// For these DisplayTypes, only a recorded FirstPDFFile counts as made.
				if (dataView[i]["DisplayType"].ToString() == "22" || dataView[i]["DisplayType"].ToString() == "23" || dataView[i]["DisplayType"].ToString() == "5" || dataView[i]["DisplayType"].ToString() == "7" || dataView[i]["DisplayType"].ToString() == "19" || dataView[i]["DisplayType"].ToString() == "9" || dataView[i]["DisplayType"].ToString() == "4")
				{
					if (dataView2.Count > 0)
					{
						dataView[i]["IsGen"] = (string.IsNullOrEmpty(dataView2[0]["FirstPDFFile"].ToString()) ? 0 : 1);
						dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
				}
				else if (dataView[i]["DisplayType"].ToString() == "18")
				{
					dataView[i]["IsGen"] = 0;
					if (base.ExecuteToInt("select count(*) from TBFiles where FileCatalog like @Filecatalog", new
					{
						Filecatalog = dataView[i]["FileCatalog"]?.ToString() + ".%"
					}) > 0)
					{
						dataView[i]["IsGen"] = 1;
						if (dataView2.Count > 0)
						{
							dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
							dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
						}
					}
				}
				else if (dataView[i]["DisplayType"].ToString() == "-109")
				{
					dataView[i]["IsGen"] = 0;
					if (context.BasicDB.NoNeedImportAttachment)
					{
						dataView[i]["IsGen"] = 1;
					}
					else if (base.ExecuteToInt("select count(*) from Attachment where FileCatalog = @FileCatalog and OpenNodeName=@OpenNodeName ", new
					{
						FileCatalog = dataView[i]["FileCatalog"],
						OpenNodeName = dataView[i]["FileName"]
					}) > 0)
					{
						dataView[i]["IsGen"] = 1;
					}
					dataView[i]["isPDFMarked"] = dataView[i]["IsGen"];
					if (dataView2.Count > 0)
					{
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
				}
				else if (dataView[i]["DisplayType"].ToString() == "31")
				{
					dataView[i]["IsGen"] = 0;
					if (context.DQInfo == "DQYiXingX")
					{
						dataView[i]["IsGen"] = 1;
					}
					else if (dataView2.Count > 0)
					{
						dataView[i]["IsGen"] = 1;
					}
					dataView[i]["isPDFMarked"] = dataView[i]["IsGen"];
					if (dataView2.Count > 0)
					{
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
				}
				else if (dataView[i]["DisplayType"].ToString() == "-221")
				{
					dataView[i]["IsGen"] = 0;
					if (base.ExecuteToInt("select count(*) from TBFiles where FileCatalog = @Filecatalog", new
					{
						Filecatalog = dataView[i]["FileCatalog"]
					}) > 0)
					{
						if (!string.IsNullOrEmpty(base.ExecuteToString("select Ehash from TBFiles where RealName='电子保函'")) || !string.IsNullOrEmpty(base.ExecuteToString("select Ehash from TBFiles where RealName='投标保证金（投标保函）'")))
						{
							dataView[i]["IsGen"] = 1;
						}
						else
						{
							dataView[i]["IsGen"] = 0;
						}
					}
					dataView[i]["isPDFMarked"] = dataView[i]["IsGen"];
					if (dataView2.Count > 0)
					{
						dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
					}
				}
				else if (dataView2.Count > 0)
				{
					dataView[i]["IsGen"] = 1;
					dataView[i]["isPDFMarked"] = dataView2[0]["isPDFMarked"];
					dataView[i]["IsQianZhang"] = dataView2[0]["IsQianZhang"];
				}
				else
				{
					dataView[i]["IsGen"] = 0;
				}
			}
			// PDF open type "1" turns off the signature requirement for every node.
			if (context.BasicDB.PdfOpenType == "1")
			{
				foreach (DataRowView item4 in dataView)
				{
					item4["IsNeedQianZhang"] = 0;
				}
			}
			// Maps each flag to one of two resource images: "gou" when the value is "1", "kong"
			// otherwise.
			if (IsOnGen)
			{
				ResourceManager resourceManager = new ResourceManager(typeof(TorveRex.Bizlogic.Properties.Resources));
				Image image = (Image)resourceManager.GetObject("gou");
				Image image2 = (Image)resourceManager.GetObject("kong");
				for (int j = 0; j < dataView.Count; j++)
				{
					dataView[j]["IsGenImage"] = ((dataView[j]["IsGen"].ToString() == "1") ? image : image2);
					dataView[j]["isPDFMarkedImage"] = ((dataView[j]["isPDFMarked"].ToString() == "1") ? image : image2);
					dataView[j]["IsQianZhangImage"] = ((dataView[j]["IsQianZhang"].ToString() == "1") ? image : image2);
				}
			}
			return dataView;
		}

		/// <summary>
		/// True only when the DisableAnBiaoQB app setting is missing or empty and the project has a
		/// non-empty "anbiaoformat1" extra-info value.
		/// </summary>
		public override bool IsAnBiaoQB => string.IsNullOrEmpty(ConfigurationManager.AppSettings["DisableAnBiaoQB"]) && !string.IsNullOrEmpty(GetProjectInforEx("anbiaoformat1"));

		/// <summary>
		/// The base upgrade runs first, then this region's script set from the embedded sql_js
		/// resource.
		/// </summary>
		protected override void CheckDBVersion(string ProjectFile, string DBVersion)
		{
			base.CheckDBVersion(ProjectFile, DBVersion);
			CheckDBVersion_JS(ProjectFile, DBVersion);
		}

		protected void CheckDBVersion_JS(string ProjectFile, string DBVersion)
		{
			if (string.IsNullOrEmpty(DBVersion))
			{
				DBVersion = "7.0.0.00";
			}
			ProjectDB projectDB = new ProjectDB(ProjectFile);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(TorveRex.UI.IxriRen.Properties.Resources.sql_js);
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/sqls/item");
			foreach (XmlNode item in xmlNodeList)
			{
				string innerText = item.Attributes["version"].InnerText;
				try
				{
					if (new Version(innerText) < new Version(DBVersion))
					{
						continue;
					}
				}
				catch (Exception ex)
				{
					Golobal.Log.Debug("更新文件版本号比较", ex);
				}
				foreach (XmlNode childNode in item.ChildNodes)
				{
					if (string.IsNullOrEmpty(childNode.InnerText))
					{
						continue;
					}
					try
					{
						projectDB.ExecuteNonQuery(childNode.InnerText);
					}
					catch (Exception ex2)
					{
						if (!ex2.Message.Contains("已经存") && !ex2.Message.Contains("already exists") && !ex2.Message.Contains("已存在") && !ex2.Message.Contains("duplicate column"))
						{
							Golobal.Log.Debug("升级脚本执行出错", ex2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Always returns false, so the caller stops opening the project here. With OK, a
		/// registered new tool is started with the quoted project path and this process exits. If
		/// no tool is registered or the start fails, the configured download page is opened. The
		/// final progress call closes the progress display whatever the user chose.
		/// </summary>
		private bool HandleNewTool(NewToolConfig config)
		{
			string exePath;
			bool flag = TryGetRegisteredExePath(config.RegistryFileType, out exePath);
			if (!flag && !string.IsNullOrWhiteSpace(config.FallbackRegistryFileType))
			{
				flag = TryGetRegisteredExePath(config.FallbackRegistryFileType, out exePath);
			}
			if (MsgBox.ShowCountDownInformation(flag ? ("本项目支持在“" + config.TargetToolName + "”中制作，不再支持在此工具中制作，是否打开新工具？") : ("本项目支持在“" + config.TargetToolName + "”中制作，不再支持在此工具中制作，当前未检测到新工具，是否前往下载？")) == DialogResult.OK)
			{
				bool flag2 = !flag;
				if (flag)
				{
					try
					{
						Process.Start(new System.Diagnostics.ProcessStartInfo
						{
							FileName = exePath,
							Arguments = "\"" + context.ProjectFilePathName + "\"",
							UseShellExecute = false
						});
						Environment.Exit(0);
					}
					catch (Exception ex)
					{
						Golobal.Log.Debug("拉起" + config.TargetToolName + "失败", ex);
						flag2 = true;
					}
				}
				if (flag2)
				{
					if (string.IsNullOrWhiteSpace(config.DownloadUrl))
					{
						Golobal.Log.Debug(config.TargetToolName + "未配置下载地址");
					}
					else
					{
						try
						{
							TorveRex.Bizlogic.ComFunction.CallWebBrowserRun(config.DownloadUrl, isLog: false);
						}
						catch (Exception ex2)
						{
							Golobal.Log.Debug("打开" + config.TargetToolName + "下载地址失败", ex2);
						}
					}
				}
			}
			context.FireDoProcess("", 100m);
			return false;
		}

		/// <summary>
		/// Describes the redirect target: the display name shown to the user, the registry file
		/// type to look up, an optional second file type tried when the first is not found, and the
		/// download page.
		/// </summary>
		private sealed class NewToolConfig
		{
			public string TargetToolName { get; set; }
			public string RegistryFileType { get; set; }
			public string FallbackRegistryFileType { get; set; }
			public string DownloadUrl { get; set; }
		}

		/// <summary>
		/// Reads the default value of HKCR\&lt;fileType&gt;\Shell\Open\Command and takes everything
		/// up to the first ".exe", with an optional leading quote. Environment variables are
		/// expanded, and the file must exist. For example, "\"%ProgramFiles%\\T\\t.exe\" \"%1\""
		/// gives the expanded path to t.exe. Any failure leaves exePath null and returns false.
		/// Registry errors are also logged.
		/// </summary>
		public bool TryGetRegisteredExePath(string fileTypeName, out string exePath)
		{
			exePath = null;
			if (string.IsNullOrWhiteSpace(fileTypeName))
			{
				return false;
			}
			try
			{
				using (RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(fileTypeName + "\\Shell\\Open\\Command"))
				{
					if (registryKey == null)
					{
						return false;
					}
					string text = registryKey.GetValue(null) as string;
					if (string.IsNullOrWhiteSpace(text))
					{
						return false;
					}
					Match match = Regex.Match(text, "^\\s*\"?(?<path>.+?\\.exe)\"?", RegexOptions.IgnoreCase);
					if (!match.Success)
					{
						return false;
					}
					exePath = Environment.ExpandEnvironmentVariables(match.Groups["path"].Value.Trim());
					if (!File.Exists(exePath))
					{
						exePath = null;
						return false;
					}
					return true;
				}
			}
			catch (Exception ex)
			{
				exePath = null;
				Golobal.Log.Debug("读取新工具注册信息失败：" + fileTypeName, ex);
				return false;
			}
		}

		/// <summary>
		/// Chooses a redirect from the tool alias and region. The first alias redirects only in one
		/// region, and the second family picks a target by DQInfo with a default. No redirect
		/// happens when the running alias already equals the target's name, which means this is the
		/// target tool itself.
		/// </summary>
		protected override bool CheckProjectArea()
		{
			NewToolConfig newToolConfig = null;
			switch (context.BasicDB.AreaAliasName)
			{
			case "蔓延投保通":
				if (!(context.DQInfo == "DQHuaiAnGGZYNew"))
				{
					break;
				}
				newToolConfig = new NewToolConfig
				{
					TargetToolName = "蔓延工具（淮安版）",
					RegistryFileType = "蔓延工具（淮安版）蔓延工程文件",
					DownloadUrl = "https://tool-a.example/download/bid"
				};
				break;
			case "九稳宝":
			case "九稳宝（江苏省版）":
			case "九稳宝（武进版）":
			case "九稳宝（张家港保税区版）":
			case "九稳宝（射阳版）":
				switch (context.DQInfo)
				{
				case "DQ_WuJin":
					newToolConfig = new NewToolConfig
					{
						TargetToolName = "九稳宝（武进版）",
						RegistryFileType = "九稳宝（武进版）九稳宝（武进版）工程文件",
						DownloadUrl = "http://tool-b.example/?download/"
					};
					break;
				case "DQSytaVikBSQX":
					newToolConfig = new NewToolConfig
					{
						TargetToolName = "九稳宝（张家港保税区版）",
						RegistryFileType = "九稳宝（张家港保税区版）九稳宝（张家港保税区版）工程文件",
						DownloadUrl = "http://tool-b.example/?download/"
					};
					break;
				case "DQSheYang":
					newToolConfig = new NewToolConfig
					{
						TargetToolName = "九稳宝（射阳版）",
						RegistryFileType = "九稳宝（射阳版）九稳宝（射阳版）九稳宝工程文件",
						DownloadUrl = "http://tool-b.example/?download/"
					};
					break;
				default:
					newToolConfig = new NewToolConfig
					{
						TargetToolName = "九稳宝（江苏省版）",
						RegistryFileType = "九稳宝（江苏省版）九稳宝工程文件",
						FallbackRegistryFileType = "九稳宝九稳宝工程文件",
						DownloadUrl = "http://tool-b.example/?download/"
					};
					break;
				}
				if (newToolConfig != null && context.BasicDB.AreaAliasName == newToolConfig.TargetToolName)
				{
					newToolConfig = null;
				}
				break;
			}
			if (newToolConfig != null)
			{
				return HandleNewTool(newToolConfig);
			}
			return base.CheckProjectArea();
		}

		/// <summary>
		/// Runs after the base open succeeds. It applies template- and region-specific fix-ups to
		/// the project database. It returns false when another tool created a third-party project,
		/// when the file extension is wrong for the area, when the performance lookup fails with no
		/// cached value, when an agreement dialog is declined, or when a Xuzhou update throws.
		/// </summary>
		public override bool OpenProject(string FileName, bool IfNewPrj = false)
		{
			if (!base.OpenProject(FileName, IfNewPrj))
			{
				return false;
			}
			// Only for existing projects opened by a third-party build: a non-empty SoftName must
			// equal this tool's name. A null SoftName is then stamped with this tool's name, so
			// later opens are checked.
			if (!IfNewPrj && ComFunction.IsThirdParty(context))
			{
				string text = ExecuteToString("select SoftName from ProjectInfor");
				if (!string.IsNullOrEmpty(text) && text != ComFunction.GetSoftName(context.BasicDB.AreaAliasName))
				{
					MsgBox.ShowInformation("此工程文件非当前工具制作，无法打开！");
					return false;
				}
			}
			ExecuteNonQuery("update ProjectInfor set SoftName=@SoftName where SoftName IS NULL", new
			{
				SoftName = ComFunction.GetSoftName(context.BasicDB.AreaAliasName)
			});
			if (context.ProjectFileInfo.CurrentProject.UseZBTempCode == "HAZFCGHWjava")
			{
				string queryStr = "update TBYiLanBiao set Value='按照招标文件要求执行' where MC='供货日期'";
				ExecuteNonQuery(queryStr);
			}
			if (context.ProjectFileInfo.CurrentProject.UseZBTempCode == "czljdpsyqd" || context.ProjectFileInfo.CurrentProject.UseZBTempCode == "czljdpswqd")
			{
				string queryStr2 = "update TBYiLanBiao set XFType='2' where MC in ('投标人名称','投标保证金','工期','项目负责人','质量要求')";
				ExecuteNonQuery(queryStr2);
			}
			if (m_currentProject.AreaName == "DQNanTongGGZY" && Path.GetExtension(ProjectFile).ToLower().Contains(".accdb"))
			{
				Golobal.Log.Error("该工程文件不正确，请使用正确工具新建并打开！");
				MsgBox.ShowInformation("该工程文件不正确，请使用正确工具新建并打开！");
				return false;
			}
			if (m_currentProject.UseZBTempCode == "CZSG")
			{
				string queryStr3 = "update TBFileForm set IsNeedQianZhang=1 where FileLX=4 or FileName='联合体协议书'";
				ExecuteNonQuery(queryStr3);
			}
			// A stored IsZip value of "-1" is replaced by "TRUE" with an empty ExternVal.
			if (GetProjectInforEx("IsZip") == "-1")
			{
				ExecuteNonQuery("delete from ProjectInforEx Where KeyName = 'IsZip'");
				ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue,ExternVal) Values ('IsZip','TRUE','')");
			}
			// Restores the technical PDFs kept in the database to the Tech folder. Each one is
			// written under its own file name and under the name its tree row gives in PFDInTree.
			DataView dataView = ExecuteDataView("select * from TechPDFFile");
			if (dataView.Count > 0)
			{
				foreach (DataRowView item in dataView)
				{
					string path = context.TemplateSavaPath + "Tech\\" + item["FileName"];
					string path2 = ExecuteToString("select PFDInTree from TechTreeList1 where FileName =@FileName", new
					{
						FileName = item["FileName"].ToString()
					});
					string path3 = context.TemplateSavaPath + "Tech\\" + path2;
					byte[] array = null;
					array = (item["pdfFile"] as byte[]);
					if (array != null)
					{
						File.WriteAllBytes(path3, array);
						File.WriteAllBytes(path, array);
					}
				}
			}
			// Checked once per project. The template node, found by catalog (default "1.07.02", or
			// the CLMC of the NetZiLiao row coded A1), is loaded in a hidden browser that pumps
			// messages until ready. If its body's "where" attribute mentions mytype, NeedMyType is
			// saved as "true".
			if (context.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZQITAX" && string.IsNullOrEmpty(GetProjectInforEx("NeedMyType")))
			{
				string mycatalog = "1.07.02";
				DataView dataView2 = ExecuteDataView("select * from NetZiLiao where CLBM='A1'");
				if (dataView2.Count > 0)
				{
					mycatalog = dataView2[0]["CLMC"].ToString();
				}
				DataView dataView3 = ExecuteDataView("Select FileName,fileCataLog,DisplayType From TBFileForm Where FileCatalog = @FileCatalog", new
				{
					FileCatalog = mycatalog
				});
				if (dataView3.Count > 0)
				{
					string text = GetFile(dataView3[0][0].ToString(), dataView3[0][1].ToString());
					WebBrowser webBrowser = new WebBrowser();
					if (!string.IsNullOrEmpty(text))
					{
						context.CopyTempCtyle();
						webBrowser.Url = new Uri(text);
						while (webBrowser.ReadyState != WebBrowserReadyState.Complete)
						{
							System.Threading.Thread.Sleep(100);
							System.Windows.Forms.Application.DoEvents();
						}
					}
					if (webBrowser.Document != null)
					{
						HtmlElement body = webBrowser.Document.Body;
						if (body != null && body.GetAttribute("where").ToLower().Contains("mytype"))
						{
							SaveProjectExInfor("NeedMyType", "true");
						}
					}
				}
			}
			// The guarantee promise letter does not need a seal unless the extra info IsHaveCNH is
			// "1".
			if (context.DQInfo == "DQYangZhouJava" && ExecuteToInt("select count(*) from TBFiles where RealName='投标保证金企业信用承诺函'") > 0)
			{
				string text2 = GetProjectInforEx("IsHaveCNH");
				if ("1" != text2)
				{
					ExecuteNonQuery("update TBFileForm set IsNeedQianZhang='0' where FileName='投标保证金企业信用承诺函' ");
				}
			}
			// For these templates, a video node of type 25 becomes an attachment node (-109). Its
			// old files are deleted, and the user is told to redo it if it had been marked.
			if (context.ProjectFileInfo.CurrentProject.UseZBTempCode == "HAZFCGGKZBWFBjava" || context.ProjectFileInfo.CurrentProject.UseZBTempCode == "HAZFCGCSjava" || context.ProjectFileInfo.CurrentProject.UseZBTempCode == "HAZFCGTPjava" || context.ProjectFileInfo.CurrentProject.UseZBTempCode == "HAZFCGHWjava")
			{
				DataView dataView4 = ExecuteDataView("select * from TBFileForm where FileName like '视频演示（不超过%M，支持MP4格式）' and DisplayType='25'");
				if (dataView4.Count > 0)
				{
					string text3 = dataView4[0]["FileName"].ToString();
					string text4 = dataView4[0]["filecatalog"].ToString();
					if (ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and  FileCatalog=@FileCatalog and IsPdfMarked=1", new
					{
						RealName = text3,
						FileCatalog = text4
					}) > 0)
					{
						MsgBox.ShowInformation("节点【" + text3 + "】已重置，请重新制作！");
					}
					DeleteFiles(text3, text4, "");
					ExecuteNonQuery("update TBFileForm set DisplayType='-109' where FileName=@FileName and FileCatalog=@FileCatalog and DisplayType='25'", new
					{
						FileName = text3,
						FileCatalog = text4
					});
				}
			}
			// Only for tenders from the vendor name checked here: the stored opening table and
			// PBZB.xml's KBInfo are compared row by row after both are sorted by MC. If they
			// differ and KBInfo has items, the table is rebuilt without values and the
			// opening-table node's PDF is deleted.
			if (context.ProjectFileInfo.GetProjectInforEx("招标文件公司") == "广联达")
			{
				DataView dataView5 = ExecuteDataView("select MC,Type,DW,AttributeBeiZhu from TBYiLanBiao order by MC");
				dataView5.Sort = "MC ASC";
				DataTable dataTable = dataView5.ToTable();
				string pbzbPath = context.ProjectFileInfo.PbzbPath;
				XmlNode kBInfo = ZBFileInfo.CreateFormPBZB(context, pbzbPath).GetKBInfo();
				if (kBInfo != null)
				{
					DataTable dataTable2 = new DataTable
					{
						Columns = { "MC", "Type", "DW", "AttributeBeiZhu" }
					};
					DataView defaultView = dataTable2.DefaultView;
					foreach (XmlNode childNode in kBInfo.ChildNodes)
					{
						DataRow dataRow = defaultView.Table.NewRow();
						dataRow["MC"] = childNode.Attributes["MC"].Value;
						dataRow["Type"] = childNode.Attributes["Type"].Value;
						dataRow["DW"] = childNode.Attributes["DW"].Value;
						dataRow["AttributeBeiZhu"] = childNode.Attributes["AttributeBeiZhu"].Value;
						defaultView.Table.Rows.Add(dataRow);
					}
					defaultView.Table.AcceptChanges();
					defaultView.Sort = "MC ASC";
					DataTable dataTable3 = defaultView.ToTable();
					if (!CompareDataTable(dataTable, dataTable3) && defaultView.Count > 0)
					{
						ExecuteNonQuery("delete from TBYiLanBiao");
						DataView dataView6 = ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (9,19)");
						if (dataView6.Count > 0)
						{
							DeletePDF(dataView6[0]["FileName"].ToString(), dataView6[0]["FileCatalog"].ToString());
						}
						foreach (XmlNode childNode2 in kBInfo.ChildNodes)
						{
							ExecuteNonQuery("Insert Into TBYiLanBiao (MC,Type,DW,AttributeBeiZhu) Values (@MC,@Type,@DW,@AttributeBeiZhu)", new
							{
								MC = childNode2.Attributes["MC"].Value,
								Type = childNode2.Attributes["Type"].Value,
								DW = childNode2.Attributes["DW"].Value,
								AttributeBeiZhu = childNode2.Attributes["AttributeBeiZhu"].Value
							});
						}
					}
				}
			}
			// When guarantee application is enabled and payment orders are needed, a guarantee
			// node with DisplayType -221 must exist. The existing bond node is converted, or if
			// neither named node exists, a new node is added at catalog "1.30" with a matching
			// file row.
			if (AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1" && context.BasicDB.IsNeedPaymentOrder)
			{
				if (ExecuteDataView("select * from TBFileForm where FileName='投标保证金（投标保函）'").Count == 0)
				{
					if (ExecuteDataView("select * from TBFileForm where FileName='电子保函'").Count == 0)
					{
						ExecuteNonQuery("Insert Into TBFileForm (FileName,FileLX,FileCatalog,DisplayType,IsNeedQianZhang) Values ('电子保函','12','1.30','-221','0')");
						ExecuteNonQuery("Insert Into TBFiles (RealName,FileType,FileLX,FileCatalog) Values ('电子保函','0','-221','1.30')");
					}
				}
				else
				{
					ExecuteNonQuery("update  TBFileForm set DisplayType =  '-221' where FileName='投标保证金（投标保函）'");
				}
			}
			if (context.DQInfo == "DQSuQianX")
			{
				DataView dataView7 = ExecuteDataView("select filecatalog,FileName from TBFileForm where FileName in ('演示（视频不超过100M，支持MP4格式）','演示视频（视频不超过100M）') and DisplayType='25'");
				if (dataView7.Count > 0)
				{
					string text5 = dataView7[0]["filecatalog"].ToString();
					string text6 = dataView7[0]["FileName"].ToString();
					if (ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and  FileCatalog=@FileCatalog and IsPdfMarked=1", new
					{
						RealName = text6,
						FileCatalog = text5
					}) > 0)
					{
						MsgBox.ShowInformation("节点【" + text6 + "】已重置，请重新制作！");
					}
					DeleteFiles(text6, text5, "");
					ExecuteNonQuery("update TBFileForm set DisplayType='-109' where FileName =@FileName and FileCatalog=@FileCatalog and DisplayType='25'", new
					{
						FileName = text6,
						FileCatalog = text5
					});
				}
			}
			// IsEnabled is true only in the one named area and false in every other.
			context.IsEnabled = context.DQInfo == "RaldaRio";
			// If any FileLx 5 node is not yet type 900, the files of the first such node are
			// deleted and every FileLx 5 node is switched to 900.
			if (ComFunction.IsCaldeMexArea(context.DQInfo))
			{
				DataView dataView8 = ExecuteDataView("select FileName,FileCatalog from TBFileForm where FileLx='5' and DisplayType <> '900' ");
				if (dataView8.Count > 0)
				{
					DeleteFiles(dataView8[0]["FileName"].ToString(), dataView8[0]["FileCatalog"].ToString(), "");
					ExecuteNonQuery("update TBFileForm set DisplayType = '900' where FileLx='5' ");
				}
			}
			if (context.DQInfo == "DQWuXiJGGZ" || context.DQInfo == "DQWXShuiLi" || context.DQInfo == "DQJiangYinNew" || context.DQInfo == "DQYiXingX")
			{
				if (ExecuteToInt("select count(0) from TBFileForm where FileName='投标担保情况' and DisplayType='25'") > 0 || ExecuteToInt("select count(*) from TBFileForm where FileName='电子保函' and DisplayType='31'") > 0)
				{
					context.BasicDB.IsNeedPaymentOrder = true;
				}
			}
			if (context.DQInfo == "DQYiXingX" && ExecuteToInt("select count(*) from TBFileForm where FileName='投标担保情况' and DisplayType='31'") > 0)
			{
				context.BasicDB.IsNeedPaymentOrder = true;
			}
			if (context.DQInfo == "DQChangZhouXin" && (string.IsNullOrEmpty(m_currentProject.DBVersion) || new Version(m_currentProject.DBVersion) <= new Version("8.2.1.15")))
			{
				DataView projectInforEx = GetProjectInforEx();
				projectInforEx.RowFilter = "KeyName='出函机构联系人（非必填）'";
				if (projectInforEx.Count > 0)
				{
					ExecuteNonQuery("delete from ProjectInforEx where KeyName in ('保单号','经办人姓名','经办人电话','保证金金额/元','保函费用/元','单位名称','保函编号','出函机构','出函机构联系人（非必填）','出函机构联系电话（非必填）','保函有效期','标段编号','标段名称')");
				}
			}
			// Construction projects in this area refresh the performance count from the remote
			// service. The value arrives in the variable named tooltipTimeout. If the call fails
			// and no count was saved before, the open is refused.
			if (context.DQInfo == "DQNanTongGGZY" && CurrentProject.XMType == "1")
			{
				int tooltipTimeout = 0;
				string errormsg = "";
				if (Service_NTYeJi.GetYeJiNum(CurrentProject.GCBH, ref tooltipTimeout, ref errormsg))
				{
					SaveProjectExInfor("YeJiNum", tooltipTimeout + "");
				}
				else if (string.IsNullOrEmpty(GetProjectInforEx("YeJiNum")))
				{
					MsgBox.ShowInformation("南通业绩接口异常，请稍候再试！\r\n" + (string.IsNullOrEmpty(errormsg) ? "" : ("异常信息:" + errormsg)));
					return false;
				}
			}
			if (context.DQInfo == "DQXuZhou7.0")
			{
				if (new TorveRex.UI.DQXuZhou.frmAgree(context).ShowDialog() != DialogResult.Yes)
				{
					return false;
				}
				ExecuteNonQuery("update TBFileForm set DisplayType=25 where FileName='投标保证金' and DisplayType=11 ");
			}
			if (context.DQInfo == "DQChangZhouXin" && new TorveRex.UI.DQChangZhouXin.frmAgree(context).ShowDialog() != DialogResult.Yes)
			{
				return false;
			}
			if (context.BasicDB.AreaAliasName == "蔓延投保通" && context.DQInfo == "DQYangZhouJava")
			{
				TorveRex.Pro.ProForm.frmAgree frmAgree2 = new TorveRex.Pro.ProForm.frmAgree
				{
					tbContext = context,
					TopMost = true
				};
				frmAgree2.ShowDialog();
				if (frmAgree2.DialogResult != DialogResult.Yes)
				{
					return false;
				}
			}
			if (context.BasicDB.IsZhongZhaoProject)
			{
				context.BasicDB.ZZ_CallBackRequestUrl = string.Format("http://127.0.0.1:{0}/CallBackRequest", context.PDFBasePort);
			}
			// Applies once per project, guarded by the IsCovered flag. The node's HTML is replaced
			// with an embedded page, extracted next to the application if missing. PDFs and
			// mark/seal flags of content types 5, 6, 7, 14 and 23 are reset, so they must be
			// regenerated. Step -203 is updated.
			if (JSExtensions.IsXuZhouNeedCover(context) && context.ProjectFileInfo.GetProjectInforEx("IsCovered") != "true")
			{
				try
				{
					DataView dataView9 = ExecuteDataView("select FileName,FileCatalog,DisplayType from TBFileForm \r\n                            where FileName='企业获奖' and DisplayType='24' ");
					if (dataView9.Count > 0)
					{
						string text7 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lorvenia", "TBFiles", "企业获奖_徐州.html");
						if (!File.Exists(text7))
						{
							Directory.CreateDirectory(Path.GetDirectoryName(text7));
							File.WriteAllBytes(text7, TorveRex.UI.IxriRen.Properties.Resources.企业获奖_徐州);
						}
						SaveFile(dataView9[0]["FileName"].ToString(), dataView9[0]["FileCatalog"].ToString(), text7, "0", "", isLog: true);
						foreach (DataRowView item2 in ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)"))
						{
							DeletePDF(item2["FileName"].ToString(), item2["FileCatalog"].ToString());
						}
						ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
						UpdateStepMenuState("-203", FileTBMsg: false, FileIsPass: true);
						MsgBox.ShowInformation("[企业获奖]节点有更新，请留意该节点制作！");
						SaveProjectExInfor("IsCovered", "true");
					}
				}
				catch (Exception ex)
				{
					Golobal.Log.Error("徐州地区修改Html页面异常", ex);
					MsgBox.ShowWarning(ex.Message);
					return false;
				}
			}
			// Same reset as above for a different node and template, guarded by IsSupervise and
			// without a message to the user.
			if (context.DQInfo == "DQXuZhou7.0" && context.ProjectFileInfo.CurrentProject.UseZBTempCode == "XZNoFanBenjava7" && context.ProjectFileInfo.GetProjectInforEx("IsSupervise") != "true")
			{
				try
				{
					DataView dataView10 = ExecuteDataView("select FileName,FileCatalog,DisplayType from TBFileForm \r\n                            where FileName='单位基本信息' and DisplayType='24' ");
					if (dataView10.Count > 0)
					{
						string text8 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lorvenia", "TBFiles", "单位基本信息_徐州.html");
						if (!File.Exists(text8))
						{
							Directory.CreateDirectory(Path.GetDirectoryName(text8));
							File.WriteAllBytes(text8, TorveRex.UI.IxriRen.Properties.Resources.单位基本信息_徐州);
						}
						SaveFile(dataView10[0]["FileName"].ToString(), dataView10[0]["FileCatalog"].ToString(), text8, "0", "", isLog: true);
						foreach (DataRowView item3 in ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)"))
						{
							DeletePDF(item3["FileName"].ToString(), item3["FileCatalog"].ToString());
						}
						ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
						UpdateStepMenuState("-203", FileTBMsg: false, FileIsPass: true);
						SaveProjectExInfor("IsSupervise", "true");
					}
				}
				catch (Exception ex2)
				{
					Golobal.Log.Error("徐州地区修改Html页面2异常", ex2);
					MsgBox.ShowWarning(ex2.Message);
					return false;
				}
			}
			if (context.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZSLHSWFB" && ExecuteDataView("select * from TBFileForm where FileName like 'EXCEL格式工程量清单' and DisplayType='18' ").Count > 0)
			{
				ExecuteNonQuery("update TBFileForm set DisplayType='-109' where FileName='EXCEL格式工程量清单' and DisplayType='18' ");
			}
			// When WithOutCXK is "1" but some type-24 node has a state other than "3", the flag is
			// cleared and the promise letter's PDF and first-PDF record are removed.
			if (context.DQInfo == "DQYangZhouJava" && context.ProjectFileInfo.GetProjectInforEx("WithOutCXK") == "1" && context.ProjectFileInfo.ExecuteToInt("SELECT COUNT(0) FROM TBFileForm\r\n                            WHERE DisplayType = 24\r\n                              AND State IS NOT NULL\r\n                              AND State <> '3'; ") > 0)
			{
				context.ProjectFileInfo.SaveProjectExInfor("WithOutCXK", "");
				foreach (DataRowView item4 in context.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where FileName='投标保证金企业信用承诺函' "))
				{
					context.ProjectFileInfo.DeletePDF(item4["FileName"].ToString(), item4["FileCatalog"].ToString());
					context.ProjectFileInfo.ClearFirstPDFFile(item4["FileName"].ToString(), item4["FileCatalog"].ToString());
				}
			}
			if (context.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCJLWFB" && ExecuteToInt("select count(*) from TBFileForm where FileName='项目总监理工程师简历表'") > 0)
			{
				SaveProjectExInfor("TZJSGCJLWFB_2025", "1");
			}
			// These last steps run only when every check above has passed: the format file is
			// ensured, then the support platform is chosen and the panel refreshed.
			GetAnbiaoformat();
			ApplyTechSupportPlatformFromProject();
			NotifyTechSupportPanelRefresh();
			return true;
		}

		/// <summary>
		/// Picks the first platform in any district list whose areanames equals DQInfo. The match
		/// trims the value and ignores case. If nothing matches or the data is missing,
		/// PrefecturePlatformInfo is left unchanged.
		/// </summary>
		private void ApplyTechSupportPlatformFromProject()
		{
			List<PrefectureXiaQu> xiaqulist = context.PrefectureInfo?.basic?.xiaqulist;
			if (xiaqulist == null || string.IsNullOrWhiteSpace(context.DQInfo))
			{
				return;
			}
			foreach (PrefectureXiaQu item in xiaqulist)
			{
				if (item?.platformlist == null)
				{
					continue;
				}
				foreach (PrefecturePlatform item2 in item.platformlist)
				{
					if (item2 != null && IsAreaMatched(item2.areanames, context.DQInfo))
					{
						context.PrefecturePlatformInfo = item2;
						return;
					}
				}
			}
		}

		private static bool IsAreaMatched(string areaNames, string dqInfo)
		{
			if (string.IsNullOrWhiteSpace(areaNames) || string.IsNullOrWhiteSpace(dqInfo))
			{
				return false;
			}
			return string.Equals(areaNames.Trim(), dqInfo, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Only the concrete TBContext type supports the refresh request. Other context types are
		/// ignored.
		/// </summary>
		private void NotifyTechSupportPanelRefresh()
		{
			TBContext tBContext = context as TBContext;
			if (tBContext != null)
			{
				tBContext.RequestTechSupportPanelRefresh();
			}
		}

		/// <summary>
		/// Only for one product name, progress steps through eleven 10 ms delays. The step is 100 /
		/// 11 = 9 in integer division, so progress goes 0, 9, … 90.
		/// </summary>
		protected void WeakenOpenProject_ManYan()
		{
			if (BasicDB.Instance.ProjectName != "蔓延工具（淮安版）")
			{
				return;
			}
			int num = 10;
			int num2 = 100 / (num + 1);
			context.FireDoProcess("打开工程中...", 0m);
			for (int i = 0; i <= num; i++)
			{
				TorveRex.Bizlogic.ComFunction.Delay(10);
				context.FireDoProcess("打开工程中...", i * num2);
			}
		}

		/// <summary>
		/// In GX areas, projects with CA type 127 or 340 whose driver file is missing from the
		/// Windows folder try to initialise CA 340. Only on success does the tool switch to
		/// entity-soft mode with PDF open type 86. The DQYangZhouJava block sets CA selection state
		/// and falls back to entity-soft when CA 357 initialisation fails.
		/// </summary>
		public override bool OpenProjectExtLogic()
		{
			if (ComFunction.EnableGXArea(context.DQInfo))
			{
				string text = ExecuteToString("select ZBFileCAType from ProjectInfor");
				if (text == "127" || text == "340")
				{
					if (!File.Exists(TorveRex.Bizlogic.ComFunction.GetWinDir() + "\\" + context.BasicDB.T_Driver_Name))
					{
						try
						{
							if (AlvoRioCA.CAInit(340) == 1)
							{
								context.BasicDB.Bid_CAType = 340;
								context.BasicDB.PdfOpenType = "86";
								context.BasicDB.OrgPdfOpenType = "86";
								context.BasicDB.CAModeType = BasicDB.EpCAModeType.EntitySoft;
							}
						}
						catch (Exception ex)
						{
							Golobal.Log.Error(ex.ToString());
						}
					}
				}
			}
			if (context.DQInfo == "DQYangZhouJava" && context.BasicDB.MainFormTitle != "标桥（江苏省CA互认版）")
			{
				context.IsOpened = true;
				if (context.CAContext.IsCAInit == 0)
				{
					context.IsSelectedEntity = BasicDB.CAModeSelected.No;
				}
				if (context.CAContext.IsCAInit != 0 && context.CAContext.CAType == 357)
				{
					try
					{
						if (AlvoRioCA.CAInit(357) != 1)
						{
							BasicDB.Instance.CAModeType = BasicDB.EpCAModeType.EntitySoft;
						}
					}
					catch (Exception ex2)
					{
						Golobal.Log.Warn(ex2.ToString());
						BasicDB.Instance.CAModeType = BasicDB.EpCAModeType.EntitySoft;
					}
				}
			}
			context.GenControlHtml();
			WeakenOpenProject_ManYan();
			return true;
		}

		/// <summary>
		/// The token is built from the configured app key and secret. The JSON parameters are
		/// encrypted with the lowercased last six characters of the token's MD5, and both are
		/// URL-encoded before the post. A status code of "1" with a non-empty redirect URL opens
		/// the browser. A missing dictionary key or a bad response throws.
		/// </summary>
		private void BaoHanSQ(string urlbh, Dictionary<string, string> DanWeiData, Dictionary<string, string> baoZhengData)
		{
			try
			{
				string text = AppSetting.ConfigGetValue("BHAppKey");
				string appSecret = AppSetting.ConfigGetValue("BHAppSecret");
				string text2 = AppSetting.ConfigGetValue("ProductCode");
				string text3 = TorveRex.Bizlogic.ComFunction.CreateToken(text, Encoding.UTF8.GetBytes(appSecret));
				string path = urlbh + "/jstbtoolapi/tbaohaninput";
				string mD = TorveRex.Bizlogic.ComFunction.GetMD5(text3);
				mD = mD.Substring(mD.Length - 6, 6);
				string fileName = context.ProjectFileInfo.CurrentProject.UseZBTempCode;
				Dictionary<string, string> pageItem = new Dictionary<string, string>
				{
					{
						"danweiname",
						DanWeiData["单位名称"]
					},
					{
						"unitorgnum",
						DanWeiData["单位社会统一信用代码"]
					},
					{
						"biaoduanguid",
						baoZhengData["标段唯一标识"]
					},
					{
						"biaoduanno",
						baoZhengData["标段编号"]
					},
					{
						"biaoduanname",
						baoZhengData["标段名称"]
					},
					{
						"bzjamount",
						baoZhengData["保证金金额"]
					},
					{
						"zbr",
						baoZhengData["招标人"]
					},
					{
						"xiaqucode",
						baoZhengData["xiaqucode"]
					},
					{
						"bzjenddate",
						baoZhengData["保证金缴纳截止时间"]
					},
					{
						"kaibiaodate",
						baoZhengData["开标时间"]
					},
					{
						"usezbtempcode",
						fileName
					},
					{
						"zbrorgnum",
						baoZhengData["招标人社会统一信用代码"]
					}
				};
				// Two specific project names use fixed product codes. Every other name uses the
				// configured ProductCode.
				if (BasicDB.Instance.ProjectName == "国任易保通")
				{
					pageItem.Add("productcode", "TBaoHanGuoRenTBGJ");
				}
				else if (BasicDB.Instance.ProjectName == "紫金投保通")
				{
					pageItem.Add("productcode", "TBaoHanZJTBGJ");
				}
				else
				{
					pageItem.Add("productcode", text2);
				}
				string value = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(pageItem), mD.ToLower());
				Dictionary<string, string> fileItem = new Dictionary<string, string>
				{
					["token"] = HttpUtility.UrlEncode(text3),
					["params"] = HttpUtility.UrlEncode(value)
				};
				string s = ElectricGuarantee.InvokePost(path, fileItem);
				BaoHanInfo baoHanInfo = new BaoHanInfo();
				baoHanInfo = JSONHelper.DeserializeObject<BaoHanInfo>(s);
				string text4 = "";
				if (baoHanInfo.status.code == "1")
				{
					text4 = baoHanInfo.custom.redirecturl;
					if (text4 != "")
					{
						TorveRex.Bizlogic.ComFunction.CallWebBrowserRun(text4, isLog: true);
					}
					else
					{
						MsgBox.ShowError("获取电子保函出错！");
					}
				}
				else
				{
					Golobal.Log.Info("保函申请失败:" + baoHanInfo.status.text);
					MsgBox.ShowError("保函申请失败!\r\n" + baoHanInfo.status.text);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Uses the same token and encrypted-params scheme against the NT_YWUrl service. The
		/// dictionary is filled before the status is checked, so a response without a custom
		/// section throws NullReferenceException. A status other than "1" is logged and returns
		/// null.
		/// </summary>
		private Dictionary<string, string> GeyBZJInfo(string biaoDuanNo, string biaoDuanGuid)
		{
			string text = AppSetting.ConfigGetValue("YWAppKey");
			string appSecret = AppSetting.ConfigGetValue("YWAppSecret");
			string text2 = TorveRex.Bizlogic.ComFunction.CreateToken(text, Encoding.UTF8.GetBytes(appSecret));
			string text3 = AppSetting.ConfigGetValue("NT_YWUrl");
			string text4 = "/getbzjinfofortool";
			string path = text3 + text4;
			string value = JSONHelper.JsonSerializer(new Dictionary<string, string>
			{
				{ "biaoduanno", biaoDuanNo },
				{ "biaoduanguid", biaoDuanGuid }
			});
			string mD = TorveRex.Bizlogic.ComFunction.GetMD5(text2);
			mD = mD.Substring(mD.Length - 6, 6);
			string value2 = InterFaceFunction.EncryInfo(value, mD.ToLower());
			Dictionary<string, string> fileItem = new Dictionary<string, string>
			{
				["token"] = HttpUtility.UrlEncode(text2),
				["params"] = HttpUtility.UrlEncode(value2)
			};
			string s = ElectricGuarantee.InvokePost(path, fileItem);
			BZJInfo bZJInfo = JSONHelper.DeserializeObject<BZJInfo>(s);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("标段编号", bZJInfo.custom.biaoduanno);
			dictionary.Add("标段名称", bZJInfo.custom.biaoduanname);
			dictionary.Add("保证金金额", bZJInfo.custom.bzjcount);
			dictionary.Add("招标人", bZJInfo.custom.zbr);
			dictionary.Add("招标人社会统一信用代码", bZJInfo.custom.zbrorgnum);
			dictionary.Add("xiaqucode", bZJInfo.custom.xiaqucode);
			dictionary.Add("保证金缴纳截止时间", bZJInfo.custom.bzjenddate);
			dictionary.Add("开标时间", bZJInfo.custom.kaibiaodate);
			dictionary.Add("标段唯一标识", bZJInfo.custom.biaoduanguid);
			dictionary.Add("交易平台名称", bZJInfo.custom.platformname);
			if (bZJInfo.status.code == "1")
			{
				return dictionary;
			}
			Golobal.Log.Error(bZJInfo.status.text);
			return null;
		}

		/// <summary>
		/// Sends the dongle number as the only JSON field. Null-conditional access lets a response
		/// without a custom section through. Any status other than "1" returns null without
		/// logging.
		/// </summary>
		public Dictionary<string, string> GetDanWeiInfo(string dogNum)
		{
			string text = AppSetting.ConfigGetValue("YWAppKey");
			string appSecret = AppSetting.ConfigGetValue("YWAppSecret");
			string text2 = TorveRex.Bizlogic.ComFunction.CreateToken(text, Encoding.UTF8.GetBytes(appSecret));
			string value = "{\"dognum\":\"" + dogNum + "\"}";
			string text3 = AppSetting.ConfigGetValue("NT_YWUrl");
			string text4 = "/getdanweiinfo";
			string path = text3 + text4;
			string mD = TorveRex.Bizlogic.ComFunction.GetMD5(text2);
			mD = mD.Substring(mD.Length - 6, 6);
			string value2 = InterFaceFunction.EncryInfo(value, mD.ToLower());
			Dictionary<string, string> fileItem = new Dictionary<string, string>
			{
				["token"] = HttpUtility.UrlEncode(text2),
				["params"] = HttpUtility.UrlEncode(value2)
			};
			string s = ElectricGuarantee.InvokePost(path, fileItem);
			DanWeiInfo danWeiInfo = JSONHelper.DeserializeObject<DanWeiInfo>(s);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("单位名称", danWeiInfo.custom?.danweiname);
			dictionary.Add("单位社会统一信用代码", danWeiInfo.custom?.unitorgnum);
			if (danWeiInfo.status.code == "1")
			{
				return dictionary;
			}
			return null;
		}

		/// <summary>
		/// Upserts one extra-info key. The reserved test is a substring match on the joined list,
		/// so "JSDW", "Name" or an empty key are all skipped. An update changes only KeyValue and
		/// keeps the existing ExternVal.
		/// </summary>
		public void SaveProjectExInfor(string KeyName, string value, string ExternVal)
		{
			if (string.Format("ProjectName;ProjectNo;ZBRName;JSDW;BiaoDuanName;TBDW;BiaoDuanNo").Contains(KeyName))
			{
				return;
			}
			if (ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = @KeyName", new
			{
				KeyName = KeyName
			}) > 0)
			{
				ExecuteNonQuery("Update ProjectInforEx Set KeyValue = @KeyValue Where KeyName = @KeyName", new
				{
					KeyValue = value,
					KeyName = KeyName
				});
			}
			else
			{
				ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue,ExternVal) Values (@KeyName,@KeyValue,@ExternVal)", new
				{
					KeyName = KeyName,
					KeyValue = value,
					ExternVal = ExternVal
				});
			}
		}

		/// <summary>
		/// Returns "" for the vendor tested here or when the area has no ZBFiles folder. Otherwise
		/// it returns the first file, in Directory.GetFiles order, whose name before the first '-'
		/// equals the template code. For the four listed scoring methods, the second segment must
		/// also equal PBBF, as in "CODE-YCSBHLDJF-x.xml". A name with no second segment then
		/// throws.
		/// </summary>
		private string GetZBTempPath(@global.ZBFileInfo zbInfo)
		{
			string result = "";
			if (zbInfo.ZBSoftName == "新点")
			{
				return "";
			}
			if (!Directory.Exists(System.Windows.Forms.Application.StartupPath + "\\" + context.Area + "\\ZBFiles"))
			{
				return "";
			}
			string[] files = Directory.GetFiles(System.Windows.Forms.Application.StartupPath + "\\" + context.Area + "\\ZBFiles");
			for (int i = 0; i < files.Length; i++)
			{
				string text = files[i];
				string fileFullName = text.Substring(text.LastIndexOf("\\") + 1);
				if (!(fileFullName.Split('-')[0] == zbInfo.UseZBTempCode))
				{
					continue;
				}
				if (zbInfo.PBBF == "YCFWHSZJPS" || zbInfo.PBBF == "YCSBHLDJF" || zbInfo.PBBF == "YanCHLSJZBR" || zbInfo.PBBF == "YCSBZHPGF")
				{
					if (!zbInfo.PBBF.Equals(fileFullName.Split('-')[1]))
					{
						continue;
					}
					result = text;
					break;
				}
				result = text;
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns the full path only if it stays inside TmpPath/ZB. A name such as "..\\a.dwg"
		/// resolves outside and gives null, as does any path error.
		/// </summary>
		private static string GetZBFilePath(string tmpPath, string fileName)
		{
			try
			{
				string baseDir = Path.GetFullPath(tmpPath + "/ZB/");
				string fullPath = Path.GetFullPath(tmpPath + "/ZB/" + fileName);
				return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public virtual XmlNode GetNetFile(string file)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(file);
			if (xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/NetFile") != null)
			{
				return xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/NetFile");
			}
			xmlDocument.Load(file);
			return xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/NetFile");
		}

		/// <summary>
		/// Builds the node list from a local template. Each TBFileMx becomes a row with a new GUID
		/// as FileName, the XML's name as RealName, and FileType "0". BinFile is decoded only when
		/// FileBase64 is present, and the other attributes are required.
		/// </summary>
		public DataView GetTBFileTender(string file)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(file);
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx");
			DataTable dataTable = new DataTable
			{
				Columns = { "FileName", "RealName",{ "BinFile",typeof(byte[])}, "FileType", "FileLx", "FileCatalog", "DisplayType", "IsNeedQianZhang" }
			};
			DataView defaultView = dataTable.DefaultView;
			foreach (XmlNode item in xmlNodeList)
			{
				DataRow dataRow = defaultView.Table.NewRow();
				dataRow["FileName"] = Guid.NewGuid().ToString();
				dataRow["RealName"] = item.Attributes["FileName"].Value;
				if (item.Attributes["FileBase64"] != null)
				{
					dataRow["BinFile"] = Convert.FromBase64String(item.Attributes["FileBase64"].Value);
				}
				dataRow["FileType"] = "0";
				dataRow["FileLx"] = item.Attributes["FileLx"].Value;
				dataRow["FileCatalog"] = item.Attributes["FileCatalog"].Value;
				dataRow["DisplayType"] = item.Attributes["DisplayType"].Value;
				dataRow["IsNeedQianZhang"] = item.Attributes["IsNeedQianZhang"].Value;
				defaultView.Table.Rows.Add(dataRow);
			}
			defaultView.Table.AcceptChanges();
			return defaultView;
		}

		/// <summary>
		/// Each TBFileOther gets a GUID plus ".doc" as its stored name and its parent's catalog.
		/// Both spellings of the generic "other materials" name map to one fixed RealName.
		/// </summary>
		public virtual DataView GetTBFileTenderOther(string file)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(file);
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx/TBFileOther");
			DataTable dataTable = new DataTable
			{
				Columns = { "FileName", "RealName", { "BinFile", typeof(byte[]) }, "FileType", "FileCatalog" }
			};
			DataView defaultView = dataTable.DefaultView;
			foreach (XmlNode item in xmlNodeList)
			{
				DataRow dataRow = defaultView.Table.NewRow();
				dataRow["FileName"] = Guid.NewGuid().ToString() + ".doc";
				if (item.Attributes["FileName"].Value.Trim() == "其他材料" || item.Attributes["FileName"].Value.Trim() == "其它材料")
				{
					dataRow["RealName"] = "投标文件其它材料";
				}
				else
				{
					dataRow["RealName"] = item.Attributes["FileName"].Value;
				}
				if (item.Attributes["OtherFileBase64"] != null)
				{
					dataRow["BinFile"] = Convert.FromBase64String(item.Attributes["OtherFileBase64"].Value);
				}
				dataRow["FileType"] = "0";
				dataRow["FileCatalog"] = item.ParentNode.Attributes["FileCatalog"].Value;
				defaultView.Table.Rows.Add(dataRow);
			}
			defaultView.Table.AcceptChanges();
			return defaultView;
		}

		/// <summary>
		/// Compares cell by cell in row order after ReplaceFileName normalisation. Callers must
		/// sort both tables the same way, as OpenProject does by MC. The first difference is logged
		/// and returns false.
		/// </summary>
		public bool CompareDataTable(DataTable dtA, DataTable dtB)
		{
			if (dtA.Rows.Count != dtB.Rows.Count || dtA.Columns.Count != dtB.Columns.Count)
			{
				return false;
			}
			for (int i = 0; i < dtA.Rows.Count; i++)
			{
				for (int j = 0; j < dtA.Columns.Count; j++)
				{
					if (!dtA.Rows[i][j].ToString().ReplaceFileName().Equals(dtB.Rows[i][j].ToString().ReplaceFileName()))
					{
						Golobal.Log.Info("检查完成投标文件组不一致内容1：" + Convert.ToString(dtB.Rows[i][j]) + "内容2：" + Convert.ToString(dtA.Rows[i][j]));
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Splits Xh into numeric sort keys: "3.2" gives OrdXH 3 and OrdXH2 2, and "3" gives 3 and
		/// 0. The view then hides parents that have sub-items. For example, items 1, 2, 2.1 and 2.2
		/// give the filter "XH not in (2,2)", leaving 1, 2.1 and 2.2. Any exception is swallowed
		/// and the view built so far is returned.
		/// </summary>
		public DataView getTech(DataView dv)
		{
			DataTable dataTable = new DataTable();
			try
			{
				dataTable.Columns.Add("PSYS");
				dataTable.Columns.Add("XH");
				dataTable.Columns.Add("MaxDF");
				dataTable.Columns.Add("MinDF");
				dataTable.Columns.Add("MapUrl");
				dataTable.Columns.Add("OrdXH", typeof(double));
				dataTable.Columns.Add("OrdXH2", typeof(double));
				foreach (DataRowView item in dv)
				{
					DataRow dataRow = dataTable.NewRow();
					dataRow["PSYS"] = item["PSYS"];
					dataRow["XH"] = item["Xh"];
					dataRow["MaxDF"] = item["MaxDF"];
					dataRow["MinDF"] = item["MinDF"];
					dataRow["MapUrl"] = item["MapUrl"];
					if (dataRow["XH"].ToString().Contains("."))
					{
						dataRow["OrdXH"] = item["Xh"].ToString().Split('.')[0];
						dataRow["OrdXH2"] = item["Xh"].ToString().Split('.')[1];
					}
					else
					{
						dataRow["OrdXH"] = item["Xh"];
						dataRow["OrdXH2"] = 0;
					}
					dataTable.Rows.Add(dataRow);
				}
				dataTable.DefaultView.Sort = "OrdXH asc,OrdXH2 asc";
				string text = "";
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					if (dataTable.Rows[i]["XH"].ToString().Contains("."))
					{
						text = text + dataTable.Rows[i]["XH"].ToString().Split('.')[0] + ",";
					}
				}
				if (!string.IsNullOrEmpty(text))
				{
					string text2 = text.Remove(text.LastIndexOf(","), 1);
					dataTable.DefaultView.RowFilter = "XH not in (" + text2 + ")";
				}
			}
			catch (Exception)
			{
			}
			return dataTable.DefaultView;
		}

		/// <summary>
		/// Returns the JingJiBiao/KBInfo node of a local template. It returns null if the file or
		/// node is missing.
		/// </summary>
		public XmlNode GetKBInfoGLT(string ZBTemplatePath)
		{
			if (!File.Exists(ZBTemplatePath))
			{
				return null;
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(ZBTemplatePath);
			return xmlDocument.SelectSingleNode("/XiangMuInfo/JingJiBiao/KBInfo");
		}

		/// <summary>
		/// Ensures the latest round (highest ZBDYTimes) has a type 912 format file. Otherwise the
		/// saved anbiaoformat.txt is copied, or one is built from PBZB.xml bookmarks: MarkValue
		/// "a:1;b:2;" becomes [{"a":"1","b":"2"}]. The file is stored only when no vendor is
		/// recorded. Duplicate keys, an entry without ':' or other errors are swallowed and nothing
		/// is stored.
		/// </summary>
		public void GetAnbiaoformat()
		{
			try
			{
				int num = context.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
				byte[] fileByFileType = context.ProjectFileInfo.GetFileByFileType("912", num);
				if (fileByFileType == null || fileByFileType.Length == 0)
				{
					string text = context.TemplatePath + "\\anbiaoformat.txt";
					if (File.Exists(context.TemplateSavaPath + m_currentProject.UseZBFileGuid + "\\anbiaoformat.txt"))
					{
						File.Copy(context.TemplateSavaPath + m_currentProject.UseZBFileGuid + "\\anbiaoformat.txt", text, overwrite: true);
					}
					else
					{
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						string contents = "";
						XmlDocument xmlDocument = new XmlDocument();
						xmlDocument.Load(context.ProjectFileInfo.PbzbPath);
						XmlNode xmlNode = xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo");
						if (xmlNode != null)
						{
							foreach (XmlNode childNode in xmlNode.ChildNodes)
							{
								if (!childNode.Attributes["BookMarkName"].Value.Contains("anbiaoformat"))
								{
									continue;
								}
								string[] array = childNode.Attributes["MarkValue"].Value.Split(';');
								foreach (string text2 in array)
								{
									if (!string.IsNullOrEmpty(text2))
									{
										dictionary.Add(text2.Split(':')[0], text2.Split(':')[1]);
									}
								}
							}
							if (dictionary.Count > 0)
							{
								ArrayList value = new ArrayList { dictionary };
								contents = Newtonsoft.Json.JsonConvert.SerializeObject(value);
								File.WriteAllText(text, contents);
							}
						}
					}
					if (string.IsNullOrEmpty(context.ProjectFileInfo.GetProjectInforEx("招标文件公司")) && File.Exists(text))
					{
						InsertFiles("anbiaoformat.txt", "anbiaoformat.txt", text, "912", "0", "-1", m_currentProject.UseZBFileGuid, num);
						context.ProjectFileInfo.ExecuteToInt("update TBFiles set FileGuid=@FileGuid  where  FileType=@FileType and FileName=@FileName and ZBDYTimes=@ZBDYTimes", new
						{
							FileGuid = m_currentProject.UseZBFileGuid,
							FileType = "912",
							FileName = "anbiaoformat.txt",
							ZBDYTimes = num
						});
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns "" when the setting is missing. Otherwise it returns the setting decoded by
		/// CryptData with the setting name as the second argument.
		/// </summary>
		public string T_ShenQingDZBH
		{
			get
			{
				if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["T_ShenQingDZBH"]))
				{
					return "";
				}
				return new CryptData().DeCode(ConfigurationManager.AppSettings["T_ShenQingDZBH"], "T_ShenQingDZBH");
			}
		}

		/// <summary>
		/// Skips all checks for three aliases, when save-as is disabled, or for extensions other
		/// than .etbp. Third-party builds add the SoftName column when missing and refuse a file
		/// made by another tool. One alias also requires its own extension before the base update
		/// runs.
		/// </summary>
		protected override bool UpdateProjectSuffix(string m_FileName)
		{
			if (context.BasicDB.AreaAliasName == "标桥（江苏省版）" || context.BasicDB.AreaAliasName == "新点投标文件制作软件（江苏省版）" || context.BasicDB.AreaAliasName == "标桥（泰州目录外系统版）" || !context.IsEnableSaveAs(Fromsaveex: false) || !Path.GetExtension(m_FileName).ToLower().Equals(".etbp"))
			{
				return true;
			}
			if (ComFunction.IsThirdParty(context))
			{
				if (context.ProjectFileInfo.ExecuteToInt("SELECT count(0) FROM pragma_table_info('ProjectInfor') WHERE name='SoftName' COLLATE NOCASE") == 0)
				{
					context.ProjectFileInfo.ExecuteNonQuery("alter table ProjectInfor add COLUMN SoftName TEXT");
				}
				string text = ExecuteToString("select SoftName from ProjectInfor");
				if (!string.IsNullOrEmpty(text) && text != ComFunction.GetSoftName(context.BasicDB.AreaAliasName))
				{
					Golobal.Log.Warn("非当前工具制作:" + m_FileName + ",SoftName:" + text);
					MsgBox.ShowInformation("此工程文件非当前工具制作，无法打开！");
					return false;
				}
			}
			if (context.BasicDB.AreaAliasName == "投标云管家" && !Path.GetExtension(m_FileName).ToLower().Equals(BasicDB.Instance.ExtendFileName))
			{
				MsgBox.ShowInformation("不支持此格式工程文件，无法打开。");
				return false;
			}
			return base.UpdateProjectSuffix(m_FileName);
		}
		/// <summary>
		/// Writes IsChoose back by ID for rows with IsNode "0", and also for rows with IsNode "2"
		/// when scan selection is allowed. An empty value is written as false. One command object
		/// is reused, and CmdSwitch adapts each statement to the database.
		/// </summary>
		public override void SaveZhiShengSelectInfo(DataTable dt, string TableName)
		{
			DB projectDB = GetProjectDB();
			DbConnection dbConnection = GetDataBase().CreateConnection();
			try
			{
				dbConnection.Open();
				DbCommand dbCommand = dbConnection.CreateCommand();
				foreach (DataRow row in dt.Rows)
				{
					if (row["IsNode"].ToString() == "0")
					{
						string value = row["IsChoose"].ToString();
						if (string.IsNullOrEmpty(value))
						{
							value = "false";
						}
						dbCommand.CommandText = projectDB.CmdSwitch("update " + TableName + " set IsChoose=" + value + " where ID=" + row["ID"]?.ToString());
						dbCommand.ExecuteNonQuery();
					}
					if (TorveRex.Bizlogic.@global.TBContext.Instance.AllowScanSelection() && row["IsNode"].ToString() == "2")
					{
						string value2 = row["IsChoose"].ToString();
						if (string.IsNullOrEmpty(value2))
						{
							value2 = "false";
						}
						dbCommand.CommandText = projectDB.CmdSwitch("update " + TableName + " set IsChoose=" + value2 + " where ID=" + row["ID"]?.ToString());
						dbCommand.ExecuteNonQuery();
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				dbConnection.Close();
			}
		}
	}
}
