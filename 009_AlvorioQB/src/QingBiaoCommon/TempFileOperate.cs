/*
 * Creates a fresh temporary folder under the application's base directory for each request and
 * fills it with a working copy. The copy is a db2 file produced by ImportCommon.CopyDB2, a db3
 * file written from the embedded Resources.db3 bytes, or a copy of a given file read through
 * readFile. Every path goes through GetTempFilePath, which adds a new GUID folder, so separate
 * calls do not share a file. Failures are logged through Log.Write2LogFiles and come back as ""
 * (or null from readFile), so callers must check for empty results.
 */
using System;
using System.IO;
using log4net;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.Properties;
using Alvorio.ZTB.Core;

namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 操作临时文件夹
    /// </summary>
    public partial class TempFileOperate
    {
        private static ILog logger = LogManager.GetLogger(typeof(TempFileOperate));
        public string appDoMainPath;
        public TempFileOperate()
        {
            // BaseDirectory normally ends with a separator, which GetTempFilePath relies on when
            // it appends "Temp\" directly.
            appDoMainPath = AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    /// <summary>
    /// 临时文件操作
    /// </summary>
    public partial class TempFileOperate
    {
        /// <summary>
        /// 获取临时文件夹路径
        /// </summary>
        /// <param name="tempFileName">临时文件夹名称</param>
        /// <returns></returns>
        public string GetTempFilePath(string tempFileName)
        {
            //默认以当前路径下的Temp文件夹
            string tempFilePath = appDoMainPath + @"Temp\" + tempFileName + @"\" + Guid.NewGuid().ToString() + @"\";

            // For base "C:\App\" and name "db3" the path is "C:\App\Temp\db3\{guid}\".
            // CreateDirectory also creates any missing Temp and db3 parents.
            if (!Directory.Exists(tempFilePath))
            {
                Directory.CreateDirectory(tempFilePath);
            }
            return tempFilePath;
        }

        /// <summary>
        /// 生成DB2数据库文件
        /// </summary>
        /// <returns></returns>
        public string GetTempDB2Path()
        {
            try
            {
                // The GUID folder is new, so the file is normally absent and CopyDB2 creates it on
                // each call.
                string db2Path = GetTempFilePath("db3") + @"db2.db2";
                if (!File.Exists(db2Path))
                {
                    ImportCommon.CopyDB2(db2Path);
                }
                return db2Path;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取Temp下db2数据库文件操作异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return "";
            }
        }

        /// <summary>
        /// 创建Db3数据库
        /// </summary>
        /// <returns></returns>
        public string GetDB3Path()
        {
            try
            {
                string db3Path = GetTempFilePath("db3") + @"QB.db3";
                if (!File.Exists(db3Path))
                {
                    // Writes the embedded resource bytes as the starting db3 database in the new
                    // folder.
                    File.WriteAllBytes(db3Path, Resources.db3);
                }
                return db3Path;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取Temp下db3数据库文件操作异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return "";
            }
        }

        /// <summary>
        ///添加文件
        /// </summary>
        /// <param name="copyFilePath">添加文件</param>
        /// <param name="fileType">临时文件夹名称</param>
        /// <returns></returns>
        public string CopyFile(string copyFilePath, string fileType)
        {
            try
            {
                // The original file name is kept inside a new GUID folder, so two sources with the
                // same name do not overwrite each other.
                string fileName = Path.GetFileName(copyFilePath);
                string filepath = GetTempFilePath(fileType) + fileName;

                // If readFile logs an error and returns null, WriteAllBytes throws. The catch
                // below logs that too and the method returns "".
                File.WriteAllBytes(filepath, readFile(copyFilePath));
                return filepath;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles(@"备份" + fileType + @"异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return "";
        }
        /// <summary>
        /// 读取文件返回字节数组
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public byte[] readFile(string path)
        {
            System.GC.Collect();
            // The stream is opened outside the try, so a missing or locked file throws to the
            // caller rather than being logged here.
            FileStream fib = new FileStream(path, FileMode.Open, FileAccess.Read);//二进制文件流
            byte[] b = null;//字节数组
            try
            {
                b = new byte[(int)fib.Length];

                fib.Read(b, 0, b.Length);
                fib.Close();
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles(@"读取文件返回字节数组流操作异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return null;
            }
            finally
            {
                // Runs after a success or a failure alike; closing an already closed FileStream
                // has no effect.
                fib.Close();
            }
            return b;
        }

        /// <summary>
        /// 文件转流
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Stream FileToStream(string fileName)
        {
            // 打开文件
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // 读取文件的byte[]
            byte[] bytes = new byte[fileStream.Length];
            // The whole file is loaded into memory and its handle released before returning. The
            // caller gets a MemoryStream at position 0 that does not hold the file open.
            fileStream.Read(bytes, 0, bytes.Length);
            fileStream.Close();
            // 把byte[]转换成Stream
            return new MemoryStream(bytes);
        }
    }
}
