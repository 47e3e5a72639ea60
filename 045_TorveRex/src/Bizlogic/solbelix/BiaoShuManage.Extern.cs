/*
 * Builds a tender package for the current project. It prepares a set of working folders under the
 * template path, writes a TB.xml manifest describing the project, its bid files, key/value bid
 * data and extension info, and checks that manifest against an XSD when a check area is
 * configured. It then zips the manifest together with the folder contents into the file at
 * xmlPath. The instance field genType decides which parts are kept. JiShu keeps the technical part
 * only, ShangWu keeps the commercial part, and All keeps both. TempPath is set at the start and is
 * read by later steps, including GenExternFile.
 */
namespace TorveRex.Bizlogic.solbelix
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Xml;
	using TorveRex.Bizlogic.Common;
	using CryptData = AlvorioWinLib.Common.CryptData;
	using AlvorioCAType = NorvoBex.AlvorioCAType;
	using ComFunction = TorveRex.Bizlogic.ComFunction;
	using Entities = TorveRex.Bizlogic.Entities;

	/// <summary>
	/// Specialises the global BiaoShuManage by overriding only the V30 manifest and package
	/// builder; everything else comes from the base class.
	/// </summary>
	public class BiaoShuManage : TorveRex.Bizlogic.@global.BiaoShuManage
	{
		public BiaoShuManage(TBContext TBContext) : base(((TBContext)TBContext)){
		}
		
		/// <summary>
		/// Returns the check hash written to JiaoYanNumber. It throws when XSD validation reports
		/// errors, or when a non-JiShu build ends without its JingJibiao or BiaoShu folder. KBYLB
		/// may be null, in which case no bid price or TBInfo rows are taken from it.
		/// </summary>
		public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
		{
			// TempPath must be assigned before any folder path below is built from it.
			this.TempPath = base.TBContext.TemplateTmpKBPath;
			DirectoryOpi.Exists(this.TempPath, true);
			DirectoryOpi.Exists(base.TBContext.TemplateTmpTBXmlPath, true);
			string CurTBXmlPath = this.TempPath + @"\TB.xml";
			string JingJiBiaoPath = this.TempPath + @"\JingJibiao";
			// The JingJibiao folder is kept across runs for commercial builds. A JiShu build
			// removes it so no price files can reach its zip.
			if((this.genType != GenType.JiShu) && !Directory.Exists(JingJiBiaoPath))
			{
				Directory.CreateDirectory(JingJiBiaoPath);
			}

			if((this.genType == GenType.JiShu) && Directory.Exists(JingJiBiaoPath))
			{
				Directory.Delete(JingJiBiaoPath, true);
			}

			// BiaoShu, TechDoc, Attachment, HyData and Intelligent are wiped and recreated on
			// every run. ScanFileList and YingJiFile are only created when missing, so files
			// already in them are zipped too.
			string TBFilePath = this.TempPath + @"\BiaoShu";
			if(Directory.Exists(TBFilePath))
			{
				Directory.Delete(TBFilePath, true);
			}

			Directory.CreateDirectory(TBFilePath);
			string FileListPath = this.TempPath + @"\ScanFileList";
			if(!Directory.Exists(FileListPath))
			{
				Directory.CreateDirectory(FileListPath);
			}

			string YingJiPath = this.TempPath + @"\YingJiFile";
			if(!Directory.Exists(YingJiPath))
			{
				Directory.CreateDirectory(YingJiPath);
			}

			string TechPath = this.TempPath + @"\TechDoc";
			if(Directory.Exists(TechPath))
			{
				Directory.Delete(TechPath, true);
			}

			Directory.CreateDirectory(TechPath);
			string FilePath = this.TempPath + @"\Attachment";
			if(Directory.Exists(FilePath))
			{
				Directory.Delete(FilePath, true);
			}

			Directory.CreateDirectory(FilePath);
			string HyPath = this.TempPath + @"\HyData";
			if(Directory.Exists(HyPath))
			{
				Directory.Delete(HyPath, true);
			}

			Directory.CreateDirectory(HyPath);
			string IntelligentPath = this.TempPath + @"\Intelligent";
			if(Directory.Exists(IntelligentPath))
			{
				Directory.Delete(IntelligentPath, true);
			}

			Directory.CreateDirectory(IntelligentPath);
			XmlDocument doc = new XmlDocument();
			XmlNode node = null;
			XmlNode xmldecl = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
			xmldecl = doc.InsertBefore(xmldecl, doc.ChildNodes[0]);
			string strTBdw = base.TBContext.TBDW;
			// A blank or "none" bidder name falls back to the company name stored in
			// QyXinYongList. If that is also empty or "none", a single space is used so the
			// attribute is never empty.
			if((((strTBdw == "none") || (strTBdw == "")) || (strTBdw == null)))
			{
				strTBdw = base.TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
				if(((string.IsNullOrEmpty(strTBdw)) || (strTBdw == "none")))
				{
					strTBdw = " ";
				}
			}

			XmlNode root = doc.CreateElement("XiangMuInfo");
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "XiangMuMC", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BiaoDuanBM", base.TBContext.ProjectFileInfo.CurrentProject.GCBH));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BiaoDuanMC", base.TBContext.ProjectFileInfo.CurrentProject.GCMC));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZhaoBiaoDL", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "JianSheDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBDW", strTBdw));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "MachineKey", base.TBContext.CAContext.GetCurrentMachineKey((AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.mode1))));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "SoftWare", "belrevio"));
			// CheckNo starts empty and is filled in at the end. Its value is derived from the
			// finished hash.
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CheckNo", ""));
			// The leading V is dropped from the data file version, so "V3.0" is written as "3.0".
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Version", base.TBContext.BasicDB.DataFileVersion.Replace("V", "")));
			root.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "ZipContent", "1"));
			string JingJia = "";
			// The price is taken from the file of type "330" only when ComBineEecelQingDan returns
			// false. Otherwise JingJia stays empty here and is filled from KBYLB below.
			if(this.ComBineEecelQingDan(doc, root) == false)
			{
				string strFileType = "";
				byte[] fs = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out strFileType, 0);
				JingJia = this.ComBineJingJiBiao30(doc, root, fs, KBYLB);
			}

			doc.AppendChild(root);
			node = doc.CreateElement("BiaoShu");
			DateTime dt = DateTime.Now;
			// When TryParse fails it sets dt to DateTime.MinValue. That falls below the 1999
			// bound, so the written date becomes "1999-01-01T00:00:00".
			DateTime.TryParse(base.TBContext.ProjectFileInfo.CurrentProject.CreateDate, out dt);
			string strDate = dt.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
			if(((dt < new DateTime(1999, 1, 1)) || (dt > new DateTime(2999, 1, 1))))
			{
				strDate = "1999-01-01T00:00:00";
			}

			node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CreatBiaoShuDate", strDate));
			// strDate is reused for the end date. From here on it holds the current time, and that
			// is the value that goes into the check hash below.
			strDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
			node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "EndBiaoShuDate", strDate));
			string strDogNum = base.TBContext.DogNum;
			if(string.IsNullOrEmpty(base.TBContext.DogNum))
			{
				strDogNum = base.TBContext.CAContext.GetCurrentMachineKey((AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.mode1));
			}

			node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "DogNum", strDogNum));
			// The price is searched in this order: the 投标总价 key, then the 投标报价 key, then the first
			// row whose AttributeBeiZhu is tbzj. The row filter stays set on KBYLB.DefaultView
			// afterwards. The TBInfo loop reads KBYLB.Rows, so the filter does not affect it.
			if((string.IsNullOrEmpty(JingJia) && (KBYLB != null)))
			{
				JingJia = base.GetExtValue(KBYLB, "投标总价");
				if(string.IsNullOrEmpty(JingJia))
				{
					JingJia = base.GetExtValue(KBYLB, "投标报价");
					if(string.IsNullOrEmpty(JingJia))
					{
						KBYLB.DefaultView.RowFilter = "AttributeBeiZhu='tbzj'";
						if((KBYLB.DefaultView.Count > 0))
						{
							JingJia = KBYLB.DefaultView[0]["Value"].ToString();
						}
					}
				}
			}

			// A technical-only build always hashes an empty price, whatever was found above.
			if((this.genType == GenType.JiShu))
			{
				JingJia = "";
			}

			if(base.TBContext.BasicDB.SendOutHyData)
				CreateChooseXMLNetFileInfo(JingJia);
			// The check value is computed as hash(hash(price) + DogNum + end date), both steps in
			// mode0 over UTF-8 text. It is lower-cased before being written to JiaoYanNumber.
			string strJiaoYan = NorvoBex.ComFunction.HashString(NorvoBex.ComFunction.HashString(JingJia, System.Text.Encoding.UTF8, (AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.mode0)) + strDogNum + strDate, System.Text.Encoding.UTF8, (AlvorioCAType.EpCreateTBFileHashMode)CryptData.GetFileHashMode(CryptData.HashMode.mode0));
			node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "JiaoYanNumber", strJiaoYan.ToLower()));
			// A CreateGuid is generated only once. It is written back to ProjectInfor so later
			// builds of the same project reuse it.
			if(string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
			{
				base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
			}

			node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CreateGuid", base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid));
			base.TBContext.FireDoProcess("网上资料", 40);
			XmlElement element = this.CreatXMLNetFileInfo(doc);
			if(!(element == null))
			{
				node.AppendChild(element);
			}

			base.TBContext.FireDoProcess("文件结点", 50);
			// Rows are read in FileCatalog order, and each row yields one or more TBFiles elements
			// under BiaoShu.
			foreach(DataRowView row in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog"))
			{
				if((row["DisplayType"].ToString() == "24"))
				{
					continue;
				}

				// In a JiShu build, a row that is not a placeholder (-1) is kept only when its
				// FileLX is 9 or 7. A ShangWu build drops exactly those rows. For example, a
				// FileLX 7 row with DisplayType 5 goes to JiShu and not to ShangWu.
				if((this.genType == GenType.JiShu) && (row["DisplayType"].ToString() != "-1") && (!(row["FileLX"].ToString() == "9") && !(row["FileLX"].ToString() == "7")))
				{
					continue;
				}

				if((this.genType == GenType.ShangWu) && (row["DisplayType"].ToString() != "-1") && (((row["FileLX"].ToString() == "9") || (row["FileLX"].ToString() == "7"))))
				{
					continue;
				}

				// Placeholder rows get a bare TBFiles element with FileType 1 and blank signature
				// fields. The continue skips CreatExternXMLElt and the progress report for them.
				if((row["DisplayType"].ToString() == "-1"))
				{
					XmlElement xel = doc.CreateElement("TBFiles");
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileName", row["FileName"]));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBFileLx", row["FileLX"]));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileType", "1"));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileCatalog", row["FileCatalog"]));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileSignature", " "));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "PbSignatureKey", " "));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BinFile", " "));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Ehash", " "));
					xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TenderName", " "));
					node.AppendChild(xel);
					continue;
				}
				else if((row["DisplayType"].ToString() == "10"))
				{
					// DisplayType 10 emits one element per TBFiles record whose catalog and
					// RealName both match this row.
					DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + ComFunction.ReplaceSql(Convert.ToString(row["FileCatalog"])) + @"' and RealName='" + ComFunction.ReplaceSql(Convert.ToString(row["FileName"])) + "'");
					for(int i = 0; (i < dv.Count); i++)
					{
						XmlNode xmlEl = this.CreatXMLElt(doc, dv[i]["RealName"].ToString(), dv[i]["FileLX"].ToString(), row["DisplayType"].ToString(), dv[i]["FileCatalog"].ToString(), TBFilePath);
						if(!(xmlEl == null))
						{
							node.AppendChild(xmlEl);
						}
					}
				}
				else if((((row["DisplayType"].ToString() == "37") || (row["DisplayType"].ToString() == "2")) || (row["DisplayType"].ToString() == "17")))
				{
					XmlNode xmlEl = this.CreatXMLElt(doc, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), TBFilePath);
					if(!(xmlEl == null))
					{
						node.AppendChild(xmlEl);
					}

					// Children from TechTreeList are numbered by appending ".1", ".2" and so on to
					// the row's catalog. The TechTreeList1 loop below restarts that index at 1
					// with the same prefix.
					DataView tdv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
					for(int j = 0; (j < tdv.Count); j++)
					{
						XmlNode OtherXmlEl = this.CreatTechOtherXMLElt(doc, tdv[j]["NodeName"].ToString(), tdv[j]["FileName"].ToString(), (row["FileCatalog"].ToString() + ".") + (j + 1), row["FileLX"].ToString(), TBFilePath);
						if(!(OtherXmlEl == null))
						{
							node.AppendChild(OtherXmlEl);
						}
					}

					tdv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
					for(int j = 0; (j < tdv.Count); j++)
					{
						XmlNode OtherXmlEl = this.CreatTechOtherXMLElt(doc, tdv[j]["TreeName"].ToString(), tdv[j]["FileName"].ToString(), (row["FileCatalog"].ToString() + ".") + (j + 1), row["FileLX"].ToString(), TBFilePath);
						if(!(OtherXmlEl == null))
						{
							node.AppendChild(OtherXmlEl);
						}
					}
				}
				else if((row["DisplayType"].ToString() == "1"))
				{
					// DisplayType 1 writes a header element for the row, then one element per
					// level-2 tree node, each followed by its attached files.
					XmlElement xel1 = doc.CreateElement("TBFiles");
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileName", row["FileName"]));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBFileLx", row["FileLX"]));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileType", "1"));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileCatalog", row["FileCatalog"]));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileSignature", " "));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "PbSignatureKey", " "));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BinFile", ""));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Ehash", " "));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TenderName", " "));
					node.AppendChild(xel1);
					DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView(@"select * 
from TechTreeList 
where NodeType in (2,3) and NodeDepth=2 ");
					// When no level-2 nodes of type 2 or 3 exist, the level-1 nodes are used
					// instead.
					if((dv.Count == 0))
					{
						dv = base.TBContext.ProjectFileInfo.ExecuteDataView(@"select * 
from TechTreeList 
where NodeDepth=1 ");
					}

					for(int j = 0; (j < dv.Count); j++)
					{
						// Catalogs nest by position. With row catalog "5", the second node gets
						// "5.2" and its third file gets "5.2.3".
						string CurCatalog = row["FileCatalog"].ToString() + (".") + (j + 1);
						string fileLx = row["FileLX"].ToString();
						XmlElement xel = doc.CreateElement("TBFiles");
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileName", dv[j]["NodeName"]));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBFileLx", row["FileLX"]));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileType", "1"));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileCatalog", CurCatalog));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileSignature", " "));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "PbSignatureKey", " "));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BinFile", ""));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Ehash", " "));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TenderName", " "));
						node.AppendChild(xel);
						// Files are matched to a node by equality of TreeName with the node's
						// NodeName. The name is passed through ReplaceSql before being put into
						// the query.
						DataView dv1 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName ='" + ComFunction.ReplaceSql(dv[j]["NodeName"].ToString()) + "' ");
						for(int k = 0; (k < dv1.Count); k++)
						{
							XmlNode OtherXmlEl = this.CreatTechOtherXMLElt(doc, dv1[k]["PFDInTree"].ToString(), dv1[k]["FileName"].ToString(), CurCatalog + (".") + (k + 1), fileLx, TBFilePath);
							if(!(OtherXmlEl == null))
							{
								node.AppendChild(OtherXmlEl);
							}
						}
					}

					if((dv.Count == 0))
					{
						DataView tdv = base.TBContext.ProjectFileInfo.ExecuteDataView(@"select * 
from TechTreeList 
where NodeDepth=1 ");
						XmlNode xmlEl1 = this.CreatXMLElt(doc, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), TBFilePath);
					}
				}
				else if((row["DisplayType"].ToString() == "30"))
				{
					// DisplayType 30 follows the same layout as DisplayType 1 but reads the BIM
					// tree tables and builds file elements with CreateBIMOtherXMLElt.
					XmlElement xel1 = doc.CreateElement("TBFiles");
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileName", row["FileName"]));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBFileLx", row["FileLX"]));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileType", "1"));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileCatalog", row["FileCatalog"]));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileSignature", " "));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "PbSignatureKey", " "));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BinFile", ""));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Ehash", " "));
					xel1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TenderName", " "));
					node.AppendChild(xel1);
					DataView dv =  base.TBContext.ProjectFileInfo.ExecuteDataView(@"select * 
from BIMTreeList 
where NodeType in (2,3) and NodeDepth=2 ");
					if((dv.Count == 0))
					{
						dv = base.TBContext.ProjectFileInfo.ExecuteDataView(@"select * 
from BIMTreeList 
where NodeDepth=1 ");
					}

					XmlDocument tempDoc = new XmlDocument();
					// With XmlResolver set to null, loading the PbzbPath document does not fetch
					// external DTDs or entities. Load throws if the file is missing or is not
					// well-formed XML.
					tempDoc.XmlResolver = null;
					tempDoc.Load(base.TBContext.ProjectFileInfo.PbzbPath);

					for(int j = 0; (j < dv.Count); j++)
					{
						string CurCatalog = row["FileCatalog"].ToString() + (".") + (j + 1);
						string fileLx = row["FileLX"].ToString();
						XmlElement xel = doc.CreateElement("TBFiles");
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileName", dv[j]["NodeName"]));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TBFileLx", row["FileLX"]));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileType", "1"));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileCatalog", CurCatalog));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "FileSignature", " "));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "PbSignatureKey", " "));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "BinFile", ""));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Ehash", " "));
						xel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "TenderName", " "));
						node.AppendChild(xel);
						DataView dv1 = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from BIMTreeList1 where TreeName ='" + ComFunction.ReplaceSql(dv[j]["NodeName"].ToString()) + "' ");
						for(int k = 0; (k < dv1.Count); k++)
						{
							XmlNode OtherXmlEl = this.CreateBIMOtherXMLElt(doc, dv1[k]["PFDInTree"].ToString(), dv1[k]["FileName"].ToString(), CurCatalog + (".") + (k + 1), fileLx, TBFilePath);
							if(!(OtherXmlEl == null))
							{
								node.AppendChild(OtherXmlEl);
							}
						}
					}

					if((dv.Count == 0))
					{
						DataView tdv = base.TBContext.ProjectFileInfo.ExecuteDataView(@"select * 
from BIMTreeList 
where NodeDepth=1 ");
						XmlNode xmlEl1 = this.CreatXMLElt(doc, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), TBFilePath);
					}
				}
				else
				{
					XmlNode xmlEl = this.CreatXMLElt(doc, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), TBFilePath);
					if(!(xmlEl == null))
					{
						node.AppendChild(xmlEl);
					}
				}

				// Every non-placeholder row also goes through CreatExternXMLElt, which receives
				// the BiaoShu node and can add to it.
				this.CreatExternXMLElt(doc, node, row["FileName"].ToString(), row["FileLX"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString(), "");
				base.TBContext.FireDoProcess("文件结点", 50);
			}

			base.TBContext.ProjectFileInfo.CopyAttachmentFile(this.TempPath);
			base.TBContext.ProjectFileInfo.CopyintelligentFile(this.TempPath);
			base.TBContext.ProjectFileInfo.GenProjectInfoLog(TorveRex.Bizlogic.@global.TBContext.OperateStep.CreateLog, strJiaoYan);
			// Only the last 20 log entries are written, numbered from 1. With 25 entries, startNum
			// is 5, and items 5 to 24 become Xh 1 to 20.
			if(FileOpi.Exists(base.TBContext.TemplateTBInfoLogPath + "tbInfo.json"))
			{
				TorveRex.Bizlogic.Entities.TBInfoList TBInfoModel = JSONHelper.DeserializeObject<TorveRex.Bizlogic.Entities.TBInfoList>(File.ReadAllText(base.TBContext.TemplateTBInfoLogPath + "tbInfo.json", Encoding.UTF8));
				int startNum = 0;
				if(TBInfoModel.TBInfoLogItem.Count > 20)
				{
					startNum = TBInfoModel.TBInfoLogItem.Count - 20;
				}

				XmlNode xel = doc.CreateElement("CheckContent");
				int x = 1;
				for(int i = startNum; i < TBInfoModel.TBInfoLogItem.Count; i++)
				{
					XmlNode cel = doc.CreateElement("CheckContentMx");
					cel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", x.ToString()));
					cel.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CheckContent", TBInfoModel.TBInfoLogItem[i]));
					xel.AppendChild(cel);
					// The same CheckContent element is appended on each pass. AppendChild moves a
					// node that is already in the tree, so it appears once under BiaoShu.
					node.AppendChild(xel);
					x++;
				}
			}

			root.AppendChild(node);
			if(this.genType != GenType.JiShu)
			{
				// Commercial and full builds copy every KBYLB row into a TBInfo element. KeyType
				// is added only when the table has an AttributeBeiZhu column.
				if((KBYLB != null))
				{
					for(int i = 0; (i < KBYLB.Rows.Count); i++)
					{
						node = doc.CreateElement("TBInfo");
						node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", (i + 1).ToString()));
						node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", KBYLB.Rows[i]["Key"].ToString()));
						node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", KBYLB.Rows[i]["Value"].ToString()));
						node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
						if(KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
						{
							node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyType", KBYLB.Rows[i]["AttributeBeiZhu"].ToString()));
						}

						root.AppendChild(node);
					}
				}
			}
			else
			{
				// A JiShu build writes a single TBInfo element holding the raw TBContext.TBDW
				// value, not the fallback name computed for the root attribute.
				node = doc.CreateElement("TBInfo");
				node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", "1"));
				node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", "投标单位"));
				node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", base.TBContext.TBDW));
				node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", " "));
				node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyType", " "));
				root.AppendChild(node);
			}

			int num1 = 0;
			XmlNode nodeEx = doc.CreateElement("TBExtInfo");
			DataView dvEx = null;
			// Projects with XMType "1" export all extension rows. Other projects export only the
			// 企业标段包编号 row.
			if(base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
			{
				dvEx = base.TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx");
			}
			else
			{
				dvEx = base.TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx where KeyName='企业标段包编号'");
			}

			if((dvEx.ToTable().Rows.Count > 0))
			{
				foreach(DataRowView row in dvEx)
				{
					XmlNode node1 = doc.CreateElement("TBExtInfoMX");
					node1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", ((num1 + 1).ToString())));
					node1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", row["KeyName"].ToString()));
					node1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", row["KeyValue"].ToString()));
					node1.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", ""));
					nodeEx.AppendChild(node1);
					num1 = (num1 + 1);
				}
			}

			root.AppendChild(nodeEx);
			// The machine-key entry is numbered after the exported rows. With two rows it gets Xh
			// 3, and with none it gets Xh 1. It still lands inside TBExtInfo even though nodeEx is
			// already attached to root.
			XmlNode node1s = doc.CreateElement("TBExtInfoMX");
			node1s.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Xh", ((num1 + 1).ToString())));
			node1s.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Key", "MachineKey"));
			node1s.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "Value", base.TBContext.CAContext.GetCurrentMachineKey2()));
			node1s.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "KeyExt", ""));
			nodeEx.AppendChild(node1s);
			doc.AppendChild(root);
			string strCheckNo = base.TBContext.CAContext.EncryptStr(strJiaoYan);
			node = doc.SelectSingleNode("XiangMuInfo");
			// XmlAttributeCollection.Append replaces the earlier empty CheckNo attribute, so only
			// the encrypted check value remains.
			node.Attributes.Append(BiaoShuManage.CreateAttrib(doc, "CheckNo", strCheckNo));
			doc.Save(CurTBXmlPath);
			// Validation runs on the saved file. Errors longer than 300 characters are cut to 300
			// and followed by "..." before being thrown.
			if(!string.IsNullOrEmpty(base.TBContext.BasicDB.XSDCheckArea))
			{
				string strErr = new ComFunction().CheckXML(base.TBContext, CurTBXmlPath, base.TBContext.BasicDB.XSDCheckArea, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
				if(!string.IsNullOrEmpty(strErr))
				{
					if((strErr.Length > 300))
					{
						strErr = (strErr.Substring(0, 300) + "...");
					}

					throw new Exception("生成的投标文件存在问题:\r\n" + strErr);
				}
			}

			// This check comes after the XML has been saved, so a failing build still leaves
			// TB.xml in the temp folder.
			if(this.genType != GenType.JiShu)
			{
				if(((!Directory.Exists(JingJiBiaoPath) || !Directory.Exists(TBFilePath))))
				{
					throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
				}
			}

			// TB.xml is the first entry in the list. Price files are added only for ShangWu and
			// All builds, and every other folder is included whatever the build type.
			ArrayList ZIPArra = new ArrayList();
			ZIPArra.Add(CurTBXmlPath);
			if(((this.genType == GenType.ShangWu) || (this.genType == GenType.All)))
			{
				ZIPArra.AddRange(Directory.GetFiles(JingJiBiaoPath));
			}

			ZIPArra.AddRange(Directory.GetFiles(TBFilePath));
			ZIPArra.AddRange(Directory.GetFiles(FileListPath));
			ZIPArra.AddRange(Directory.GetFiles(YingJiPath));
			ZIPArra.AddRange(Directory.GetFiles(TechPath));
			ZIPArra.AddRange(Directory.GetFiles(FilePath));
			ZIPArra.AddRange(Directory.GetFiles(IntelligentPath));
			ZIPArra.AddRange(Directory.GetFiles(HyPath));
			// The list is passed to GenExternFile before zipping, and the zip is built from
			// whatever the list holds afterwards.
			this.GenExternFile(this.TempPath, ZIPArra);
			// A copy of the manifest is kept under the XML template folder, using the file name of
			// the target package.
			File.Copy(CurTBXmlPath, base.TBContext.TemplateTmpTBXmlPath + Path.GetFileName(xmlPath), true);
			base.TBContext.ZipFile.MakeZipFile(this.TempPath + @"\", ((string[])(ZIPArra.ToArray(typeof(string)))), xmlPath, 5, "", "", true, false);
			return strJiaoYan;
		}
	}
}
