// Own code written for the build: the running application's context as 044's AutoBackup reads it (the edition
// number under which backups are filed, and whether backups go to a LAN backup centre); no part holds it.
namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public class AlvorioContext
    {
        private static readonly AlvorioContext _current = new AlvorioContext();

        public static AlvorioContext CurrentApp { get { return _current; } }

        public CJComponent dllCJComponent { get; } = new CJComponent();

        public AppConfig dllConfig { get; } = new AppConfig();

        public class CJComponent
        {
            /// <summary>The edition number (版号) of the program.</summary>
            public string strBanHao { get; set; } = "";
        }

        public class AppConfig
        {
            /// <summary>Whether backups go to the LAN backup centre (局域网备份).</summary>
            public bool IsTzlb { get; set; }

            /// <summary>The folder of the LAN backup centre.</summary>
            public string TzlbPath { get; set; } = "";
        }
    }
}
