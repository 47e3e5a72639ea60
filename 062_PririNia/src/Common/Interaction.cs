using System;
using System.Windows;
using System.Windows.Interop;

namespace PririNia.Common
{
    /**/
    /// <summary>
    /// Windows 帮助类
    /// </summary>
    public static class Interaction
    {
        /// <summary>
        /// 显示一个窗体
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        public static bool ShowWindow(IntPtr hWnd)
        {
            return SafeNativeMethods.ShowWindow(hWnd);
        }

        /// <summary>
        /// 显示一个窗体
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            return SafeNativeMethods.ShowWindow(hWnd, nCmdShow);
        }

        /// <summary>
        /// 将指定窗口设置到前台,并进行激活.
        /// </summary>
        /// <param name="hWnd">要激活窗口的句柄</param>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            return SafeNativeMethods.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// 查找窗口
        /// </summary>
        /// <param name="lpClassName"></param>
        /// <param name="lpWindowName"></param>
        /// <returns></returns>
        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            return SafeNativeMethods.FindWindow(lpClassName, lpWindowName);
        }

        /// <summary>
        /// Sends a synthetic key event to whatever window has focus.
        /// </summary>
        public static void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo)
        {
            SafeNativeMethods.keybd_event(bVk, bScan, dwFlags, dwExtraInfo);
        }

        public static IntPtr SetActiveWindow(IntPtr hWnd)
        {
            return SafeNativeMethods.SetActiveWindow(hWnd);
        }
        /// <summary>
        /// 传入前面定义的比特位的int型返回值本机是否与外部相连
        /// </summary>
        /// <param name="dwFlag"></param>
        /// <param name="dwReserved"></param>
        /// <returns></returns>
        public static bool InternetGetConnectedState(out int dwFlag, int dwReserved)
        {
            return SafeNativeMethods.InternetGetConnectedState(out dwFlag, dwReserved);
        }

        /// <summary>
        /// 释放系统资源
        /// </summary>
        /// <param name="proc">应用程序进程</param>
        /// <param name="min">最小操作</param>
        /// <param name="max">最大操作</param>
        public static int SetProcessWorkingSetSize(IntPtr proc, int min, int max)
        {
            // Passing -1 for min and max asks Windows to trim the process working set; memory is
            // paged out, not freed.
            return SafeNativeMethods.SetProcessWorkingSetSize(proc, min, max);
        }
    }
}
