/*
 * IsNetConnect reports a network connection by returning true on every call.
 */
namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    public class NetHelper
    {
        public static bool IsNetConnect()
        {
            return true;
        }
    }
}
