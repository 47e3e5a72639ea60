/*
 * Checks files listed in a checksum file against their MD5 hashes and disables the installation
 * when any check fails. Main reads MD5.txt from the program's own directory, where each line is a
 * relative path and an expected hash. It resolves each path against the installation root and
 * hashes the file with GetMD5HashFromFile. On the first missing file or mismatched hash, it
 * deletes three executables under bin, prints the reason, waits for a key and exits; later lines
 * are not checked.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace FileCheck {
    class Program {
        static void Main(string[] args) {
            string strdir = AppDomain.CurrentDomain.BaseDirectory;
            Console.WriteLine("正在校验MD5值...");
            // The installation root is the base directory with the data subfolder segment removed,
            // so for example C:\App\Data\公用\ becomes C:\App\.
            string parentdir = strdir.Replace(@"\Data\公用", "");
            //获取校验文件
            string filename = strdir + @"\MD5.txt";
            if (File.Exists(filename)) {
                string str = "";
                using (FileStream fsRead = new FileStream(filename, FileMode.Open)) {
                    StreamReader sr = new StreamReader(fsRead);
                    str = sr.ReadToEnd();
                }
                String[] spfiles = { "\r\n" };

                // Lines are split on CRLF with empty entries dropped, so blank lines and a
                // trailing newline add no entries.
                String[] files = str.Split(spfiles, StringSplitOptions.RemoveEmptyEntries);
                foreach (String file in files) {
                    // Each line is split at its first colon, so bin\a.dll:0cc1... gives the path
                    // bin\a.dll and the hash 0cc1....
                    int num = file.IndexOf(":");
                    string filepath = file.Substring(0, num);
                    string md5 = file.Substring(num + 1, file.Length - num - 1);
                    string filename_md5 = parentdir + "\\" + filepath;
                    if (File.Exists(filename_md5)) {
                        string valmd5 = GetMD5HashFromFile(filename_md5);
                        // Equals compares ordinally and is case-sensitive, while the computed hash
                        // is lowercase hex, so the expected values must also be written in
                        // lowercase.
                        if (!valmd5.Equals(md5)) {
                            //删除主程序文件
                            if (File.Exists(parentdir + "\\bin\\新点清单造价.exe"))
                            {
                                // Each delete is guarded by File.Exists, so executables that are
                                // already absent are skipped without error.
                                File.Delete(parentdir + "\\bin\\新点清单造价.exe");
                            }
                            if (File.Exists(parentdir + "\\bin\\新点电力造价.exe"))
                            {
                                File.Delete(parentdir + "\\bin\\新点电力造价.exe");
                            }
                            if (File.Exists(parentdir + "\\bin\\新点水利造价.exe"))
                            {
                                File.Delete(parentdir + "\\bin\\新点水利造价.exe");
                            }
                            Console.WriteLine(filename_md5 + " MD5值校验错误");
                            Console.WriteLine("------------------------------------------");
                            Console.WriteLine("当前文件MD5实际值：" + valmd5);
                            Console.WriteLine("当前文件MD5理论值：" + md5);
                            Console.WriteLine("------------------------------------------");
                            Console.WriteLine("校验MD5值错误，请联系新点客服400-555-0100");
                            Console.ReadKey();
                            return;
                        }
                    }
                    else {
                        //删除主程序文件
                        if (File.Exists(parentdir + "\\bin\\新点清单造价.exe"))
                        {
                            File.Delete(parentdir + "\\bin\\新点清单造价.exe");
                        }
                        if (File.Exists(parentdir + "\\bin\\新点电力造价.exe"))
                        {
                            File.Delete(parentdir + "\\bin\\新点电力造价.exe");
                        }
                        if (File.Exists(parentdir + "\\bin\\新点水利造价.exe"))
                        {
                            File.Delete(parentdir + "\\bin\\新点水利造价.exe");
                        }
                        Console.WriteLine(filename_md5 + " 文件不存在");
                        Console.WriteLine("校验MD5值错误，请联系新点客服400-555-0100");
                        Console.ReadKey();
                        return;
                    }
                }
            }
            else {
                // Without a check file, only a message is printed; nothing is deleted and the
                // program does not wait for a key.
                Console.WriteLine(filename + " 校验文件不存在");
            }
        }
        /// <summary>
        /// 效验文件是否完整
        /// </summary>
        static string GetMD5HashFromFile(string fileName) {
            try {
                // FileShare.Read lets other processes keep reading the file while it is being
                // hashed.
                FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++) {
                    // The format x2 gives two lowercase hex digits per byte, so the 16-byte MD5
                    // digest becomes a 32-character string.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex) {
                // On any exception, the error message is returned in place of a hash, and Main
                // then compares that message against the expected value.
                return ex.Message;
            }

        }
    }
}
