/*
 * Static helpers for files in an ASP.NET site. They map virtual paths to physical ones through the
 * current HttpContext, read and write text in the system default code page, save posted uploads,
 * list a directory as a DataView of links, and look up MIME types in the registry.
 * ReadStrFromFilePath, WriteStrToFilePath and WriteStrToFilePathAppend take a virtual path, map
 * it, then hand off to the physical-path variants. Those wrappers need a live request; the
 * physical-path methods do not. Log writing either opens the file on every call, or keeps one
 * cached StreamWriter in FSDictionary guarded by _FSLock.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Web.Security;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using MongoDB.Bson;
using Microsoft.Win32;

namespace Alvorio.Frame.Common
{
    public class FileOperate
    {
        /// <summary>
        /// Backing store for FSDictionary, mapping a log file path to its open writer;
        /// LogFileWriteWithLock keeps at most one entry in it.
        /// </summary>
        public static Dictionary<string, StreamWriter> _FSDictionary;
        /// <summary>
        /// Guards every read and change of the writer cache inside LogFileWriteWithLock.
        /// </summary>
        private static readonly object _FSLock = new object();
        /// <summary>
        /// 文件操作日志字典
        /// </summary>
        public static Dictionary<string, StreamWriter> FSDictionary
        {
            get
                {
                
                    // The getter never returns null: if the field is null, including after the
                    // setter assigned null, a new empty dictionary is created here.
                    if (_FSDictionary == null)
                        _FSDictionary = new Dictionary<string, StreamWriter>();
                    return _FSDictionary;
            }
            set
            {
                _FSDictionary = value;
            }
        }
        //替换非法文件名
        public static string ReplaceFileName(string fileName)
        {
            // Forbidden file-name characters are removed, not substituted, so "a:b?.txt" becomes
            // "ab.txt"; a name made only of such characters becomes empty.
            return fileName.Replace(@"\", "").Replace(@"\", "").Replace(@"/", "").Replace(@":", "").Replace(@"*", "").Replace(@"?", "").Replace(@"<", "").Replace(@">", "").Replace(@"""", "").Replace(@"|", "");
        }
        //通过用户产生的路径获得文件名
        public static string GetFileName(string filePath)
        {
            // Only backslashes count as separators here, so a path written with forward slashes
            // comes back whole; "C:\dir\a.txt" gives "a.txt".
            if (filePath.IndexOf(@"\") == -1)
            {
                return filePath;
            }
            else
            {
                return filePath.Substring(filePath.LastIndexOf(@"\") + 1);
            }
        }
        //通过客户端选择的路径获取文件名
        public static string RetriveFileName(string filename)
        {
            string filePath = "";
            // Forward slashes become backslashes and doubled backslashes collapse, so
            // "C:/docs//a.txt" becomes "C:\docs\a.txt" and the method returns "a.txt"; a bare name
            // is returned unchanged.
            filename = filename.Replace(@"/", @"\").Replace(@"\\", @"\");
            if (filename.IndexOf(@"\") == -1)
            {
                return filename;
            }
            else
            {
                filePath = filename.Substring(filename.LastIndexOf(@"\") + 1);
                return filePath;
            }

        }
        /// <summary>
        /// 获取文件类型,通过注册表查询
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <returns>文件类型</returns>
        public static string GetFileContentType(string filename)
        {
            try
            {
                string filepart = filename;
                // Only the last dot-separated segment is used, so "report.final.pdf" looks up
                // "pdf"; a name with no dot uses the whole name.
                string[] Extension = filepart.Split(new char[] { '.' });

                string FileContentType = string.Empty;

                string registSubKey = @"MIME\Database\Content Type\" + Extension[Extension.Length - 1];
                RegistryKey m_RegistryKey = Registry.ClassesRoot.OpenSubKey(registSubKey);
                // If the subkey is absent, OpenSubKey returns null and this call throws; the catch
                // logs it and the method returns an empty string, the same result as a missing
                // value.
                object obj = m_RegistryKey.GetValue("Content Type");
                FileContentType = obj == null ? string.Empty : obj.ToString();

                m_RegistryKey.Close();
                return FileContentType;
            }
            catch(Exception ex)
            {
                LogOperate.WriteLog_WithDateTime(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Keeps only files ending in .asp, .baml, .c or .cs; fileType does not filter, it only
        /// picks the extension stripped to form Key.
        /// </summary>
        public static DataView ListFilesFromDir(string dir,string fileType)
        {
            DataTable dt = null;
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("FileName");
            dt.Columns.Add("Key");
            dt.Columns.Add("FileUrl");
            dt.Columns.Add("OnlyViewFileUrl");
            // dir is mapped only for the listing; FileUrl and the view link reuse the unmapped
            // dir, so they stay site-relative.
            string[] fileNames = Directory.GetFiles(HttpContext.Current.Server.MapPath(dir));
            string fName = "";
            bool isValidFile = true;
            for (int i = 0; i < fileNames.Length; i++)
            {
                // Names are lowercased before the extension test, so "Main.CS" is kept and stored
                // as "main.cs".
                fName = GetFileName(fileNames[i]).ToLower();
                isValidFile = fName.EndsWith(".asp") || fName.EndsWith(".baml")  || fName.EndsWith(".c") || fName.EndsWith(".cs");
                if (isValidFile)
                {
                    DataRow dr = dt.NewRow();
                    // ID is the index in the unfiltered listing, so skipped files leave gaps in
                    // the IDs.
                    dr["ID"] = i;
                    dr["FileName"] = fName;
                    // With fileType "cs", "main.cs" gets Key "main"; this is a plain Replace, so
                    // the same text anywhere else in the name is removed as well.
                    dr["Key"] = fName.ToLower().Replace(("." + fileType.ToLower()), "");
                    dr["FileUrl"] = (dir + "/" + fName);
                    // Builds a ready-made anchor whose query string names this class with op
                    // DownLoadFileForUserFriend and IsOnlyView=1; dir and fName are concatenated
                    // without URL encoding.
                    dr["OnlyViewFileUrl"] = ("<a href=\"/Ajax/OnLoadDataCtrl.aspx?ServiceFullName=Alvorio.Frame.Common.FileOperate&SourceTableName=CommonWebImage&op=DownLoadFileForUserFriend&IsOnlyView=1&TxtPath=" + dir + "&TxtFileName="+ fName + "\">查看 </a>");
                    dt.Rows.Add(dr);
                }
            }
            return dt.DefaultView;
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="iFile"></param>
        /// <param name="path"></param>
        public static void UploadFile(HtmlInputFile iFile, string path)
        {
            // Nothing is saved when no file was posted or the posted file is empty.
            if (iFile.PostedFile != null && iFile.PostedFile.ContentLength > 0)
            {
                //检查文件夹是否存在，不存在则创建
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                iFile.PostedFile.SaveAs(path + FileOperate.RetriveFileName(iFile.PostedFile.FileName));
            }
        }
        /// <summary>
        /// 上传文件(自定义文件名)
        /// </summary>
        /// <param name="iFile"></param>
        /// <param name="path"></param>
        public static void UploadFile(HtmlInputFile iFile, string path,string filename)
        {
            //检查文件夹是否存在，不存在则创建
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // Saves whatever was posted, with no length check; path must end with a separator
            // because it is joined by concatenation.
            iFile.PostedFile.SaveAs(path + filename);
        }
        /// <summary>
        /// 读取已上传的文件
        /// </summary>
        /// <param name="iFile">页面HtmlInputFile对象</param>
        /// <returns>(文件未上传时返回空字节)</returns>
        public static byte[] RetriveUploadFileByte(HtmlInputFile iFile)
        {
            // An empty upload yields a zero-length array, not null.
            if (iFile.PostedFile.ContentLength > 0)
            {
                byte[] readBytes = new byte[iFile.PostedFile.ContentLength];
                // The buffer is sized from ContentLength and filled by a single Read call on the
                // posted stream.
                iFile.PostedFile.InputStream.Read(readBytes, 0, iFile.PostedFile.ContentLength);
                return readBytes;
            }
            else
                return new byte[0];
        }
        /// <summary>
        /// 根据路径删除文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        public static void DeleteFile(string filePath)
        {
            // A path that does not exist is ignored.
            if (File.Exists(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                // The file is first overwritten in place with zeros of its own length, opened with
                // FileShare.None, and only then deleted.
                byte[] b = new byte[fi.Length];
                FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                fs.Write(b, 0, b.Length);
                fs.Close();
                File.Delete(filePath);

            }

        }
        /// <summary>
        /// 根据路径删除物理文件夹
        /// </summary>
        /// <param name="dirPath">物理文件夹路径</param>
        /// <param name="recursive">递归删除 </param>
        public static void DeleteDir(string dirPath, bool recursive)
        {
            // A missing folder is ignored; with recursive false, Directory.Delete throws if the
            // folder is not empty.
            if (Directory.Exists(dirPath))
            {
                Directory.Delete(dirPath, recursive);

            }

        }
        /// <summary>
        /// 从文本文件中读取所有文字，并按GB2312格式编码返回
        /// </summary>
        /// <param name="sFilePath">文本文件路径</param>
        /// <returns></returns>
        public static string ReadStrFromFilePath(string sFilePath)
        {
            // Needs HttpContext.Current, so it only works during a request; sFilePath is a virtual
            // path such as "~/a.txt".
            string sAbsolutePath = HttpContext.Current.Server.MapPath(sFilePath);
            return ReadStrFromAbsoluteFilePath(sAbsolutePath);
        }
        /// <summary>
        /// 获得真实路径的文件
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static string ReadStrFromAbsoluteFilePath(string sFilePath)
        {
            string str = "";
            // Encoding.Default is the machine's ANSI code page, so how the text decodes depends on
            // the server's regional settings.
            StreamReader sr = new StreamReader(sFilePath, System.Text.Encoding.Default);
            str = sr.ReadToEnd();
            sr.Close();
            return str;

        }
        /// <summary>
        /// 获得真实路径的文件
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static string ReadStrFromAbsoluteFilePath(string sFilePath,Encoding Encode)
        {
            string str = "";
            // Same as the one-argument overload, but the caller chooses the encoding.
            StreamReader sr = new StreamReader(sFilePath, Encode);
            str = sr.ReadToEnd();
            sr.Close();
            return str;

        }
        /// <summary>
        /// 将符合GB2312编码的字符串写入制定路径的文本文件
        /// </summary>
        /// <param name="strPath">要写入的文件路径</param>
        /// <param name="strContent">需要写入的字符串</param>
        public static void WriteStrToFilePath(string strPath, string strContent)
        {
            // The mapped physical path goes to WriteStrToMapFilePath.
            WriteStrToMapFilePath(HttpContext.Current.Server.MapPath(strPath), strContent);
        }

        public static void WriteStrToMapFilePath(string strMapPath, string strContent)
        {
            // Encodes with the same default code page that ReadStrFromAbsoluteFilePath reads with;
            // FileMode.Create truncates an existing file.
            Byte[] arString = System.Text.Encoding.Default.GetBytes(strContent);
            FileStream fs = new FileStream(strMapPath, FileMode.Create, FileAccess.Write, FileShare.None);
            fs.Write(arString, 0, arString.Length);
            fs.Close();
        }
        public static void WriteByteToFilePath(string strPath, byte[] bFile, bool isCover)
        {
            string absolutePath = HttpContext.Current.Server.MapPath(strPath);
            // isCover true replaces any existing file; false writes only when no file exists yet,
            // and otherwise leaves it untouched without raising an error.
            if (isCover)
            {
                if (File.Exists(absolutePath))
                {
                    File.Delete(absolutePath);
                }
                FileStream fs = new FileStream(absolutePath, FileMode.Create, FileAccess.Write, FileShare.None);
                fs.Write(bFile, 0, bFile.Length);
                fs.Close();
            }
            else
            {
                if (!File.Exists(absolutePath))
                {
                    FileStream fs = new FileStream(absolutePath, FileMode.Create, FileAccess.Write, FileShare.None);
                    fs.Write(bFile, 0, bFile.Length);
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// 根据相对路径，获Byte[]
        /// </summary>
        /// <param name="strPath">相对路径</param>
        /// <returns></returns>
        public static byte[] ReadBytesFromFilePath(string strPath)
        {
            // The buffer is sized to the file length and filled by one Read call.
            FileStream fs = new FileStream(HttpContext.Current.Server.MapPath(strPath), FileMode.Open, FileAccess.Read);
            Byte[] arString = new Byte[fs.Length];
            fs.Read(arString, 0, (int)fs.Length);//将流读入字节数组
            fs.Close();
            return arString;
        }

        /// <summary>
        /// 将符合GB2312编码的字符串追加写入制定路径的文本文件
        /// </summary>
        /// <param name="strPath">要写入的文件路径</param>
        /// <param name="strContent">需要写入的字符串</param>
        public static void WriteStrToFilePathAppend(string strPath, string strContent)
        {
            // The mapped physical path goes to WriteStrToFileMapPathAppend.
            WriteStrToFileMapPathAppend(HttpContext.Current.Server.MapPath(strPath),strContent);
        }
        public static void WriteStrToFileMapPathAppend(string strMapPath, string strContent)
        {
            Byte[] arString = System.Text.Encoding.Default.GetBytes(strContent);
            // FileMode.Append creates a missing file and positions writes at its end.
            FileStream fs = new FileStream(strMapPath, FileMode.Append, FileAccess.Write, FileShare.None);
            fs.Write(arString, 0, arString.Length);
            fs.Close();
        }
        /// <summary>
        /// 根据（生成的，服务器文件系统的）绝对路径创建一个文件，该文件内容为流文件
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="FileContent"></param>
        public static string CreatFileByByte(string FileName, byte[] FileContent)
        {
            // Each call writes into a new GUID-named folder under the application's Temp folder,
            // so equal FileName values from different calls do not collide; the physical path is
            // returned.
            UrlOperate.CreatRootTempFolder();
            string ExportFilePath = HttpContext.Current.Server.MapPath(UrlOperate.GetApplicationPath() + "/Temp");

            string FileFolderGuid = Guid.NewGuid().ToString();
            ExportFilePath = ExportFilePath + @"\" + FileFolderGuid;
            if (!Directory.Exists(ExportFilePath))
                Directory.CreateDirectory(ExportFilePath);

            ExportFilePath = ExportFilePath + @"\" + FileName;
            // The folder was just created, so the file is normally absent and gets written here.
            if (!File.Exists(ExportFilePath))
            {
                FileStream fileStream = new FileStream(ExportFilePath, FileMode.OpenOrCreate, FileAccess.Write);
                BinaryWriter bw = new BinaryWriter(fileStream);
                bw.Write(FileContent);
                bw.Close();
                fileStream.Close();
            }
            return ExportFilePath;
        }

        /// <summary>
        /// 不安全的适合批量的 写log类
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="strLog"></param>
        public static void LogFileWrite(string FilePath, string strLog)
        {
            // Opens, appends and closes the file on every call; OpenOrCreate followed by the seek
            // to the end gives append behaviour.
            FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter m_streamWriter = new StreamWriter(fs);
            m_streamWriter.BaseStream.Seek(0, SeekOrigin.End);
            m_streamWriter.WriteLine(strLog);
            m_streamWriter.Flush();
            m_streamWriter.Close();
            fs.Close();
        }
        /// <summary>
        /// 老版函数不建议继续用在日志类中
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="strLog"></param>
        public static void LogFileWriteWithLock(string FilePath, string strLog)
        {
            // All cache access happens under _FSLock; the writer for the last-used path stays open
            // between calls.
            lock (_FSLock)
            {
            StreamWriter m_streamWriter;
            if (FSDictionary.ContainsKey(FilePath))
                m_streamWriter = FSDictionary[FilePath];
            else
            {
                // Switching to a new path flushes and closes every cached writer, ignoring errors,
                // then clears the cache. Only one log file is therefore held open at a time, and
                // alternating between two paths reopens the file on each switch.
                foreach (StreamWriter item in FSDictionary.Values)
                {
                    try
                    {
                        item.Flush();
                        item.Close();
                        item.BaseStream.Close();
                    }
                    catch { }
                }
                FSDictionary.Clear();
                FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Write);
                m_streamWriter = new StreamWriter(fs);
                // Adds through the field directly; the FSDictionary getter above has already
                // ensured it exists.
                _FSDictionary.Add(FilePath, m_streamWriter);
            }
            // The seek makes the write append even though the file was opened with OpenOrCreate;
            // the flush writes the line out while the writer stays open.
            m_streamWriter.BaseStream.Seek(0, SeekOrigin.End);
            m_streamWriter.WriteLine(strLog);
            m_streamWriter.Flush();
            }
        }
        /// <summary>
        /// 检查文件文件类型是否允许上传
        /// </summary>
        /// <param name="filePre">上传文件类型</param>
        /// <param name="AllowFileLst">允许上传的类型列表</param>
        /// <returns></returns>
        public static bool CheckFileCanUpload(string filePre, out string AllowFileLst)
        {
            // Example: the list "JPG;png" becomes ";jpg;png;", and filePre "png" matches ";png;".
            // filePre itself is not lowercased, so "PNG" does not match; the out parameter returns
            // the normalized list.
            AllowFileLst = ApplicationOperate.AllowFileLst;

            AllowFileLst = AllowFileLst.ToLower();
            if (!AllowFileLst.StartsWith(";")) AllowFileLst = ";" + AllowFileLst;
            if (!AllowFileLst.EndsWith(";")) AllowFileLst = AllowFileLst + ";";
            if (AllowFileLst.IndexOf(";" + filePre + ";") < 0) return false;
            return true;
        }
        /// <summary>
        /// 字节长度转换为M、K单位
        /// </summary>
        /// <param name="Length">字节长度</param>
        /// <returns></returns>
        public static string getFileSize(long Length)
        {
            // The thresholds are powers of ten while the divisions use 1024: 1,500,000 gives "1.4
            // M", 2048 gives "2 K", 1010 gives "1 K" and 500 gives "500 B".
            double size = Convert.ToDouble(Length);
            if (size > 1000000)
                return (size / (1024 * 1024)).ToString("#,0.# ") + "M";
            else if (size > 1000)
                return (size / 1024).ToString("#,0.# ") + "K";
            else
                return size + " B";
        }

    }
}
