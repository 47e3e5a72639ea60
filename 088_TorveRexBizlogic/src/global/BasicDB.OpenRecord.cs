// Written for TorveRex.Bizlogic: BasicDB members the area plug-ins' project opening and bid
// generation call (024's and 031's ProjectFileInfo, 024's and 029's GenTouBiaoFile). Written from
// those callers (and 020's generation, for ModeZSGS): the opened project goes to the home desks' project history (ProHistory); the region
// check compares the file's region with the regions this tool opens; the tips after a bid file is made
// are settings (InitFromDB fills them from the DQBasicInfo column of the same name).
using System;
using System.Data;
using TorveRex.Bizlogic.Profile;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Tip shown after a bid file for the platform (BZT) is made; "" gives the default text.</summary>
        public string BZT_CreateTip { get; set; }

        /// <summary>Tip shown after a CA-encrypted bid file is made; "" gives the default text.</summary>
        public string CA_CreateTip { get; set; }

        /// <summary>How the bid is made without a certificate: "1" or "2" let 020's generation go on with no CA key.</summary>
        public string ModeZSGS { get; set; }

        /// <summary>Records a project opened or created (project code gcbh, file) in the project history.</summary>
        public void RecordOpenProjectInfo(string gcbh, string projectFile)
        {
            if (!string.IsNullOrEmpty(projectFile))
            {
                new ProHistory().InsertHistory(projectFile);
            }
        }

        /// <summary>Region code (column SoftWare) of the region given by code or name in dvAreaSouse
        /// (GetdvAreaSouse); "" when none matches.</summary>
        public static string GetSoftWareArea(string area, DataView dvAreaSouse)
        {
            if (string.IsNullOrEmpty(area))
            {
                return "";
            }
            foreach (DataRowView row in dvAreaSouse)
            {
                if (string.Equals(Convert.ToString(row["SoftWare"]), area, StringComparison.OrdinalIgnoreCase)
                    || Convert.ToString(row["AreaAliasName"]) == area || Convert.ToString(row["T_Area_Name"]) == area)
                {
                    return Convert.ToString(row["SoftWare"]);
                }
            }
            return "";
        }

        /// <summary>
        /// The other regions whose files this tool opens (column SoftWare): the table SoftWares of
        /// BasicDB.db3 (name chosen: no caller names it); none when the table is absent.
        /// </summary>
        public DataView GetSoftWares()
        {
            if (!TableExists("SoftWares"))
            {
                DataTable empty = new DataTable();
                empty.Columns.Add("SoftWare", typeof(string));
                return empty.DefaultView;
            }
            return Query("select SoftWare from SoftWares", null).DefaultView;
        }
    }
}
