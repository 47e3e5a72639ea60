/*
 * Copies attachments that a previously saved project already holds into the current project.
 * CopyProject reads the current and the historical .pbzb packages through GetTBFileTender, which
 * turns each attachment/data XML node into a row, and then handles each current row according to
 * its FileSource. A row is reused only when a historical row with the same type and name (and, for
 * some sources, real name or hash) exists; the file is then taken from the extracted history
 * folder. Table attachments are rebuilt by CopyLHTTable, technical-requirement entries go through
 * CopyTechPDF, and typed files use GetFileType to get a tag for a PDF preview. StaysWithinFolder
 * checks relative names before they are joined into paths.
 */
namespace TorveRex.Bizlogic.@global
{
	#region Requires

	using Alvorio.Data;
	using Alvorio.Ele.API;
	using NorvoBex.CommonFun.Downloader;
	using TorveRex.Bizlogic.Common;
	using TorveRex.Bizlogic.Edit;
	using TorveRex.Bizlogic.Edit.FVerifyCode;
	using TorveRex.Bizlogic.Edit.SZVerifyCode;
	using TorveRex.Bizlogic.Entities;
	using TorveRex.Bizlogic.Utils;
	using TorveRex.Bizlogic.Utils.CA;
	using TorveRex.ThirdPart;
	using Alvorio.ZTB.ApiClient;
	using Alvorio.ZTB.QingBiao;
	using NPOI.HSSF.UserModel;
	using NPOI.HSSF.Util;
	using NPOI.SS.UserModel;
	using System;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Xml;
	using Alvorio.QB.Bizlogic.Model;
	using Alvorio.QB.Bizlogic.Business;
	using ProjectInfor = TorveRex.Bizlogic.Entities.ProjectInfor;

	#endregion

	public partial class ProjectFileInfo
	{
		/// <summary>
		/// Walks every attachment of the current package and, per FileSource kind, re-saves the
		/// matching file from the history folder. Any exception ends the whole loop and is only
		/// logged, so files handled before the failure stay saved.
		/// </summary>
		public virtual void CopyProject(ProjectFileInfo currProject, ProjectInfor historyProject, TBContext TBContext)
		{
			try
			{
				string strUrlPBZB = currProject.PbzbPath;//pbzb路径

				DataView pbzb_file = GetTBFileTender(strUrlPBZB);//pbzb附件对象
				// History files are expected to be extracted under FileTmpPath + "项目文件夹", one
				// subfolder per 文件名, holding entries named by 真实文件名.
				string Path = TBContext.FileTmpPath + "项目文件夹";
				string HisPath = Path + "/" + historyProject.UseZBFileGuid + ".pbzb";

				// When no historical package exists this view stays empty, so no row finds a match
				// and nothing is copied.
				DataView hispbzb_file = new DataView();//历史pbzb附件对象
				if (File.Exists(HisPath))
				{
					hispbzb_file = GetTBFileTender(HisPath);
				}

				foreach (DataRowView row in pbzb_file)
				{
					// Rows whose names could lead outside the history folder are skipped before
					// any path is built from them.
					if (!StaysWithinFolder(Convert.ToString(row["文件名"])) || !StaysWithinFolder(Convert.ToString(row["真实文件名"])))
					{
						continue;
					}
					if (row["FileSource"].ToString() == "项目文件")
					{
						hispbzb_file.RowFilter = "文件类型='" + row["文件类型"]?.ToString() + "' and 文件名='" + row["文件名"]?.ToString() + "'";
						if (hispbzb_file.Count > 0)
						{//查询历史文件中存在的文件，替换即可
							for (int i = 0; i < hispbzb_file.Count; i++)
							{
								// Saves once per historical row with an equal hash, so changed
								// file contents are not reused.
								if (Convert.ToString(row["E_HASH"]) == Convert.ToString(hispbzb_file[i]["E_HASH"]))
								{
									TBContext.ProjectFileInfo.SaveFile(Convert.ToString(row["真实文件名"]), Convert.ToString(row["文件名"]), Path + "/" + row["文件名"]?.ToString() + "/" + row["真实文件名"]?.ToString(), "0", "", true);
								}
							}
						}

					}
					else if (row["FileSource"].ToString() == "项目数据表")
					{//解析一下，然后替换
						// Data-table rows must also match on the real file name, because the
						// rebuilt table is read from that row's own folder.
						hispbzb_file.RowFilter = "文件类型='" + row["文件类型"]?.ToString() + "' and 文件名='" + row["文件名"]?.ToString() + "' and 真实文件名='" + row["真实文件名"]?.ToString() + "'";
						if (hispbzb_file.Count > 0)
						{
							string filepath = Path + "/" + row["文件名"]?.ToString() + "/" + row["真实文件名"]?.ToString();
							string realPath = Path + "/" + row["真实文件名"]?.ToString() + "/lht.xls";
							// With 真实文件名 "abc" the table XML is read from Path/abc/lht.xls (the
							// row's file path is passed as that second argument) and entry files
							// are looked up under Path/abc/lht.xls/, then copied to
							// TemplateSavaPath + "abc/lht.xls/".
							DataTable dtLHT = CopyLHTTable(realPath, filepath, Convert.ToString(row["真实文件名"]) + "/lht.xls");
							System.IO.MemoryStream myStream = new System.IO.MemoryStream();
							// The schema is written with the data so the stored bytes can be read
							// back as a typed table; the stream is rewound before reading it into
							// the buffer.
							dtLHT.WriteXml(myStream, XmlWriteMode.WriteSchema);//默认为WriteSchema
							myStream.Position = 0;
							byte[] buffer;
							buffer = new Byte[myStream.Length];
							myStream.Read(buffer, 0, buffer.Length);
							SaveFileBinary(Convert.ToString(row["真实文件名"]), Convert.ToString(row["文件名"]), buffer, "", "0");
						}
					}
					else if (row["FileSource"].ToString() == "技术标要求mht")
					{//解析一下，然后替换
						hispbzb_file.RowFilter = "文件类型='" + row["文件类型"]?.ToString() + "' and 文件名='" + row["文件名"]?.ToString() + "'";
						if (hispbzb_file.Count > 0)
						{
							string BsPzb_file_xq_name = "select a.file_req,a.mhtFile,a.file_req_old,a.E_HASH from BS_PZB_FILE_XQ a";
							DataView dvbs_file_xq = new ProjectDB(TBContext.FileTmpPath + "/project.A0" + ".db").ExecuteDataView(BsPzb_file_xq_name);
							// History entries are inserted only when the current project has none
							// yet, so an existing set of requirement files is never merged or
							// duplicated.
							if (context.ProjectFileInfo.ExecuteDataView(BsPzb_file_xq_name).Count == 0)
							{//如果现有项目没有插入mht文件，则按照历史文件插入
								for (int k = 0; k < dvbs_file_xq.Count; k++)
								{
									string sql = "insert into BS_PZB_FILE_XQ(file_req,mhtFile,file_req_old,E_HASH)values(@file_req,@mhtFile,@file_req_old,@E_HASH)";
									TBContext.ProjectFileInfo.ExecuteNonQuery(sql, new
									{
										file_req = Convert.ToString(dvbs_file_xq[k]["file_req"]),
										mhtFile = Convert.ToString(dvbs_file_xq[k]["mhtFile"]),
										file_req_old = Convert.ToString(dvbs_file_xq[k]["file_req_old"]),
										E_HASH = Convert.ToString(dvbs_file_xq[k]["E_HASH"])
									});
									CopyTechPDF(Path, Convert.ToString(dvbs_file_xq[k]["mhtFile"]), Convert.ToString(dvbs_file_xq[k]["E_HASH"]), Convert.ToString(dvbs_file_xq[k]["file_req_old"]));
								}
							}
						}
					}
					else if (row["FileSource"].ToString() == "BooleanTable表" || row["FileSource"].ToString() == "ProjectXmlFiles数据表")
					{//解析一下，然后替换
						// Here the hash is part of the filter, so only unchanged files are copied;
						// size is not compared because it can vary.
						hispbzb_file.RowFilter = "文件类型='" + row["文件类型"]?.ToString() + "' and 文件名='" + row["文件名"]?.ToString() + "' and E_HASH='" + row["E_HASH"]?.ToString() + "'";//现在用的是hash，大小会变化
						if (hispbzb_file.Count > 0)
						{
							// The tag is looked up in the project.A0.db under FileTmpPath; an
							// empty tag means the file is copied without making a preview.
							string filetag = GetFileType(TBContext.FileTmpPath, Convert.ToString(row["真实文件名"]), Convert.ToString(row["文件名"]));
							TBContext.ProjectFileInfo.HisCopyFile(Convert.ToString(row["真实文件名"]), Convert.ToString(row["文件名"]), Path + "/" + row["文件名"]?.ToString() + "/" + row["真实文件名"]?.ToString(), filetag, "0", "", true);
							if (filetag != "")
							{
								context.FileOpi.Copy(context.TemplateSavaPath + Convert.ToString(row["文件名"]) + "/" + row["真实文件名"]?.ToString(), context.TemplatePath + "application/" + row["真实文件名"]?.ToString() + "/tag" + GetFileTagByFileLX(filetag), true);
								string source = context.TemplatePath + "application/" + row["真实文件名"]?.ToString() + "/tag" + GetFileTagByFileLX(filetag);
								string target = context.TemplateSavaPath + Convert.ToString(row["文件名"]) + "/" + row["真实文件名"]?.ToString() + "/source.pdf";
								// A tag that already maps to .pdf is copied as source.pdf; any
								// other type is converted, in "qb" or "ztb" mode depending on
								// IsAnBiaoQB.
								if (GetFileTagByFileLX(filetag) == ".pdf")
								{
									context.FileOpi.Copy(source, target, true);
								}
								else
								{
									new TorveRex.Bizlogic.Common.ZtbFileExternalProxy().ConvertFile2PDF(source, target, false, false, false, false, TorveRex.Bizlogic.@global.TBContext.Instance.ProjectFileInfo.IsAnBiaoQB ? "qb" : "ztb", 6000, false, false);
								}
							}
						}
					}
				}

			}
			catch (Exception e)
			{
				Golobal.Log.Error("读取文件：" + e.Message);
			}
		}
		/// <summary>
		/// Builds a view of the package's attachments from every attachment/data node; each row
		/// gets a fresh GUID as OID, the node's OID attribute becomes the real file name after
		/// ReplaceFileName, and the Base64 text is decoded into the byte column.
		/// </summary>
		public virtual DataView GetTBFileTender(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			XmlNodeList nodes = doc.SelectNodes("//attachment/data");

			DataView dvResult = new DataTable
			{
				Columns =
						{
								"OID"
								, "真实文件名"
								, { "附件内容", typeof(Byte[]) }
								, "收费标记"
								, "上传用途"
								, "文件类型"
								, "文件名"
								, "FileSource"
								, "E_HASH"
				}
			}.DefaultView;

			foreach (XmlNode node in nodes)
			{
				DataRow row = dvResult.Table.NewRow();
				row["OID"] = Guid.NewGuid().ToString();
				// A node without OID, 上传用途, 文件类型, 文件名 or FileSource attributes throws here. The
				// byte column is left empty when the node has no data.
				row["真实文件名"] = ComFunction.ReplaceFileName(node.Attributes["OID"].Value);//兼容历史文件，真实文件名替换特殊字符
				if (!string.IsNullOrEmpty(node.InnerText))
				{
					row["附件内容"] = Convert.FromBase64String(node.InnerText);//此处的Base64字符串中的'-','_'不要去除
				}
				row["收费标记"] = "0";
				row["上传用途"] = node.Attributes["上传用途"].Value;
				row["文件类型"] = node.Attributes["文件类型"].Value;
				row["文件名"] = node.Attributes["文件名"].Value;
				row["FileSource"] = node.Attributes["FileSource"].Value;
				row["E_HASH"] = node.Attributes["E_HASH"].Value;
				dvResult.Table.Rows.Add(row);
			}

			// Accepting changes leaves every added row in the Unchanged state, so the view starts
			// with no pending edits.
			dvResult.Table.AcceptChanges();

			return dvResult;
		}
		/// <summary>
		/// Turns the table XML at path into a four-column "表格数据" table whose rows point at
		/// attachment files under saveFilePath, and copies each file into the preview folder
		/// TemplateSavaPath + RealName.
		/// </summary>
		public DataTable CopyLHTTable(string saveFilePath, string path, string RealName)
		{
			DataTable orginLHT = new DataTable();
			try
			{
				// An unreadable or missing XML file is ignored; the source table then has no rows
				// and an empty result table is returned.
				orginLHT.ReadXml(path);
			}
			catch (Exception) { }
			DataTable lht = new DataTable();
			lht.TableName = "表格数据";
			lht.Columns.Add("后缀名");
			lht.Columns.Add("附件内容");
			lht.Columns.Add("OSSNAME");
			lht.Columns.Add("E_HASH");
			for (int i = 0; i < orginLHT.Rows.Count; i++)
			{
				DataRow row = lht.NewRow();
				row["后缀名"] = orginLHT.Rows[i]["序列号"];
				string q = orginLHT.Rows[i]["附件内容"].ToString();
				// The literal "mht文件" marker becomes "mht文件technologyRequirements.mht", the file
				// name looked up on disk.
				if (q == "mht文件")
				{
					q += "technologyRequirements.mht";
				}
				if (!StaysWithinFolder(q))
				{
					continue;
				}
				row["附件内容"] = q;
				string filePath = saveFilePath + "/" + q;//默认路径
				row["OSSNAME"] = filePath;
				// The hash is taken of the source XML file, so every row of one table carries the
				// same E_HASH.
				row["E_HASH"] = TorveRex.Bizlogic.Common.FileOpi.HashFile(path);
				string savepath = context.TemplateSavaPath + RealName + "/";
				TorveRex.Bizlogic.Common.DirectoryOpi.Exists(savepath, true);
				string filepath = savepath + q;
				TorveRex.Bizlogic.Common.FileOpi.Delete(filepath);
				// Any earlier preview copy is deleted first and the copy is made without
				// overwrite, so the target is always freshly written.
				context.FileOpi.Copy(filePath, filepath, false);//复制到九大类的文件夹中用来预览
				lht.Rows.Add(row);

			}
			return lht;
		}
		/// <summary>
		/// Restores one technical-requirement PDF from the history folder HisPath into the template
		/// folders and records it in APPTEMPLATE_FILE. Nothing happens unless HisPath/专用条款/fileGuid
		/// exists; an empty fileGuid names the folder itself, which File.Exists reports as false.
		/// </summary>
		public void CopyTechPDF(string HisPath, string FileType, string Ehash, string fileGuid = "")
		{

			if (StaysWithinFolder(fileGuid) && File.Exists(HisPath + "/专用条款/" + fileGuid))
			{//如果存在1.0的技术要求pdf文件，就用该文件，复制到新模板中，两个目录下都存一份，这样兼容对接数据删除的问题
				TorveRex.Bizlogic.Common.DirectoryOpi.Exists(context.TemplateSavaPath + "/专用条款/", true);
				TorveRex.Bizlogic.Common.DirectoryOpi.Exists(context.TemplateSavaPath + "/technicalRequirements/", true);
				// When the editable source exists it wins: it is copied to technicalRequirements,
				// given the document extension from GetDocprefx, converted to PDF, and that PDF
				// replaces the 专用条款 copy.
				if (File.Exists(HisPath + "/sourceTemplate/" + fileGuid))
				{//如果存在有源文件
					context.FileOpi.Copy(HisPath + "/sourceTemplate/" + fileGuid, context.TemplateSavaPath + "/technicalRequirements/" + fileGuid, true);//复制xls文件过来
					TorveRex.Bizlogic.Common.DirectoryOpi.Exists(context.TemplatePath + "/专用条款/", true);
					string tagpath = context.TemplatePath + "/专用条款/" + fileGuid + ComFunction.GetDocprefx(context.TemplateSavaPath);
					context.FileOpi.Copy(context.TemplateSavaPath + "/technicalRequirements/" + fileGuid, tagpath, false);
					string fileTar = context.TemplatePath + "/专用条款/" + fileGuid + ".pdf";
					new TorveRex.Bizlogic.Common.ZtbFileExternalProxy().ConvertFile2PDF(tagpath, fileTar, false, false, false, false, TBContext.Instance.ProjectFileInfo.IsAnBiaoQB ? "qb" : "ztb", 6000, false, false);//转换为pdf文件
					// The converted PDF is stored under the bare fileGuid, the same name the
					// direct copy below uses.
					context.FileOpi.Copy(fileTar, context.TemplateSavaPath + "/专用条款/" + fileGuid, true);
				}
				else
				{
					context.FileOpi.Copy(HisPath + "/专用条款/" + fileGuid, context.TemplateSavaPath + "/专用条款/" + fileGuid, true);
				}

				// TAGNAME receives the FileType argument, which CopyProject fills with the mhtFile
				// value of the history row.
				CommonDataRow apptemplateFile = GetCommonDataRow("APPTEMPLATE_FILE");//给APPTEMPLATE_FILE增加一条数据，技术要求pdf文件
				apptemplateFile["PARENT_GUID"] = null;
				apptemplateFile["ATTACHGUID"] = fileGuid;
				apptemplateFile["TAGNAME"] = FileType;
				apptemplateFile["E_HASH"] = Ehash;
				apptemplateFile.Insert();
			}
		}
		/// <summary>
		/// Reads FILE_LX for the given real name and catalog from the project.A0.db under HisPath;
		/// only the first match is used, and "" is returned when nothing matches or the value is
		/// empty.
		/// </summary>
		public virtual string GetFileType(string HisPath, string RealName, string FileCatalog)
		{
			string sql = "select c.file_lx from BS_PZB_TENDER_INFO  c where c.real_name=@RealName and c.file_catalog=@FileCatalog";
			DataView dv = new ProjectDB(HisPath + "/project.A0" + ".db").ExecuteDataView(sql, new { RealName = RealName, FileCatalog = FileCatalog });
			if (dv.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dv[0]["FILE_LX"])))
			{
				return Convert.ToString(dv[0]["FILE_LX"]);
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Returns true when a relative path stays inside the folder it is joined to; null or empty
		/// counts as inside.
		/// </summary>
		private static bool StaysWithinFolder(string relative)
		{
			if (string.IsNullOrEmpty(relative))
			{
				return true;
			}
			// Any colon, such as a drive letter or stream name, and a leading slash or backslash
			// make the path absolute, so it is rejected outright.
			if (relative.IndexOf(':') >= 0 || relative.StartsWith("/") || relative.StartsWith("\\"))
			{
				return false;
			}
			int depth = 0;
			foreach (string part in relative.Split('/', '\\'))
			{
				string t = part.Trim();
				// Segments made only of dots and spaces with length two or more, such as "..",
				// "..." or ". .", step one level up; "a/../b" goes 1, 0, 1 and passes, while
				// "../x" goes to -1 and fails. Empty segments and "." leave the depth unchanged.
				if (t.Length >= 2 && t.Trim('.', ' ').Length == 0)
				{
					if (--depth < 0)
					{
						return false;
					}
				}
				else if (t.Length > 0 && t != ".")
				{
					depth++;
				}
			}
			return true;
		}

	}
}
