/*
 * Static file helpers that test for a file, move or delete files while handling existing or
 * read-only targets, copy files, hash a file or stream as hex SHA-1, pick an unused file name and
 * write a byte array to disk. Copy streams very large files in blocks. Move clears its destination
 * through Delete. Copy also uses Delete before overwriting a large file and sends errors from that
 * path to the shared logger. HashFile opens the file and passes the stream to Hash.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using log4net;

namespace QuaroNex.Bizlogic
{
    public class FileOpi
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Functions).GetType());
        private static FileOpi m_instance = null;

        public static FileOpi Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new FileOpi();
                return m_instance;
            }
        }

        public static bool Exists(string TmpPath)
        {
            if (String.IsNullOrEmpty(TmpPath) == true)
            {
                return false;
            }

            if (File.Exists(TmpPath) == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false only when the source is missing. An existing destination is removed first
        /// through Delete, so a destination that still can't be deleted after three attempts
        /// throws.
        /// </summary>
        public static bool Move(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                return false;
            }

            if (File.Exists(destFileName))
            {
                Delete(destFileName);
            }
            File.Move(sourceFileName, destFileName);
            return true;
        }

        /// <summary>
        /// A missing file is a no-op. Otherwise up to three attempts are made. After each failure
        /// it waits 100 ms and clears a read-only flag. tryCount reaches 3 only during the third
        /// attempt, whose failure rethrows that exception.
        /// </summary>
        public static void Delete(string TmpPath)
        {
            if (File.Exists(TmpPath))
            {
                int tryCount = 0;
                while (tryCount++ < 3)
                {
                    try
                    {
                        File.Delete(TmpPath);
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(100);
                        try
                        {
                            if ((File.GetAttributes(TmpPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                File.SetAttributes(TmpPath, FileAttributes.Normal);
                            }
                        }
                        catch (Exception)
                        { }

                        if (tryCount == 3)
                        {
                            throw ex;
                        }
                        continue;
                    }
                    break;
                }
            }
        }

        public delegate void ProgressChangeDelegate(string message, decimal CurrentVal, string batchMsg = "", int currentStep = -1, bool state = false);

        public event ProgressChangeDelegate OnProgressChanged;

        //复制文件
        public static bool Copy(string sourceFileName, string destFileName, bool overwrite = false)
        {
            // Files up to 20971520 × 10 = 209,715,200 bytes go through File.Copy, and larger ones
            // are streamed below. Length is read outside the try, so a missing source throws to
            // the caller instead of returning false.
            FileInfo f = new FileInfo(sourceFileName);

            //目标文件大于200MB，则采用分段复制
            if (f.Length <= 20971520L * 10)
            {
                // As in the chunked path below, an existing destination without overwrite gives
                // false.
                if (!overwrite && File.Exists(destFileName))
                {
                    return false;
                }
                File.Copy(sourceFileName, destFileName, overwrite);
                return true;
            }
            if (overwrite)
            {
                // The stream below opens the destination with CreateNew, which fails on an
                // existing file. Overwriting therefore deletes it first, and without overwrite
                // that failure is caught and gives false.
                Delete(destFileName);
            }
            try
            {
                // The buffer is 10,485,760 bytes (10 MiB), so a 500 MiB source takes 50 full
                // reads. Only count bytes are written each time, which covers a shorter final
                // read.
                byte[] byteFile = new byte[10485760];
                // FileShare.ReadWrite lets the source open even while another handle has it open
                // for writing.
                using (FileStream fsRead = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (FileStream fsWirte = new FileStream(destFileName, FileMode.CreateNew, FileAccess.Write))
                    {
                        long num = 0L;
                        int count = 0;
                        while ((count = fsRead.Read(byteFile, 0, byteFile.Length)) > 0)
                        {
                            num += count;
                            decimal num2 = (decimal)(num * 100d / f.Length);
                            fsWirte.Write(byteFile, 0, count);
                        }
                        fsWirte.Close();
                    }
                    fsRead.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // A partly written destination from a failed streamed copy is left on disk.
                logger.Error("文件分段复制错误", ex);
                return false;
            }
        }

        /// <summary>
        /// Exceptions from opening or hashing reach the caller, and the finally block closes the
        /// stream either way.
        /// </summary>
        public static string HashFile(string strFileName)
        {
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
                return FileOpi.Hash(fileStream);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        public static string Hash(Stream inputStream)
        {
            // Rewinding first hashes the whole stream whatever its current position, which needs a
            // seekable stream.
            inputStream.Position = 0L;
            SHA1 sHA = SHA1.Create();
            byte[] array = sHA.ComputeHash(inputStream);
            sHA.Clear();
            string text = "";
            for (int i = 0; i < array.Length; i++)
            {
                // Two uppercase hex digits per byte, so SHA-1's 20 bytes give a 40-character
                // string.
                text += array[i].ToString("X2");
            }
            return text;
        }

        /// <summary>
        /// Returns the path itself when it is free. Otherwise it returns the first free stem(n).ext
        /// counting from 1: with report.txt and report(1).txt present, it gives report(2).txt.
        /// </summary>
        public static string GetAvailableFileName(string AbsoluteFullFileName)
        {
            FileInfo fileInfo = new FileInfo(AbsoluteFullFileName);
            string text = fileInfo.Name;
            // Only a dot after the first character splits off the extension, and only the last
            // one: archive.tar.gz gives the stem archive.tar.
            if (fileInfo.Name.LastIndexOf('.') > 0)
            {
                text = fileInfo.Name.Substring(0, fileInfo.Name.LastIndexOf('.'));
            }
            // A stem longer than 50 characters is cut to its first 50, and that shortened path is
            // what gets checked and returned.
            if (text.Length > 50)
            {
                text = text.Substring(0, 50);
                AbsoluteFullFileName = Path.Combine(fileInfo.DirectoryName, text + fileInfo.Extension);
                fileInfo = new FileInfo(AbsoluteFullFileName);
            }
            if (!fileInfo.Exists)
            {
                return AbsoluteFullFileName;
            }
            int num = 0;
            string text2;
            do
            {
                num++;
                text2 = Path.Combine(fileInfo.DirectoryName, text + "(" + num.ToString() + ")" + fileInfo.Extension);
            }
            while (File.Exists(text2));
            return text2;
        }

        /// <summary>
        /// 字节流转换成文件
        /// </summary>
        /// <param name="pReadByte"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool WriteByteToFile(byte[] pReadByte, string fileName)
        {
            // Any exception, including one from a null array or a bad path, gives false. The
            // finally block closes the stream if it was opened.
            FileStream pFileStream = null;
            try
            {
                // Create truncates an existing file, so no old bytes remain after the written
                // data.
                pFileStream = new FileStream(fileName, FileMode.Create);
                pFileStream.Write(pReadByte, 0, pReadByte.Length);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (pFileStream != null)
                    pFileStream.Close();
            }
            return true;
        }
    }
}
