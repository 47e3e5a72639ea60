/*
 * Identifies a file type from its first two bytes. The decimal text of each byte is concatenated
 * and looked up in a table built from FileExtensions values. Only ZIP and PDF are registered, so
 * every other signature yields an empty string. One overload reads a caller's stream, and the
 * other opens a path itself and shows errors in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace App_SignUtility.Business
{
    /// <summary>
    /// 文件扩展名类
    /// </summary>
    public enum FileExtensions
    {
        /// <summary>
        /// Each value is the first byte's decimal followed by the second's, e.g. ZIP 8075 is bytes
        /// 80 and 75. Members sharing a value are aliases of one number.
        /// </summary>
        JPG = 255216, GIF = 7173, BMP = 6677, TIFF = 7373, PNG = 13780,
        COM = 7790,
        EXE = 7790,
        DLL = 7790,
        RAR = 8297,
        ZIP = 8075,
        XML = 6063,
        HTML = 6033,
        ASPX = 239187,
        CS = 117115,
        JS = 119105,
        TXT = 210187,
        SQL = 255254,
        BAT = 64101,
        BTSEED = 10056,
        RDP = 255254,
        PSD = 5666,
        PDF = 3780,
        CHM = 7384,
        LOG = 70105,
        REG = 8269,
        HLP = 6395,
        DOC = 208207,
        XLS = 208207,
        DOCX = 208207,
        XLSX = 208207
    }

    public class FileTypeHelper
    {
        /// <summary>
        /// Keys are concatenated decimal strings such as "8075", and values are the type names
        /// returned.
        /// </summary>
        private static Dictionary<string, string> FileExtension;

        static FileTypeHelper()
        {
            FileExtension = new Dictionary<string, string>();
            FileExtension.Add(((int)FileExtensions.ZIP).ToString(), "ZIP");
            FileExtension.Add(((int)FileExtensions.PDF).ToString(), "PDF");
        }

        /// <summary>
        /// 根据流判断文件格式
        /// </summary>
        public static string GetFileType(Stream steam)
        {
            string fileclass = "";
            // Reading starts at the stream's current position, and closing the reader also closes
            // the caller's stream. A stream under two bytes makes ReadByte throw, and this
            // overload does not catch that.
            BinaryReader r = new BinaryReader(steam);

            for (int i = 0; i < 2; i++)
            {
                fileclass += r.ReadByte().ToString();
            }

            r.Close();
            r.Dispose();

            if (FileExtension.ContainsKey(fileclass))
            {
                return FileExtension[fileclass];
            }
            return "";
        }

        /// <summary>
        /// 根据路径获取文件格式
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetFileType(string filePath)
        {
            // FileMode.Open throws for a missing file before the try, so that error reaches the
            // caller instead of the message box.
            FileStream fs = new FileStream(filePath, FileMode.Open);
            try
            {
                string fileclass = string.Empty;

                using (BinaryReader reader = new BinaryReader(fs))
                {
                    for (int i = 0; i < 2; i++)
                    {
                        fileclass += reader.ReadByte().ToString();
                    }
                }

                if (FileExtension.ContainsKey(fileclass))
                {
                    return FileExtension[fileclass];
                }
                return "";
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                // Any read error, such as a file under two bytes, is shown to the user and treated
                // as an unknown type.
                MessageBox.Show(ex.Message);

                return "";
            }
            finally
            {
                // The reader has already closed this stream, and closing it again is harmless.
                fs.Close();
            }
        }
    }
}
