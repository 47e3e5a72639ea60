/*
 * Static helpers for hex conversion, file and HTTP checks and downloads, reading config.xml
 * sections, parsing page-range text, marshalling structs, and copying files or streams into
 * unmanaged memory. The copy helpers allocate an HGlobal block the size of the source and wrap it
 * in the private OwnedMemoryStream, which frees the block when the stream is disposed or
 * finalized, so callers own the returned stream. Most failures return null, 0 or false after
 * passing a message or ErrorInfo code to GlobalError.SetError.
 */
using System;
using System.Collections.Generic;

using iTextSharp.text;

namespace SignAPI
{
    internal class Util
    {
        #region 字节 16进制 字符串互转
        /// <summary>
        /// Appends two uppercase hex digits per byte, e.g. {0x0A, 0xFF} gives "0AFF"; a null or
        /// empty array gives null, not an empty string.
        /// </summary>
        public static string ByteToHexStr(byte[] bytes)
        {
            string returnStr = null;
            if (bytes != null)
            {
                foreach (byte b in bytes)
                {
                    returnStr += b.ToString("X2");
                }
            }
            return returnStr;
        }
        //" 00 12 8D 96 " == > byte[]{0x00,0x12,0x8D,0x96}
        public byte[] HexStrToByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            // Spaces are removed first, and an odd-length string gets a 0 inserted before its last
            // digit, so "ABC" becomes "AB0C" and yields {0xAB, 0x0C}. A non-hex pair makes
            // Convert.ToByte throw FormatException.
            if (hexString.Length % 2 != 0) hexString = hexString.Insert(hexString.Length - 1, 0.ToString());
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++) returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }
        #endregion

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>如果成功返回文件大小，失败返回0</returns>
        public static long GetFileSize(string fileName)
        {
            // Returns 0 both for an empty file and on any error, so callers treat 0 as nothing to
            // read.
            try
            {
                System.IO.FileInfo FI = new System.IO.FileInfo(fileName);
                return FI.Length;
            }
            catch (Exception ex)
            {
                GlobalError.SetError(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 将文件读入到内存流中去
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static unsafe System.IO.UnmanagedMemoryStream ReadFileToMemory(string fileName, ref Document document)
        {
            //如果文件大小等于0退出
            Int64 length = Util.GetFileSize(fileName);
            if (0 == length)
                return null;

            System.IO.UnmanagedMemoryStream pdfMemory = null;
            System.IO.FileStream pdfStream = null;
            try
            {
                // Opened with FileMode.Open and default access, and the caller's document gets an
                // iTextSharp PdfWriter bound to this same stream before the bytes are copied.
                pdfStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, pdfStream);
            }
            catch (Exception ex)
            {
                GlobalError.SetError(ex.Message);
                return null;
            }

            // The block is exactly the size measured by GetFileSize, and OwnedMemoryStream uses
            // that length as its capacity.
            IntPtr dataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)length);

            pdfMemory = new OwnedMemoryStream(dataPtr, length);
            byte[] buffer = new byte[8192];
            int offset = 0;
            // offset only counts copied bytes; each Read fills buffer from index 0, and each chunk
            // is appended at the memory stream's current position.
            int read = pdfStream.Read(buffer, offset, buffer.Length);
            while (read > 0)
            {
                pdfMemory.Write(buffer, 0, read);
                offset += read;
                read = pdfStream.Read(buffer, 0, buffer.Length);
            }

            // The file stream is disposed, but the returned memory stream is left positioned at
            // its end, so readers must seek back to 0.
            pdfStream.Dispose();

            return pdfMemory;
        }

        /// <summary>
        /// 将文件读入到内存流中去,不需进行文件的操作
        /// </summary>
        /// <param name="fileStream"></param>
        /// <returns></returns>
        public static unsafe System.IO.UnmanagedMemoryStream ReadFileStreamToMemory(ref System.IO.FileStream fileStream)
        {
            //如果文件大小等于0退出
            Int64 length = fileStream.Length;
            // Copies from fileStream's current position to its end into a block sized by its full
            // Length; the caller keeps fileStream, which is not closed here.
            if (0 == length)
                return null;

            System.IO.UnmanagedMemoryStream pdfMemory = null;
           
            IntPtr dataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)length);

            pdfMemory = new OwnedMemoryStream(dataPtr, length);
            byte[] buffer = new byte[8192];
            int offset = 0;
            int read = fileStream.Read(buffer, offset, buffer.Length);
            while (read > 0)
            {
                pdfMemory.Write(buffer, 0, read);
                offset += read;
                read = fileStream.Read(buffer, 0, buffer.Length);
            }

            return pdfMemory;

        }

        /// <summary>
        /// 将文件读入到内存流中去
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static unsafe System.IO.UnmanagedMemoryStream ReadFileToMemory(string fileName)
        {
            //如果文件大小等于0退出
            Int64 length = Util.GetFileSize(fileName);
            if (0 == length)
                return null;

            System.IO.UnmanagedMemoryStream pdfMemory = null;
            System.IO.FileStream pdfStream = null;
            try
            {
                // Opened read-only, unlike the overload that binds a PdfWriter.
                pdfStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch (Exception ex)
            {
                GlobalError.SetError(ex.Message);
                return null;
            }

            IntPtr dataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)length);

            pdfMemory = new OwnedMemoryStream(dataPtr, length);
            byte[] buffer = new byte[8192];
            int offset = 0;
            int read = pdfStream.Read(buffer, offset, buffer.Length);
            while (read > 0)
            {
                pdfMemory.Write(buffer, 0, read);
                offset += read;
                read = pdfStream.Read(buffer, 0, buffer.Length);
            }

            // As in the other copy helpers, the returned stream's position is at the end of the
            // data.
            pdfStream.Dispose();
            return pdfMemory;
        }

        /// <summary>
        /// 将流读入到内存流中
        /// </summary>
        /// <param name="memoryStream"></param>
        /// <returns></returns>
        public static unsafe System.IO.UnmanagedMemoryStream ReadStreamToMemery(System.IO.MemoryStream memoryStream)
        {

            // Length covers the whole MemoryStream, and WriteTo copies its entire contents
            // whatever its Position.
            int length = (int)memoryStream.Length;

            System.IO.UnmanagedMemoryStream pdfMemory = null;

            IntPtr dataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)length);

            pdfMemory = new OwnedMemoryStream(dataPtr, length);
            memoryStream.WriteTo(pdfMemory);
            return pdfMemory;
        }


        /// <summary>
        /// 判断url是否存在
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool IsUrl(string url)
        {
            // Text that is not an absolute URI, or a URI that does not produce an HttpWebRequest
            // (such as file:), gives false; otherwise a HEAD request decides.
            System.Uri uri = null;
            try
            {
                uri = new System.Uri(url);
            }
            catch
            {
                return false;
            }

            bool exists = false;

            System.Net.HttpWebRequest httpRequest = System.Net.WebRequest.Create(uri) as System.Net.HttpWebRequest;
            if (null == httpRequest)
                return false;

            httpRequest.Method = "HEAD";
            try
            {
                using (System.Net.HttpWebResponse httpResponse = httpRequest.GetResponse() as System.Net.HttpWebResponse)
                {
                    if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        exists = true;
                    }
                }
            }
            catch (System.Net.WebException webExp)
            {
                try
                {
                    // An HTTP error response counts as existing unless it is 404, so 403 or 500
                    // give true.
                    exists = (((webExp.Response as System.Net.HttpWebResponse)).StatusCode != System.Net.HttpStatusCode.NotFound);
                }
                catch
                {
                    // With no HTTP response, the cast above yields null and the property access
                    // throws into this block, where the result is true only for a Success status.
                    exists = (webExp.Status == System.Net.WebExceptionStatus.Success);
                }
            }

            return exists;
        }

        /// <summary>
        /// 判断本地上是否存在该文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool HasLocalFile(string path)
        {
            return System.IO.File.Exists(path);
        }
        /// <summary>
        /// 判断网络上是否存在该文件
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool HasNetFile(string url)
        {
            // IsUrl already sends one HEAD request; a second one follows with a 1000 ms timeout
            // and must return 200.
            if (!IsUrl(url))
                return false;
            try
            {
                System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.CreateDefault(new Uri(url));
                httpWebRequest.Method = "HEAD";
                httpWebRequest.Timeout = 1000; // 1秒钟超时
                using (System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse())
                {
                    return (httpWebResponse.StatusCode == System.Net.HttpStatusCode.OK);
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 从网络上下载文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool DownloadFile(string url,string file)
        {
            // Null or empty arguments set INPUTPARAM_ERROR before any network access.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(file))
            {
                GlobalError.SetError(ErrorInfo.INPUTPARAM_ERROR);
                return false;
            }

            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                wc.DownloadFile(new Uri(url), file);
            }
            catch (Exception ex)
            {
                GlobalError.SetError(ex.Message);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// 获取配置的信息
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public static List<Dictionary<string, string>> GetXmlInfo(string section)
        {

            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            // With XmlResolver set to null, external DTDs and entities are not resolved while
            // loading.
            xdoc.XmlResolver = null;
            // config.xml is resolved against the current working directory, and a missing or
            // malformed file throws to the caller.
            xdoc.Load("config.xml");


            List<Dictionary<string, string>> vals = new List<Dictionary<string, string>>();
            // Matches every element with that name at any depth. Each child becomes an entry keyed
            // by its node name, e.g. <Provider><name>A</name><driver>d</driver></Provider> gives
            // {name: A, driver: d}; a repeated child name makes Dictionary.Add throw, and a
            // comment child is stored under #comment.
            System.Xml.XmlNodeList items = xdoc.SelectNodes("//" + section);
            foreach (System.Xml.XmlElement item in items)
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                //遍历节点的子节点
                for (System.Xml.XmlNode node = item.FirstChild; null != node; node = node.NextSibling)
                {
                    dict.Add(node.Name, node.InnerText);
                }
                vals.Add(dict);
            }

            return vals;
        }

        /// <summary>
        /// 对用户输入空格进行分解
        /// </summary>
        /// <param name="input"></param>
        /// <param name="npageCount"></param>
        /// <returns></returns>
        public static SortedSet<int> Range(String input, int npageCount)
        {
            // Turns page-selection text into a sorted, duplicate-free set of page numbers no
            // larger than npageCount. Example with npageCount 12 and "(3) 7 (10,14,2)": (3) adds 1
            // to 3, (10,14,2) adds 10 and 12 and stops at 14, and the leftover "(3) 7 " adds 3 and
            // 7, giving {1, 2, 3, 7, 10, 12}.
            SortedSet<int> set = new SortedSet<int>();

            string pattern = @"\((\d+)\)";
            foreach (var item in System.Text.RegularExpressions.Regex.Matches(input, pattern))
            {
                System.Text.RegularExpressions.Match match = (System.Text.RegularExpressions.Match)item;
                // (n) means pages 1 through n, and the first page above npageCount ends the loop;
                // a number too large for Int32 makes Parse throw OverflowException.
                int nend = Int32.Parse(match.Groups[1].Value) + 1;
                for (int i = 1; i < nend; i++)
                {
                    if (i > npageCount)
                        break;
                    set.Add(i);
                }
            }

            //(a,b)或(a,b,c)
            pattern = @"\((\d+),(\d+)(,(\d+))?\)";
            foreach (var item in System.Text.RegularExpressions.Regex.Matches(input, pattern))
            {
                System.Text.RegularExpressions.Match match = (System.Text.RegularExpressions.Match)item;
                int start = Int32.Parse(match.Groups[1].Value);
                int nend = Int32.Parse(match.Groups[2].Value) + 1;
                string step = match.Groups[4].Value;
                // The optional third number is the step, and a missing or zero step becomes 1.
                int nstep = (step.Length > 0) ? Int32.Parse(step) : 1;
                if (nstep <= 0)
                    nstep = 1;

                // A range starting at 0 begins at its step instead, so (0,6,2) gives 2, 4 and 6,
                // and page 0 never enters the set.
                if (0 == start)
                    start += nstep;
                for (int i = start; i < nend; i += nstep)
                {
                    if (i > npageCount)
                        break;
                    set.Add(i);
                }
            }

            //剩余的数字
            String noBracket = System.Text.RegularExpressions.Regex.Replace(input, pattern, "");
            // Only the (a,b) and (a,b,c) groups were removed, so the n inside (n) is read again as
            // a bare number. The pattern needs a non-zero digit, so 0 and 00 are ignored and 05
            // reads as 5.
            pattern = @"\d*[1-9]\d*";
            foreach (var item in System.Text.RegularExpressions.Regex.Matches(noBracket, pattern))
            {
                System.Text.RegularExpressions.Match match = (System.Text.RegularExpressions.Match)item;

                int nType = Int32.Parse(match.Value);
                // Bare numbers above npageCount are skipped, and the pass carries on.
                if (nType > npageCount)
                    continue;

                set.Add(Int32.Parse(match.Value));
            }


            return set;
        }

        /// <summary>
        /// 获取文件的bytes
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string filePath)
        {
            //如果文件大小等于0退出
            Int64 length = Util.GetFileSize(filePath);
            // Gives null for an empty or unreadable file; otherwise the whole file is read in one
            // ReadBytes call and closed by the using blocks.
            if (0 == length)
                return null;

            System.IO.FileStream aFile = null;
            try
            {
                aFile = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch (Exception ex)
            {
                GlobalError.SetError(ex.Message);
                return null;
            }
            using (aFile)
            using (System.IO.BinaryReader r = new System.IO.BinaryReader(aFile))
            {
                byte[] photo = r.ReadBytes((int)aFile.Length);

                return photo;
            }
        }

        /// <summary>
        /// 将结构体转换为bytes
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        public static byte[] StructToBytes(object structure)
        {
            // Copies the struct through an HGlobal block of Marshal.SizeOf bytes; the finally
            // frees the block even if marshalling throws.
            int size = System.Runtime.InteropServices.Marshal.SizeOf(structure);
            //分配与反编组结构类型结构相同大小的内存块
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            try
            {
                // fDeleteOld is false because the block is newly allocated and holds no earlier
                // structure.
                System.Runtime.InteropServices.Marshal.StructureToPtr(structure, buffer, false);
                byte[] bytes = new byte[size];
                System.Runtime.InteropServices.Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }

        }

        /// <summary>
        /// 将bytes转换为结构体
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="strcutType"></param>
        /// <returns></returns>
        public static object BytesToStruct(byte[] bytes,Type strcutType)
        {
            // Reads exactly Marshal.SizeOf(strcutType) bytes from the start of bytes; a shorter
            // array makes Marshal.Copy throw, and extra bytes are ignored.
            int size = System.Runtime.InteropServices.Marshal.SizeOf(strcutType);
            //分配与反编组结构类型结构相同大小的内存块
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            try
            {
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, buffer, size);
                return System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// An UnmanagedMemoryStream that owns an HGlobal pointer: length and capacity both equal
        /// the allocation size, access is read-write, and the block is freed at most once.
        /// </summary>
        private unsafe class OwnedMemoryStream : System.IO.UnmanagedMemoryStream
        {
            private IntPtr _ptr;

            public OwnedMemoryStream(IntPtr ptr, long length)
                : base((byte*)ptr.ToPointer(), length, length, System.IO.FileAccess.ReadWrite)
            {
                _ptr = ptr;
            }

            ~OwnedMemoryStream()
            {
                // Frees the block when the caller never disposed the stream.
                Dispose(false);
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                // _ptr is zeroed after freeing, so a second Dispose call does not free the block
                // again.
                if (_ptr != IntPtr.Zero)
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(_ptr);
                    _ptr = IntPtr.Zero;
                }
            }
        }




    }
}
