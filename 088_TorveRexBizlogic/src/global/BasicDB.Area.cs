// Written for TorveRex.Bizlogic: BasicDB members the area forms ask of a region (017-035's forms,
// 061's tender export and view runners, KuaiTouHelper), over the tables of BasicDB.db3.
using System.Data;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Sign mode the PDF viewer switches to (empty: the viewer's own; DQBasicInfo column).</summary>
        public string SwitchSignMode { get; set; }

        /// <summary>The DQBasicInfo rows of a region (SoftWare = region code); empty when this tool lacks the region.</summary>
        public DataView SoftWameAreaInfo(string area)
        {
            return Query("select * from DQBasicInfo where SoftWare=@key", area ?? "").DefaultView;
        }

        /// <summary>CA platforms whose certificates are read differently (061 RaldaRio's certificate number).</summary>
        public enum CA_Platform_Type
        {
            /// <summary>The Shanghai CA's vendor code: chosen, the sources give none; it differs from NorvoBex's EpCATypes codes.</summary>
            上海CA = 9001
        }

        /// <summary>The tool's frame settings (table FrameConfig: ConfigName, ConfigValue, the values encoded);
        /// empty when the configuration has no such table.</summary>
        public DataView GetFrameConfig()
        {
            return TableExists("FrameConfig") ? QueryArgs("select * from FrameConfig", new System.Collections.Generic.Dictionary<string, object>()).DefaultView : new DataView(new DataTable());
        }

        /// <summary>The tender templates this tool accepts (table AllowFBList: FBCode, TempType ...);
        /// empty when the configuration has no such table (every template is then accepted).</summary>
        public DataView OpenFBList()
        {
            return TableExists("AllowFBList") ? QueryArgs("select * from AllowFBList", new System.Collections.Generic.Dictionary<string, object>()).DefaultView : new DataView(new DataTable());
        }
    }
}
