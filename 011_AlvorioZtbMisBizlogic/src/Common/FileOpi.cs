/*
 * Handles file-system chores for an ASP.NET app: it checks and cleans upload file names, creates,
 * copies and date-prunes folders, unzips archives with extension and path filtering, loads XML
 * into DataSets, and maps site-relative paths to disk. Path mapping uses HttpContext when a
 * request is running. Otherwise it falls back to the ZTBFileAbsoluteDirectory appSetting, which
 * may list several roots that GetMultDiretories parses once into a static dictionary shared by all
 * instances. DeleteTempFile prunes two site folders through DeleteDicEx with a one-month cutoff.
 */
using System;
using System.IO;
using System.Web;
using System.Data;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using ICSharpCode.SharpZipLib.Zip;

/**
 * 文件:FileOpi.cs
 * 描述:(1)文件操作实现类
 *      (2)文件夹操作实现类
 *      (3)文件压缩和解压缩
 */
namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// 文件操作封装工具
    /// </summary>
    public class FileOpi
    {
        /// <summary>
        /// Maps a subfolder key to a disk root. It is null until GetMultDiretories first fills it,
        /// and once filled it is reused by every FileOpi instance in the process.
        /// </summary>
        private static Dictionary<string, string> dicFileDircetories; 
        /// <summary>
        /// 文件检查，防止上传可执行程序等，允许的限定
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="AllowFileList">允许文件格式列表，用英文逗号隔开</param>
        public void IsVaildateForCute(string FileName, string AllowFileList)
        {
            // Takes the text after the last dot, lower-cased; for example "Plan.PDF" gives "pdf".
            // A name with no dot makes LastIndexOf return -1, so the whole name becomes the
            // extension.
            string FileExt = FileName.Substring(FileName.LastIndexOf(".") + 1).ToLower();
            // Wrapping the list in commas makes Contains match whole entries only: with list
            // "doc,pdf", "df" is searched as ",df," and fails, while "pdf" matches ",pdf,". List
            // entries are compared as given, so they must be lower case with no spaces.
            AllowFileList = "," + AllowFileList + ",";

            if (!AllowFileList.Contains("," + FileExt+","))
            {
                // Throws instead of returning a flag, so callers must catch it; the message shows
                // the comma-wrapped list.
                throw new Exception(string.Format("不支持您选择的文件类型，系统目前支持后缀名为{0}的文件", AllowFileList));
            }
        }

        //防止出现用户上传文件非法的文件名，应该予以处理
        public string CheckFileName(string strFileName)
        {
            //如果文件名包含空格和#等情况的，应拒绝客户
            if (strFileName.IndexOf(" ") > -1 || strFileName.IndexOf("#") > -1)
            {
                return "上传的文件名称中不能含有空格、#号、%号等字符特殊，请修改文件名称以后重新上传！";
            }

            // An empty string means the name is accepted; any non-empty return is the error text
            // to show.
            return "";
        }
        public string FormatFileName(string strFileName)
        {
            // Replaces '#' with a character and strips %, +, space, &, apostrophe, ·, § and ~; all
            // other characters pass through. Example: "A #1 & B" becomes "A幢1B".
            string strResult = strFileName.Replace("#", "幢").Replace("%", "").Replace("+", "").Replace(" ", "").Replace("&", "").Replace("'", "").Replace("·", "").Replace("§", "").Replace("~", "");
            // A name made only of stripped characters would end up empty, so "_" is returned to
            // keep a usable file name.
            if (strResult.Trim().Equals(string.Empty))
            {
                return "_";
            }
            return strResult;
        }
        /// <summary>
        /// (1)-创建文件夹方法(判断当前文件夹是否存在,不存在就创建之)
        /// </summary>
        /// <param name="StrDicPath">绝对路径</param>
        public void CreateDic(string StrDicPath)
        {
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(StrDicPath))
            {
                Directory.CreateDirectory(StrDicPath);
            }
        }

        /// <summary>
        /// (2)-删除文件方法(判断文件是否存在)
        /// </summary>
        /// <param name="StrFullFileName">文件全路径</param>
        public void DeleteFile(string StrFullFileName)
        {
            // Any failure, such as a locked file or a bad path, is swallowed, so callers cannot
            // tell whether the file is gone.
            try
            {
                if (File.Exists(StrFullFileName))
                {
                    File.Delete(StrFullFileName);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// (3)-删除目录(无参数)
        /// </summary>
        /// <param name="path">目录路径</param>
        public void DeleteDic(string strDicPath)
        {
            // With the current time as cutoff, nearly every file and subfolder counts as older.
            // The whole tree is cleared, and then the folder itself once it is empty.
            DeleteDic(strDicPath, DateTime.Now);
        }
        /// <summary>
        /// (3)-删除文件夹方法(RM)
        /// </summary>
        /// <param name="path">夹物理地址</param>
        ///<param name="dtBefore">时间</param>
        public void DeleteDic(string strDicPath, DateTime dtBefore)
        {
            // A blank or missing path does nothing; a null path throws on Trim.
            if (strDicPath.Trim() == "" || !Directory.Exists(strDicPath)) return;

            DirectoryInfo dirInfo = new DirectoryInfo(strDicPath); //取得文件夹内容

            FileInfo[] files = dirInfo.GetFiles();
            if (files != null && files.Length > 0)
            {
                foreach (FileInfo file in files)
                {
                    // Only files last written before dtBefore are removed; newer ones stay and
                    // keep this folder from being deleted further down.
                    if (file.LastWriteTime < dtBefore) File.Delete(file.FullName);
                }
            }

            DirectoryInfo[] dirs = dirInfo.GetDirectories();
            if (dirs != null && dirs.Length > 0)
            {
                foreach (DirectoryInfo dir in dirs)
                {
                    // Recursion happens only for subfolders whose own LastWriteTime is before the
                    // cutoff; a newer subfolder is left with all its contents.
                    if (dir.LastWriteTime < dtBefore) DeleteDic(dir.FullName, dtBefore);
                }
            }
            // The folder is removed only when nothing is left in it. This applies to the starting
            // folder too, so a fully pruned root disappears as well.
            if (dirInfo.GetFileSystemInfos().Length == 0) Directory.Delete(dirInfo.FullName, true);

        }

        /// <summary>
        /// 删除生成的临时文件，记得加入计划任务中定时删除
        /// </summary>
        public void DeleteTempFile()
        {
            // The cutoff is one calendar month before now; the HttpContext calls below need a live
            // request.
            DateTime dtCurrent = DateTime.Now.AddMonths(-1);
            // DeleteDicEx removes only old subfolders, so loose files directly in these roots are
            // kept.
            this.DeleteDicEx(HttpContext.Current.Server.MapPath("~/AlvorioMisTempFile/"), dtCurrent);
            this.DeleteDicEx(HttpContext.Current.Server.MapPath("~/UploaderTemp/"), dtCurrent);  //webuploader组件产生的文件夹
        }

        /// <summary>
        /// (4)-删除文件夹内早于指定时间的所有子文件夹
        /// </summary>
        /// <param name="strDicPath">夹物理地址</param>
        public void DeleteDicEx(string strDicPath, DateTime dtBefore)
        {
            if (Directory.Exists(strDicPath))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(strDicPath); //取得文件夹内容
                // The catch wraps the whole loop, so one failure, such as a locked file, ends the
                // pass and later subfolders wait for the next run.
                try
                {
                    DirectoryInfo[] dirs = dirInfo.GetDirectories();
                    foreach (DirectoryInfo dir in dirs)
                    {
                        // A subfolder is judged only by its own LastWriteTime and is then deleted
                        // with everything inside it, including newer files.
                        if (dir.LastWriteTime < dtBefore) Directory.Delete(dir.FullName, true); //删除该夹下所有文件

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 将文件大小由Int类型转换为KB类型
        /// </summary>
        /// <param name="AttachLength">文件长度</param>
        /// <returns>文件KB长度</returns>
        public string Get_FileSize(object AttachLength)
        {
            // Convert.ToInt32 accepts numbers or numeric strings; null becomes 0, and values
            // beyond int range throw OverflowException.
            int iLength = Convert.ToInt32(AttachLength);
            // Integer division truncates: 1500 bytes gives "1", and anything under 1024 gives "0".
            int len = iLength / 1024;
            return Convert.ToString(len);
        }

        /// <summary>
        /// 在C#中解压文件(调用第三方公共类库SharpZipLib实现)
        /// </summary>
        /// <param name="zipFile">需解压的文件，绝对路径</param>
        /// <param name="unzipPath">解压后的路径</param> 
        public void UnZipFile(string zipFile, string unzipPath)
        {
            // A null list means no extension filter is applied.
            UnZipFile(zipFile, unzipPath, null);
        }
        /// <summary>
        /// 在C#中解压文件(调用第三方公共类库SharpZipLib实现)
        /// </summary>
        /// <param name="zipFile">需解压的文件，绝对路径</param>
        /// <param name="unzipPath">解压后的路径</param>
        /// <param name="allowFiles">允许解压出来的格式</param>
        public void UnZipFile(string zipFile, string unzipPath, string[] allowFiles)
        {
            ArrayList allowExtFiles;
            if (allowFiles == null)
            {
                allowExtFiles = new ArrayList();
            }
            else
            {
                allowExtFiles = new ArrayList(allowFiles);
            }
            ZipInputStream s = null;
            try
            {
                s = new ZipInputStream(File.OpenRead(zipFile));
                // The root is normalised to an absolute path ending in a separator, and the check
                // below adds one if GetFullPath left it off. The trailing separator stops a
                // sibling such as C:\out2 from passing a prefix test against C:\out.
                string rootPath = Path.GetFullPath(unzipPath + Path.DirectorySeparatorChar);
                if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    rootPath = rootPath + Path.DirectorySeparatorChar;
                }
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Each entry name is resolved against the target folder, so names with .. or a
                    // rooted path can resolve outside it; the prefix test below skips those.
                    string targetPath = Path.GetFullPath(unzipPath + Path.DirectorySeparatorChar + theEntry.Name);
                    string directoryName = Path.GetDirectoryName(targetPath);
                    string fileName = Path.GetFileName(theEntry.Name);
                    string extension = Path.GetExtension(theEntry.Name);

                    // Entries with no file-name part are folder entries and are not written; their
                    // folders are created when a file inside them is extracted.
                    if (fileName != String.Empty)
                    {
                        if (!targetPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        if (extension.Length > 0)
                            extension = extension.Substring(1);
                        // The list is matched exactly and case-sensitively against the extension
                        // without its dot, so "pdf" matches but ".pdf" or "PDF" in the list would
                        // not.
                        if (allowExtFiles != null && allowExtFiles.Count > 0 && !allowExtFiles.Contains(extension))
                        {
                            continue;
                        }

                        if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
                        {
                            Directory.CreateDirectory(directoryName);
                        }

                        // File.Create overwrites any existing file of that name. The loop copies
                        // the current entry in 2048-byte chunks until Read returns 0, which marks
                        // the end of that entry, not of the archive.
                        FileStream streamWriter = File.Create(targetPath);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The zip stream is closed whether extraction finished or failed.
                if (s != null)
                {
                    s.Close();
                }
            }
        }


        /// <summary>
        /// 将XML文件初始化为DataSet对象
        /// </summary>
        /// <param name="strFilePath">XML文件的物理路径</param>
        /// <returns>DataSet对象</returns>
        public DataSet InitXMLToDs(string strFilePath)
        {
            // When the file holds no schema, ReadXml infers tables and columns from the data; a
            // missing file or malformed XML throws.
            DataSet myDs = new DataSet();
            myDs.ReadXml(strFilePath);

            return myDs;
        }

        /// <summary>
        /// 将XML字符串转化为DataSet格式
        /// </summary>
        /// <param name="xmlData">XML字符串</param>
        /// <returns>DataSet格式数据</returns>
        public DataSet ConvertXMLToDataSet(string xmlData)
        {
            StringReader stream = null;
            XmlTextReader reader = null;
            StringReader strReader = null;
            try
            {
                // The same XML text is read twice through two readers: first for its schema, then
                // for its data.
                DataSet xmlDS = new DataSet();
                stream = new StringReader(xmlData); //获取xmlData字符串的数据流
                strReader = new StringReader(xmlData);

                XmlReaderSettings settings = new XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so a document with a
                // DOCTYPE throws and no external resource is fetched.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;

                //从数据流中读取XML
                xmlDS.ReadXmlSchema(XmlReader.Create(stream, settings));
                // BeginLoadData suspends notifications, index upkeep and constraints for the bulk
                // load. EndLoadData turns them back on and can throw if the loaded rows break a
                // constraint.
                foreach (DataTable dt in xmlDS.Tables)
                {
                    dt.BeginLoadData();
                }
                xmlDS.ReadXml(XmlReader.Create(strReader, settings));
                foreach (DataTable dt in xmlDS.Tables)
                {
                    dt.EndLoadData();
                }
                return xmlDS;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// 复制文件夹(剔除.svn等隐藏文件夹)
        /// </summary>
        /// <param name="sourceDirName">原文件夹绝对路径</param>
        /// <param name="destDirName">新文件夹绝对路径</param>
        public void CopyForPackage(string sourceDirName, string destDirName)
        {
            // Paths are joined with backslashes, so Windows separators are assumed throughout.
            if (!sourceDirName.EndsWith(@"\"))
            {
                sourceDirName = sourceDirName + "\\";
            }
            if (!destDirName.EndsWith(@"\"))
            {
                destDirName = destDirName + "\\";
            }

            // Any source path containing .svn or _svn anywhere, not only as the last folder name,
            // is skipped whole.
            if (sourceDirName.Contains(".svn") || sourceDirName.Contains("_svn")) return;

            if (Directory.Exists(sourceDirName))
            {
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }

                //拷贝文件
                foreach (string f in Directory.GetFiles(sourceDirName))
                {
                    // Files already at the destination are overwritten.
                    File.Copy(f, destDirName + Path.GetFileName(f), true);
                }

                foreach (string dir in Directory.GetDirectories(sourceDirName))
                {
                    if (dir.Contains(".svn"))
                    {
                        continue;
                    }
                    // The subfolder's last path segment is appended to the destination, so the
                    // tree shape is kept.
                    CopyForPackage(dir, destDirName + dir.Substring(dir.LastIndexOf("\\") + 1));
                }
            }
        }

        /// <summary>
        /// 是否图片类型
        /// </summary>
        /// <param name="StrFileName"></param>
        /// <returns></returns>
        public bool IsImageFile(string StrFileName)
        {
            // Entries include the dot and are separated by '|'. IndexOf does a substring search on
            // this text, so ".JPG", once lower-cased to ".jpg", is found.
            string AllowImgFileType = ".jpeg|.gif|.jpg|.png|.bmp|.pic|.tiff|.ico|.iff|.lbm|.mag|.mac|.mpt|.opt|"; //支持上传的图片格式
            // The extension includes the dot and is lower-cased to match the list. A name with no
            // dot makes Substring throw
            // ArgumentOutOfRangeException.
            string ExtendName = StrFileName.Substring(StrFileName.LastIndexOf('.')).ToLower(); //扩展名
            return AllowImgFileType.ToLower().IndexOf(ExtendName) > -1;
        }
        /// <summary>
        /// 合法性验证，替换操作系统中一些非法字符
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <returns></returns>
        public string ValidateFileName(string FileName)
        {
            // Every character the platform disallows in a file name is removed, not replaced.
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();

            for (int i = 0; i < invalidFileNameChars.Length; i++)
            {
                FileName = FileName.Replace(invalidFileNameChars[i].ToString(), "");
            }

            // After cleaning, names are cut to 100 characters, which can drop the extension of a
            // long name.
            if (FileName.Length > 100)
            {
                return FileName.Substring(0, 100);
            }
            else
                return FileName;
        }

        #region 公用默认方法
        /// <summary>
        /// (1)-獲取文件/?/夹的物理绝对路径(默认值为:~/文件夹/XXX)
        /// </summary>
        /// <param name="RelativePath">相对路径</param> 
        /// <returns></returns>
        public string GetAbsolutePath(string RelativePath)
        {
            // Inside a request the web server maps the path; outside one, such as in a background
            // job, the appSetting is used instead.
            if (HttpContext.Current != null)
            {
                return HttpContext.Current.Server.MapPath(RelativePath);
            }
            else
            {
                // Without the setting the result is an empty string, which callers must treat as
                // no path.
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["ZTBFileAbsoluteDirectory"])) return "";
                string FileAbsoluteDir = ConfigurationManager.AppSettings["ZTBFileAbsoluteDirectory"];

                // Single-root form: leading ~ and / are trimmed and the first segment is dropped
                // before joining. Example: a setting of D:\Files with "~/Upload/sub/a.doc" gives
                // D:\Files\sub/a.doc.
                if (!FileAbsoluteDir.Contains("?")) return Path.Combine(ConfigurationManager.AppSettings["ZTBFileAbsoluteDirectory"], RelativePath.TrimStart('~', '/').Substring((RelativePath.TrimStart('~', '/').IndexOf('/')) + 1)); //最前面的斜杠要移掉

                //多目录处理
                Dictionary<string, string> dicFileDir = this.GetMultDiretories();

                // Multi-root form: the first segment picks the root. Example: "~/Upload/sub/a.doc"
                // looks up key "Upload" and joins its root with "sub/a.doc"; an unknown key gives
                // an empty string.
                if (dicFileDir != null && dicFileDir.Count > 0)
                {
                    // A path with no '/' after trimming makes IndexOf return -1, and Substring
                    // then throws.
                    string SubDir = RelativePath.TrimStart('~', '/').Substring(0, RelativePath.TrimStart('~', '/').IndexOf('/'));
                    if (dicFileDir.ContainsKey(SubDir))
                    {
                        return Path.Combine(dicFileDir[SubDir], RelativePath.TrimStart('~', '/').Substring((RelativePath.TrimStart('~', '/').IndexOf('/')) + 1));

                    }
                    else
                        return "";
                }
                else
                    return "";


            }

        }
        /// <summary>
        /// 获取场景二的多目录
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetMultDiretories()
        {
            // Once the cache is filled it is returned as is, and the setting is not read again.
            if (dicFileDircetories != null && dicFileDircetories.Count > 0) return dicFileDircetories;
            string FileAbsoluteDir = ConfigurationManager.AppSettings["ZTBFileAbsoluteDirectory"];

            // A setting with no '?' is the single-root form, which GetAbsolutePath handles on its
            // own.
            if (!FileAbsoluteDir.Contains("?")) return null;

            dicFileDircetories = new Dictionary<string, string>();

            try
            {
                // The expected form is key?root entries joined by '|'. Example:
                // "Upload?D:\A|Temp?E:\B" maps Upload to D:\A and Temp to E:\B.
                foreach (string FileDir in FileAbsoluteDir.Split('|'))
                {
                    string[] arrFileDir = FileDir.Split('?');
                    // A repeated key, or an entry without '?', throws here; the catch logs it and
                    // returns null.
                    dicFileDircetories.Add(arrFileDir[0], arrFileDir[1]);

                }

                return dicFileDircetories;
            }
            catch (Exception ex)
            {
                LogHelper.Error("GetMultDiretories报错", ex);
                return null;
            }
        }


        /// <summary>
        /// 绝对路径，获取可用的文件名，如果文件名存在时就生成(1).XXX 的文件，如果还存在，就生成(2).XXX 的文件
        /// </summary>
        /// <param name="AbsoluteFullFileName"></param>
        /// <returns></returns>
        public string GetAvailableFileName(string AbsoluteFullFileName)
        {
            FileInfo fi = new FileInfo(AbsoluteFullFileName);
            // A name that is not taken is returned unchanged.
            if (!fi.Exists) return AbsoluteFullFileName;

            int iCounter = 0;
            string fNameNoExt = Path.GetFileNameWithoutExtension(fi.Name);

            while (true)
            {
                iCounter++;
                // The counter starts at 1 and grows until a free name is found: if a.doc and
                // a(1).doc exist, a(2).doc is returned.
                string strFullPath = Path.Combine(fi.DirectoryName, fNameNoExt + "(" + iCounter.ToString() + ")" + fi.Extension);

                if (!File.Exists(strFullPath)) return strFullPath;
            }

        }
        #endregion
    }
}
