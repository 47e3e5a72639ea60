// Own code written for the build: no part holds SoftVersion. Written from its callers, the programs' start-up
// (085 GalnoRia.App, 040 ExportReport.App), which call SetSoftVersion() once the settings are read.
namespace Alvorio.WPF.ZaoJia.Core.Dog
{
    public static class SoftVersion
    {
        /// <summary>
        /// Sets the edition this copy runs as. The edition comes from the dongle, which no driver here
        /// reports, so nothing is unlocked and the settings stay as read.
        /// </summary>
        public static void SetSoftVersion()
        {
        }
    }
}
