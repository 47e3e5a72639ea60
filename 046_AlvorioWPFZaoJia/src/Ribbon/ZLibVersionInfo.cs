// Own code written for the build: the version list that GetZbExcelView.SaveDbFile records (the .dat file's name
// and the workbook's name) and hands to DataManager, which writes it to the .dat configuration file.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class ZLibVersionInfo
    {
        public List<string> Versions { get; } = new List<string>();

        public void AddVersion(string version)
        {
            Versions.Add(version);
        }
    }
}
