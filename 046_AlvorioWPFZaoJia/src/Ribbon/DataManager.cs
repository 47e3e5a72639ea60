// Own code written for the build: the data manager that GetZbExcelView.SaveDbFile calls
// (DataManager.Instance().VersionInfo = …; SavaConfigFile(path)): one instance, which writes the version list to
// the configuration file, one entry a line.
using System.IO;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class DataManager
    {
        private static readonly DataManager instance = new DataManager();

        public static DataManager Instance()
        {
            return instance;
        }

        public ZLibVersionInfo VersionInfo { get; set; }

        public void SavaConfigFile(string path)
        {
            File.WriteAllLines(path, VersionInfo != null ? VersionInfo.Versions.ToArray() : new string[0]);
        }
    }
}
