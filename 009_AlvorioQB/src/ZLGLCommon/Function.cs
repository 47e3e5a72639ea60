/*
 * Collects unrelated helpers used across the client: machine-key lookup through the CA library and
 * the INI reader, single-instance detection, image decoding, SHA-1 and MD5 digests,
 * high-resolution timing and transfer-speed text, encrypted timestamp and serial-number
 * parameters, HTTP download to disk, age-based directory cleanup, dynamic SOAP calls built from a
 * WSDL, and grid column widths. Most methods stand alone. The shared state is the static counter
 * frequency m_freq, which GetStartTick fills and GetSpanSecond reads, so timing must start with
 * GetStartTick. getDogNo reads the serial number from the GlobalCache singleton, and
 * SaveFileFromUrl hands its response to SaveBinaryFile for the actual write.
 */
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using AlvorioServiceSecurity.Auth;
using AlvorioServiceSecurity.Util;
using log4net;
using Newtonsoft.Json;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Alvorio.QB.ZLGLCommon
{
    public class Function
    {
        /// <summary>
        /// Used by ExistRunningInstance to bring the other running copy to the front.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public string GetMachineKey()
        {
            try
            {
                // InitFlag comes from the [CA] section of the settings file under Bin, resolved
                // against the current directory, and must parse as an integer; a missing key reads
                // as an empty string, which makes Convert.ToInt32 throw and lands in the catch.
                AlvoRioCA.CAInit(Convert.ToInt32(ini.ProfileReadValue("CA", "InitFlag", Path.GetFullPath(@"Bin\E6.QingBiao.exe.settings"))));
                return AlvoRioCA.GetCurrentMachineKey2();
            }
            catch (Exception e)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("获取machinekey异常：" + e.Message + Environment.NewLine + e.StackTrace);
                // Any failure, whether reading the flag or in the CA calls, is logged and answered
                // with a fixed key string instead of an exception, so callers get a value either
                // way.
                return "20b8f75d96724c0cbf0a32a842d0a81ea";
            }
        }

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(ref long x);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(ref long x);

        /// <summary>
        /// Performance-counter ticks per second, shared by every caller because it is static; it
        /// stays zero until GetStartTick first runs.
        /// </summary>
        private static long m_freq = 0;

        public bool ExistRunningInstance()
        {
            Process currentProc = Process.GetCurrentProcess();
            // Matching is by process name only, so any other process with the same executable name
            // counts as an instance; the first such process found is brought forward and ends the
            // search.
            Process[] runningProc = Process.GetProcessesByName(currentProc.ProcessName);
            foreach (Process i in runningProc)
            {
                if (i.Id != currentProc.Id)
                {
                    MessageBox.Show("无法启动程序，已存在一个启动程序的实例");
                    SetForegroundWindow(i.MainWindowHandle);
                    return true;
                }
            }
            return false;
        }

        public Image BytesToImage(byte[] byteArrayIn)
        {
            if (byteArrayIn == null || byteArrayIn.Count() == 0)
            {
                return null;
            }
            // The stream is not disposed here; GDI+ needs an Image's source stream to stay open
            // while the Image is used, so wrapping it in using would break later drawing or
            // saving.
            MemoryStream ms = new MemoryStream(byteArrayIn);
            {
                Image image = Image.FromStream(ms);
                ms.Flush();
                return image;
            }
        }

        /// <summary>
        /// Probes ClientBin for Alvorio.ZTBDF.{area}.exe, then the _ztb, _ztbtwq and _ztbtwz
        /// suffixes in that order. The first file that exists wins, and an empty string means none
        /// exist. For example, area "AB" tries Alvorio.ZTBDF.AB.exe first, then
        /// Alvorio.ZTBDF.AB_ztb.exe.
        /// </summary>
        public string GetTBExistExePath(string AreaSmallName)
        {
            string appPath = Application.StartupPath + @"\ClientBin\Alvorio.ZTBDF.{0}.exe";
            string fullPath = "";
            fullPath = appPath;
            fullPath = string.Format(fullPath, AreaSmallName);
            if (File.Exists(fullPath))
            {
                return fullPath;
            }
            fullPath = appPath;
            fullPath = string.Format(fullPath, AreaSmallName + "_ztb");
            if (File.Exists(fullPath))
            {
                return fullPath;
            }
            fullPath = appPath;
            fullPath = string.Format(fullPath, AreaSmallName + "_ztbtwq");
            if (File.Exists(fullPath))
            {
                return fullPath;
            }
            fullPath = appPath;
            fullPath = string.Format(fullPath, AreaSmallName + "_ztbtwz");
            if (File.Exists(fullPath))
            {
                return fullPath;
            }
            return "";
        }

        /// <summary>
        /// Walks up the class chain from tp. It returns true when a class equals baseType or
        /// implements an interface whose full name matches baseType.ToString(), and false on null
        /// or on reaching object. For an interface tp, BaseType is null, so the recursion ends with
        /// false unless an earlier check matched.
        /// </summary>
        public bool IsBaseOfType(Type tp, Type baseType)
        {
            if (tp == null)
            {
                return false;
            }
            if (tp == baseType)
            {
                return true;
            }
            if (tp.GetInterface(baseType.ToString()) != null)
            {
                return true;
            }
            if (tp == typeof(object))
            {
                return false;
            }
            return IsBaseOfType(tp.BaseType, baseType);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of str and returns the 20-byte SHA-1 as 40 lowercase hex
        /// characters; the byte overload below gives the same format.
        /// </summary>
        public string Sha1(string str)
        {
            byte[] data = Encoding.UTF8.GetBytes(str);
            byte[] result = SHA1.Create().ComputeHash(data);
            StringBuilder sb = new StringBuilder();
            foreach (byte z in result)
            {
                sb.Append(z.ToString("x2"));
            }
            return sb.ToString();
        }

        public string Sha1(byte[] fileInfo)
        {
            byte[] result = SHA1.Create().ComputeHash(fileInfo);
            StringBuilder sb = new StringBuilder();
            foreach (byte z in result)
            {
                sb.Append(z.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns DateTime1 minus DateTime2 in fractional days, negative when DateTime1 is
        /// earlier; noon minus the preceding midnight gives 0.5.
        /// </summary>
        public static double DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            TimeSpan dateDiff = new TimeSpan(DateTime1.Ticks);
            TimeSpan dateDiff2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan dateDiff3 = DateTime1 - DateTime2;
            return dateDiff3.TotalDays;
        }

        /// <summary>
        /// Returns the 16-byte MD5 digest as Base64 (24 characters), not as hex like the Sha1
        /// helpers.
        /// </summary>
        public string GetMD5(byte[] btBuf)
        {
            byte[] btMd5 = MD5.Create().ComputeHash(btBuf);
            return Convert.ToBase64String(btMd5);
        }

        /// <summary>
        /// Any exception from LoadXml, syntax error or otherwise, is swallowed and reported as
        /// false.
        /// </summary>
        public bool IsXml(string xmlstring)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlstring);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Fills m_freq on first use so GetSpanSecond can turn ticks into seconds; the returned raw
        /// counter value is meant to be passed back to GetSpanSecond.
        /// </summary>
        public static long GetStartTick()
        {
            long x = 0;
            if (m_freq == 0)
                QueryPerformanceFrequency(ref m_freq);
            QueryPerformanceCounter(ref x);
            return x;
        }

        public static double GetSpanSecond(long startTick)
        {
            long x = 0;
            QueryPerformanceCounter(ref x);
            // Elapsed ticks divided by ticks per second gives seconds; with m_freq still zero the
            // double division yields infinity rather than throwing.
            return System.Convert.ToDouble(x - startTick) / System.Convert.ToDouble(m_freq);
        }

        /// <summary>
        /// Turns size bytes over tms seconds into a rate with two decimals and a unit, without
        /// "/s". The thresholds are strict: 3,145,728 bytes in 2 seconds is 1,572,864 B/s and
        /// prints "1.50MB", while exactly 1,048,576 B/s is not above 1 MB and prints "1024.00KB".
        /// </summary>
        public static string CalcSpead(int size, double tms)
        {
            string str = "";
            double spead = System.Convert.ToDouble(size) / tms;
            if (spead / 1024 / 1024 > 1)
            {
                str += (spead / 1024 / 1024).ToString("0.00") + "MB";
            }
            else if (spead / 1024 > 1)
            {
                str += (spead / 1024).ToString("0.00") + "KB";
            }
            else
            {
                str += (spead).ToString("0.00") + "B";
            }
            return str;
        }

        public string getTimeStamp()
        {
            string strData = "";

            // Milliseconds since the Unix epoch in UTC, so 1.5 seconds after the epoch gives
            // "1500"; the text is then triple-DES encrypted with the 192-bit key and URL-encoded
            // for use in a URL.
            strData = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds).ToString();
            strData = Alvorio.QB.QingBiaoCommon.TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(strData), Alvorio.QB.QingBiaoCommon.TripleDES.GetSK192());
            strData = HttpUtility.UrlEncode(strData);

            return strData;
        }

        public string getDogNo()
        {
            string strData = "";
            // Same encrypt-then-URL-encode steps as getTimeStamp, applied to GlobalCache's
            // SerialNo, which must be set first because a null value makes GetBytes throw.
            strData = HttpUtility.UrlEncode(Alvorio.QB.QingBiaoCommon.TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(GlobalCache.Instance.SerialNo), Alvorio.QB.QingBiaoCommon.TripleDES.GetSK192()));
            return strData;
        }

        /// <summary>
        /// Returns the response's Content-Length when the save succeeds, and 0 when any exception
        /// occurs or the save fails. Content-Length comes from the header, so it is -1 when the
        /// server sends none, even though the file was written.
        /// </summary>
        public static long SaveFileFromUrl(String FileName, String Url)
        {
            long FileSize = 0;
            try
            {
                HttpWebRequest HttpWebRequest1 = (HttpWebRequest)HttpWebRequest.Create(Url);

                HttpWebResponse WebResponse1 = (HttpWebResponse)HttpWebRequest1.GetResponse();
                Stream WebStream = WebResponse1.GetResponseStream();

                if (SaveBinaryFile(WebResponse1, FileName))
                {
                    FileSize = WebResponse1.ContentLength;
                }
            }
            catch (Exception)
            {
                FileSize = 0;
            }

            return FileSize;
        }

        /// <summary>
        /// Replaces FileName with the response body, copying in 1 KB chunks until Read returns 0;
        /// returns false if deleting, creating, reading or writing throws.
        /// </summary>
        private static bool SaveBinaryFile(WebResponse response, string FileName)
        {
            bool Value = true;
            byte[] buffer = new Byte[1024];

            try
            {
                if (File.Exists(FileName))
                {
                    File.Delete(FileName);
                }

                Stream outStream = File.Create(FileName);
                Stream inStream = response.GetResponseStream();
                int l;
                do
                {
                    l = inStream.Read(buffer, 0, buffer.Length);
                    if (l > 0)
                    {
                        outStream.Write(buffer, 0, l);
                    }
                } while (l > 0);

                outStream.Close();
                inStream.Close();
            }
            catch
            {
                Value = false;
            }
            return Value;
        }

        /// <summary>
        /// Removes the immediate subdirectories, with everything inside them, and the files
        /// directly in fileDirect whose creation time is more than saveDay whole days ago. Deeper
        /// entries are judged only through their top-level directory, and a missing fileDirect is
        /// ignored.
        /// </summary>
        public static void DeleteFile(string fileDirect, int saveDay)
        {
            if (Directory.Exists(fileDirect))
            {
                DirectoryInfo rootDirect = new DirectoryInfo(fileDirect);
                DirectoryInfo[] allFileDirects = rootDirect.GetDirectories();
                FileInfo[] allFiles = rootDirect.GetFiles();
                if (allFileDirects.Length != 0)
                {
                    foreach (var allFileDirect in allFileDirects)
                    {
                        TimeSpan TSForDirect = DateTime.Now - allFileDirect.CreationTime;
                        // TimeSpan.Days drops the fraction, so with saveDay 7 an entry 7 days 23
                        // hours old is kept and one 8 days old is removed; files below use the
                        // same rule.
                        if (TSForDirect.Days > saveDay)
                        {
                            Directory.Delete(allFileDirect.FullName, true);
                        }
                    }
                }
                if (allFiles.Length != 0)
                {
                    foreach (var allFile in allFiles)
                    {
                        TimeSpan TSForFile = DateTime.Now - allFile.CreationTime;
                        if (TSForFile.Days > saveDay)
                        {
                            File.Delete(allFile.FullName);
                        }
                    }
                }
            }
        }

        public string CreateToken()
        {
            return TokenAuth.CreateToken(new Mac("YOUR_ACCESS_KEY",
            Encoding.UTF8.GetBytes("YOUR_SECRET_KEY")), 300);
        }

        /// <summary>
        /// Downloads the WSDL, generates a SOAP client proxy from it and compiles that proxy in
        /// memory. It then calls methodName on the first generated type whose name contains
        /// typename, ignoring case. parameters must match that method's signature. The call's
        /// return value is passed back, or null when the generated code does not compile.
        /// </summary>
        public static Object InvokeWebService(string wsdl, string typename, string methodName, Object[] parameters)
        {
            // Turns off the Expect: 100-continue handshake process-wide, so request bodies go out
            // without waiting for an interim response.
            ServicePointManager.Expect100Continue = false;

            // An address already ending in "wsdl" in any case is used unchanged; a plain .asmx
            // address gets "?wsdl" appended.
            if (!wsdl.ToLower().EndsWith("wsdl"))
            {
                wsdl += "?wsdl";
            }

            Object result = null;
            WebClient wc = new WebClient();
            System.IO.Stream stream = wc.OpenRead(wsdl);
            ServiceDescription sd = ServiceDescription.Read(stream);

            ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
            sdi.ProtocolName = "Soap";
            sdi.Style = ServiceDescriptionImportStyle.Client;
            sdi.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties | System.Xml.Serialization.CodeGenerationOptions.GenerateNewAsync;
            sdi.AddServiceDescription(sd, null, null);

            CodeNamespace cn = new CodeNamespace();
            CodeCompileUnit ccu = new CodeCompileUnit();
            ccu.Namespaces.Add(cn);
            sdi.Import(cn, ccu);

            CodeDomProvider icc = CodeDomProvider.CreateProvider("CSharp");
            CompilerParameters cplist = new CompilerParameters();
            cplist.GenerateExecutable = false;
            cplist.GenerateInMemory = true;
            // The generated proxy needs these framework assemblies for its SOAP base classes, XML
            // serialization and data types.
            cplist.ReferencedAssemblies.Add("System.dll");
            cplist.ReferencedAssemblies.Add("System.XML.dll");
            cplist.ReferencedAssemblies.Add("System.Web.Services.dll");
            cplist.ReferencedAssemblies.Add("System.Data.dll");

            CompilerResults cr = icc.CompileAssemblyFromDom(cplist, ccu);
            if (!cr.Errors.HasErrors)
            {
                System.Reflection.Assembly assembly = cr.CompiledAssembly;
                Type t = null;
                foreach (Type type in assembly.GetTypes())
                {
                    // A substring match, so when several generated types contain typename, the
                    // first in GetTypes order is used.
                    if (type.Name.ToLower().Contains(typename.ToLower()))
                    {
                        t = type;
                        break;
                    }
                }

                Object o = Activator.CreateInstance(t);
                result = t.GetMethod(methodName).Invoke(o, parameters);
            }
            return result;
        }

        /// <summary>
        /// Splits gridWidth among part columns. Without dicPercent, every column but the last gets
        /// 100/part percent. With it, the listed indexes get their own percentages and the rest
        /// share what is left; an entry for the last index is subtracted from the total but never
        /// applied. Example: gridWidth 1000, part 4 and dicPercent {0:40} give a share of 60/3 = 20
        /// and widths 400, 200, 200, then 1000 - 800 - 1 = 199.
        /// </summary>
        public int[] GetColumnsWidthArray(int gridWidth, int part, System.Collections.Generic.Dictionary<int, int> dicPercent = null)
        {
            double percentage = 100.0 / part;
            if (dicPercent != null)
            {
                int totalPercent = 100;
                foreach (var item in dicPercent)
                {
                    totalPercent -= item.Value;
                }
                // Both operands are ints, so the share is truncated: 50 percent left over 3
                // columns gives 16, not 16.67.
                percentage = (int)totalPercent / (part - dicPercent.Count);
            }
            int[] widthArr = new int[part];
            int leftWidth = gridWidth;
            for (int i = 0; i < part - 1; i++)
            {
                if (dicPercent != null && dicPercent.ContainsKey(i))
                {
                    widthArr[i] = Convert.ToInt32(gridWidth * (dicPercent[i] / 100.0));
                }
                else
                {
                    widthArr[i] = Convert.ToInt32(gridWidth * (percentage / 100.0));
                }
                leftWidth -= widthArr[i];
            }
            // Giving the last column the remainder absorbs the rounding from Convert.ToInt32, so
            // the widths always add up to gridWidth - 1.
            widthArr[part - 1] = leftWidth - 1;
            return widthArr;
        }

        /// <summary>
        /// Returns the chosen folder, or an empty string for any dialog result other than OK.
        /// </summary>
        public static string SelectPath()
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new FolderBrowserDialog();
            string filePath = string.Empty;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filePath = dialog.SelectedPath;
            }

            return filePath;
        }
    }
}
