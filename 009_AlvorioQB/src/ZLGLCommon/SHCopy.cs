/*
 * Copies files through the Windows shell's SHFileOperation call by filling a marshalled
 * SHFILEOPSTRUCT, which also carries a title for the shell's progress dialog.
 */
using System;
using System.Runtime.InteropServices;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// 复制文件类
    /// </summary>
    public static class SHCopy
    {
        [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SHFileOperation([In, Out] SHFILEOPSTRUCT fileop);

        /// <summary>
        /// The field order and the Unicode strings mirror the native structure, so the members must
        /// not be reordered.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class SHFILEOPSTRUCT
        {
            public IntPtr hwnd = IntPtr.Zero;
            public uint wFunc = 0;
            public string pFrom;
            public string pTo;
            public ushort fFlags = 0;
            public int fAnyOperationsAborted = 0;
            public IntPtr hNameMappings = IntPtr.Zero;
            public string lpszProgressTitle;
        }

        ///  <summary>   
        ///  不带任何提示复制文件的方法   
        ///  </summary>   
        ///  <param name="source">拷贝的源文件路径</param>   
        ///  <param name="dis">拷贝的目标文件路径</param>   
        ///  <returns></returns>   
        public static bool CopyFile(string source, string dis)
        {
            // Each path gets an extra terminator because the API reads double-null-terminated path
            // lists. The native call returns zero on success, which marshals to false, so the
            // negation makes CopyFile return true when the copy succeeds.
            return !SHFileOperation(new SHFILEOPSTRUCT
            {
                wFunc = 2,
                pFrom = source + "\0",
                pTo = dis + "\0",
                fFlags = 64,
                lpszProgressTitle = "正在拷贝文件,请稍候..."
            });
        }
    }
}
