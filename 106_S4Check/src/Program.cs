/*
 * Asks a native driver library for a driver count and writes that number as plain text to a result
 * file next to the executable, so one run leaves one value.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace S4Check
{
    internal class Program
    {
        //s4drv_GetDriverInfo
        [DllImport("mkSetup.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint s4drv_GetDriverInfo(ref PDRIVER_INFO pDrvInfo);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PDRIVER_INFO
        {
            public int DriverNum;
            /// <summary>
            /// Version is marshaled as a fixed 256-element inline array, so the struct layout
            /// matches a fixed-size native buffer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] Version;
        };

        public static uint S4_SUCCESS = 0;
        private static void Main(string[] args)
        {
            // Makes relative paths resolve from the executable's folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            int DeviceNum = 0;
            var info = new PDRIVER_INFO();
            // Any return other than S4_SUCCESS leaves DeviceNum at 0, so the file reports 0.
            if (s4drv_GetDriverInfo(ref info) == S4_SUCCESS)
            {
                DeviceNum = info.DriverNum;
            }
            string strFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S4Check.result");
            // Deleting first makes AppendAllText write a fresh file holding only this run's
            // number, such as "2", instead of adding to an earlier result.
            if (File.Exists(strFilePath)) File.Delete(strFilePath);
            File.AppendAllText(strFilePath, DeviceNum.ToString());
        }
    }
}
