/*
 * Compresses files into zip archives and extracts them using SharpZipLib, and falls back to an
 * external archiver executable in the startup folder when that fails. Both directions report
 * progress through OnProgressChanged via DoProcess and always finish by reporting 100. MakeZipFile
 * expands directories into their files and writes entries named relative to routePath in 5 MB
 * chunks; on any error it deletes the output and may call Rar. UnZipFile streams entries into
 * unzipPath, skips entries that would land outside it and can filter by extension; on error it
 * clears the target folder and calls UnRar. Both methods set SharpZipLib's global default code
 * page to GBK, which then applies to every later archive in the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;


namespace QuaroNex.Bizlogic
{
    /// <summary>
    /// 用开源的 SharpZipLib.dll 类进行 压缩/解压缩 操作
    /// 1.可压缩单个文件或文件夹下的所有文件(不嵌套压缩)
    /// 2.可解压缩指定文件到文件夹
    /// </summary>
    public class ZipFile
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(Functions).GetType());

        #region 回调事件

        //创建一个委托
        public delegate void ProgressChangeDelegate(string message, decimal CurrentVal, string batchMsg = "",int currentStep=-1,bool state=false);

        #endregion

        #region 进度条设定事件

        /// <summary>
        /// Values above 100 are dropped; handlers receive only the message and the value, so the
        /// delegate's other parameters keep their defaults ("", -1, false).
        /// </summary>
        protected void DoProcess(string msg, decimal CurrentVal)
        {
            if (CurrentVal <= 100)
            {
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(msg, CurrentVal);
                }
            }

        }
        /// <summary>
        /// 将外部方法委托给OnProgressChanged事件，实现进度条的动态控制
        /// </summary>
        public event ProgressChangeDelegate OnProgressChanged;

        #endregion

        private static ZipFile m_instance = null;

        /// <summary>
        /// A shared instance is created on first access, but the constructor is public, so separate
        /// instances such as the one PostUrlHelper creates have their own subscribers, or none at
        /// all.
        /// </summary>
        public static ZipFile Instance
        {
            get
            {
                if (m_instance == null) m_instance = new ZipFile();
                return m_instance;
            }
        }

        public ZipFile()
        {
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="routePath">文件的跟路径</param>
        /// <param name="filenameToZip">要进行压缩的文件名</param>
        /// <param name="Zipedfiledname">压缩后生成的压缩文件名</param>
        /// <param name="CompressionLevel">压缩率 0-9 0无压缩 越高压缩程度越大</param>
        /// <param name="password">密码</param>
        /// <param name="comment">备注</param>
        /// <param name="IsNeedRar">当zip压缩失败时,采用winrar压缩(默认支持)</param>
        /// <returns>压缩路径有异常时返回提示信息，否则返回空字符串</returns>
        public string MakeZipFile(string routePath, string[] filenameToZip, string Zipedfiledname, int CompressionLevel, string password, string comment = "", bool IsNeedRar = true, bool IsUnicodeText = false)
        {
            //回收资源
            System.Windows.Forms.Application.DoEvents();
            GC.Collect();

            // 5 × 1024 × 1024 bytes; one buffer of this size is allocated for each file that is
            // read.
            const int bufflen = 5242880; //5M

            FileStream fileWriter = null;
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream ZipStream = null;
            FileStream Reader = null;
            try
            {
             
                //设置支持中文字符编码
                ICSharpCode.SharpZipLib.Zip.ZipConstants.DefaultCodePage = System.Text.Encoding.GetEncoding("GBK").CodePage;
                // A path from a drive's root (X:\), or from the root of a system without drives (/).
                Regex regex = new Regex(@"^([a-zA-Z]{1}[:]{1}\\|/)([a-zA-Z0-9_-]+(\\[a-zA-Z0-9_-]+)*)*");
                // The regex is anchored only at the start and requires a drive root such as "D:\"
                // or a leading "/": "D:\out\a.zip" passes, while "out\a.zip" fails, and then the
                // target is deleted and a message is returned with nothing zipped.
                if (!regex.Match(Zipedfiledname).Success)
                {
                    File.Delete(Zipedfiledname);
                    return "压缩路径有异常,请检查"; ;
                }

                // Each directory given is removed from the list and handed to
                // DirectoryOpi.GetListFiles by ref; the loop below zips whatever the list holds
                // afterwards, and any directory still in it becomes an empty entry ending in "/".
                List<string> files = new List<string>(filenameToZip);
                foreach (string path in filenameToZip)
                {
                    if (Directory.Exists(path))
                    {
                        files.Remove(path);
                    }
                    DirectoryOpi.GetListFiles(path, ref files);
                }

                using (fileWriter = File.Open(Zipedfiledname, System.IO.FileMode.Create))
                {
                    using (ZipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(fileWriter))
                    {
                        if (password != null && password.Length > 0)
                        {
                            ZipStream.Password = password;
                        }

                        if (comment != null && comment.Length > 0)
                        {
                            ZipStream.SetComment(comment);
                        }

                        ZipStream.SetLevel(CompressionLevel);
                        string fileName = "";
                        for (int i = 0; i < files.Count; i++)
                        {
                            fileName = files[i];
                            if (Directory.Exists(fileName))
                            {
                                // Entry names are the path minus the routePath prefix, so every
                                // path must start with routePath: with routePath "C:\data\",
                                // "C:\data\sub\a.txt" becomes "sub\a.txt".
                                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(fileName.Substring(routePath.Length) + "/");

                                ZipStream.PutNextEntry(entry);
                            }
                            else
                            {
                                using (Reader = File.OpenRead(fileName))
                                {
                                    long fileSize = Reader.Length;

                                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(fileName.Substring(routePath.Length));
                                    // Entries are stamped with the current time, not the file's
                                    // own modification time.
                                    entry.DateTime = DateTime.Now;
                                    entry.Size = fileSize;
                                    entry.IsUnicodeText = IsUnicodeText;

                                    ZipStream.PutNextEntry(entry);

                                    if (!regex.Match(Zipedfiledname).Success)
                                    {
                                        File.Delete(Zipedfiledname);
                                        return "压缩路径有异常,请检查"; ;
                                    }

                                    byte[] buff = new byte[bufflen];
                                    int size = 0;
                                    int sizes = 0;
                                    do
                                    {
                                        size = Reader.Read(buff, 0, buff.Length);
                                        ZipStream.Write(buff, 0, size);
                                        sizes = sizes + size;
                                        if (fileSize != 0)
                                        {
                                            // Overall progress is (i + fraction) × 100 / count;
                                            // for the second of four files (i = 1) half read, that
                                            // is 1.5 × 100 / 4 = 37.5. Empty files skip this step,
                                            // which avoids dividing by zero.
                                            decimal pValue = (decimal)sizes / fileSize;

                                            DoProcess("正在压制...", ((i + pValue) * 100) / files.Count);
                                        }
                                       
                                    } while (size > 0);
                                    Reader.Close();
                                }
                            }
                        }

                        // Finish writes the archive's central directory; without it the zip would
                        // not be readable.
                        ZipStream.Finish();
                        ZipStream.Close();
                    }
                    fileWriter.Close();
                }
                return "";

            }
            catch (Exception ex)
            {

                // On any failure the partial output is deleted and, if allowed, the external
                // archiver is tried; "" is returned either way, so the return value does not show
                // which path produced the archive.
                logger.Error("zip压缩失败", ex);

                //操作失败 @_@
                File.Delete(Zipedfiledname);

                if (IsNeedRar)
                {
                    //用winrar压缩
                    Rar(routePath, filenameToZip, Zipedfiledname, password);
                }
                return "";
            }
            finally
            {
                // Runs on every path, so listeners always see a final 100.
                DoProcess("正在压制...", 100);
                GC.Collect();
            }
        }
        /// <summary>
        /// Uses the archiver in the startup folder, or the one in its x64 subfolder. It passes "a",
        /// an optional -p password, the archive and every input relative to routePath, runs hidden
        /// with routePath as working directory so those relative names resolve, and waits for it to
        /// exit.
        /// </summary>
        public void Rar(string routePath, string[] filenameToZip, string Zipedfiledname, string password)
        {
            try
            {
                //用winrar压缩
                string runPath = System.Windows.Forms.Application.StartupPath + @"\WinRAR.exe";

                if (!File.Exists(runPath))
                {
                    runPath = System.Windows.Forms.Application.StartupPath + @"\x64\WinRAR.exe";
                }

                string doParent = @" a " + QuoteArgument(Zipedfiledname);
                if (!string.IsNullOrEmpty(password))
                {
                  
                    // For example, password abc and target x.zip give  a -p"abc" "x.zip".
                    doParent=@" a -p" + QuoteArgument(password)  + " " + QuoteArgument(Zipedfiledname);
                }

                foreach (var fileToZip in filenameToZip)
                {
                    doParent = doParent + " " + QuoteArgument(fileToZip.Substring(routePath.Length).ToString());
                }

                var doMentInfo = new System.Diagnostics.ProcessStartInfo();
                doMentInfo.FileName = runPath;
                doMentInfo.Arguments = doParent;
                doMentInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                doMentInfo.WorkingDirectory = routePath;
                System.Diagnostics.Process doMent = new System.Diagnostics.Process();
                doMent.StartInfo = doMentInfo;
                doMent.Start();
                doMent.WaitForExit();
                doMent.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 为命令行参数加引号
        /// </summary>
        /// <param name="value">参数值</param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Embedded quotes become \" and a trailing backslash is doubled so it does not escape
            // the closing quote: C:\dir\ becomes "C:\dir\\", and a"b becomes "a\"b".
            string text = (value ?? "").Replace("\"", "\\\"");
            if (text.EndsWith("\\"))
            {
                text = text + "\\";
            }
            return "\"" + text + "\"";
        }

        #region 解压

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <returns></returns>
        public void UnZipFile(string zipFile, string unzipPath, string password = "")
        {
            // Passing null for allowFiles means every extension is extracted.
            this.UnZipFile(zipFile, unzipPath, null, password);
        }
        public void UnZipFile(string zipFile, string unzipPath, string[] allowFiles, string password)
        {
            if (!System.IO.Directory.Exists(unzipPath))
                System.IO.Directory.CreateDirectory(unzipPath);

            // A null list becomes empty, which allows every file; otherwise extensions are
            // compared without the dot and case-sensitively, so "dll" lets a.dll through but not
            // a.DLL.
            ArrayList allowFileList = null;
            if (allowFiles == null)
                allowFileList = new ArrayList();
            else
                allowFileList = new ArrayList(allowFiles);

            //分块读取，大文件不会因为超出内存而引发系统进程BUG进而导致自动重起/关机
            FileStream fileReader = null;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream s = null;
            FileStream streamWriter = null;

            try
            {
                //设置支持中文字符编码
                ICSharpCode.SharpZipLib.Zip.ZipConstants.DefaultCodePage = System.Text.Encoding.GetEncoding("GBK").CodePage;

                fileReader = new FileStream(zipFile, System.IO.FileMode.Open, FileAccess.Read);
                s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fileReader);
                if (!string.IsNullOrEmpty(password))
                {
                    s.Password = password;
                }
                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;

                // Progress divides s.Position by the archive length, for example 2,621,440 of
                // 10,485,760 gives 25.
                long fileTotalSize = fileReader.Length;
                int size = 5242880;
                byte[] buffer = new byte[size];//每次读取5M
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Entries that resolve outside unzipPath, such as "..\x.dll", are skipped
                    // without any error.
                    string entryPath = GetEntryPath(unzipPath, theEntry.Name);
                    if (entryPath == null)
                        continue;

                    string directorName = Path.GetDirectoryName(entryPath);
                    // Directory entries, whose names end in "/", have an empty file name; for them
                    // only the folder is created.
                    string fileName = Path.GetFileName(theEntry.Name);
                    string extendFileName = Path.GetExtension(theEntry.Name);

                    //生成解压目录
                    if (!Directory.Exists(directorName))
                        Directory.CreateDirectory(directorName);

                    if (fileName != String.Empty)
                    {
                        //去除"."符
                        if (extendFileName.Length > 0)
                            extendFileName = extendFileName.Substring(1);

                        //判断文件的扩展名是否是所允许的，不合法则过滤不处理
                        if (allowFileList == null || allowFileList.Count <= 0 || allowFileList.Contains(extendFileName))
                        {
                            // File.Create overwrites any existing file at that path.
                            streamWriter = System.IO.File.Create(entryPath);
                            while (true)
                            {
                                //读取压缩文件
                                size = s.Read(buffer, 0, buffer.Length);
                                if (size > 0)
                                {
                                    //写解压缩文件
                                    streamWriter.Write(buffer, 0, size);
                                    //计算百分比
                                    decimal CurrentVal = (s.Position * 100.0m / fileTotalSize);
                                    DoProcess("正在解压...", CurrentVal);
                                }
                                else
                                    break;
                            }

                            streamWriter.Close();
                        }
                    }
                }
                s.Close();
            }
            catch (Exception ex)
            {
                // Closes the open streams, logs, resets unzipPath through DirectoryOpi, then
                // retries the same archive with the external archiver.
                if (fileReader != null)
                {
                    fileReader.Close();
                }
                if (s != null)
                {
                    s.Close();
                }
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }

                logger.Error("解压文件失败：" + zipFile, ex);

                DirectoryOpi.TruncateDirPath(unzipPath,false);
                DirectoryOpi.Exists(unzipPath, true);

                UnRar(unzipPath, zipFile, password);
            }
            finally
            {
                if (fileReader != null)
                {
                    fileReader.Close();
                }
                if (s != null)
                {
                    s.Close();
                }
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }

                // Runs on every path, so listeners always see a final 100.
                DoProcess("正在解压...", 100);
                GC.Collect();
            }
        }
        /// <summary>
        /// 取得压缩项在解压目录下的完整路径，不在解压目录内时返回null
        /// </summary>
        private static string GetEntryPath(string unzipPath, string entryName)
        {
            // The trailing separator stops a sibling such as "C:\out2" from passing the prefix
            // check for "C:\out"; the check ignores case.
            string basePath = Path.GetFullPath(unzipPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath = basePath + Path.DirectorySeparatorChar;

            string fullPath = Path.GetFullPath(unzipPath + Path.DirectorySeparatorChar + entryName);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                return null;
            return fullPath;
        }

        /// <summary>
        /// 解压器
        /// </summary>
        /// <param name="patch">解压后的文件夹路径</param>
        /// <param name="rarName">解压文件的名称</param>
        /// <param name="password">解压文件的密码</param>
        public void UnRar(string patch, string rarName, string password)
        {
            // Uses the same executable lookup as Rar and builds " x "archive" "target" -y",
            // inserting -p with the quoted password when one is given, then waits for the hidden
            // process to exit; any exception is rethrown to the caller.
            try
            {
                //用winrar解压
                string runPath = System.Windows.Forms.Application.StartupPath + @"\WinRAR.exe";

                if (!File.Exists(runPath))
                {
                    runPath = System.Windows.Forms.Application.StartupPath + @"\x64\WinRAR.exe";
                }

                string doParent = string.Format(@" x " + QuoteArgument(rarName) + @" " + QuoteArgument(patch) + @" -y");

                if (!string.IsNullOrEmpty(password))
                {
                    doParent = string.Format(@" x -p" + QuoteArgument(password) + @" " + QuoteArgument(rarName) + @" " + QuoteArgument(patch) + @" -y");
                }

                var doMentInfo = new System.Diagnostics.ProcessStartInfo();
                doMentInfo.FileName = runPath;
                doMentInfo.Arguments = doParent;
                doMentInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                System.Diagnostics.Process doMent = new System.Diagnostics.Process();
                doMent.StartInfo = doMentInfo;
                doMent.Start();
                doMent.WaitForExit();
                doMent.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

    }
}
