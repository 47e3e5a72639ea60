/*
 * Builds a three-level tree of PDF entries for an H5 signing page and, alongside it, a list of
 * seal instructions for each PDF it copies into the template's SignData folder. The seal image and
 * keyword fields set on an instance before SetTechJson runs decide which seals every instruction
 * carries. Static helpers sign a PDF in place from a detached signature and a list of positions,
 * fetch seal images from the CA context or from a server endpoint, and save or read seal
 * selections in ImageIndex.index and kkseal.ini files under a caller-given folder.
 */
using CefSharp;
using Alvorio.ZTB.ApiClient.Model;
using NorvoBex;
using NorvoBex.TBFile;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.DbHelper;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.EntityPro.BZTGetSealInfo;
using static TorveRex.Bizlogic.EntityPro.PopplerPDFSignEntity;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.TemplateFileMgr;
using TorveRex.Dictionary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using SelveMex.selvemex.api;
using SelveMex.selvemex.bean.req;
using SelveMex.selvemex.sdf;
using SelveMex.selvemex.utils;

namespace TorveRex.Bizlogic.Helper
{
	public class H5SmartPDFSignHelper
	{
		/// <summary>
		/// Seal images, each paired with the keyword field of the same prefix; an empty image
		/// leaves that seal out of every H5SmartSignInfo that SetTechJson builds.
		/// </summary>
		public string farenSign = "";

		public string danweiSign = "";

		public string handwriteSign = "";

		public string farenKeyWord = "";

		public string danweiKeyWord = "";

		public string handwriteKeyWord = "";

		/// <summary>
		/// The root node's name comes from the first fixed row whose FileCode is 'FileCatalog', and
		/// dataView[0] throws if there is none. Each leaf added to the tree also adds one entry to
		/// signInfo with the same url, so the two outputs stay in step.
		/// </summary>
		public virtual SmartPdfTreeFileChild SetTechJson(string FileCatalog, out List<H5SmartSignInfo> signInfo)
		{
			signInfo = new List<H5SmartSignInfo>();
			string text = TBContext.Instance.TemplatePath + "/SignData/";
			DirectoryOpi.Exists(text, true);
			DataView dataView = null;
			dataView = TBContext.Instance.ProjectFileInfo.ExecuteDataView("SELECT * FROM ProjectFileItem WHERE IsFixed=1  ORDER BY FileType ASC , Sort ASC ", null);
			dataView.RowFilter = "FileCode ='FileCatalog'";
			SmartPdfTreeFileChild smartPdfTreeFileChild = new SmartPdfTreeFileChild();
			smartPdfTreeFileChild.name = Convert.ToString(dataView[0]["BidFileName"]);
			smartPdfTreeFileChild.url = "";
			smartPdfTreeFileChild.sign = "0";
			smartPdfTreeFileChild.id = Guid.NewGuid().ToString();
			smartPdfTreeFileChild.type = "synthetical";
			dataView.RowFilter = "FileCode ='Engineer_BooksExtracts'";
			List<SmartPdfTreeFileChild2> list = new List<SmartPdfTreeFileChild2>();
			foreach (DataRowView item in dataView)
			{
				// Inside this loop at least one Engineer_BooksExtracts row exists, so HavePFDChild
				// is always true here and only rows whose BidModuleType is 'E9' become nodes; the
				// count query still runs once per row.
				if (HavePFDChild() && Convert.ToString(item["BidModuleType"]) != "E9")
				{
					continue;
				}
				SmartPdfTreeFileChild2 smartPdfTreeFileChild2 = new SmartPdfTreeFileChild2();
				smartPdfTreeFileChild2.name = Convert.ToString(item["BidFileName"]);
				smartPdfTreeFileChild2.url = "";
				smartPdfTreeFileChild2.sign = "0";
				smartPdfTreeFileChild2.id = Guid.NewGuid().ToString();
				smartPdfTreeFileChild2.type = "synthetical";
				// Second-level children are non-fixed items whose ModuleProjectGuid equals the
				// parent's BidModuleType.
				DataView dataView2 = TBContext.Instance.ProjectFileInfo.ExecuteDataView("SELECT *,0 AS IsFolder ,''   AS AtID FROM ProjectFileItem WHERE IsFixed=0 AND ModuleProjectGuid=? ORDER BY FileType ASC", new { ModuleProjectGuid = Convert.ToString(item["BidModuleType"]) });
				List<SmartPdfTreeFileChild2> list2 = new List<SmartPdfTreeFileChild2>();
				foreach (DataRowView item2 in dataView2)
				{
					SmartPdfTreeFileChild2 smartPdfTreeFileChild3 = new SmartPdfTreeFileChild2();
					smartPdfTreeFileChild3.name = Convert.ToString(item2["BidFileName"]);
					smartPdfTreeFileChild3.url = "";
					smartPdfTreeFileChild3.sign = "0";
					smartPdfTreeFileChild3.id = Guid.NewGuid().ToString();
					smartPdfTreeFileChild3.type = "synthetical";
					// Leaf rows are matched by FileMainItemGuid against this child's BidFileName,
					// so the file name acts as the link key.
					DataView dataView3 = TBContext.Instance.ProjectFileInfo.ExecuteDataView("SELECT * FROM ProjectFileItem WHERE   FileMainItemGuid=? ORDER BY FileType ASC,TableSheetOrder ASC", new { FileMainItemGuid = Convert.ToString(item2["BidFileName"]) });
					List<SmartPdfTreeFileChild2> list3 = new List<SmartPdfTreeFileChild2>();
					if (!string.IsNullOrEmpty(item2["BidModuleMode"].ToString()) || dataView3.Count != 0)
					{
						foreach (DataRowView item3 in dataView3)
						{
							// Only FileType "1" rows become leaves; any other type is skipped
							// without a node.
							if (item3["FileType"].ToString() == "1")
							{
								string sourceFileName = TBContext.Instance.TemplatePath + "/PdfFile/" + Convert.ToString(item3["BidModuleMode"]);
								// The copy is named from BidModuleMode, e.g. "abc" gives
								// SignData/1.abc.pdf. A missing source skips the leaf, and an
								// existing copy is deleted first because File.Copy without
								// overwrite throws when the target exists.
								string text2 = text + "1." + Convert.ToString(item3["BidModuleMode"]) + ".pdf";
								if (File.Exists(sourceFileName))
								{
									if (File.Exists(text2))
									{
										File.Delete(text2);
									}
									File.Copy(sourceFileName, text2);
									if (File.Exists(text2))
									{
										string url = new PDFShowHelper().SwitchPath(text2, menu: true);
										SmartPdfTreeFileChild2 smartPdfTreeFileChild4 = new SmartPdfTreeFileChild2();
										smartPdfTreeFileChild4.name = Convert.ToString(item3["BidFileName"]);
										smartPdfTreeFileChild4.url = url;
										// The flag is "1" only when CaSign is exactly "1"; any
										// other value, including empty, gives "0".
										smartPdfTreeFileChild4.sign = ((Convert.ToString(item3["CaSign"]) == "1") ? "1" : "0");
										smartPdfTreeFileChild4.id = Guid.NewGuid().ToString();
										smartPdfTreeFileChild4.type = "";
										H5SmartSignInfo h5SmartSignInfo = new H5SmartSignInfo();
										h5SmartSignInfo.pdf = url;
										h5SmartSignInfo.IsSigned = ((Convert.ToString(item3["CaSign"]) == "1") ? "1" : "0");
										h5SmartSignInfo.signs = new List<H5SmartSignInfo.signDetail>();
										// Seals are added in the order unit "1", legal
										// representative "4", handwriting "E9", each with its own
										// keyword.
										if (danweiSign != "")
										{
											H5SmartSignInfo.signDetail signDetail = new H5SmartSignInfo.signDetail();
											signDetail.sealtype = "1";
											signDetail.keyword = danweiKeyWord;
											signDetail.img = danweiSign;
											h5SmartSignInfo.signs.Add(signDetail);
										}
										if (farenSign != "")
										{
											H5SmartSignInfo.signDetail signDetail2 = new H5SmartSignInfo.signDetail();
											signDetail2.sealtype = "4";
											signDetail2.keyword = farenKeyWord;
											signDetail2.img = farenSign;
											h5SmartSignInfo.signs.Add(signDetail2);
										}
										if (handwriteSign != "")
										{
											H5SmartSignInfo.signDetail signDetail3 = new H5SmartSignInfo.signDetail();
											signDetail3.sealtype = "E9";
											signDetail3.keyword = handwriteKeyWord;
											signDetail3.img = handwriteSign;
											h5SmartSignInfo.signs.Add(signDetail3);
										}
										signInfo.Add(h5SmartSignInfo);
										list3.Add(smartPdfTreeFileChild4);
									}
								}
							}
						}
					}
					// Every intermediate node gets a non-null children3 list, even when no leaf
					// was added.
					smartPdfTreeFileChild3.children3 = new List<SmartPdfTreeFileChild2>();
					smartPdfTreeFileChild3.children3.AddRange(list3);
					list2.Add(smartPdfTreeFileChild3);
				}
				smartPdfTreeFileChild2.children3 = new List<SmartPdfTreeFileChild2>();
				smartPdfTreeFileChild2.children3.AddRange(list2);
				list.Add(smartPdfTreeFileChild2);
			}
			smartPdfTreeFileChild.children2 = new List<SmartPdfTreeFileChild2>();
			smartPdfTreeFileChild.children2.AddRange(list);
			return smartPdfTreeFileChild;
		}

		private static bool HavePFDChild()
		{
			return TBContext.Instance.ProjectFileInfo.ExecuteToInt("SELECT COUNT(1) FROM ProjectFileItem WHERE FileCode='Engineer_BooksExtracts'", null) > 0;
		}

		/// <summary>
		/// With no signData given, a SHA-256 digest of the PDF is base64-encoded and signed through
		/// the CA context; an empty result returns false. True comes back only when positions is
		/// non-empty, the SDK returns a stream, and both the temp write and the copy over pdfpath
		/// succeed.
		/// </summary>
		public static bool SignFiles(string pdfpath, string signData, string signcert, List<MultiPageWithUnfxiedPosSignReq.Position> positions, Dictionary<string, object> dicExtInfo)
		{
			if (string.IsNullOrEmpty(signData))
			{
				string signedData = Convert.ToBase64String(PDFMergeUtil.degist4PDFSign(ComFunction.ConvertFileToByte(pdfpath), SDF.HASH_METHOD_SHA256));
				signData = TBContext.Instance.CAContext.EpSignData(signedData, "");
			}
			if (string.IsNullOrEmpty(signData))
			{
				return false;
			}
			if (positions != null && positions.Count > 0)
			{
				FileStream fs = SelveMexApi.pdfSignInfoByPosWithFileStream(pdfpath, signData, signcert, positions, dicExtInfo);
				// The signed output goes to a GUID-named file in TemplateTmpPath first, so pdfpath
				// is replaced only once the whole stream has been written.
				string text = TBContext.Instance.TemplateTmpPath + Guid.NewGuid() + ".pdf";
				if (fs != null)
				{
					try
					{
						ComFunction.FileStreamToFile(fs, text);
						File.Copy(text, pdfpath, overwrite: true);
						return true;
					}
					catch (Exception)
					{
						return false;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// A non-empty certificate image, or an empty LicenceKey, returns GetCertImg's string as
		/// is; only the licence path returns a JSON list of CASealInfo.
		/// </summary>
		public static string GetSealInfoByCA(string LicenceKey = "", string ControlType = "")
		{
			string text = TBContext.Instance.CAContext.GetCertImg();
			if (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(LicenceKey))
			{
				if (string.IsNullOrEmpty(ControlType))
				{
					ControlType = BasicDB.Instance.PdfOpenType;
				}
				// The control type name is "Alvorio.ZTB.WebControls.EpDocShowCtl.PDF" plus
				// ControlType, e.g. ControlType "X" loads EpDocShowCtl.PDFX; an unresolved name
				// throws.
				Type type = Assembly.Load("Alvorio.ZTB.WebControls.EpDocShowCtl").GetType("Alvorio.ZTB.WebControls.EpDocShowCtl." + Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.PDF.ToString() + ControlType);
				if (type == null)
				{
					throw new Exception("构建PDF对象错误：Alvorio.ZTB.WebControls.EpDocShowCtl." + Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.PDF.ToString() + ControlType + "不能正确映射到程序集中的对象");
				}
				text = (Activator.CreateInstance(type) as Alvorio.ZTB.WebControls.EpDocShowCtl.IPdf).GetImgStr(0, LicenceKey);
				if (string.IsNullOrEmpty(text))
				{
					return "";
				}
				List<CASealInfo> list = new List<CASealInfo>();
				// Records are split on '|'; only those containing "data:image" are read, then
				// split on '@' into a header and the image. A header like "2-Name图章" gives index
				// "2", sealtype "2" and sealname "Name图章"; a header containing 图章 but no '-' makes
				// the [1] index throw.
				string[] array = text.Split(new char[1] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string text2 in array)
				{
					if (text2.Contains("data:image"))
					{
						CASealInfo cASealInfo = new CASealInfo();
						string[] array2 = text2.Split(new char[1] { '@' }, StringSplitOptions.RemoveEmptyEntries);
						if (array2.Length >= 2 && array2[0].Contains("图章"))
						{
							cASealInfo.index = array2[0].Split('-')[0];
							cASealInfo.sealname = array2[0].Split('-')[1];
							cASealInfo.sealtype = array2[0].Split('-')[0];
							cASealInfo.sealimg = array2[1];
							list.Add(cASealInfo);
						}
					}
				}
				text = JSONHelper.JsonSerializer(list);
				return text;
			}
			return text;
		}

		/// <summary>
		/// Request head takes the platform code and token from the login's CA context request, plus
		/// the current UTC time; dognum is the certificate serial from GetCertSN. Returns "" when
		/// the response is empty, its status code is not 1, or it lists no seals.
		/// </summary>
		public static string GetSealInfoByBZT()
		{
			TBFileCAContext cAContextRequest = TBContext.Instance.LoginManage.GetCAContextRequest();
			List<CASealInfo> list = new List<CASealInfo>();
			BZTGetSealInfoRequest bZTGetSealInfoRequest = new BZTGetSealInfoRequest();
			BZTGetSealInfoRequest.Head head = new BZTGetSealInfoRequest.Head();
			BZTGetSealInfoRequest.Params @params = new BZTGetSealInfoRequest.Params();
			head.platformcode = cAContextRequest.head.platformcode;
			head.timestamp = ComFunction.GetUTCTime();
			head.token = cAContextRequest.head.token;
			@params.dognum = TBContext.Instance.CAContext.GetCertSN();
			bZTGetSealInfoRequest.head = head;
			bZTGetSealInfoRequest.@params = @params;
			string text = ComFunction.PostMsg($"{BasicDB.Instance.MP_ServerURL}/api/PlatformSeal/QuerySealBySN", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bZTGetSealInfoRequest)));
			if (!string.IsNullOrEmpty(text))
			{
				BZTGetSealInfoResponse bZTGetSealInfoResponse = new BZTGetSealInfoResponse();
				bZTGetSealInfoResponse = JSONHelper.DeserializeObject<BZTGetSealInfoResponse>(text);
				if (bZTGetSealInfoResponse.status.code == 1)
				{
					int num = 1;
					foreach (BZTGetSealInfoResponse.Seal seal in bZTGetSealInfoResponse.custom.seals)
					{
						CASealInfo cASealInfo = new CASealInfo();
						CASealInfo cASealInfo2 = cASealInfo;
						// Post-increment numbers seals from 1 in response order: the first seal
						// gets "1", the second "2".
						int num2 = num++;
						cASealInfo2.index = num2.ToString();
						cASealInfo.sealguid = seal.sealguid;
						cASealInfo.sealname = seal.sealname;
						cASealInfo.sealimg = seal.sealimg;
						cASealInfo.sealdata = seal.sealdata;
						cASealInfo.sealtype = seal.sealtype;
						list.Add(cASealInfo);
					}
				}
			}
			if (list.Count > 0)
			{
				return JsonConvert.SerializeObject(list);
			}
			return "";
		}

		/// <summary>
		/// Only each seal's image and index are kept; the folder is created if needed and any
		/// existing ImageIndex.index is replaced, for ReadImageIndexFile to load later.
		/// </summary>
		public static void SaveImageIndexFile(string FileFolder, List<CASealInfo> listSealInfo)
		{
			List<SealsImage_Index> list = new List<SealsImage_Index>();
			foreach (CASealInfo item in listSealInfo)
			{
				SealsImage_Index sealsImage_Index = new SealsImage_Index();
				sealsImage_Index.SealImage = item.sealimg;
				sealsImage_Index.Index = item.index;
				list.Add(sealsImage_Index);
			}
			string contents = JSONHelper.JsonSerializer(list);
			if (!Directory.Exists(FileFolder))
			{
				Directory.CreateDirectory(FileFolder);
			}
			string path = FileFolder + "/ImageIndex.index";
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.WriteAllText(path, contents);
		}

		/// <summary>
		/// A missing or empty index file yields an empty list rather than null.
		/// </summary>
		public static List<SealsImage_Index> ReadImageIndexFile(string FileFolder)
		{
			string empty = string.Empty;
			string path = FileFolder + "/ImageIndex.index";
			if (File.Exists(path))
			{
				empty = File.ReadAllText(path);
			}
			List<SealsImage_Index> list = new List<SealsImage_Index>();
			if (!string.IsNullOrEmpty(empty))
			{
				list = JSONHelper.DeserializeObject<List<SealsImage_Index>>(empty);
			}
			return list;
		}

		/// <summary>
		/// The saved list comes from section1 of kkseal.ini under entry, as written by
		/// WriteIniRecordSelect. For each of the public, legal representative and handwriting seal
		/// types, a result entry with just index and sealtype is added only when exactly one saved
		/// record has that type; a type with none or with duplicates is left out.
		/// </summary>
		public static List<CASealInfo> ReadSavedSealIndexData(string FileFolder, string entry)
		{
			List<CASealInfo> list = new List<CASealInfo>();
			string value = ReadIniRecordSelect(FileFolder + "/kkseal.ini", entry);
			List<CASealInfo> list2 = new List<CASealInfo>();
			list2 = JSONHelper.DeserializeObject<List<CASealInfo>>(value);
			if (list2 != null && list2.Count > 0)
			{
				foreach (string info in new List<string>
				{
					BasicDBString.caSealType_public,
					BasicDBString.caSealType_legalRepresentative,
					BasicDBString.caSealType_handWriting
				})
				{
					List<CASealInfo> list3 = list2.Where((CASealInfo i) => i.sealtype == info).ToList();
					if (list3.Count == 1)
					{
						list.RemoveAll((CASealInfo item) => item.sealtype == info);
						CASealInfo cASealInfo = new CASealInfo();
						cASealInfo.index = list3[0].index;
						cASealInfo.sealtype = info;
						list.Add(cASealInfo);
					}
				}
			}
			return list;
		}

		public static string ReadIniRecordSelect(string Path, string Entry)
		{
			return Convert.ToString(new Ini(Path).GetValue("section1", Entry));
		}

		/// <summary>
		/// Only index and sealtype of each seal are stored, as JSON, under Entry in section1 of
		/// FileFolder/kkseal.ini, overwriting that entry's earlier value.
		/// </summary>
		public static void WriteIniRecordSelect(string FileFolder, List<CASealInfo> ListCaSealInfos, string Entry)
		{
			Ini ini = new Ini(FileFolder + "/kkseal.ini");
			List<EpPdfSignSelectSeal> list = new List<EpPdfSignSelectSeal>();
			foreach (CASealInfo ListCaSealInfo in ListCaSealInfos)
			{
				EpPdfSignSelectSeal epPdfSignSelectSeal = new EpPdfSignSelectSeal();
				epPdfSignSelectSeal.index = ListCaSealInfo.index;
				epPdfSignSelectSeal.sealtype = ListCaSealInfo.sealtype;
				list.Add(epPdfSignSelectSeal);
			}
			string value = JSONHelper.JsonSerializer(list);
			ini.SetValue("section1", Entry, value);
		}

		/// <summary>
		/// Unlike ReadIniRecordSelect, the section is chosen by Key and the path is built from the
		/// folder.
		/// </summary>
		public static string ReadIniRecordSelectOther(string FileFolder, string Entry, string Key)
		{
			return Convert.ToString(new Ini(FileFolder + "/kkseal.ini").GetValue(Key, Entry));
		}
	}
}
