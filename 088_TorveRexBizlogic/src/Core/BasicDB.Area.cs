// Missing own code of TorveRex.Bizlogic: BasicDB members the area plug-ins' forms read (017-035, 061).
using System.Data;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Sign mode the PDF viewer switches to (empty: the viewer's own; DQBasicInfo column).</summary>
        public string SwitchSignMode { get; set; }

        /// <summary>The tender templates this tool accepts (table AllowFBList: FBCode, TempType ...);
        /// empty when the configuration has no such table (every template is then accepted).</summary>
        public DataView OpenFBList()
        {
            return TableExists("AllowFBList") ? QueryArgs("select * from AllowFBList", new System.Collections.Generic.Dictionary<string, object>()).DefaultView : new DataView(new DataTable());
        }
    }
}
