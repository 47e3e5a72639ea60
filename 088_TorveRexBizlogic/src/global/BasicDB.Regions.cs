// Written for TorveRex.Bizlogic: the regions of BasicDB.db3 as a list (GetdvAreaSouse) and the
// name of the tool of a region (GetSoftWareName), with which 081's MNCalScoreNew (and the area plug-ins'
// project opening) name the region a tender file belongs to. Written from those callers, over the
// DQBasicInfo table (SoftWare = region code, AreaAliasName = its name, T_Area_Name = its full name).
using System;
using System.Data;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>The regions: columns SoftWare, AreaAliasName, T_Area_Name.</summary>
        public static DataView GetdvAreaSouse()
        {
            return Instance.Query("select SoftWare, AreaAliasName, T_Area_Name from DQBasicInfo", null).DefaultView;
        }

        /// <summary>The name of the region given by code or name (its tool is "&lt;name&gt;投标文件制作软件"); "" when none matches.</summary>
        public static string GetSoftWareName(string area, DataView dvAreaSouse)
        {
            foreach (DataRowView row in dvAreaSouse)
            {
                if (string.Equals(Convert.ToString(row["SoftWare"]), area, StringComparison.OrdinalIgnoreCase)
                    || Convert.ToString(row["AreaAliasName"]) == area || Convert.ToString(row["T_Area_Name"]) == area)
                {
                    return Convert.ToString(row["AreaAliasName"]);
                }
            }
            return "";
        }
    }
}
