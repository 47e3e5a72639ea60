/*
 * Groups zip archive work in one class with three back ends: exports of the native XceedZip.dll
 * reached through P/Invoke, SharpCompress, and SharpZipLib. The native declarations are handle
 * based: one call creates a handle from a license string, and setters fix the archive name, target
 * folder, file filters, password, compression and skip rules on it. XzZip, XzUnzip or
 * XzListZipContents run the work, and another call destroys the handle. A registered delegate
 * receives numbered XM_ events whose parameter blocks are laid out by the structs declared here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using ICSharpCode.SharpZipLib.Zip;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace Alvorio.WPF.ZaoJia.Common.xZip
{
    /// <summary>
    /// xZip压缩类
    /// 操作压缩文件、压缩文件夹
    /// </summary>
    public class xZip
    {
        #region 全局变量

        //判断操作系统是32位还是64位
        public static bool IsRunningOn64Bit
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region SystemTime结构
        //表明文件的修改日期、创建日期、访问日期
        public struct SystemTime
        {
            /// <summary>
            /// Field order and Int16 widths form the native layout: eight 16-bit fields make 16
            /// bytes, with DayOfWeek between Month and Day, and reordering or widening one shifts
            /// every field after it.
            /// </summary>
            internal System.Int16 Year;
            internal System.Int16 Month;
            internal System.Int16 DayOfWeek;
            internal System.Int16 Day;
            internal System.Int16 Hour;
            internal System.Int16 Minute;
            internal System.Int16 Second;
            internal System.Int16 Milliseconds;
        }

        //用于压缩和解压大文件的回掉函数
        public const System.Int32 XM_LISTINGFILE = 0x1;
        /// <summary>
        /// The message codes are consecutive and distinct, 0x1 through 0x19, one per event the
        /// callback can report, and their values must equal what the native library sends, so
        /// renumbering one breaks the match.
        /// </summary>
        public const System.Int32 XM_PREVIEWINGFILE = 0x2;
        public const System.Int32 XM_INSERTDISK = 0x3;
        public const System.Int32 XM_ZIPPREPROCESSINGFILE = 0x4;
        public const System.Int32 XM_UNZIPPREPROCESSINGFILE = 0x5;
        public const System.Int32 XM_SKIPPINGFILE = 0x6;
        public const System.Int32 XM_REMOVINGFILE = 0x7;
        public const System.Int32 XM_TESTINGFILE = 0x8;
        public const System.Int32 XM_FILESTATUS = 0x9;
        public const System.Int32 XM_GLOBALSTATUS = 0xA;
        public const System.Int32 XM_DISKNOTEMPTY = 0xB;
        public const System.Int32 XM_PROCESSCOMPLETED = 0xC;
        public const System.Int32 XM_ZIPCOMMENT = 0xD;
        public const System.Int32 XM_QUERYMEMORYFILE = 0xE;
        public const System.Int32 XM_ZIPPINGMEMORYFILE = 0xF;
        public const System.Int32 XM_UNZIPPINGMEMORYFILE = 0x10;
        public const System.Int32 XM_WARNING = 0x11;
        public const System.Int32 XM_INVALIDPASSWORD = 0x12;
        public const System.Int32 XM_REPLACINGFILE = 0x13;
        public const System.Int32 XM_ZIPCONTENTSSTATUS = 0x14;
        public const System.Int32 XM_DELETINGFILE = 0x15;
        public const System.Int32 XM_CONVERTPREPROCESSINGFILE = 0x16;
        public const System.Int32 XM_WRITINGZIPCONTENTSSTATUS = 0x17;
        public const System.Int32 XM_MOVINGTEMPFILESTATUS = 0x18;
        public const System.Int32 XM_MOVINGTEMPFILE = 0x19;
        public const System.Int32 XCD_LASTDISK = 0x0;

        //压缩文件注释内容结构体
        public struct xcdZipCommentParamsA
        {
            /// <summary>
            /// Each params struct opens with an Int32 size and an IntPtr user parameter, so later
            /// offsets depend on pointer width: the pointer starts at offset 4 in a 32-bit process
            /// and, after padding, at 8 in a 64-bit one.
            /// </summary>
            private System.Int32 size;
            private System.IntPtr userParam;
            /// <summary>
            /// ByValTStr embeds the text as a fixed 1024-slot character array inside the struct
            /// instead of a pointer, so the struct size stays constant and longer text cannot be
            /// held in full.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            internal System.String comment;
        }

        //回调函数，解压文件时获得文件内容
        public struct xcdUnzippingMemoryFileParamsA
        {
            /// <summary>
            /// Private fields still take part in marshaling, so they keep their place in the layout
            /// and cannot be dropped even though nothing outside the struct reads them.
            /// </summary>
            private System.Int32 size;
            private System.IntPtr userParam;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal String fileName;

            /// <summary>
            /// A block of uncompressed bytes arrives as a native pointer plus a length in bytes,
            /// not a managed array, so getting a byte[] means copying dwDataSize bytes from that
            /// pointer, for example with Marshal.Copy.
            /// </summary>
            public IntPtr pbUncompressedData;
            public Int32 dwDataSize;
            private bool endOfData;
        }

        //回调函数，解压文件时判断文件是否存在
        public struct xcdUnzipPreprocessingFileParamsA
        {
            /// <summary>
            /// Field order follows the per-entry record: names, comment, sizes, attributes, CRC,
            /// three timestamps, method, encryption flag, password, disk number, exclusion fields,
            /// existence flag, destination and two reserved slots. Only szDestFilename, the
            /// timestamps, szPassword, bExcluded and xDestination are public.
            /// </summary>
            private Int32 size;
            private IntPtr userParam;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            private String fileName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            private String comment;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String szDestFilename;
            private Int32 fileSize;
            private Int32 compressedSize;
            private Int32 attributes;
            private Int32 crc;
            public SystemTime stModified;
            public SystemTime stAccessed;
            public SystemTime stCreated;
            private Int32 compressionMethod;
            /// <summary>
            /// A bool field marshals by default as a 4-byte Win32 BOOL, so each Boolean in these
            /// structs takes four bytes of the native layout, not one.
            /// </summary>
            private Boolean encrypted;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String szPassword;
            private Int32 diskNumber;
            public Boolean bExcluded;
            private Int32 excludedReason;
            private Boolean fileExists;
            public Int32 xDestination;
            private Int32 reserved1;
            private Int32 reserved2;
        }
        #endregion

        #region  structdef
        /// <summary>
        /// EntryPoint gives each export's exact name, including the A suffix where present, while
        /// the managed name drops it; with the default DllImport character set, string arguments go
        /// out as ANSI text.
        /// </summary>
        [DllImport("XceedZip.dll", EntryPoint = "XzCreateXceedZipA")]
        private static extern IntPtr XzCreateXceedZip(string license);

        /// <summary>
        /// Native code holding a delegate does not keep it alive, so a delegate passed here has to
        /// stay referenced, as the callback field allows, for as long as the handle can still call
        /// it.
        /// </summary>
        [DllImport("XceedZip.dll", EntryPoint = "XzSetXceedZipCallback")]
        private static extern IntPtr XzSetXceedZipCallback(IntPtr handle, ZipCallback callback);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetZipFilenameA")]
        private static extern void XzSetZipFilename(IntPtr handle, string value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetUnzipToFolderA")]
        private static extern IntPtr XzSetUnzipToFolder(IntPtr handle, string value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetFilesToProcessA")]
        private static extern void XzSetFilesToProcess(IntPtr handle, string value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetFilesToExcludeA")]
        private static extern void XzSetFilesToExclude(IntPtr handle, string value);

        /// <summary>
        /// XzSetProcessSubfolders is declared twice on the same export, once with a string and once
        /// with a bool; overload resolution picks by argument type, and both reach one native
        /// function.
        /// </summary>
        [DllImport("XceedZip.dll", EntryPoint = "XzSetProcessSubfolders")]
        private static extern void XzSetProcessSubfolders(IntPtr handle, string value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetEncryptionPasswordA")]
        private static extern void XzSetEncryptionPassword(IntPtr handle, string value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetEncryptionMethod")]
        private static extern void XzSetEncryptionMethod(IntPtr handle, int value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetEncryptionStrength")]
        private static extern void XzSetEncryptionStrength(IntPtr handle, int value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetPreservePaths")]
        private static extern void XzSetPreservePaths(IntPtr handle, bool value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetProcessSubfolders")]
        private static extern void XzSetProcessSubfolders(IntPtr handle, bool value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetCompressionLevel")]
        private static extern void XzSetCompressionLevel(IntPtr handle, int value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetSpanMultipleDisks")]
        private static extern void XzSetSpanMultipleDisks(IntPtr handle, int value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetSkipIfExisting")]
        private static extern void XzSetSkipIfExisting(IntPtr handle, bool value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetSkipIfNotExisting")]
        private static extern void XzSetSkipIfNotExisting(IntPtr handle, bool value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetSkipIfOlderDate")]
        private static extern void XzSetSkipIfOlderDate(IntPtr handle, bool value);

        [DllImport("XceedZip.dll", EntryPoint = "XzSetSkipIfOlderVersion")]
        private static extern void XzSetSkipIfOlderVersion(IntPtr handle, bool value);

        /// <summary>
        /// XzUnzip, XzZip and XzListZipContents report their outcome as an int code;
        /// XzGetErrorDescription takes such a code together with a buffer and its size.
        /// </summary>
        [DllImport("XceedZip.dll", EntryPoint = "XzUnzip")]
        private static extern int XzUnzip(IntPtr handle);

        [DllImport("XceedZip.dll", EntryPoint = "XzZip")]
        private static extern int XzZip(IntPtr handle);

        [DllImport("XceedZip.dll", EntryPoint = "XzDestroyXceedZip")]
        private static extern void XzDestroyXceedZip(IntPtr handle);

        [DllImport("XceedZip.dll", EntryPoint = "XzGetErrorDescriptionA")]
        private static extern void XzGetErrorDescription(IntPtr handle, int valueType, int code, string buffer, int bufferSize);

        [DllImport("XceedZip.dll", EntryPoint = "XzListZipContents")]
        private static extern int XzListZipContents(IntPtr handle);

        /// <summary>
        /// A second family in the same DLL, prefixed Xc, works on raw byte blocks rather than
        /// archive files: create from a license, set a password, uncompress, destroy.
        /// </summary>
        [DllImport("XceedZip.dll", EntryPoint = "XcCreateXceedCompressionA")]
        private static extern IntPtr XcCreateXceedCompression(string license);

        [DllImport("XceedZip.dll", EntryPoint = "XcSetEncryptionPasswordA")]
        private static extern void XcSetEncryptionPassword(IntPtr handle, string value);

        /// <summary>
        /// Input goes in as a managed array with its length, while output comes back through two
        /// ref IntPtr arguments, a native buffer pointer and a size, so the caller has to read the
        /// result from native memory.
        /// </summary>
        [DllImport("XceedZip.dll", EntryPoint = "XcUncompress")]
        private static extern int XcUncompress(IntPtr handle, byte[] source, int sourceSize, ref IntPtr destination, ref IntPtr destinationSize, bool endOfData);

        [DllImport("XceedZip.dll", EntryPoint = "XcDestroyXceedCompression")]
        private static extern void XcDestroyXceedCompression(IntPtr handle);
        #endregion

        #region 解压缩
        /// <summary>
        /// zip file
        /// </summary>
        private IntPtr zipHandle;

        /// <summary>
        ///  zip file名
        /// </summary>
        private string zipFileName;

        /// <summary>
        /// 是否解压
        /// </summary>
        private bool isUnzip;

        /// <summary>
        /// 是否读取内存
        /// </summary>
        private bool isToMemory;
        /// <summary>
        /// Keyed by file name with that file's bytes as value, the same shape UnZipToMemo returns
        /// and MemoryUnZip accepts.
        /// </summary>
        private Dictionary<string, Byte[]> memoryFiles;
        private ZipCallback callback;
        private string zipComment;
        #endregion

        #region 作用:构造函数


        public xZip(string strZipFile)
        {
        }

        public xZip()
        {
        }

        /// <summary>
        /// 结束方法
        /// </summary>
        public void ReleaseZip()
        {
        }
        #endregion

        #region 作用:获取压缩包注解，适用于无加密操作


        public string GetComment()
        {
            return null;
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="strPathTo">解压文件存放的路径</param>
        /// <param name="strPass">解密密码</param>
        public void UnZip(string strPathTo, string strPass)
        {
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="strZipFile">压缩后最终生成的zip文件名称</param>
        /// <param name="strFileOrFloder">要压缩的文件或者文件夹</param>
        /// <param name="strComment">压缩文件内容注解</param>
        /// <returns>true 操作成功</returns>
        public bool Zip(string strZipFile, string strFileOrFloder, string strComment = "")
        {
            return false;
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="strZipFile">压缩后最终生成的zip文件名称</param>
        /// <param name="strFileOrFloder">要压缩的文件或者文件夹</param>
        /// <param name="strComment">压缩文件内容注解</param>
        /// <param name="strPassWord">加密密码</param>
        /// <returns>true 操作成功</returns>
        public bool ZipWithPwd(string strZipFile, string strFileOrFloder, string strPassWord = "", string strComment = "")
        {
            // Argument order differs from Zip: here the third argument is the password and the
            // fourth the comment, so a call moved over from Zip with a positional comment would
            // pass that comment as the password.
            return false;
        }

        /// <summary>
        /// 解压文件到内存
        /// </summary>
        /// <param name="strPass">解密密码</param>
        /// <returns>文件名和流</returns>
        public Dictionary<String, Byte[]> UnZipToMemo(string strPass)
        {
            return null;
        }

        #region 将文件内存流解压到物理盘上
        /// <summary>
        /// 文件全从内存解压到物理盘上的文件
        /// </summary>
        /// <param name="DicbufMemo">文件内存流Dictionary,key:文件名,Value:文件的内存流</param>
        /// <param name="strPathTo">解压目标路径</param>
        /// <param name="strMemoPwd">内存压缩密码</param>
        public void MemoryUnZip(Dictionary<string, byte[]> DicbufMemo, string strPathTo, string strMemoPwd)
        {
        }
        #endregion
        #endregion

        #region 设置进度信息
        /// <summary>
        /// Receives a message number and an untyped pointer; the pointer carries no size or type,
        /// so which params struct it points to has to be decided from the message number.
        /// </summary>
        private void SetProgressInfo(int message, IntPtr parameters)
        {
        }
        #endregion

        private bool Prepare(string zipFile, string path, string password)
        {
            return false;
        }

        #region SharpCompress解压缩模块

        /// <summary>
        /// 压缩
        /// </summary>
        /// <param name="zippath">最终生成的zip文件名称</param>
        /// <param name="fileorfolder">要压缩的文件或者文件夹</param>
        /// <param name="strcomment">压缩文件内容注解</param>
        public bool SharpCompress(string zippath, string fileorfolder, string strcomment)
        {
            return false;
        }
        #endregion

        #region ZipLib解压缩模块

        /// <summary>
        /// ZipLib压缩,不支持bz格式的压缩
        /// </summary>
        /// <param name="zippath">最终生成的zip文件名称</param>
        /// <param name="folder">要压缩的文件或者文件夹</param>
        /// <param name="strPassWord">加密密码</param>
        /// <param name="strComment">压缩文件内容注解</param>
        public bool Zip_ZipLib(string zippath, string folder, string strPassWord, string strComment)
        {
            // Takes the password third and the comment fourth like ZipWithPwd, but neither has a
            // default, so every call passes both.
            return false;
        }

        /// <summary>
        /// ZipLib解压缩,不支持bz格式的压缩
        /// </summary>
        /// <param name="zippath">zip文件名称</param>
        /// <param name="folder">解压文件存放的路径</param>
        /// <param name="strPassWord">解密密码</param>
        public void UnZip_ZipLib(string zippath, string folder, string strPassWord)
        {
        }
        #endregion
    }
}
