/*
 * Prepares TBFileInfo entries for a remote comparison service and talks to it over HTTP. Init must
 * run first: it builds the auth header through UpdateToken and stores the base URL and the file
 * map that every other instance method reads. TBContext must also be set before
 * GenerateTechZipFile. GenerateTechZipFile merges each node's files into a GUID-named temp folder,
 * zips them and stamps that GUID on every TechFileInfo. GenerateTechInfo reads the GUID back when
 * it builds the TechInfo that Analysis and GetAnalysisResult post as JSON. The static multipart
 * helpers send files for UpLoadTechFile.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
namespace TorveRex.Bizlogic.Helper
{
	public class MultiCompareHelper
	{
		/// <summary>
		/// Loaded once in the constructor from fixed values, and UpdateToken derives the header
		/// token from them.
		/// </summary>
		private string appkey;

		private string appsecret;

		private string serviceUrl;

		private TBContext tbContext;

		/// <summary>
		/// Headers added to every request made through postheaders; UpdateToken replaces the whole
		/// dictionary rather than editing it.
		/// </summary>
		private Dictionary<string, string> requestHeaders;

		/// <summary>
		/// Stays null until Init runs, so GenerateTechZipFile and GenerateTechInfo throw
		/// NullReferenceException if called earlier; only the values are read, never the keys.
		/// </summary>
		private Dictionary<string, TBFileInfo> fileInfoMap;

		public string url
		{
			get
			{
				return serviceUrl;
			}
			set
			{
				serviceUrl = value;
			}
		}

		public TBContext TBContext
		{
			get
			{
				return tbContext;
			}
			set
			{
				tbContext = value;
			}
		}

		private Dictionary<string, string> postheaders
		{
			get
			{
				return requestHeaders;
			}
			set
			{
				requestHeaders = value;
			}
		}

		private Dictionary<string, TBFileInfo> tbInfos
		{
			get
			{
				return fileInfoMap;
			}
			set
			{
				fileInfoMap = value;
			}
		}

		/// <summary>
		/// Only the key and secret are loaded here; the headers, URL and file map stay null until
		/// Init.
		/// </summary>
		public MultiCompareHelper()
		{
			appkey = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73648);
			appsecret = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74050);
		}

		public void Init(Dictionary<string, TBFileInfo> tbFileInfos, string address)
		{
			// Runs before the URL and map are stored so postheaders is ready for any later
			// request.
			UpdateToken();
			url = address;
			tbInfos = tbFileInfos;
		}

		public void UpdateToken()
		{
			// The token is built from appkey and the UTF-8 bytes of appsecret, and the result
			// becomes the single entry of a new header dictionary.
			string value = ComFunction.CreateToken(appkey, Encoding.UTF8.GetBytes(appsecret));
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31376), value);
			postheaders = dictionary;
		}

		public string GenerateTechZipFile()
		{
			// One GUID names the working folder and is written to every TechFileInfo.ZipGuid,
			// which GenerateTechInfo later sends as biaoduanguid.
			string text = Guid.NewGuid().ToString();
			string text2 = TBContext.TempPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8034) + text;
			DirectoryOpi.Exists(text2, true);
			foreach (KeyValuePair<string, TBFileInfo> item in tbInfos)
			{
				TBFileInfo value = item.Value;
				TechFileInfo techFileInfo = value.TechFileInfo;
				techFileInfo.ZipGuid = text;
				foreach (TechPDFFile techPDFFile in techFileInfo.TechPDFFileList)
				{
					// Collects one entry per existing file of this node between fixed opening and
					// closing text; the result is the input description for
					// MergePdfFilesOverloadXML.
					string text3 = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69072);
					foreach (string tenderName in techPDFFile.TenderNameList)
					{
						string text4 = value.TmpPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(68596) + tenderName;
						// Missing files and files whose lower-cased extension differs are left
						// out, so a node with no usable files still reaches the merge with only
						// the opening and closing text.
						if (File.Exists(text4) && Path.GetExtension(text4).ToLower().Equals(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7892)))
						{
							text3 = text3 + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73348) + ComFunction.ReplaceZhunYiFileName(text4) + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69144);
						}
					}
					text3 += l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69316);
					// Each node gets a subfolder named by NodeFileCatalog, and the merged output
					// is named by the entry's CheckGuid, so outputs of different entries for one
					// node sit side by side.
					string text5 = text2 + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8034) + techPDFFile.NodeFileCatalog;
					DirectoryOpi.Exists(text5, true);
					string text6 = MergePdfFiles.MergePdfFilesOverloadXML(text5 + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8034) + techFileInfo.CheckGuid + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7892), text3, false, false, "", "");
					// A non-empty merge result is treated as an error: it is shown in a MsgTips
					// dialog and an empty string is returned without zipping, leaving the working
					// folder on disk.
					if (!string.IsNullOrEmpty(text6))
					{
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						dictionary.Add(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69386), text6);
						dictionary.Add(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(27476), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69404));
						new MsgTips(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69372), dictionary).ShowDialog();
						return "";
					}
				}
			}
			string text7 = text2 + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(19316);
			// Files matching the pattern under every node subfolder go into one zip whose path is
			// returned; FireProcessEnd is raised only on this path.
			string[] files = Directory.GetFiles(text2, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12786), SearchOption.AllDirectories);
			TBContext.ZipFile.MakeZipFile(TBContext.TempPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8034), files, text7, 5, "", "", true, false);
			TBContext.FireProcessEnd();
			return text7;
		}

		/// <summary>
		/// Sends filePath as the only file part with no form fields; it succeeds only when the
		/// response text equals one fixed string exactly, and an exception is logged and becomes
		/// false.
		/// </summary>
		public bool UpLoadTechFile(string filePath)
		{
			try
			{
				NameValueCollection fileCollection = new NameValueCollection
				{
					{
						l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(32826),
						filePath
					}
				};
				return UploadMultipartFormData(url + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73394), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15434), postheaders, new NameValueCollection(), fileCollection) == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7756);
			}
			catch (Exception ex)
			{
				Golobal.Log.Error(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73452), ex);
				return false;
			}
		}

		/// <summary>
		/// Posts the TechInfo for all nodes (empty catalog) and compares one key of the JSON reply
		/// with a fixed value.
		/// </summary>
		public bool Analysis()
		{
			string text = "";
			try
			{
				text = JSONHelper.JsonSerializer(GenerateTechInfo(""));
				return JSONHelper.DeserializeObject<Dictionary<string, string>>(ComFunction.InvokePost(url + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73480), text, postheaders))[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31502)] == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(37630);
			}
			catch (Exception ex)
			{
				Golobal.Log.Error((object)(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73550) + text), ex);
				return true;
			}
		}

		/// <summary>
		/// Refreshes the token, then asks about one node. On the expected status it returns the
		/// base URL plus a fixed segment plus a value from the reply; otherwise it throws with the
		/// reply's message. Any failure, including a missing key, is logged at Info with the
		/// request JSON and rethrown. GenerateTechInfo runs outside the try, so its errors are not
		/// logged here.
		/// </summary>
		public string GetAnalysisResult(string fileCatalog)
		{
			UpdateToken();
			TechInfo techInfo = GenerateTechInfo(fileCatalog);
			string arg = "";
			try
			{
				arg = JSONHelper.JsonSerializer(techInfo);
				Dictionary<string, string> dictionary = JSONHelper.DeserializeObject<Dictionary<string, string>>(ComFunction.InvokePost(url + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73584), arg, postheaders));
				if (dictionary[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31502)] == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(37630))
				{
					return url + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73648) + dictionary[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(29508)];
				}
				throw new Exception(dictionary[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14956)]);
			}
			catch (Exception ex)
			{
				Golobal.Log.Info((object)(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73682) + arg), ex);
				throw ex;
			}
		}

		/// <summary>
		/// Each TBFileInfo becomes one TechFileInfos entry, and the same list instance is attached
		/// to every node. With an empty catalog every node is included. Otherwise only the nodes
		/// whose nodeno equals it exactly are included.
		/// </summary>
		public TechInfo GenerateTechInfo(string FileCatalog = "")
		{
			TechInfo techInfo = new TechInfo();
			techInfo.sim = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73720);
			if (!string.IsNullOrEmpty(FileCatalog))
			{
				techInfo.needdata = false;
			}
			List<TechFileInfos> list = new List<TechFileInfos>();
			foreach (KeyValuePair<string, TBFileInfo> tbInfo in tbInfos)
			{
				TBFileInfo value = tbInfo.Value;
				TechFileInfo techFileInfo = value.TechFileInfo;
				// Overwritten on each pass, so the last entry wins; after GenerateTechZipFile all
				// entries carry the same GUID.
				techInfo.biaoduanguid = techFileInfo.ZipGuid;
				TechFileInfos techFileInfos = new TechFileInfos();
				techFileInfos.danweiguid = techFileInfo.CheckGuid;
				techFileInfos.danweiname = Path.GetFileName(value.TBFileName);
				techFileInfos.fileurl = "";
				list.Add(techFileInfos);
			}
			List<TechNodeInfo> list2 = new List<TechNodeInfo>();
			foreach (KeyValuePair<string, TBFileInfo> tbInfo2 in tbInfos)
			{
				foreach (TechPDFFile techPDFFile in tbInfo2.Value.TechFileInfo.TechPDFFileList)
				{
					TechNodeInfo techNodeInfo = new TechNodeInfo();
					techNodeInfo.fileinfos = list;
					techNodeInfo.fileurl = "";
					techNodeInfo.needimage = true;
					techNodeInfo.needtable = true;
					techNodeInfo.nodename = techPDFFile.NodeName;
					techNodeInfo.nodeno = techPDFFile.NodeFileCatalog;
					if (string.IsNullOrEmpty(FileCatalog) || techNodeInfo.nodeno.Equals(FileCatalog))
					{
						list2.Add(techNodeInfo);
					}
				}
				// Only the first entry's TechPDFFileList supplies nodes, so nodes found only in
				// later entries are not sent; an empty map gives an empty node list.
				break;
			}
			techInfo.nodeinfos = list2;
			return techInfo;
		}

		/// <summary>
		/// Filters the tender view with a fixed filter and sorts rows by how many dot-separated
		/// parts a catalog column has. A two-part value such as 1.2 describes the section itself. A
		/// three-part value such as 1.2.3 is a child node.
		/// </summary>
		public static TechFileInfo GetTBFileTechInfo(TBFileInfo tbInfo)
		{
			DataView tBFileTender = tbInfo.GetTBFileTender();
			tBFileTender.RowFilter = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73730);
			TechFileInfo techFileInfo = new TechFileInfo();
			techFileInfo.CheckGuid = Guid.NewGuid().ToString();
			List<TechPDFFile> list = new List<TechPDFFile>();
			List<KeyValuePair<string, string>> dictionary = new List<KeyValuePair<string, string>>();
			foreach (DataRowView item in tBFileTender)
			{
				// For a two-part row the catalog and name are recorded. If its file column is not
				// blank, the method returns at once with that row as the only TechPDFFile,
				// dropping later rows and any children already collected.
				if (item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(64568)].ToString().Split(new char[1]
				{
					'.'
				}).Length == 2)
				{
					techFileInfo.TechFileCatalog = item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(64568)].ToString();
					techFileInfo.TechFileNodeName = item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(62020)].ToString();
					if (!string.IsNullOrEmpty(item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(68876)].ToString().Trim()))
					{
						TechPDFFile item2 = new TechPDFFile
						{
							NodeName = item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(62020)].ToString(),
							NodeFileCatalog = item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(64568)].ToString(),
							TenderNameList = new List<string>
						{
							item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(68876)].ToString()
						},
							TechPDFDetailList = new List<TechPDFDetail>
						{
							new TechPDFDetail
							{
								FileName = item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(62020)].ToString(),
								FilePath = item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(68876)].ToString(),
								SignatureType = item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69520)].ToString()
							}
						}
						};
						list.Add(item2);
						techFileInfo.TechPDFFileList = list;
						return techFileInfo;
					}
				}
				// Values with one part, or four and more, match neither branch and are ignored.
				if (item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(64568)].ToString().Split(new char[1]
				{
					'.'
				}).Length == 3)
				{
					// Pairs of node name and catalog; rows sharing a node name are kept as
					// separate sections.
					dictionary.Add(new KeyValuePair<string, string>(item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(62020)].ToString(), item[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(64568)].ToString()));
				}
			}
			foreach (KeyValuePair<string, string> item3 in dictionary)
			{
				// The filter is rebuilt for each child from its catalog value, so only that
				// child's rows are enumerated; this changes RowFilter on the view returned by
				// GetTBFileTender.
				tBFileTender.RowFilter = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73758) + item3.Value + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73798);
				List<string> list2 = new List<string>();
				List<TechPDFDetail> list3 = new List<TechPDFDetail>();
				foreach (DataRowView item4 in tBFileTender)
				{
					list2.Add(item4[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(68876)].ToString());
					list3.Add(new TechPDFDetail
					{
						FileName = item4[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(62020)].ToString(),
						FilePath = item4[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(68876)].ToString(),
						SignatureType = item4[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(69520)].ToString()
					});
				}
				// TenderNameList and TechPDFDetailList hold the same rows in the same order.
				TechPDFFile item5 = new TechPDFFile
				{
					NodeName = item3.Key,
					NodeFileCatalog = item3.Value,
					TenderNameList = list2,
					TechPDFDetailList = list3
				};
				list.Add(item5);
			}
			// With no matching rows the list is empty, and TechFileCatalog stays unset unless a
			// two-part row was seen.
			techFileInfo.TechPDFFileList = list;
			return techFileInfo;
		}

		/// <summary>
		/// Builds a multipart body by hand: a boundary from a new GUID, then all file parts, then
		/// all name/value parts, then a closing line. An exception while getting or reading the
		/// response returns its message in place of the body. Errors while creating the request or
		/// writing the body still throw.
		/// </summary>
		public static string UploadMultipartFormData(string url, string httpMethod, Dictionary<string, string> headers, NameValueCollection nameValueCollection, NameValueCollection fileCollection)
		{
			// ServicePointManager.SecurityProtocol is process-wide, so this setting also applies
			// to every later connection, not just this request.
			ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12);
			string text = string.Format(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73808), Guid.NewGuid());
			string startBoundary = string.Format(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73830), text);
			WebRequest webRequest = WebRequest.Create(url);
			foreach (KeyValuePair<string, string> header in headers)
			{
				webRequest.Headers.Add(header.Key, header.Value);
			}
			webRequest.Method = httpMethod;
			webRequest.ContentType = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73844) + text;
			// Closing the writer also closes the request stream, which has to happen before
			// GetResponse sends the request.
			using (Stream stream = webRequest.GetRequestStream())
			{
				StreamWriter writer = new StreamWriter(stream);
				string[] allKeys = fileCollection.AllKeys;
				foreach (string name in allKeys)
				{
					WriteFileToStream(writer, startBoundary, name, fileCollection[name]);
				}
				string[] allKeys2 = nameValueCollection.AllKeys;
				foreach (string name2 in allKeys2)
				{
					WriteNvToStream(writer, startBoundary, name2, nameValueCollection[name2]);
				}
				string value = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15726) + string.Format(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73908), text) + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15726);
				writer.Write(value);
				writer.Flush();
				writer.Close();
			}
			string result;
			try
			{
				result = new StreamReader(((HttpWebResponse)webRequest.GetResponse()).GetResponseStream()).ReadToEnd();
			}
			catch (Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// The header text is flushed before the raw bytes go to BaseStream; without the flush,
		/// buffered text would land after the file content. The whole file is read into memory
		/// first.
		/// </summary>
		private static void WriteFileToStream(StreamWriter writer, string startBoundary, string name, string filePath)
		{
			string fileName = Path.GetFileName(filePath);
			string value = startBoundary + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15726);
			value = value + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73926) + name + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74006) + fileName + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74036);
			writer.Write(value);
			writer.Flush();
			byte[] array = File.ReadAllBytes(filePath);
			writer.BaseStream.Write(array, 0, array.Length);
		}

		/// <summary>
		/// Writes the boundary, part header and value as text, flushing so nothing stays buffered
		/// ahead of the next part or the closing line.
		/// </summary>
		private static void WriteNvToStream(StreamWriter writer, string startBoundary, string name, string value)
		{
			string val = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15726) + startBoundary + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15726);
			val = val + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(73926) + name + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74036);
			val += value;
			writer.Write(val);
			writer.Flush();
		}
	}
}
