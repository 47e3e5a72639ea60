/*
 * Reports whether the machine has a network connection through the Interaction wrapper, ignoring
 * the returned flags and treating any exception as not connected.
 */
using System.Windows;
using System.Windows.Interop;


namespace PririNia.Common
{
    /**/
    /// <summary>
    ///NET帮助类
    /// </summary>
    public class NetHelper
    {
        /// <summary>
        /// 判断是否联网
        /// </summary>
        /// <returns></returns>
        public static bool IsNetConnect()
        {
            try
            {
                int dwFlag = 0;

                return Interaction.InternetGetConnectedState(out dwFlag, 0);

            }
            catch { return false; }
        }
    }
}
