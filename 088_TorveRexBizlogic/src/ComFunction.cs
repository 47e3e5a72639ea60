// Written for TorveRex.Bizlogic: the shared helper functions the TorveRex parts call.
// 009's Alvorio.QB.ZLGLAdvBizlogic.ComFunction is the same helper class (InvokeWebService, InvokeGet,
// InvokePost, Encrypt/Decrypt, IsFileOpen, ReplaceFileName, GetWinDir, IsNetConnect, ...): joined by
// derivation. The members below are the ones the TorveRex callers use that it lacks.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.Reflection;
using AlvorioServiceSecurity.Auth;
using AlvorioServiceSecurity.Util;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction : Alvorio.QB.ZLGLAdvBizlogic.ComFunction
    {
        /// <summary>The system temp folder, ending with a separator.</summary>
        public static string GetSysTempDir()
        {
            string dir = Path.GetTempPath();
            return dir.EndsWith("\\") || dir.EndsWith("/") ? dir : dir + Path.DirectorySeparatorChar;
        }


        /// <summary>True when tp is baseType, derives from it or implements it (open types excluded).</summary>
        public static bool IsBaseOfType(Type tp, Type baseType)
        {
            if (tp == null || baseType == null || tp.IsAbstract || tp.IsInterface || tp.ContainsGenericParameters)
            {
                return false;
            }
            return baseType.IsAssignableFrom(tp);
        }

        /// <summary>MD5 of the UTF-8 text, 32 lower-case hex digits.</summary>
        public static string GetMD5(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? "")));
            }
        }

        static string Hex(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }


        /// <summary>Doubles single quotes for use inside a SQL string literal.</summary>
        public static string ReplaceSql(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>Splits on the separator (';' when none is given, as the lists of names are kept), dropping empty entries.</summary>
        public static List<string> GetSplitList(string text, char separator = ';')
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(text))
            {
                list.AddRange(text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries));
            }
            return list;
        }

        /// <summary>Company name with spaces and full- and half-width brackets removed, for comparing names.</summary>
        public static string ExcludeCompanyNameChar(string name)
        {
            if (string.IsNullOrEmpty(name)) return name ?? "";
            return name.Replace(" ", "").Replace("　", "").Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "");
        }


        /// <summary>Deletes a folder with its content; a missing folder is ignored.</summary>
        public static void DeleteFolder(string path)
        {
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }


        public static string EncodeBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        }

        public static string DecodeBase64(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? ""));
        }

        /// <summary>Unix time in seconds (UTC).</summary>
        public static long GetUTCTime()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>Unix time in milliseconds (UTC).</summary>
        public static long GetUTCTime_ms()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }



        /// <summary>Opens an address in the default browser (isLog: the address goes to the log).</summary>
        public static void CallWebBrowserRun(string url, bool useIE = true, bool isLog = false)
        {
            if (string.IsNullOrEmpty(url)) return;
            if (isLog)
            {
                Golobal.Log.Info("打开网址：" + url);
            }
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("打开网址出错:" + url, ex);
            }
        }

        /// <summary>The Windows file explorer (081 frmToolOrder opens saved invoices with it).</summary>
        public static string ExplorerURL = "explorer.exe";

        /// <summary>Starts a program with arguments; optionally waits for it.</summary>
        public static void CallAppExRun(string fileName, string arguments = "", bool waitForExit = false)
        {
            ProcessStartInfo psi = new ProcessStartInfo(fileName, arguments ?? "");
            using (Process p = Process.Start(psi))
            {
                if (waitForExit && p != null)
                {
                    p.WaitForExit();
                }
            }
        }
        /// <summary>MAC address (12 hex digits) of the first active non-loopback network card; "" when none.</summary>
        public static string GetLoginMacAddress()
        {
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        string mac = ni.GetPhysicalAddress().ToString();
                        if (!string.IsNullOrEmpty(mac))
                        {
                            return mac;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取网卡地址出错", ex);
            }
            return "";
        }

        /// <summary>Device id of this machine: the first disk's serial number (WMI); "" when it cannot be read.</summary>
        public static string GetCLSIDInfo()
        {
            try
            {
                using (var searcher = new System.Management.ManagementObjectSearcher("SELECT SerialNumber FROM Win32_DiskDrive"))
                {
                    foreach (System.Management.ManagementObject mo in searcher.Get())
                    {
                        string serial = Convert.ToString(mo["SerialNumber"]);
                        if (!string.IsNullOrEmpty(serial))
                        {
                            return serial.Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取设备信息出错", ex);
            }
            return "";
        }

        const string CompanyKey = @"Software\TorveRex";

        /// <summary>Remembers the bidder company name of the last generated bid file (HKCU\Software\TorveRex, CompanyName).</summary>
        public static void RecordCompanyName(string companyName)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(CompanyKey))
                {
                    key.SetValue("CompanyName", companyName ?? "");
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("记录公司名称出错", ex);
            }
        }

        /// <summary>The company name RecordCompanyName stored; "" when none.</summary>
        public static string GetRegistryCompanyName()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(CompanyKey))
                {
                    return key == null ? "" : Convert.ToString(key.GetValue("CompanyName", ""));
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取公司名称出错", ex);
                return "";
            }
        }

        /// <summary>Company shown in the About window: app setting CompanyName, else the recorded bidder company.</summary>
        public static string GetCompanyName()
        {
            string name = System.Configuration.ConfigurationManager.AppSettings["CompanyName"];
            return string.IsNullOrEmpty(name) ? GetRegistryCompanyName() : name;
        }

        /// <summary>Free space, in whole GB, of the disk holding path.</summary>
        public static long GetDiskFreeSize(string path)
        {
            return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace / (1024L * 1024 * 1024);
        }

        /// <summary>Total size, in whole GB, of the disk holding path.</summary>
        public static long GetDiskTotalSize(string path)
        {
            return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).TotalSize / (1024L * 1024 * 1024);
        }

        /// <summary>Tool-tip text broken into short lines (TalreNex's rule).</summary>
        public static string CutToolTip(string text)
        {
            return TalreNex.Common.Function.CutToolTip(text);
        }

        /// <summary>Colour of a theme setting ("#RRGGBB", a name or "R,G,B"); defaultColor when empty or unreadable.</summary>
        public static System.Drawing.Color GetThemeConfigColor(string config, System.Drawing.Color defaultColor)
        {
            return TalreNex.Common.Function.GetThemeConfigColor(config, defaultColor);
        }

        public static System.Drawing.Color GetThemeConfigColor(string config)
        {
            return GetThemeConfigColor(config, System.Drawing.Color.Empty);
        }

        /// <summary>Point of a theme setting "x,y"; defaultPoint when empty or unreadable.</summary>
        public static System.Drawing.Point GetThemeConfigPoint(string config, System.Drawing.Point defaultPoint)
        {
            int[] v = ParseInts(config);
            return v != null && v.Length == 2 ? new System.Drawing.Point(v[0], v[1]) : defaultPoint;
        }

        /// <summary>Size of a theme setting "width,height"; defaultSize when empty or unreadable.</summary>
        public static System.Drawing.Size GetThemeConfigSize(string config, System.Drawing.Size defaultSize)
        {
            int[] v = ParseInts(config);
            return v != null && v.Length == 2 ? new System.Drawing.Size(v[0], v[1]) : defaultSize;
        }

        static int[] ParseInts(string config)
        {
            if (string.IsNullOrWhiteSpace(config)) return null;
            string[] parts = config.Split(',');
            int[] v = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i].Trim(), out v[i])) return null;
            }
            return v;
        }

        /// <summary>True when both byte arrays hold the same bytes (two nulls count as equal).</summary>
        public static bool ComparyBinFile(byte[] first, byte[] second)
        {
            if (first == null || second == null) return first == second;
            if (first.Length != second.Length) return false;
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i]) return false;
            }
            return true;
        }

        /// <summary>True when the PDF opens only with a password.</summary>
        public static bool CheckPDFHasPassword(string pdfPath)
        {
            try
            {
                using (var reader = new iTextSharp.text.pdf.PdfReader(pdfPath))
                {
                    return reader.IsEncrypted();
                }
            }
            catch (iTextSharp.text.pdf.BadPasswordException)
            {
                return true;
            }
        }

        /// <summary>True when the file is a Word document (OLE .doc or zipped .docx header).</summary>
        public static bool IsWord(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return false;
            byte[] head = new byte[8];
            using (FileStream fs = File.OpenRead(path))
            {
                int n = fs.Read(head, 0, head.Length);
                if (n < head.Length) Array.Resize(ref head, n);
            }
            return IsWord(head);
        }

        /// <summary>True when the bytes start with a Word document header (OLE .doc or zipped .docx).</summary>
        public static bool IsWord(byte[] content)
        {
            if (content == null || content.Length < 4) return false;
            bool ole = content.Length >= 8 && content[0] == 0xD0 && content[1] == 0xCF && content[2] == 0x11 && content[3] == 0xE0
                && content[4] == 0xA1 && content[5] == 0xB1 && content[6] == 0x1A && content[7] == 0xE1;
            bool zip = content[0] == 0x50 && content[1] == 0x4B && content[2] == 0x03 && content[3] == 0x04;
            return ole || zip;
        }

        /// <summary>True on Windows 8 or later (NT 6.2+).</summary>
        public static bool IsWindows8()
        {
            Version v = Environment.OSVersion.Version;
            return Environment.OSVersion.Platform == PlatformID.Win32NT && (v.Major > 6 || (v.Major == 6 && v.Minor >= 2));
        }

        /// <summary>True on Windows 7 (NT 6.1).</summary>
        public static bool IsWindows7
        {
            get
            {
                Version v = Environment.OSVersion.Version;
                return Environment.OSVersion.Platform == PlatformID.Win32NT && v.Major == 6 && v.Minor == 1;
            }
        }

        /// <summary>FileOk check of file dialogs: a chosen file another program holds open is
        /// refused (warning shown, dialog stays open).</summary>
        public static void FileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.FileDialog dialog = sender as System.Windows.Forms.FileDialog;
            if (dialog == null) return;
            foreach (string file in dialog.FileNames)
            {
                if (IsFileOpen(file))
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning("文件【" + file + "】已被其他程序打开，请关闭后重试！");
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>True when the network (the regional platform's connection) is up; callers tell
        /// "no platform chosen" from "platform unreachable" themselves when false.</summary>
        public static bool IsNetConnectOrNoPlatform()
        {
            return IsNetConnect();
        }

        /// <summary>POSTs the bytes (JSON) to the url; the reply text, or "" when the call fails.</summary>
        public static string PostMsg(string url, byte[] data)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json;charset=UTF-8";
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>Puts the text on the clipboard.</summary>
        public static void SetText(string text)
        {
            System.Windows.Forms.Clipboard.SetText(text);
        }

        /// <summary>Escapes a name for use in XML text or attributes (&amp; &lt; &gt; ' ").</summary>
        public static string ReplaceZhunYiFileName(string name)
        {
            if (name == null) return "";
            return name.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
        }

        /// <summary>True when the text holds characters other than Chinese, letters, digits,
        /// underscore, hyphen, dot, brackets and spaces.</summary>
        public static bool IsExitOtherChar(string text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", @"[^\u4e00-\u9fa5a-zA-Z0-9_\-\.()（）\s]");
        }

        /// <summary>True when the text holds characters other than digits, letters, Chinese and underscore.</summary>
        public static bool IsExitOtherChar2(string text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", @"[^\u4e00-\u9fa5a-zA-Z0-9_]");
        }

        /// <summary>True when the text holds any of # * &lt; &gt; | \.</summary>
        public static bool IsExitOtherChar3(string text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", @"[#*<>|\\]");
        }

        /// <summary>SHA1 of the UTF-8 text, lower-case hex (NorvoBex's HashString).</summary>
        public static string HashString(string text)
        {
            return NorvoBex.ComFunction.HashString(text);
        }

        /// <summary>Hash of the text in the encoding, by the given algorithm (NorvoBex's HashString).</summary>
        public static string HashString(string text, System.Text.Encoding encoding, NorvoBex.AlvorioCAType.EpCreateTBFileHashMode hashMode)
        {
            return NorvoBex.ComFunction.HashString(text, encoding, hashMode);
        }

        /// <summary>Unzips a package (039's ZipFile).</summary>
        public static void UnZipFile(string zipFile, string unzipPath, string password = "")
        {
            Common.ZipFile.Instance.UnZipFile(zipFile, unzipPath, password);
        }

        /// <summary>Zips files under routePath (039's ZipFile); returns "" or the error text.</summary>
        public static string MakeZipFile(string routePath, string[] files, string zipFileName, int compressionLevel, string password, string comment)
        {
            return Common.ZipFile.Instance.MakeZipFile(routePath, files, zipFileName, compressionLevel, password, comment);
        }

        /// <summary>Starts a program with arguments without waiting.</summary>
        public static void CallProcessRun(string fileName, string arguments = "")
        {
            Process.Start(new ProcessStartInfo(fileName, arguments ?? ""));
        }

        /// <summary>Service token for an app key and secret (AlvorioServiceSecurity, valid 300 s).</summary>
        public static string CreateToken(string accessKey, byte[] secretKey)
        {
            return TokenAuth.CreateToken(new Mac(accessKey, secretKey), 300);
        }


        /// <summary>POSTs a JSON text with extra headers; returns the reply text.</summary>
        public static string InvokePost(string url, string body, Dictionary<string, string> headers)
        {
            return Send("POST", url, body ?? "", headers);
        }

        /// <summary>POSTs an object as JSON; returns the reply text.</summary>
        public static string InvokePost(string url, object data)
        {
            return Send("POST", url, data as string ?? Common.JSONHelper.JsonSerializer(data), null);
        }


        static string Send(string method, string url, string body, Dictionary<string, string> headers)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.ContentType = "application/json;charset=UTF-8";
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> h in headers) request.Headers[h.Key] = h.Value;
            }
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>Calls a SOAP web-service method (009's proxy-compiling call) with the arguments listed one by one.</summary>
        public static new object InvokeWebService(string url, string className, string methodName, params object[] args)
        {
            return Alvorio.QB.ZLGLAdvBizlogic.ComFunction.InvokeWebService(url, className, methodName, args);
        }

        /// <summary>Sets the widths of grid columns: key column index, value width.</summary>
        public static void SetGridListColumnsWidth(DSkin.Controls.DSkinGridList grid, Dictionary<int, int> columnWidths)
        {
            foreach (KeyValuePair<int, int> item in columnWidths)
            {
                if (item.Key >= 0 && item.Key < grid.Columns.Count)
                {
                    grid.Columns[item.Key].Width = item.Value;
                }
            }
        }

        /// <summary>Shows the full text of a clicked grid cell as a tool tip (long texts are cut in the cells).</summary>
        public static void SetGridListToolTip(DSkin.Controls.DSkinGridList grid)
        {
            System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
            grid.ItemClick += (sender, e) =>
            {
                if (e.Item == null || e.CellIndex < 0 || e.CellIndex >= e.Item.Cells.Count) return;
                object value = e.Item.Cells[e.CellIndex].Value;
                tip.SetToolTip(grid, value == null ? "" : value.ToString());
            };
        }

        /// <summary>
        /// Writes the picture of an img tag (src: a file path or a data:image Base64 address) scaled to
        /// the tag's width (pixels, "px" allowed; height kept in proportion) into a temp PNG file and
        /// returns that file's path; the src unchanged when the picture can't be read.
        /// </summary>
        public static string ConvertHtmlControl(string width, string imgHtml, string src)
        {
            try
            {
                int w;
                if (!int.TryParse(width.Replace("px", "").Replace(";", "").Trim(), out w) || w <= 0) return src;
                System.Drawing.Image img;
                if (src.StartsWith("data:image", StringComparison.OrdinalIgnoreCase))
                {
                    byte[] data = Convert.FromBase64String(src.Substring(src.IndexOf(',') + 1));
                    img = System.Drawing.Image.FromStream(new MemoryStream(data));
                }
                else
                {
                    string file = src.StartsWith("file:///", StringComparison.OrdinalIgnoreCase) ? src.Substring(8) : src;
                    if (!File.Exists(file)) return src;
                    img = System.Drawing.Image.FromFile(file);
                }
                using (img)
                {
                    int h = Math.Max(1, img.Height * w / Math.Max(1, img.Width));
                    string target = Path.Combine(GetSysTempDir(), Guid.NewGuid().ToString("N") + ".png");
                    using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(img, w, h))
                    {
                        bmp.Save(target, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    return target;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("图片转换出错", ex);
                return src;
            }
        }

        /// <summary>True when the file is a picture that can be read.</summary>
        public static bool IsImgOK(string fileName)
        {
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(fileName))
                {
                    return img.Width > 0 && img.Height > 0;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The file's bytes.</summary>
        public static byte[] ConvertFileToByte(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>Writes the rest of a stream into a file (replaced when present).</summary>
        public static void FileStreamToFile(Stream stream, string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                stream.CopyTo(fs);
            }
        }

        /// <summary>
        /// Check code sent with member-service calls: upper-case SHA-1 hex of the UTF-8 text (the
        /// service's own algorithm is not in the sources).
        /// </summary>
        public static string GetValidateCode(string str)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return Hex(sha.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""))).ToUpperInvariant();
            }
        }



    }
}
