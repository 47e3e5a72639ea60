using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace TorveRex.Bizlogic.广西
{
    /// <summary>
    /// Wraps one native XceedZip handle. The handle is created in the constructor and destroyed
    /// only by ReleaseZip, so each instance must be released exactly once.
    /// </summary>
    public class xZip
    {
        #region 结构体
        /// <summary>
        /// Native layout for XM_UNZIPPREPROCESSINGFILE. Field order and SizeConst values must match
        /// the native structure, because the callback reads this structure from the pointer and
        /// writes it back. Reordering or resizing fields would corrupt that write.
        /// </summary>
        public struct xcdUnzipPreprocessingFileParamsA
        {
            // structure size
            private Int32 wStructSize;

            // Handle to the Xceed Zip Library object
            private IntPtr hZip;

            // Name of the file to be unzipped
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            private string szFilename;

            // Contains the comment written in the .zip for the file being unzipped
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 1024)]
            private string szComment;

            // Name of the file, with or without path depending on the
            // the value of PreservePaths, which will be created on disk (can be modified)
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDestFilename;

            // Uncompressed size of the file being unzipped
            private Int32 lSize;

            // Compressed size of the file being unzipped
            Int32 lCompressedSize;

            // File system attributes of the file being unzipped, values defined in WinNT.h
            private Int32 xAttributes;

            // CRC of the file being unzipped
            private Int32 lCRC;

            // Time and date of the last modification to the file being unzipped
            public SystemTime stModified;

            // Time and date of the last access to the file being unzipped
            public SystemTime stAccessed;

            // Time and date of the creation to the file being unzipped
            public SystemTime stCreated;

            // Method used to compress the file being unzipped
            private Int32 xMethod;

            // Flag indicating whether or not the file being unzipped is encrypted
            bool bEncrypted;

            // Password to use to unzip the file
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPassword;

            // Disk number on which the file being unzipped is located (0 based)
            Int32 lDiskNumber;

            // Flag that specifies if the file being unzipped should be excluded from the unzip process
            public bool bExcluded;

            // Reason why the file is being skipped
            private Int32 xReason;

            // Flag that specifies if the file being unzipped already exists
            private bool bExisting;

            // Destination for the WM_XUNZIP_UNZIPPREPROCESSINGFILE message
            public Int32 xDestination;

            // High part of the uncompressed size of the file being unzipped
            private Int32 lSizeHigh;

            // High part of the compressed size of the file being unzipped
            private Int32 lCompressedSizeHigh;
        }

        /// <summary>
        /// Native layout read by XM_ZIPCOMMENT. The comment is at most 1024 characters.
        /// </summary>
        public struct xcdZipCommentParamsA
        {
            // structure size
            private Int32 wStructSize;

            // Handle to the Xceed Zip Library object
            private IntPtr hZip;

            // Comment to apply to the .zip file
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 1024)]
            internal string szCommit;
        }

        /// <summary>
        /// Native layout read by XM_UNZIPPINGMEMORYFILE. dwDataSize gives the number of bytes to
        /// copy from pbUncompressedData.
        /// </summary>
        public struct xcdUnzippingMemoryFileParamsA
        {
            // structure size
            private Int32 wStructSize;

            // Handle to the Xceed Zip Library object
            private IntPtr hZip;
            // Name of the file that was unzipped in memory
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string szFilename;
            // Pointer of the beginning of the data that was uncompressed in memory
            public IntPtr  pbUncompressedData;
            // Size of the uncompressed data contained in the memory buffer (can be less than the real size of the file being unccompressed in case only part of the files has been required during extraction)
            public Int32 dwDataSize;
            // Flag that indicates if the entire stream of data has processed.
            internal bool bEndOfData;
        }

        /// <summary>
        /// Eight consecutive 16-bit fields that are marshalled by position, so their order matters.
        /// </summary>
        public struct SystemTime
        {
            internal Int16 wYear;
            internal Int16 wMonth;
            internal Int16 wDayOfWeek;
            internal Int16 wDay;
            internal Int16 wHour;
            internal Int16 wMinute;
            internal Int16 wSecond;
            internal Int16 wMilliseconds;
        }
        #endregion

        #region 变量和常数
        public const int XM_LISTINGFILE = 1;

        /// <summary>
        /// 正在预览压缩文件
        /// </summary>
        public const int XM_PREVIEWINGFILE = 2;

        public const int XM_INSERTDISK = 3;

        public const int XM_ZIPPREPROCESSINGFILE = 4;

        /// <summary>
        /// 正在预处理压缩文件
        /// </summary>
        public const int XM_UNZIPPREPROCESSINGFILE = 5;

        public const int XM_SKIPPINGFILE = 6;

        public const int XM_REMOVINGFILE = 7;

        public const int XM_TESTINGFILE = 8;

        public const int XM_FILESTATUS = 9;

        public const int XM_GLOBALSTATUS = 10;



        public const int XM_DISKNOTEMPTY = 11;

        public const int XM_PROCESSCOMPLETED = 12;

        public const int XM_ZIPCOMMENT = 13;

        public const int XM_QUERYMEMORYFILE = 14;

        public const int XM_ZIPPINGMEMORYFILE = 15;

        public const int XM_UNZIPPINGMEMORYFILE = 16;

        public const int XM_WARNING = 17;

        public const int XM_INVALIDPASSWORD = 18;

        public const int XM_REPLACINGFILE = 19;

        public const int XM_ZIPCONTENTSSTATUS = 20;

        public const int XM_DELETINGFILE = 21;

        public const int XM_CONVERTPREPROCESSINGFILE = 22;

        public const int XM_WRITINGZIPCONTENTSSTATUS = 23;

        public const int XM_MOVINGTEMPFILESTATUS = 24;

        public const int XM_MOVINGTEMPFILE = 25;

        public const int XCD_LASTDISK = 0;

        /// <summary>
        /// Set only by the callback while a listing runs; GetComment reads it afterwards.
        /// </summary>
        private string strComment = null;

        /// <summary>
        /// When true, the preprocessing callback redirects each entry to memory instead of to disk.
        /// </summary>
        private bool bolUnZipMemo = false;

        /// <summary>
        /// The delegate is kept in a field so the garbage collector does not collect it while the
        /// native library still holds the callback pointer.
        /// </summary>
        private CallBack myCallBack = null;

        private IntPtr hUnzip = IntPtr.Zero;

        /// <summary>
        /// Filled by the XM_UNZIPPINGMEMORYFILE callback. UnZipToMemo returns this same instance
        /// and clears it on the next call.
        /// </summary>
        private Dictionary<string, byte[]> DicbufMemo = new Dictionary<string, byte[]>();
        // Name of the entry whose last data chunk has not arrived yet.
        private string strMemoOpen;
        #endregion

        #region dll文件特性
        //Windows
        [DllImport("XceedZip.dll")]
        private static extern IntPtr XzCreateXceedZipA(string sLicense);

        // Common
        [DllImport("XceedZip.dll")]
        private static extern IntPtr XzSetXceedZipCallback(IntPtr hZip, CallBack lpfnCallback);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetZipFilenameA(IntPtr hZip, string lpszValue);

        [DllImport("XceedZip.dll")]
        private static extern IntPtr XzSetUnzipToFolderA(IntPtr hZip, string lpszValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetFilesToProcessA(IntPtr hZip, string lpszValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetFilesToExcludeA(IntPtr hZip, string lpszValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetProcessSubfolders(IntPtr hZip, string lpszValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetEncryptionPasswordA(IntPtr hZip, string lpszValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetEncryptionMethod(IntPtr hZip, Int32 uValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetEncryptionStrength(IntPtr hZip, Int32 uValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetPreservePaths(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetProcessSubfolders(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetCompressionLevel(IntPtr hZip, Int32 uValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetSpanMultipleDisks(IntPtr hZip, Int32 uValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetSkipIfExisting(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetSkipIfNotExisting(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetSkipIfOlderDate(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll")]
        private static extern void XzSetSkipIfOlderVersion(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll")]
        private static extern Int32 XzUnzip(IntPtr hZip);

        [DllImport("XceedZip.dll")]
        private static extern Int32 XzZip(IntPtr hZip);

        [DllImport("XceedZip.dll")]
        private static extern void XzDestroyXceedZip(IntPtr hZip);

        [DllImport("XceedZip.dll")]
        private static extern void XzGetErrorDescriptionA(IntPtr hZip, Int32 xcdValueType, Int32 nCode, string pszBuffer, Int32 uMaxLength);

        [DllImport("XceedZip.dll")]
        private static extern Int32 XzListZipContents(IntPtr hZip);

        [DllImport("XceedZip.dll")]
        private static extern IntPtr XcCreateXceedCompressionA(string pszLicense);

        [DllImport("XceedZip.dll")]
        private static extern void XcSetEncryptionPasswordA(IntPtr hComp, string pszValue);

        [DllImport("XceedZip.dll")]
        private static extern Int32 XcUncompress(IntPtr hComp, byte[] pcSource, Int32 dwSourceSize,ref IntPtr ppcUncompressed, ref IntPtr pdwUncompressedSize, bool bEndOfData);

        [DllImport("XceedZip.dll")]
        private static extern void XcDestroyXceedCompression(IntPtr hComp);
        #endregion 

        #region 构造函数
        /// <summary>
        /// Opens an existing archive: it sets the file name, processes all files with no
        /// exclusions, and includes subfolders.
        /// </summary>
        public xZip(string strZipFile)
        {
            hUnzip = XzCreateXceedZipA("XCEED-ZIP-LICENSE-KEY");
            myCallBack = new CallBack(XceedZipCallbackProc);
            // The callback must be registered before any list, zip or unzip call, because the
            // comment and in-memory results arrive only through it.
            XzSetXceedZipCallback(hUnzip, myCallBack);
            XzSetZipFilenameA(hUnzip, strZipFile);
            XzSetFilesToProcessA(hUnzip, "");
            XzSetFilesToExcludeA(hUnzip, "");
            XzSetProcessSubfolders(hUnzip, true);   

        }

        /// <summary>
        /// Creates a handle with no archive name. Zip sets the archive name itself.
        /// </summary>
        public xZip()
        {

            hUnzip = XzCreateXceedZipA("XCEED-ZIP-LICENSE-KEY");
            myCallBack = new CallBack(XceedZipCallbackProc);
            XzSetXceedZipCallback(hUnzip, myCallBack);
        }
        #endregion

        #region 析构函数
        /// <summary>
        /// Destroys the native handle. The instance must not be used after this call.
        /// </summary>
        public void ReleaseZip()
        {
           
            this.myCallBack = null;
            XzDestroyXceedZip(hUnzip);
        }
        #endregion 

        #region 是有方法
        /// <summary>
        /// 获得压缩工具包的注释信息
        /// </summary>
        /// <returns></returns>
        public string GetComment()
        {
            // The field is reset so that a comment from an earlier call is not returned when this
            // archive has none.
            strComment = null;//防止被重用赋值
            // Listing the contents raises XM_ZIPCOMMENT, and that callback fills strComment.
            XzListZipContents(this.hUnzip);
            if (string.IsNullOrEmpty(strComment))
            {
                // An archive with no comment gives an empty string, never null.
                return "";
            }
            else
            {
                return strComment;
            }
        }


        /// <summary>
        /// 解压
        /// </summary>
        public void UnZip(string strPathTo, string strPass)
        {
            if (!Directory.Exists(strPathTo))
            {
                //新建文件
                Directory.CreateDirectory(strPathTo);
            }

            // The flag is cleared so that the callback extracts entries to disk and not into
            // DicbufMemo.
            bolUnZipMemo = false;

            XzSetUnzipToFolderA(this.hUnzip, strPathTo);
            XzSetEncryptionPasswordA(hUnzip, strPass);
            XzSetEncryptionMethod(hUnzip, 0);
            XzSetEncryptionStrength(hUnzip, 256);

            // Paths inside the archive are dropped, so all entries land directly in strPathTo.
            // Entries with the same name in different folders end up at the same target path.
            XzSetPreservePaths(hUnzip, false);
            XzSetProcessSubfolders(hUnzip, false);

            XzSetCompressionLevel(hUnzip, 6);
            XzSetSpanMultipleDisks(hUnzip, 0);
            XzSetSkipIfExisting(hUnzip, false);
            XzSetSkipIfNotExisting(hUnzip,false);
            XzSetSkipIfOlderDate(hUnzip, false);
            XzSetSkipIfOlderVersion(hUnzip, false);

            // A non-zero return code, such as for a wrong password, is reported to the caller as
            // an exception.
            Int32 nResult = XzUnzip(hUnzip);
            if (nResult != 0)
            {
                throw new Exception("XzUnzip error " + nResult);
            }
            
        }

        /// <summary>
        /// 压缩
        /// </summary>
        /// <param name="strZipFile"></param>
        /// <param name="strFileOrFloder"></param>
        /// <returns></returns>
        public bool Zip(string strZipFile, string strFileOrFloder)
        {
            bolUnZipMemo = false;
            XzSetZipFilenameA(hUnzip, strZipFile);
            XzSetFilesToProcessA(hUnzip, strFileOrFloder);
            XzSetProcessSubfolders(hUnzip, true);
            XzSetFilesToExcludeA(hUnzip, "");

            XzSetEncryptionPasswordA(hUnzip, "");
            XzSetEncryptionMethod(hUnzip, 0);
            XzSetEncryptionStrength(hUnzip, 256);

            XzSetPreservePaths(hUnzip, false);

            XzSetCompressionLevel(hUnzip, 6);
            XzSetSpanMultipleDisks(hUnzip, 0);
            XzSetSkipIfExisting(hUnzip, false);
            XzSetSkipIfNotExisting(hUnzip, false);
            XzSetSkipIfOlderDate(hUnzip, false);
            XzSetSkipIfOlderVersion(hUnzip, false);

            // XzZip returns 0 on success; any other code means failure.
            if (XzZip(hUnzip) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        
        }

        /// <summary>
        /// 读取到内存当中即可进行内存解压
        /// </summary>
        /// <param name="strPass"></param>
        /// <returns></returns>
        public Dictionary<string, byte[]> UnZipToMemo(string strPass)
        {
            // The flag must be set before XzUnzip, so the preprocessing callback sends every entry
            // to memory.
            bolUnZipMemo = true;
            DicbufMemo.Clear();
            XzSetEncryptionPasswordA(hUnzip, strPass);
            XzSetEncryptionMethod(hUnzip, 0);
            XzSetEncryptionStrength(hUnzip, 256);

            XzSetPreservePaths(hUnzip, false);
            XzSetProcessSubfolders(hUnzip, false);

            XzSetCompressionLevel(hUnzip, 6);
            XzSetSpanMultipleDisks(hUnzip, 0);
            XzSetSkipIfExisting(hUnzip, false);
            XzSetSkipIfNotExisting(hUnzip, false);
            XzSetSkipIfOlderDate(hUnzip, false);
            XzSetSkipIfOlderVersion(hUnzip, false);

            // Entries arrive through the callback. The data chunks of one entry are joined; a
            // later entry with the same name replaces it.
            Int32 nResult = XzUnzip(hUnzip);
            if (nResult != 0)
            {
                throw new Exception("XzUnzip error " + nResult);
            }
            return DicbufMemo;
        }

        /// <summary>
        /// 执行内存解压
        /// </summary>
        /// <param name="DicbufMemo">压缩内容</param>
        /// <param name="strPathTo">目的地</param>
        /// <param name="strMemoPwd">密码</param>
        public void MemoryUnZip(Dictionary<string, byte[]> DicbufMemo, string strPathTo, string strMemoPwd)
        {
          //创建内存解压工具
            IntPtr hCompress = XcCreateXceedCompressionA("XCEED-ZIP-LICENSE-KEY");

            XcSetEncryptionPasswordA(hCompress, strMemoPwd);

            if (!Directory.Exists(strPathTo))
            {
                Directory.CreateDirectory(strPathTo);
            }

            // Each key is an entry name from the archive. Its bytes are decompressed with the
            // memory password and written to the target path built from that name.
            foreach (string KeyString in DicbufMemo.Keys)
            {
                string strTargetFile = GetTargetPath(strPathTo, KeyString);
                // Names that resolve outside strPathTo are skipped without any message.
                if (strTargetFile == null)
                {
                    continue;
                }
                IntPtr pbUncompressedData = System.IntPtr.Zero;
                IntPtr pdwUncompressedSize = System.IntPtr.Zero;
                // The size comes back in a pointer-sized value and is cast to Int32 for the copy.
                XcUncompress(hCompress, DicbufMemo[KeyString], DicbufMemo[KeyString].Length, ref pbUncompressedData, ref pdwUncompressedSize, true);
                if (pbUncompressedData != System.IntPtr.Zero && pdwUncompressedSize != System.IntPtr.Zero)
                {
                    byte[] buf = new byte[(Int32)pdwUncompressedSize];
                    System.Runtime.InteropServices.Marshal.Copy(pbUncompressedData, buf, 0, (Int32)pdwUncompressedSize);
                    // The file is opened in Create mode, so an existing file with the same name
                    // is replaced by the new data.
                    using (FileStream stream = new FileStream(strTargetFile, FileMode.Create))
                    {

                        stream.Write(buf, 0, buf.Length);
                    }

                    //将指针还原
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pbUncompressedData);
                }
                else
                {
                    // The same call is tried exactly once more when the first attempt returns no
                    // data. If that also fails, the entry is skipped.
                    XcUncompress(hCompress, DicbufMemo[KeyString], DicbufMemo[KeyString].Length, ref pbUncompressedData, ref pdwUncompressedSize, true);
                    if (pbUncompressedData != System.IntPtr.Zero && pdwUncompressedSize != System.IntPtr.Zero)
                    {
                        byte[] buf = new byte[(Int32)pdwUncompressedSize];
                        System.Runtime.InteropServices.Marshal.Copy(pbUncompressedData, buf, 0, (Int32)pdwUncompressedSize);
                        using (FileStream stream = new FileStream(strTargetFile, FileMode.Create))
                        {

                            stream.Write(buf, 0, buf.Length);
                        }

                        //将指针还原
                        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pbUncompressedData);
                    }
                }
            }
            

            // The compression handle is destroyed only when the loop finishes, so an exception
            // inside the loop leaves it allocated.
            XcDestroyXceedCompression(hCompress);
            hCompress = System.IntPtr.Zero;
            

        }
        #endregion 

        #region 私有方法
        /// <summary>
        /// 取得解压目标文件的完整路径，不在目的地目录内时返回null
        /// </summary>
        private static string GetTargetPath(string strPathTo, string strEntryName)
        {
            // A separator is appended so that the prefix test matches whole folder names only.
            // Example: with base C:\out\, the target C:\outer\a.txt does not match, while
            // C:\out\a.txt does.
            string strBase = Path.GetFullPath(strPathTo);
            if (!strBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                strBase += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments first. For example, "..\x.txt" under C:\out\
            // becomes C:\x.txt and is rejected.
            string strTarget = Path.GetFullPath(Path.Combine(strBase, strEntryName));
            // The comparison ignores case, matching how Windows treats paths.
            return strTarget.StartsWith(strBase, StringComparison.OrdinalIgnoreCase) ? strTarget : null;
        }

        /// <summary>
        /// 初始化时设置函数指针引用
        /// </summary>
        /// <param name="wXceedMessage"></param>
        /// <param name="lParam"></param>
        private void XceedZipCallbackProc(Int32 wXceedMessage, IntPtr lParam)
        {
            try
            {

            
                switch (wXceedMessage)
                {
                    case XM_ZIPCOMMENT:
                        xcdZipCommentParamsA xcdZipCommentParams = (xcdZipCommentParamsA)Marshal.PtrToStructure(lParam, typeof(xcdZipCommentParamsA));
                        strComment = xcdZipCommentParams.szCommit;
                        break;
                    case XM_UNZIPPREPROCESSINGFILE:
                        if (bolUnZipMemo)
                        {
                            xcdUnzipPreprocessingFileParamsA xcdUnzipPreprocessingFileParams = (xcdUnzipPreprocessingFileParamsA)Marshal.PtrToStructure(lParam, typeof(xcdUnzipPreprocessingFileParamsA));
                            // Setting xDestination to 1 and writing the structure back to lParam
                            // makes the library deliver this entry through XM_UNZIPPINGMEMORYFILE
                            // instead of writing a file.
                            xcdUnzipPreprocessingFileParams.xDestination = 1;
                            Marshal.StructureToPtr(xcdUnzipPreprocessingFileParams, lParam, true);
                        }
                       
                        break;
                    case XM_UNZIPPINGMEMORYFILE:
                        xcdUnzippingMemoryFileParamsA xcdUnzippingMemoryFileParams = (xcdUnzippingMemoryFileParamsA)Marshal.PtrToStructure(lParam, typeof(xcdUnzippingMemoryFileParamsA));
                        // Only dwDataSize bytes are copied, which can be less than the full file
                        // size.
                        byte[] bufData = new byte[xcdUnzippingMemoryFileParams.dwDataSize];
                        Marshal.Copy(xcdUnzippingMemoryFileParams.pbUncompressedData, bufData, 0, xcdUnzippingMemoryFileParams.dwDataSize);
                        byte[] bufOld;
                        if (xcdUnzippingMemoryFileParams.szFilename == strMemoOpen && DicbufMemo.TryGetValue(xcdUnzippingMemoryFileParams.szFilename, out bufOld))
                        {
                            byte[] bufJoin = new byte[bufOld.Length + bufData.Length];
                            Buffer.BlockCopy(bufOld, 0, bufJoin, 0, bufOld.Length);
                            Buffer.BlockCopy(bufData, 0, bufJoin, bufOld.Length, bufData.Length);
                            DicbufMemo[xcdUnzippingMemoryFileParams.szFilename] = bufJoin;
                        }
                        else
                        {
                            DicbufMemo[xcdUnzippingMemoryFileParams.szFilename] = bufData;
                        }
                        strMemoOpen = xcdUnzippingMemoryFileParams.bEndOfData ? null : xcdUnzippingMemoryFileParams.szFilename;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this method.
                throw ex;
            }
        }
        #endregion
    }
}
