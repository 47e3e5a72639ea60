/*
 * Static helpers for directory trees: check for a folder and optionally create it, empty a folder
 * by deleting and recreating it with retries, reset attributes below a folder, list every path
 * under a folder, and copy a folder recursively. TruncateDirPath calls SetNotReadOnly when a
 * delete fails. GetListFiles and Copy recurse into themselves for each subfolder. The class keeps
 * no state, so its calls need no particular order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Security.Cryptography;

namespace QuaroNex.Bizlogic
{
    /// <summary>
    /// 文件夹操作相关类
    /// </summary>
    public class DirectoryOpi
    {
        /// <summary>
        /// Returns true when the folder already exists or has just been created. CreateDirectory
        /// also makes any missing parent folders, so a path such as a\b\c is built in one call.
        /// </summary>
        public static bool Exists(string TmpPath, bool isCreate = false)
        {
            if (Directory.Exists(TmpPath))
            {
                return true;
            }
            else if (isCreate)
            {
                Directory.CreateDirectory(TmpPath);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 清空文件夹
        /// </summary>
        /// <param name="Path">路径</param>
        /// <param name="isCreate">如果文件夹不存在是否创建</param>
        public static void TruncateDirPath(string Path, bool isCreate = false)
        {
            // Counts only failed deletes. After a successful delete, the next existence check ends
            // the loop.
            int TryCount = 0;

            // Existence is checked again after each pause, so the loop ends once the folder is
            // gone or on the eleventh failed delete, when TryCount reaches 11.
            while (Directory.Exists(Path))
            {
                try
                {
                    //这里在删除的时候会经常报错
                    Directory.Delete(Path, true);
                }
                catch
                {
                    try
                    {
                        // Errors from the attribute reset are swallowed so that the retry count
                        // still advances.
                        DirectoryOpi.SetNotReadOnly(Path);
                    }
                    catch
                    { }
                    TryCount++;
                    if (TryCount > 10)
                    {
                        break;
                    }
                }
                Thread.Sleep(100);
                // Pumps the Windows Forms message queue during each 100 ms wait so that a UI
                // thread calling this keeps responding.
                Application.DoEvents();
            }

            // If the delete loop gave up, the folder still exists, so this loop is skipped and the
            // old contents stay in place.
            while (!Directory.Exists(Path) & isCreate)
            {
                Directory.CreateDirectory(Path);
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// 设置文件及文件夹为可读写权限
        /// </summary>
        /// <param name="dirPath"></param>
        public static void SetNotReadOnly(string dirPath)
        {
            string[] dirs = Directory.GetDirectories(dirPath, "*", SearchOption.AllDirectories);
            string[] files = Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories);

            foreach (string f in dirs)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(f);
                dirInfo.Attributes = FileAttributes.Normal & FileAttributes.Directory;
            }
            foreach (var str in files)
            {
                File.SetAttributes(str, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Appends the full path of every file and subfolder below fileName, depth-first, with each
        /// folder added just before its own contents. The caller owns the list, and a path that
        /// does not exist adds nothing.
        /// </summary>
        public static void GetListFiles(string fileName, ref List<string> fileLists)
        {
            System.IO.FileSystemInfo fileInfo = new System.IO.DirectoryInfo(fileName);
            if (!fileInfo.Exists)
            {
                return;
            }

            System.IO.DirectoryInfo dirInfo = fileInfo as System.IO.DirectoryInfo;
            if (dirInfo == null)
            {
                return;
            }

            System.IO.FileSystemInfo[] files = dirInfo.GetFileSystemInfos();
            for (int i = 0; i < files.Length; i++)
            {
                System.IO.FileInfo file = files[i] as System.IO.FileInfo;
                if (file != null)
                {
                    fileLists.Add(file.FullName);
                    continue;
                }
                else
                {
                    fileLists.Add(files[i].FullName);
                    GetListFiles(files[i].FullName, ref fileLists);
                }
            }
        }

        public static void Copy(string srcdir, string dstdir, bool overwrite = true)
        {
            // The copy lands in a folder named after the last segment of srcdir: Copy(@"C:\a\lib",
            // @"D:\out") fills D:\out\lib. If srcdir ends with a separator, that name is empty and
            // the contents go straight into dstdir.
            string targetDirectory = Path.Combine(dstdir, Path.GetFileName(srcdir));
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            foreach (string file in Directory.GetFiles(srcdir))
            {
                File.Copy(file, Path.Combine(targetDirectory, Path.GetFileName(file)), overwrite);
            }

            foreach (string subdir in Directory.GetDirectories(srcdir))
            {
                // Passing targetDirectory as the destination nests each subfolder inside its
                // parent's copy.
                Copy(subdir, targetDirectory, overwrite);
            }

        }
    
}
}
