/*
 * Wraps the native XceedZip library through P/Invoke, so that a zip archive can be listed for its
 * comment, unzipped to a folder, unzipped into in-memory buffers, or created from files. Each
 * instance owns one zip handle, created in a constructor with the managed callback registered on
 * it. While a native list or unzip call runs, the callback fills instance fields (the comment, the
 * buffer dictionary), and the public methods read those fields after the call returns. Each
 * operation method first sets all the options it needs on the shared handle and then starts the
 * native work. MemoryUnZip uses its own compression handle to inflate buffers and write them under
 * a target folder, and ReleaseZip must come last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace TorveRex.UI.MibeZo
{
    public class XZip
    {
        #region API内部成员
        /// <summary>
        /// Message codes that arrive as the first callback argument; XceedZipCallbackProc handles
        /// only XM_ZIPCOMMENT, XM_UNZIPPREPROCESSINGFILE and XM_UNZIPPINGMEMORYFILE and ignores
        /// every other code.
        /// </summary>
        public const int XM_LISTINGFILE = 1;
        public const int XM_PREVIEWINGFILE = 2;
        public const int XM_INSERTDISK = 3;
        public const int XM_ZIPPREPROCESSINGFILE = 4;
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

        // 系统时间结构定义
        public struct SystemTime
        {
            /// <summary>
            /// Eight shorts in the Win32 SYSTEMTIME order; the struct is embedded inline in
            /// xcdUnzipPreprocessingFileParamsA, so changing a field's type or order shifts every
            /// field after it.
            /// </summary>
            internal short wYear;
            internal short wMonth;
            internal short wDayOfWeek;
            internal short wDay;
            internal short wHour;
            internal short wMinute;
            internal short wSecond;
            internal short wMilliseconds;
        }


        /// <summary>
        /// Managed image of the struct behind lParam for XM_UNZIPPINGMEMORYFILE; the private fields
        /// stay so the public ones land at the native offsets.
        /// </summary>
        public struct xcdUnzippingMemoryFileParamsA
        {
            private int wStructSize;                // Size of this structure. Must be sizeof(xcdUnzippingMemoryFileParams).
            private IntPtr hZip;                     // XceedZip handle.

            /// <summary>
            /// ByValTStr with SizeConst 260 marshals as an inline ANSI character array of 260
            /// chars, not a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string szFilename;

            /// <summary>
            /// The callback copies dwDataSize bytes from this pointer into a new managed array.
            /// </summary>
            public IntPtr pbUncompressedData;         // Uncompressed data for this file.
            public int dwDataSize;                  // Size of this data.
            /// <summary>
            /// A C# bool field marshals as a 4-byte Win32 BOOL by default; the callback uses it to
            /// close the entry tracked in strMemoOpen.
            /// </summary>
            internal bool bEndOfData;                // TRUE if this it the last data chunk for this file.
        };




        /// <summary>
        /// Read from lParam on XM_ZIPCOMMENT; only szCommit is used, copied into strComment.
        /// </summary>
        public struct xcdZipCommentParamsA
        {
            // Size of this structure.
            private int wStructSize;

            private IntPtr hZip;                     // XceedZip handle.

            /// <summary>
            /// Inline 1024-char ANSI buffer; the marshaller stops at the first null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            internal string szCommit;                // The zip file's comment.
        };




        /// <summary>
        /// Read from lParam on XM_UNZIPPREPROCESSINGFILE and, in memory mode, written back whole
        /// after xDestination changes, so every field, private or not, must keep its native order
        /// and size.
        /// </summary>
        public struct xcdUnzipPreprocessingFileParamsA
        {
            private int wStructSize;        // Size of this structure. Must be sizeof(xcdUnzipPreprocessingFileParams).
            private IntPtr hZip;                     // XceedZip handle.
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            private string szFilename;      // Name (and relative path) of the file being zipped or unzipped.

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            private string szComment;        // File's comment. This parameter may be NULL.

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDestFilename;   // Name (and path) of destination file.

            private int lSize;          // Size (in bytes) of the file being zipped or unzipped.
            private int lCompressedSize; // Size (in bytes) of the compressed file.

            private int xAttributes;        // File attributes. XceedZip uses standard file attribute value.

            private int lCRC;           // CRC of the file.

            public SystemTime stModified; // Time where this file was last modified. 
            public SystemTime stAccessed; // Time where this file was last accessed. 
            public SystemTime stCreated;  // Time where this file was created. 
            private int xMethod;        // Compression method used to compress the file.
            // Can be XCD_NOCOMPRESSION, XCD_SHRINKING, XCD_REDUCING, 
            // XCD_IMPLODING, XCD_TOKENIZING, XCD_DEFLATING or XCD_BZIP2.

            private bool bEncrypted;         // TRUE if the file is encrypted.

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPassword;           // Password of the encrypted file. This parameter is NULL if unknown.

            private int lDiskNumber;        // Number of the disk file is located (if it spans multiple disks).

            public bool bExcluded;           // Set this option to TRUE to exclude this file from the unzipping operation.

            private int xReason;        // Reason for an operation being skipped. Can be XCD_SKIP_EXCLUDED, 
            // XCD_SKIP_ALREADYEXISTS, XCD_SKIP_ISNOTNEWER, XCD_SKIP_OLDERDATE 
            // or XCD_SKIP_OLDERVERSION.
            private bool bExisting;          // TRUE if a file already exists with the same name on disk where file will be unzipped to.
            /// <summary>
            /// Only field the code changes; UnZipToMemo relies on it to route entry data to the
            /// memory callback.
            /// </summary>
            public int xDestination;
            private int lSizeHigh;
            private int lCompressedSizeHigh;
        };


        #endregion

        #region API导出接口

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr XzCreateXceedZipA(string sLicense);

        /// <summary>
        /// The delegate passed here is kept in myCallBack so the garbage collector cannot reclaim
        /// it while the native side still holds its function pointer.
        /// </summary>
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr XzSetXceedZipCallback(IntPtr hZip, CallBack lpfnCallback);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetZipFilenameA(IntPtr hZip, string pszValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr XzSetUnzipToFolderA(IntPtr hZip, string pszValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetFilesToProcessA(IntPtr hZip, string pszValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetFilesToExcludeA(IntPtr hZip, string pszValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetProcessSubfolders(IntPtr hZip, string pszValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetEncryptionPasswordA(IntPtr hZip, string pszValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetEncryptionMethod(IntPtr hZip, int uValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetEncryptionStrength(IntPtr hZip, int uValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetPreservePaths(IntPtr hZip, bool bValue);

        /// <summary>
        /// Calls in this class pass bool literals, so they bind to this overload and not to the
        /// string overload above.
        /// </summary>
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetProcessSubfolders(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetCompressionLevel(IntPtr hZip, int uValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetSpanMultipleDisks(IntPtr hZip, int uValue);


        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetSkipIfExisting(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetSkipIfNotExisting(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetSkipIfOlderDate(IntPtr hZip, bool bValue);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzSetSkipIfOlderVersion(IntPtr hZip, bool bValue);

        /// <summary>
        /// Returns a status code; UnZipToMemo treats any nonzero value as failure, and UnZip
        /// ignores it.
        /// </summary>
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern int XzUnzip(IntPtr hZip);

        /// <summary>
        /// Zip maps a return of 0 to true and any other code to false.
        /// </summary>
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern int XzZip(IntPtr hZip);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzDestroyXceedZip(IntPtr hZip);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XzGetErrorDescriptionA(IntPtr hZip, int xcdValueType, int nCode, string pszBuffer, int uMaxLength);

        /// <summary>
        /// 此函数返回zip文件的列表
        /// </summary>
        /// <param name="hZip">XceedZip handle.</param>
        /// <returns> XCD_OK:函数调用成功,根据回调函数处理XM_ZIPFILESTATUS返回不同的值. XCD_ERROR_BADHANDLE:hZip handle 不正确 </returns>
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern int XzListZipContents(IntPtr hZip);

        //IntPtr - a handle from XzCreateXceedZip():Returns a handle to the newly allocated XceedZip object. If the function fails, it returns NULL.
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr XcCreateXceedCompressionA(string pszLicense);

        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XcSetEncryptionPasswordA(IntPtr hComp, string pszValue);

        /// <summary>
        /// Outputs a native buffer pointer and its size through the two ref IntPtr arguments;
        /// MemoryUnZip reads the size as an int and frees the buffer with Marshal.FreeCoTaskMem.
        /// </summary>
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern int XcUncompress(IntPtr hComp, byte[] pcSource, int dwSourceSize,
                                                    ref IntPtr ppcUncompressed, ref IntPtr pdwUncompressedSize, bool bEndOfData);
        [DllImport("XceedZip.dll", CharSet = CharSet.Ansi)]
        static extern void XcDestroyXceedCompression(IntPtr hComp);


        #endregion

        #region 往API传送的单个参数列表
        /// <summary>
        /// Zip handle shared by every method and the callback; IntPtr.Zero until a constructor
        /// runs.
        /// </summary>
        IntPtr hUnzip = IntPtr.Zero;
        #endregion
       
        #region 变量

        /// <summary>
        /// Written only by the XM_ZIPCOMMENT callback; GetComment clears it before each listing.
        /// </summary>
        string strComment;//返回Zip的注释

        /// <summary>
        /// Read in XM_UNZIPPREPROCESSINGFILE: true sends entries to memory, false lets them go to
        /// the unzip folder. UnZip and Zip set it false, UnZipToMemo sets it true.
        /// </summary>
        bool bolUnZipMemo; //设置是否使用内存解压Zip
        CallBack myCallBack; // 回调类


        #endregion

        #region 函数



        //使用该构造函数可以获取写ZIP的Hult
        public XZip(string strZipFile)
        {
            // The handle is created first because every later setter takes it; the callback is
            // registered before any operation so no message is missed.
            hUnzip = XzCreateXceedZipA("XCEED-ZIP-LICENSE-KEY");
            myCallBack = new CallBack(XceedZipCallbackProc);
            XzSetXceedZipCallback(hUnzip, myCallBack);
            XzSetZipFilenameA(hUnzip, strZipFile);
            // Empty include and exclude lists; Zip replaces the include list with its own
            // argument.
            XzSetFilesToProcessA(hUnzip, "");
            XzSetFilesToExcludeA(hUnzip, "");
            XzSetProcessSubfolders(hUnzip, true);  //压缩子目录中的文件.
        }

        /// <summary>
        /// 申请Zip句柄
        /// </summary>
        public XZip()
        {
            // No archive filename is set here, and of the methods shown only Zip sets one.
            // GetComment, UnZip and UnZipToMemo therefore need the other constructor or an earlier
            // Zip call.
            hUnzip = XzCreateXceedZipA("XCEED-ZIP-LICENSE-KEY");
            myCallBack = new CallBack(XceedZipCallbackProc);
            XzSetXceedZipCallback(hUnzip, myCallBack);
        }
        /// <summary>
        /// 释放操作ZIP的Hult
        /// </summary>
        public void ReleaseZip()
        {
            // After this call the handle is destroyed but hUnzip keeps its old value, so no other
            // method may be called on this instance.
            myCallBack = null;
            XzDestroyXceedZip(hUnzip);
        }
        /// <summary>
        /// 获取ZIP的注释
        /// </summary>
        /// <returns></returns>
        public string GetComment()
        {
            // Reset first so that, if the archive has no comment and no XM_ZIPCOMMENT arrives, the
            // result is "" rather than an earlier archive's text.
            strComment = null;
            XzListZipContents(hUnzip);
            if (string.IsNullOrEmpty(strComment))
            {
                return "";
            }
            else
            {
                return strComment;
            }
        }

        /// <summary>
        /// Unzip
        /// </summary>
        /// <param name="strPathTo">Zip解压的路径</param>
        /// <param name="strPass">解压密码</param>
        public void UnZip(string strPathTo, string strPass)
        {
            
            // The folder is created before XzSetUnzipToFolderA so the target exists when the unzip
            // starts.
            if (!Directory.Exists(strPathTo))
            {
                Directory.CreateDirectory(strPathTo);
            }
            // Turns memory mode off in case an earlier UnZipToMemo left it on; otherwise the
            // entries would go to DicbufMemo and never reach the folder.
            bolUnZipMemo = false;
            XzSetUnzipToFolderA(hUnzip, strPathTo);
            // Options match UnZipToMemo; only the target folder and the memory flag differ.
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
            // The status code is discarded, so a failed unzip is not reported to the caller.
            XzUnzip(hUnzip);
        }
        /// <summary>
        /// 压缩项目
        /// </summary>
        /// <param name="strZipFile">ZIP路径</param>
        /// <param name="strFileOrFloder">待压缩项目路径</param>
        /// <returns></returns>
        public bool Zip(string strZipFile, string strFileOrFloder)
        {
            bolUnZipMemo = false;
            // Overrides any filename the constructor set, so later GetComment or unzip calls act
            // on this archive.
            XzSetZipFilenameA(hUnzip, strZipFile);
            XzSetFilesToProcessA(hUnzip, strFileOrFloder);
            XzSetProcessSubfolders(hUnzip, true);
            XzSetFilesToExcludeA(hUnzip, "");
            // Clears any password left by an earlier unzip, so the new archive is written without
            // one.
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
            if (XzZip(hUnzip) == 0) 
                return true;
            else
                return false;
        }
        //从包里zip包里获取压缩文件到内存中
        public Dictionary<string, byte[]> UnZipToMemo(string strPass)
        {
            // Set before XzUnzip so each XM_UNZIPPREPROCESSINGFILE during the call redirects its
            // entry to memory.
            bolUnZipMemo = true;

            // The same dictionary instance is returned every time, so this Clear also empties any
            // dictionary a caller kept from a previous call.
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
            // No unzip folder is set here; with memory mode every entry's data arrives through
            // XM_UNZIPPINGMEMORYFILE.
            int nResult = XzUnzip(hUnzip);
            if (nResult != 0)
            {
                // Entries received before the failure stay in DicbufMemo but are not returned.
                throw new Exception("XzUnzip error " + nResult);
            }
            return DicbufMemo;
        }
        //解压内存文件，从内存压缩文件流中解压文件。
        public void MemoryUnZip(Dictionary<string, byte[]> DicbufMemo, string strPathTo, string strMemoPwd)
        {
            // A separate compression handle, independent of hUnzip; it is destroyed after the
            // loop.
            IntPtr hComp = XcCreateXceedCompressionA("XCEED-ZIP-LICENSE-KEY");
            XcSetEncryptionPasswordA(hComp, strMemoPwd);
            if (!Directory.Exists(strPathTo))
            {
                Directory.CreateDirectory(strPathTo);
            }
            // The parameter shadows the DicbufMemo field, so any caller-supplied dictionary is
            // accepted, not only the one UnZipToMemo returned.
            foreach (string key in DicbufMemo.Keys)
            {
                string strEntryPath = GetEntryPath(strPathTo, key);
                // Entries whose path would fall outside strPathTo are skipped without writing
                // anything.
                if (strEntryPath == null)
                {
                    continue;
                }
                IntPtr iptr1 = IntPtr.Zero, iptr2 = IntPtr.Zero;
                // Each buffer is passed whole with bEndOfData true, so one call must produce the
                // entry's full output.
                XcUncompress(hComp, DicbufMemo[key], DicbufMemo[key].Length, ref iptr1, ref iptr2, true);
                if (iptr1 != IntPtr.Zero && iptr2 != IntPtr.Zero)
                {
                    // The native size is used as the array length; for example, an output of 5000
                    // bytes gives a 5000-byte array and a 5000-byte file.
                    byte[] aaa = new byte[(int)iptr2];
                    Marshal.Copy(iptr1, aaa, 0, (int)iptr2);
                    // Create replaces any content a file already has with the new bytes.
                    using (FileStream fs = new FileStream(strEntryPath, FileMode.Create))
                    {
                        fs.Write(aaa, 0, aaa.Length);
                    }
                    // Frees the native output buffer once its bytes have been copied into the
                    // managed array.
                    Marshal.FreeCoTaskMem(iptr1);
                }
                else {
                    // If the first call returned no pointer or a zero size, the same input is
                    // tried once more; if that also yields nothing, no file is written for the
                    // entry.
                    XcUncompress(hComp, DicbufMemo[key], DicbufMemo[key].Length, ref iptr1, ref iptr2, true);
                    if (iptr1 != IntPtr.Zero && iptr2 != IntPtr.Zero)
                    {
                        byte[] aaa = new byte[(int)iptr2];
                        Marshal.Copy(iptr1, aaa, 0, (int)iptr2);
                        using (FileStream fs = new FileStream(strEntryPath, FileMode.Create))
                        {
                            fs.Write(aaa, 0, aaa.Length);
                        }
                        Marshal.FreeCoTaskMem(iptr1);
                    }
                }
            }
            // Destroyed once after all entries, then cleared so the local no longer refers to a
            // released handle.
            XcDestroyXceedCompression(hComp);
            hComp = IntPtr.Zero;
        }

        //返回文件在目标目录中的完整路径，不在该目录下时返回null
        private static string GetEntryPath(string strPathTo, string key)
        {
            // Both paths are made absolute so that ".." segments in a key are resolved before the
            // prefix check.
            string strBase = Path.GetFullPath(strPathTo);
            // The trailing separator makes the prefix test match whole folder names: with base
            // "C:\out\", key "..\outx\a.txt" resolves to "C:\outx\a.txt" and is rejected, although
            // it starts with "C:\out".
            if (!strBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                strBase += Path.DirectorySeparatorChar;
            }
            // Path.Combine returns key unchanged when it is rooted, so an absolute key is accepted
            // only if it already lies under the base.
            string strFull = Path.GetFullPath(Path.Combine(strBase, key));
            // The comparison ignores case, so "C:\OUT\a.txt" passes for base "c:\out\"; a key such
            // as "..\x.txt" becomes "C:\x.txt" and returns null.
            if (!strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return strFull;
        }


        /// <summary>
        /// Holds each entry's decompressed bytes keyed by the entry name from the callback; it is
        /// filled only in memory mode.
        /// </summary>
        private Dictionary<string, byte[]> DicbufMemo = new Dictionary<string, byte[]>();
        // Name of the entry whose last data chunk has not arrived yet.
        private string strMemoOpen;
        /// <summary>
        /// Runs on every message the native library sends during list and unzip calls, and passes
        /// results back to the public methods through instance fields.
        /// </summary>
        private void XceedZipCallbackProc(int wXceedMessage, IntPtr lParam)
        {
            try
            {
                switch (wXceedMessage)
                {
                    case XM_ZIPCOMMENT:
                        {
                            xcdZipCommentParamsA cxcdZipCommentParamsA = (xcdZipCommentParamsA)Marshal.PtrToStructure(lParam, typeof(xcdZipCommentParamsA));
                            strComment = cxcdZipCommentParamsA.szCommit;
                            break;
                        }
                    //使用扩展Zip库解压文件的时候回调此函数
                    case XM_UNZIPPREPROCESSINGFILE:
                        {
                            // Outside memory mode the struct is left untouched, so the entry goes
                            // to the unzip folder.
                            if (bolUnZipMemo)//是否是解压到内存方式
                            {
                                xcdUnzipPreprocessingFileParamsA xcdUnzipPreprocessingFileParamsA = (xcdUnzipPreprocessingFileParamsA)Marshal.PtrToStructure(lParam, typeof(xcdUnzipPreprocessingFileParamsA));
                                xcdUnzipPreprocessingFileParamsA.xDestination = 1;// 这个属性的字段定义在Xceed中(xdcDestination)，1为定义为内存.
                                // Writes the whole struct back over lParam so the native side sees
                                // the changed destination.
                                Marshal.StructureToPtr(xcdUnzipPreprocessingFileParamsA, lParam, true);
                            }

                            break;
                        }
                    // 使用扩展Zip库解压到内存中时回调此函数.
                    case XM_UNZIPPINGMEMORYFILE:
                        {
                            xcdUnzippingMemoryFileParamsA xcdUnzippingMemory = (xcdUnzippingMemoryFileParamsA)Marshal.PtrToStructure(lParam, typeof(xcdUnzippingMemoryFileParamsA));
                            // A zero dwDataSize gives an empty array and copies nothing.
                            byte[] ttbb11 = new byte[xcdUnzippingMemory.dwDataSize];
                            Marshal.Copy(xcdUnzippingMemory.pbUncompressedData, ttbb11, 0, xcdUnzippingMemory.dwDataSize);
                            // A further chunk of the entry being read is appended to its data; a
                            // later entry with the same name replaces it.
                            byte[] bufOld;
                            // Example: chunks of 4 and 3 bytes for "a.txt", with bEndOfData false
                            // on the first, leave a 7-byte entry.
                            DicbufMemo[xcdUnzippingMemory.szFilename] = xcdUnzippingMemory.szFilename == strMemoOpen && DicbufMemo.TryGetValue(xcdUnzippingMemory.szFilename, out bufOld) ? bufOld.Concat(ttbb11).ToArray() : ttbb11;
                            // Cleared on the last chunk, so a later entry with the same name
                            // starts a new buffer instead of appending.
                            strMemoOpen = xcdUnzippingMemory.bEndOfData ? null : xcdUnzippingMemory.szFilename;

                            break;
                        }


                }
            }
            catch (Exception Ex)
            {
                // Any failure while marshalling or copying is rethrown out of the callback.
                throw Ex;
            }


        }

        #endregion


    }
}
