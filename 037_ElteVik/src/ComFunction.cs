/*
 * Provides helper routines. These are BZip2 compression of a byte array and UTF-8 decompression
 * back to a string, detection of the installed Word version from registry keys, and writing a list
 * of files into a zip archive. The methods share no state, and each one opens and closes its own
 * streams or keys.
 */
using System;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ElteVik
{
    class ComFunction
    {

        #region Compress 压缩
        /// <summary>
        /// 压缩
        /// </summary>
        public byte[] Compress(byte[] buffer)
        {
            // Closing the BZip2 stream flushes its final block into ms. ToArray still works on a
            // closed MemoryStream, so the compressed bytes are read only after both closes.
            MemoryStream ms = new MemoryStream();
            Stream s = new BZip2OutputStream(ms);

            try
            {
                s.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                s.Close();
                ms.Close();
            }

            return ms.ToArray();
        }
        #endregion

        #region Decompress 解压
        /// <summary>
        /// 解压
        /// </summary>
        public string Decompress(byte[] buffer)
        {
            // The decompressed bytes are read as UTF-8 text, so this inverts Compress only for
            // input that was UTF-8-encoded text.
            string result = "";
            MemoryStream ms = new MemoryStream(buffer);
            Stream s = new BZip2InputStream(ms);

            StreamReader sr = new StreamReader(s, Encoding.UTF8);
            try
            {
                result = sr.ReadToEnd();
            }
            finally
            {
                s.Close();
                ms.Close();
            }

            return result;
        }
        #endregion

        #region GetOfficeVersion 获取Office版本
        /// <summary>
        /// 获取Office版本
        /// </summary>
        public static string GetOfficeVersion()
        {
            // Probes newest to oldest and returns the first hit as a two-digit code: "13", "10",
            // "07" or "03". It returns "" when nothing is found.
            RegistryKey regLocal = Registry.LocalMachine;
            // For version 15.0 only, the key's existence under the current user is enough. No file
            // check is made.
            RegistryKey registryKey_Spire2013 = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Office\\15.0\\Word");
            if (registryKey_Spire2013 != null)
            {
                return "13";
            }
            RegistryKey registryKey_Spire2010 = regLocal.OpenSubKey("SOFTWARE\\Microsoft\\Office\\14.0\\Word\\InstallRoot\\");
            if (registryKey_Spire2010 != null)
            {
                // Older versions count only if WINWORD.exe exists in the folder named by the
                // InstallRoot Path value.
                if (File.Exists(registryKey_Spire2010.GetValue("Path").ToString() +
                    "WINWORD.exe"))
                {
                    return "10";
                }
            }

            RegistryKey registryKey_Spire2007 = regLocal.OpenSubKey("SOFTWARE\\Microsoft\\Office\\12.0\\Word\\InstallRoot\\");
            if (registryKey_Spire2007 != null)
            {
                if (File.Exists(registryKey_Spire2007.GetValue("Path").ToString() +
                    "WINWORD.exe"))
                {
                    return "07";
                }
            }

            RegistryKey registryKey_Spire2003 = regLocal.OpenSubKey("SOFTWARE\\Microsoft\\Office\\11.0\\Word\\InstallRoot\\");
            if (registryKey_Spire2003 != null)
            {
                if (File.Exists(registryKey_Spire2003.GetValue("Path").ToString() +
                    "WINWORD.exe"))
                {
                    return "03";
                }
            }

            // The final fallback uses Word's App Paths entry and reports "10" whenever that file
            // exists.
            RegistryKey registryKey_WordPath = regLocal.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Winword.exe\\");
            if (registryKey_WordPath != null)
            {
                if (File.Exists(registryKey_WordPath.GetValue("Path").ToString() +
                    "WINWORD.exe"))
                {
                    return "10";
                }
            }

            return "";
        }
        #endregion


        /// <summary>
        /// 单个文件压缩算法(SharpZibLib 支持中文命名空间)
        /// </summary>
        /// <param name="routePath">指定文件相对路径起始目录，该目录不需要存在于filesToZip中，不区分大小写。</param>
        /// <param name="filenameToZip">待压缩文件完整路径或压缩文件放置路径+文件名</param>
        /// <param name="Zipedfiledname">已压缩的文件名，例如:"d:\\backup.zip";</param>
        /// <param name="CompressionLevel">压缩质量从0~5默认3</param>
        /// <param name="password">压缩加密密码</param>
        /// <param name="comment">压缩注释</param>
        public static string MakeZipFile(string routePath, string[] filenameToZip, string Zipedfiledname, 
            int CompressionLevel, string password, string comment)
        {
            // Returns "" on success or a message string when the target path fails the pattern. On
            // any exception it closes the stream, deletes the partial archive and rethrows.
            ZipOutputStream s = null;
            try
            {
                //压缩文件正则判断路径
                Regex dirRegex = new Regex(@"^(([a-zA-Z]:)|(\\{2}\w+)\$?)(\\(\w[\w ]*.*))");
                //如果正则表达式不通过则不存储正确的路径
                if (!dirRegex.Match(Zipedfiledname).Success)
                {
                    System.IO.File.Delete(Zipedfiledname);
                    return "压缩文件的路径有误!";
                }
                //压缩流
                s = new ZipOutputStream(File.Open(Zipedfiledname, FileMode.Create));
                //密码
                if (password != null && password.Length > 0)
                {
                    s.Password = password;
                }
                //注释
                if (comment != null && comment.Length > 0)
                {
                    s.SetComment(comment);
                }
                //压缩质量1~9或0~5
                s.SetLevel(CompressionLevel);
                foreach (string file in filenameToZip)
                {
                    // Lets the UI process messages between files while the archive is being
                    // written.
                    Application.DoEvents();
                    ////打开压缩文件                    
                    FileStream fs = File.OpenRead(file);

                    if (!dirRegex.Match(Zipedfiledname).Success)
                    {
                        System.IO.File.Delete(Zipedfiledname);
                        return "压缩文件目标路径不存在!";
                    }
                    // Each file is read whole into memory before it is added.
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    // The entry name is the file path with the first routePath.Length characters
                    // removed. For example, routePath "C:\data\" and file "C:\data\a\b.txt" give
                    // the entry "a\b.txt".
                    ZipEntry entry = new ZipEntry(file.Substring(routePath.Length));
                    entry.DateTime = DateTime.Now;
                    //设置Zip文件大小
                    entry.Size = fs.Length;
                    ////关闭压缩文件
                    fs.Close();
                    ////将文件放置压缩包
                    s.PutNextEntry(entry);
                    s.Write(data, 0, data.Length);
                }
                s.Finish();
                s.Close();
            }
            catch (Exception ee)
            {
                if (s != null)
                {
                    try { s.Close(); } catch (Exception) { }
                }
                System.IO.File.Delete(Zipedfiledname);
                throw ee;
            }
            return "";
        }
    }
}
