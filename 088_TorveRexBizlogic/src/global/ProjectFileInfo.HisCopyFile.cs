/*
 * Records a file in the TorveRex_File table, inserting a row or reviving the row with the same
 * RealName and FileCatalog, and then copies the source file into a folder under TemplateSavaPath.
 * It can also write a file's stored bytes from the tender data back to disk, and it maps file
 * extensions to display labels. AddTextToHtlm loads each .doc or .docx path in a WebBrowser and
 * waits for the load before recording its result.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using Alvorio.Data;
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace TorveRex.Bizlogic.@global
{
	public partial class ProjectFileInfo
	{
		public void HisCopyFile(string RealName, string FileCatalog, string path, string FileLX, string FileType = "0", string ZBGuid = "", bool FirstMark = true)
		{
			try
			{
				// An empty result means no row has this RealName and FileCatalog, so a new row is
				// inserted; otherwise that row is updated.
				string text = ExecuteToString("select guid from TorveRex_File where RealName =@RealName and FileCatalog=@FileCatalog", new
				{
					RealName,
					FileCatalog
				});
				CommonDataRow commonDataRow = GetCommonDataRow("TorveRex_File");
				if (string.IsNullOrEmpty(text))
				{
					commonDataRow["guid"] = Guid.NewGuid().ToString();
					commonDataRow["RealName"] = RealName;
					commonDataRow["FileCatalog"] = FileCatalog;
					commonDataRow["FileType"] = FileType;
					commonDataRow["otherIs"] = 0;
					if (FirstMark)
					{
						// FileBase64 receives a fixed byte marker, not the file's contents.
						commonDataRow["FileBase64"] = Encoding.ASCII.GetBytes("tzt脱敏");
					}
					// A hash is stored only for file types in OrgEconFileTypeList whose source
					// file exists.
					if (context.OrgEconFileTypeList().Contains(FileType) && File.Exists(path))
					{
						commonDataRow["FileHashValue"] = FileOpi.HashFile(path);
					}
					commonDataRow.Insert();
				}
				else
				{
					commonDataRow.R_KeyField.FieldValue = text;
					commonDataRow.Init();
					commonDataRow["FileCatalog"] = FileCatalog;
					commonDataRow["IsDelete"] = false;
					commonDataRow["deletedtime"] = null;
					commonDataRow["isneedresetclb"] = false;
					// The old hash is cleared first, so a stale hash never survives when no new
					// one is computed below.
					commonDataRow["FileHashValue"] = null;
					commonDataRow["otherIs"] = 0;
					// An empty FileLX leaves the stored value unchanged; the insert branch never
					// writes FileLX.
					if (FileLX != "")
					{
						commonDataRow["FileLX"] = FileLX;
					}
					if (FirstMark)
					{
						commonDataRow["FileBase64"] = Encoding.ASCII.GetBytes("tzt脱敏");
					}
					if (context.OrgEconFileTypeList().Contains(FileType) && File.Exists(path))
					{
						commonDataRow["FileHashValue"] = FileOpi.HashFile(path);
					}
					commonDataRow.Update();
				}
				// The database row is still written when path is empty; only the copy is skipped.
				if (string.IsNullOrEmpty(path))
				{
					return;
				}
				string text2 = context.TemplateSavaPath;
				// ZBGuid takes priority over FileCatalog when picking the subfolder, e.g. ZBGuid
				// "abc" gives TemplateSavaPath + "abc\" + RealName; with both empty the file goes
				// to TemplateSavaPath itself.
				if (!string.IsNullOrEmpty(ZBGuid))
				{
					text2 = context.TemplateSavaPath + ZBGuid + "\\";
				}
				else if (!string.IsNullOrEmpty(FileCatalog))
				{
					text2 = context.TemplateSavaPath + FileCatalog + "\\";
				}
				DirectoryOpi.Exists(text2, true);
				string fileName = text2 + RealName;
				// Any earlier copy and its .html sibling are removed before the copy, which is
				// made with overwrite set to false.
				FileOpi.Delete(fileName);
				FileOpi.Delete(fileName + ".html");
				context.FileOpi.Copy(path, fileName, false);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The match ignores case, so "DOCX" and "docx" give the same label; unknown extensions
		/// return an empty string, and a null FileLX throws at ToLower.
		/// </summary>
		public string GetFileTagByFileLX(string FileLX)
		{
			string text = FileLX.ToLower();
			string result = "";
			if (text == "doc")
			{
				result = "追加的Word文档";
			}
			else if (text == "docx")
			{
				result = "追加的Word文档";
			}
			else if (text == "xls")
			{
				result = "追加的Excel表格";
			}
			else if (text == "xlsx")
			{
				result = "追加的Excel表格";
			}
			else if (text == "pdf")
			{
				result = "追加的PDF文档";
			}
			else if (text == "ppt")
			{
				result = "追加的PowerPoint演示文稿";
			}
			else if (text == "pptx")
			{
				result = "追加的PowerPoint演示文稿";
			}
			else if (text == "jpg")
			{
				result = "追加的图片";
			}
			else if (text == "gdf")
			{
				result = "追加的光电码信封";
			}
			else if (text == "jpeg")
			{
				result = "追加的图片";
			}
			else if (text == "bmp")
			{
				result = "追加的图片";
			}
			else if (text == "png")
			{
				result = "追加的图片";
			}
			else if (text == "tif")
			{
				result = "追加的图片";
			}
			return result;
		}

		/// <summary>
		/// Takes the first tender-file row matching FileCatalog and RealName, with single quotes
		/// doubled for the filter, and writes its bytes to TemplateSavaPath\FileCatalog\RealName;
		/// it returns "" when nothing matches, the bytes are empty, or the path escapes the folder.
		/// </summary>
		public virtual string GetFileByPBZB(string RealName, string FileCatalog)
		{
			DataView dataView = ZBFileInfo.CreateFormPBZB(context, PbzbPath).GetTBFileTender();
			dataView.RowFilter = "FileCatalog='" + FileCatalog?.Replace("'", "''") + "' and RealName='" + RealName?.Replace("'", "''") + "'";
			if (dataView.Count > 0)
			{
				byte[] array = dataView[0]["FileBase64"] as byte[];
				if (array != null && array.Length != 0)
				{
					string text = Path.Combine(context.TemplateSavaPath, FileCatalog, RealName);
					if (!IsPathUnderFolder(context.TemplateSavaPath, text))
					{
						return "";
					}
					Directory.CreateDirectory(Path.GetDirectoryName(text));
					File.WriteAllBytes(text, array);
					if (!File.Exists(text))
					{
						return "";
					}
					return text;
				}
			}
			return "";
		}

		private static bool IsPathUnderFolder(string baseFolder, string filePath)
		{
			// The trailing separator stops a sibling such as C:\tmp2\a from matching the base
			// C:\tmp; an empty base means the current directory.
			string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		public async Task<bool> AddTextToHtlm()
		{
			DataView dataView = ExecuteDataView("select ProjectTag from torverex_project");
			if (ComFunction.DataViewContainsVal(dataView, "ProjectTag"))
			{
				return true;
			}
			webBrowser = new System.Windows.Forms.WebBrowser();
			DataView dataView2 = ExecuteDataView("select * from torverex_file where IsDelete=0");
			foreach (DataRowView item in dataView)
			{
				TableName = "";
				string text = item["guid"].ToString();
				// A file row whose RealName equals this item's FileCatalog supplies the name
				// passed on below.
				dataView2.RowFilter = "RealName='" + item["FileCatalog"]?.ToString()?.Replace("'", "''") + "'";
				if (dataView2.Count > 0)
				{
					text = dataView2[0]["RealName"].ToString();
				}
				// The load flag and the table fields are reset for each item, so
				// UpdateNetZiLiaoState sees only values from this item's load.
				isLoadComplete = false;
				tblwhere = "";
				string docOrHtmlPath = GetDocOrHtmlPath(context.TemplateTmpPath, item["guid"].ToString(), text, item["FileCatalog"].ToString());
				if (docOrHtmlPath.EndsWith(".doc") || docOrHtmlPath.EndsWith(".docx"))
				{
					webBrowser.Url = new Uri(docOrHtmlPath);
					webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
					// Polls every 100 ms until isLoadComplete becomes true.
					while (!isLoadComplete)
					{
						await Task.Delay(100);
					}
					UpdateNetZiLiaoState(TableName, tblwhere, item["guid"].ToString(), item["FileCatalog"].ToString());
				}
			}
			return true;
		}
	}
}
