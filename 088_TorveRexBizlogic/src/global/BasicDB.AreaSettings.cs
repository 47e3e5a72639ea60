// Written for TorveRex.Bizlogic: BasicDB settings the area plug-ins read that no fragment
// declares (InitFromDB fills them from the DQBasicInfo column of the same name).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>The member data chosen (hyChoose.xml) goes out with the bid file.</summary>
        public bool SendOutHyData { get; set; }

        /// <summary>The platform (BZT) viewer opens PDFs through the local iWebNet service.</summary>
        public bool BZT_IWebNetMode { get; set; }

        /// <summary>The template-level setting column of the template code's AllowFBList row; "" when there is none.</summary>
        public string GetConfigFromFBList(string column, string fbCode)
        {
            if (string.IsNullOrEmpty(fbCode) || !TableExists("AllowFBList"))
            {
                return "";
            }
            System.Data.DataTable dt = Query("select * from AllowFBList where FBCode=@key", fbCode);
            return dt.Rows.Count == 0 || !dt.Columns.Contains(column) ? "" : System.Convert.ToString(dt.Rows[0][column]);
        }
    }
}
