/*
 * Wraps the Ionic zip library with UTF-8 entry names for three operations: building an archive
 * from a file list, extracting an archive into a folder, and listing entry names. Every method
 * catches all exceptions, logs them, and signals failure by returning false or null. Before
 * extracting, it resolves every entry's destination and rejects the whole archive if any would
 * land outside the target folder, so nothing is written in that case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace App_SignUtility.Business
{
    public class ZipTool
    {
        /// <summary>
        /// 【方法】 压缩文件或文件夹
        /// </summary>
        /// <param name="fileNames">待压缩文件名</param>
        /// <param name="compressedFilePath">压缩后文件所在目录</param>
        /// <param name="aliasFileName">压缩后文件别名</param>
        /// <param name="needXml">是否附带待压缩文件名称.xml</param>
        /// <param name="fileExtent">压缩后文件扩展名</param>
        /// <param name="encryptPassword">加密密码</param>
        public static bool CompressFile(List<string> fileNames, string compressedFilePath, string aliasFileName, bool needXml = false, string fileExtent = ".zip", string encryptPassword = "")
        {
            try
            {
                using (var zip = new Ionic.Zip.ZipFile(Encoding.UTF8))
                {
                    // A null or empty password leaves the archive unencrypted.
                    if (!string.IsNullOrEmpty(encryptPassword))
                    {
                        //设置密码
                        zip.Password = encryptPassword;
                    }     

                    //源文件名
                    string fileFullPath = null;
                    // Each file is added with an empty directory path, so it sits at the archive
                    // root without its original folders.
                    fileNames.ForEach(m =>
                    {
                        fileFullPath = m;

                        if (needXml)
                        {
                            zip.AddFile(fileFullPath, "");

                            // With needXml, a companion file with the same base name and an .xml
                            // extension is added when present, e.g. a.pdf brings a.xml.
                            if (File.Exists(Path.ChangeExtension(fileFullPath, ".xml")))
                            {
                                zip.AddFile(Path.ChangeExtension(fileFullPath, ".xml"), "");
                            }
                        }
                        else
                        {
                            zip.AddFile(fileFullPath, "");
                        }
                    });

                    // The output folder is created on demand, just before the single Save that
                    // writes the archive.
                    if (!Directory.Exists(compressedFilePath))
                    {
                        Directory.CreateDirectory(compressedFilePath);
                    }

                    //压缩后文件名
                    var fileName = Path.Combine(compressedFilePath, aliasFileName) + fileExtent;
                    // The path is folder, alias and extension joined; for example, Cache\ with abc
                    // and .zip gives Cache\abc.zip.
                    zip.Save(fileName);

                    return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// 【方法】 解压缩文件
        /// </summary>
        /// <param name="fileName">压缩文件名</param>
        /// <param name="deCompressedFilePath">压缩文件解压路径</param>
        /// <param name="password">密码</param>
        public static bool DeCompressFile(string fileName, string deCompressedFilePath, string password = "")
        {
            try
            {
                // A missing or unreadable archive throws here, which ends in a false result.
                using (var unzip = new Ionic.Zip.ZipFile(fileName, Encoding.UTF8))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        unzip.Password = password;
                    }

                    if (!Directory.Exists(deCompressedFilePath))
                    {
                        Directory.CreateDirectory(deCompressedFilePath);
                    }

                    // A full path ending in a separator keeps the prefix test from accepting
                    // sibling folders; without it, C:\out would match C:\output\x.
                    string baseDir = Path.GetFullPath(deCompressedFilePath);
                    if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        baseDir += Path.DirectorySeparatorChar;
                    }

                    foreach (Ionic.Zip.ZipEntry entry in unzip)
                    {
                        // GetFullPath collapses ".." segments, so an entry like ..\x.txt resolves
                        // above baseDir and fails the check. The comparison ignores case, as
                        // Windows paths do.
                        string targetPath = Path.GetFullPath(Path.Combine(baseDir, entry.FileName));
                        if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new IOException("压缩包条目路径超出解压目录：" + entry.FileName);
                        }
                    }

                    // This is reached only when every entry passed the check, and existing files
                    // are overwritten without prompting.
                    unzip.ExtractAll(deCompressedFilePath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }

                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Collects every entry name, including any directory entries, or returns null when the
        /// archive can't be opened or read.
        /// </summary>
        public static List<string> GetAllFileName(string fileName)
        {
            try
            {
                var fileOrDirNames = new List<string>();

                using (var unzip = new Ionic.Zip.ZipFile(fileName, Encoding.UTF8))
                {
                    foreach (Ionic.Zip.ZipEntry entry in unzip)
                    {
                        fileOrDirNames.Add(entry.FileName);
                    }
                }

                return fileOrDirNames;
            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
                return null;
            }
        }
    }
}
