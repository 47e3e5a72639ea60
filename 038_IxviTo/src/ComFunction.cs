/*
 * Builds a machine identification string from the network, disk, CPU and motherboard identifiers
 * returned by AlvoRioCA, plus a value read from the registry, and declares native functions from
 * BranoViaCore2.dll. GetCurrentMachineKey calls GetDiskKey, which reads a value through the native
 * EpReadFile, and appends it to the registry value when it is usable. Any exception during the
 * build yields an empty string.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;

namespace IxviTo
{
    public class ComFunction
    {
        [DllImport("BranoViaCore2.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GetDevCount();
        [DllImport("BranoViaCore2.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool EpWriteFile();
        [DllImport("BranoViaCore2.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern string EpReadFile(int index);
        [DllImport("BranoViaCore2.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern string GetDiskInfo();

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(Program).GetType());

        public static string GetCurrentMachineKey()
        {
            try
            {
                string systemGuid = "";
                // The opened key is written into the "Class" value read below, so its absence
                // throws and ends in the empty result.
                RegistryKey localRegKey = Registry.ClassesRoot.OpenSubKey(@"CLSID\{9F7875FD-B63A-4260-B2B9-C49D5FA85D2C}", true).OpenSubKey("InprocServer32", true);
                if (localRegKey != null)
                {
                    systemGuid = localRegKey.GetValue("Class").ToString();
                }

                if (systemGuid == null)
                {

                    systemGuid = Guid.NewGuid().ToString();
                }
                //硬盘特征码
                String diskKey = GetDiskKey();

                if (!string.IsNullOrEmpty(diskKey) && !diskKey.Equals("-"))
                {
                    // For example, registry value "abc" and disk key "X1" give "abc-X1".
                    systemGuid = systemGuid + "-" + diskKey;
                }



                systemGuid = systemGuid.Replace("&", "-");

                string separator = "&";
                string result = AlvoRioCA.GetMACAddr() + separator + AlvoRioCA.EpGetHardDiskID() + separator + AlvoRioCA.EpGetCPUID() + separator +
                    AlvoRioCA.GetMotherBoardSerialNumber() + separator + systemGuid;
                result = result.Replace('\0'.ToString(), "");

                for (int x = 0x00; x <= 0x08; x++)
                    result = result.Replace(((char)x).ToString(), "");
                result = result.Replace('\x0B'.ToString(), "");
                result = result.Replace('\x0C'.ToString(), "");
                // This range covers space, '&', '-' and '/', so the separators and dashes added
                // above are stripped as well; tab, line feed and carriage return (0x09, 0x0A,
                // 0x0D) are kept.
                for (int x = 0x0E; x <= 0x2F; x++)
                    result = result.Replace(((char)x).ToString(), "");
                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string GetDiskKey()
        {
            String diskKey = "";
            try
            {

                diskKey = ComFunction.EpReadFile(-1);

            }
            catch (Exception e1)
            {
                // A native failure is logged and the empty default is returned, so the caller
                // skips the disk part.
                logger.Error("获取U盘特征码异常", e1);
            }

            return diskKey;
        }
    }
}
