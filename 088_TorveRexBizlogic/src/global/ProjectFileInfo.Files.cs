// Written for TorveRex.Bizlogic: the file storage of the open project, written from the
// callers in the area parts, 052, 061 and 081. Each node file is a row of table TBFiles of the project
// database (RealName, FileCatalog, FileType, FileLx, ZBDYTimes, BinFile, PDFFile, IsQianZhang,
// IsPdfMarked, FirstPDFFile; the columns the callers' own SQL reads) and is handed out as a file in
// the save folder, TemplateSavaPath\<FileCatalog>\<RealName> (its PDF: ...\<RealName>.pdf), the
// paths the callers build themselves (e.g. 061 ZDYZiLiaoInfo).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.IO;
using System.Text;
using Alvorio.Data;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The project database (Alvorio.Data.DB) for batch work (InsertBatch, CloseConn).</summary>
        public DB GetProjectDB()
        {
            return GetDB();
        }

        /// <summary>The tender's evaluation data PBZB.xml, saved under the tender file's guid (written out from the open project's store, where the tender's files are kept, when not yet there).</summary>
        public virtual string PbzbPath
        {
            get
            {
                string path = context.TemplateSavaPath + CurrentProject.UseZBFileGuid + "\\PBZB.xml";
                if (!File.Exists(path) && !string.IsNullOrEmpty(ProjectFile))
                {
                    DataView dv = ExecuteDataView("select BinFile from TBFiles where RealName='PBZB.xml' and FileGuid=@FileGuid order by ZBDYTimes desc", new { FileGuid = CurrentProject.UseZBFileGuid });
                    WriteOut(dv.Count > 0 ? dv[0]["BinFile"] as byte[] : null, path);
                }
                return path;
            }
        }

        /// <summary>The project uses the anonymous-bid bill format (project setting anbiaoformat1).</summary>
        public virtual bool IsAnBiaoQB
        {
            get { return !string.IsNullOrEmpty(GetProjectInforEx("anbiaoformat1")); }
        }

        /// <summary>Folder of a node's files in the save folder.</summary>
        protected virtual string GetSaveFolder(string FileCatalog, int ZBDYTimes = 0)
        {
            string dir = context.TemplateSavaPath + FileCatalog + "\\";
            if (ZBDYTimes != 0)
            {
                dir += ZBDYTimes + "\\";
            }
            return dir;
        }

        DataView GetFileRow(string RealName, string FileCatalog, string FileType, int ZBDYTimes)
        {
            string sql = "select * from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=@ZBDYTimes";
            if (FileType != null)
            {
                sql += " and FileType=@FileType";
            }
            return ExecuteDataView(sql, new { RealName, FileCatalog, ZBDYTimes, FileType });
        }

        static string WriteOut(byte[] bytes, string path)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return "";
            }
            DirectoryOpi.Exists(Path.GetDirectoryName(path), true);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// The node file as a file in the save folder; "" when the project holds none. With isMergeBak
        /// the stored content is written out again; without it a file already in the folder is used.
        /// </summary>
        public virtual string GetFile(string RealName, string FileCatalog, string FileType = "0", bool isMergeBak = true, int ZBDYTimes = 0)
        {
            string path = GetSaveFolder(FileCatalog, ZBDYTimes) + RealName;
            if (!isMergeBak && File.Exists(path))
            {
                return path;
            }
            DataView dv = GetFileRow(RealName, FileCatalog, FileType, ZBDYTimes);
            if (dv.Count == 0)
            {
                return "";
            }
            return WriteOut(dv[0]["BinFile"] as byte[], path);
        }

        /// <summary>GetFile whatever the file's type (the tender's files, catalog -1, carry their own types: 102, 99...).</summary>
        public virtual string GetFile(string RealName, string FileCatalog, bool isMergeBak, int ZBDYTimes = 0)
        {
            return GetFile(RealName, FileCatalog, null, isMergeBak, ZBDYTimes);
        }

        /// <summary>Content of the node file; null when the project holds none.</summary>
        public virtual byte[] GetFileBinary(string RealName, string FileCatalog, int ZBDYTimes = 0, string FileType = "0")
        {
            DataView dv = GetFileRow(RealName, FileCatalog, FileType, ZBDYTimes);
            if (dv.Count == 0)
            {
                return null;
            }
            return dv[0]["BinFile"] as byte[];
        }

        /// <summary>Whether the project holds the node file.</summary>
        public virtual bool ContainsFile(string RealName, string FileCatalog, string FileType = "0")
        {
            return ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and FileType=@FileType", new { RealName, FileCatalog, FileType }) > 0;
        }

        /// <summary>
        /// Stores a node file: the content of path (none when path is empty or absent) goes into
        /// TBFiles and the save folder; the node's PDF and its marks are cleared, as they were made
        /// from the earlier content. FirstMark marks the node's first PDF as made (FirstPDFFile); isLog
        /// writes a log line of the node saved.
        /// </summary>
        public virtual void SaveFile(string RealName, string FileCatalog, string path, string FileType = "0", string ZBGuid = "", bool FirstMark = false, bool isLog = false)
        {
            if (isLog)
            {
                Golobal.Log.Info("保存文件：" + RealName + "(" + FileCatalog + ")：" + path);
            }
            byte[] bytes = null;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
            }
            SaveFileBinary(RealName, FileCatalog, bytes, ZBGuid, FileType);
            if (FirstMark)
            {
                ExecuteNonQuery("update TBFiles set FirstPDFFile=@FirstPDFFile where RealName=@RealName and FileCatalog=@FileCatalog", new { FirstPDFFile = Encoding.ASCII.GetBytes("1"), RealName, FileCatalog });
            }
        }

        /// <summary>Stores a node file's content (see SaveFile).</summary>
        public virtual void SaveFileBinary(string RealName, string FileCatalog, byte[] bts, string ZBGuid = "", string FileType = "0")
        {
            if (ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { RealName, FileCatalog }) == 0)
            {
                ExecuteNonQuery("insert into TBFiles (ID,FileName,RealName,FileCatalog,FileType,ZBDYTimes,BinFile,IsQianZhang,IsPdfMarked) values (@ID,@RealName,@RealName,@FileCatalog,@FileType,0,@BinFile,0,0)",
                    new { ID = Guid.NewGuid().ToString(), RealName, FileCatalog, FileType, BinFile = bts });
            }
            else
            {
                ExecuteNonQuery("update TBFiles set BinFile=@BinFile,FileType=@FileType,PDFFile=null,IsQianZhang=0,IsPdfMarked=0 where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0",
                    new { BinFile = bts, FileType, RealName, FileCatalog });
            }
            string file = GetSaveFolder(FileCatalog) + RealName;
            FileOpi.Delete(file);
            FileOpi.Delete(file + ".pdf");
            WriteOut(bts, file);
        }

        /// <summary>Stores the node's PDF (into TBFiles.PDFFile and the save folder).</summary>
        public virtual void SavePDF(string RealName, string FileCatalog, string pdfPath)
        {
            byte[] bytes = File.ReadAllBytes(pdfPath);
            if (ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { RealName, FileCatalog }) == 0)
            {
                ExecuteNonQuery("insert into TBFiles (ID,FileName,RealName,FileCatalog,FileType,ZBDYTimes,PDFFile,IsQianZhang,IsPdfMarked) values (@ID,@RealName,@RealName,@FileCatalog,'0',0,@PDFFile,0,0)",
                    new { ID = Guid.NewGuid().ToString(), RealName, FileCatalog, PDFFile = bytes });
            }
            else
            {
                ExecuteNonQuery("update TBFiles set PDFFile=@PDFFile where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { PDFFile = bytes, RealName, FileCatalog });
            }
            string target = GetSaveFolder(FileCatalog) + RealName + ".pdf";
            if (!string.Equals(Path.GetFullPath(target), Path.GetFullPath(pdfPath), StringComparison.OrdinalIgnoreCase))
            {
                WriteOut(bytes, target);
            }
        }

        /// <summary>The node's PDF as a file in the save folder; "" when it has none.</summary>
        public virtual string GetPDFFile(string RealName, string FileCatalog, string FileType = "0", bool isMergeBak = false)
        {
            string path = GetSaveFolder(FileCatalog) + RealName + ".pdf";
            if (!isMergeBak && File.Exists(path))
            {
                return path;
            }
            DataView dv = GetFileRow(RealName, FileCatalog, FileType, 0);
            if (dv.Count == 0)
            {
                return "";
            }
            return WriteOut(dv[0]["PDFFile"] as byte[], path);
        }

        /// <summary>As GetPDFFile(RealName, FileCatalog, "0", isMergeBak): the call form of 061's forms.</summary>
        public virtual string GetPDFFile(string RealName, string FileCatalog, bool isMergeBak)
        {
            return GetPDFFile(RealName, FileCatalog, "0", isMergeBak);
        }

        /// <summary>Drops the node's PDF and its signature/marking state.</summary>
        public virtual void DeletePDF(string RealName, string FileCatalog)
        {
            ExecuteNonQuery("update TBFiles set PDFFile=null,IsQianZhang=0,IsPdfMarked=0 where RealName=@RealName and FileCatalog=@FileCatalog", new { RealName, FileCatalog });
            FileOpi.Delete(GetSaveFolder(FileCatalog) + RealName + ".pdf");
        }

        /// <summary>Content of the first file of a type (tender files: of the given clarification
        /// number); fileName gets its RealName. Null when there is none.</summary>
        public virtual byte[] GetFileByFileType(string FileType, out string fileName, int ZBDYTimes = 0)
        {
            fileName = "";
            DataView dv = ExecuteDataView("select RealName,BinFile from TBFiles where FileType=@FileType and ZBDYTimes=@ZBDYTimes", new { FileType, ZBDYTimes });
            if (dv.Count == 0)
            {
                return null;
            }
            fileName = dv[0]["RealName"].ToString();
            return dv[0]["BinFile"] as byte[];
        }

        public virtual byte[] GetFileByFileType(string FileType, int ZBDYTimes = 0)
        {
            return GetFileByFileType(FileType, out _, ZBDYTimes);
        }

        /// <summary>The first file of a type as a file in the save folder ("" when none).</summary>
        public virtual string GetFilePathByFileType(string FileType, out string fileName, int ZBDYTimes = 0)
        {
            DataView dv = ExecuteDataView("select RealName,FileCatalog,BinFile from TBFiles where FileType=@FileType and ZBDYTimes=@ZBDYTimes", new { FileType, ZBDYTimes });
            fileName = "";
            if (dv.Count == 0)
            {
                return "";
            }
            fileName = dv[0]["RealName"].ToString();
            return WriteOut(dv[0]["BinFile"] as byte[], GetSaveFolder(dv[0]["FileCatalog"].ToString(), ZBDYTimes) + fileName);
        }

        /// <summary>Kind of a node file (TBFiles.FileLx: how it was made or which document type was imported).</summary>
        public virtual string GetFileLX(string RealName, string FileCatalog, int ZBDYTimes = 0)
        {
            return ExecuteToString("select FileLx from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=@ZBDYTimes", new { RealName, FileCatalog, ZBDYTimes }) ?? "";
        }

        /// <summary>Document types imported into nodes, by their FileLx code (6: a scan, no document type).</summary>
        static readonly Dictionary<string, string> FileLxTags = new Dictionary<string, string>
        {
            { "1", "doc" }, { "2", "docx" }, { "3", "xls" }, { "4", "xlsx" }, { "5", "pdf" },
            { "7", "ppt" }, { "8", "pptx" }, { "10", "jpg" }, { "11", "jpeg" }, { "12", "bmp" },
            { "13", "png" }, { "14", "tif" }, { "15", "gdf" }
        };

        /// <summary>File extension of a FileLx code; "" for a code that is no imported document.</summary>
        public string GetFileTagByFileLx(string FileLx)
        {
            string tag;
            return FileLx != null && FileLxTags.TryGetValue(FileLx.Trim(), out tag) ? tag : "";
        }

        /// <summary>FileLx code of a file extension (without the dot); "" for an unknown one.</summary>
        public string GetFileLXByFileTag(string FileTag)
        {
            string ext = (FileTag ?? "").Trim().TrimStart('.').ToLower();
            foreach (KeyValuePair<string, string> kv in FileLxTags)
            {
                if (kv.Value == ext)
                {
                    return kv.Key;
                }
            }
            return "";
        }

        /// <summary>
        /// Adds a file row to TBFiles (the tender's and clarifications' files: ZBDYTimes, FileGuid =
        /// the tender guid) from bytes; db/conn: the open project database of a running create/import.
        /// </summary>
        public virtual void InsertFiles(string FileName, string RealName, byte[] bts, string FileType, string FileLX, string FileCatalog, Database db, DbConnection conn, string ZBGuid = "", int ZBDYTimes = 0, string SignatureType = "")
        {
            CommonDataRow row = db == null ? GetCommonDataRow("TBFiles") : GetCommonDataRow("TBFiles", db, conn);
            row["ID"] = Guid.NewGuid().ToString();
            row["FileName"] = FileName;
            row["RealName"] = RealName;
            row["BinFile"] = bts;
            row["FileType"] = FileType;
            row["FileLx"] = FileLX;
            row["FileCatalog"] = FileCatalog;
            row["FileGuid"] = ZBGuid;
            row["ZBDYTimes"] = ZBDYTimes;
            row["SignatureType"] = SignatureType;
            row["IsQianZhang"] = 0;
            row["IsPdfMarked"] = 0;
            row.Insert();
        }

        /// <summary>InsertFiles from a file (no content when it is absent).</summary>
        public virtual void InsertFiles(string FileName, string RealName, string path, string FileType, string FileLX, string FileCatalog, Database db, DbConnection conn, string ZBGuid = "", int ZBDYTimes = 0, string SignatureType = "")
        {
            InsertFiles(FileName, RealName, File.Exists(path) ? File.ReadAllBytes(path) : null, FileType, FileLX, FileCatalog, db, conn, ZBGuid, ZBDYTimes, SignatureType);
        }

        public virtual void InsertFiles(string FileName, string RealName, byte[] bts, string FileType, string FileLX, string FileCatalog, string ZBGuid = "", int ZBDYTimes = 0, string SignatureType = "")
        {
            InsertFiles(FileName, RealName, bts, FileType, FileLX, FileCatalog, null, null, ZBGuid, ZBDYTimes, SignatureType);
        }

        /// <summary>InsertFiles of a file that belongs to no tender (no ZBGuid), for clarification round ZBDYTimes (034's frmHWQD).</summary>
        public virtual void InsertFiles(string FileName, string RealName, byte[] bts, string FileType, string FileLX, string FileCatalog, int ZBDYTimes)
        {
            InsertFiles(FileName, RealName, bts, FileType, FileLX, FileCatalog, null, null, "", ZBDYTimes, "");
        }

        public virtual void InsertFiles(string FileName, string RealName, string path, string FileType, string FileLX, string FileCatalog, string ZBGuid = "", int ZBDYTimes = 0, string SignatureType = "")
        {
            InsertFiles(FileName, RealName, path, FileType, FileLX, FileCatalog, null, null, ZBGuid, ZBDYTimes, SignatureType);
        }

        /// <summary>Removes a node's file rows of a type and its files in the save folder.</summary>
        public virtual void DeleteFiles(string RealName, string FileCatalog, string FileType = "0")
        {
            ExecuteNonQuery("delete from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and FileType=@FileType", new { RealName, FileCatalog, FileType });
            string file = GetSaveFolder(FileCatalog) + RealName;
            FileOpi.Delete(file);
            FileOpi.Delete(file + ".pdf");
        }

        /// <summary>
        /// Removes file rows by a condition on TBFiles ("FileType=330", "FileType between 2000 and
        /// 3000"); the older callers pass the bare type value ("QB_ZB"), which is matched as FileType.
        /// </summary>
        public virtual void DeleteFilesByFileType(string condition)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(condition, @"[=<>]|\sbetween\s|\sin\s*\(|\slike\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                ExecuteNonQuery("delete from TBFiles where " + condition);
            }
            else
            {
                ExecuteNonQuery("delete from TBFiles where FileType=@FileType", new { FileType = condition });
            }
        }

        /// <summary>The tender's own files (catalog -1) of a clarification number (0: the tender itself).</summary>
        public virtual DataView GetZBFileForm(int ZBDYTimes)
        {
            return ExecuteDataView("select ID,FileName,RealName,FileType,FileLx,SignatureType,FileGuid from TBFiles where FileCatalog='-1' and ZBDYTimes=@ZBDYTimes", new { ZBDYTimes });
        }

        /// <summary>A copy of the node's PDF under a new name in the temp folder (for merging); "" when it has none.</summary>
        public virtual string GetPDFFileReName(string RealName, string FileCatalog)
        {
            string pdf = GetPDFFile(RealName, FileCatalog, "0", true);
            if (string.IsNullOrEmpty(pdf))
            {
                return "";
            }
            string target = context.TemplateTmpPath + Guid.NewGuid().ToString() + ".pdf";
            DirectoryOpi.Exists(Path.GetDirectoryName(Path.GetFullPath(target)), true);
            File.Copy(pdf, target, true);
            return target;
        }
    }
}
