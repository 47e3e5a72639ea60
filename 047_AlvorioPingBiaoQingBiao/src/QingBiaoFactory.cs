using System.Reflection;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Holds the region plug-in assembly (ElvaLio.dll / the area clearing DLL) that the callers
    /// loaded, so the bill-check classes create the region's types from it.
    /// </summary>
    public static class QingBiaoFactory
    {
        public static Assembly QDassembly { get; set; }
    }
}
