// Written for TorveRex.Bizlogic: BasicDB members read by the program start (080 Program:
// ProjectInfo, GetIsSupportExe, ProductMainExe) and by the bid forms (GetKaiBiaoInfo, the bid-opening
// summary fields of table KaiBiaoInfo; 061's lorvenia BiaoShuInfoConfirm keeps an extended copy of it).
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Region and template of a project file (read by the program before opening it).</summary>
        public class ProjectInfo
        {
            public string DQInfo { get; set; } = "";
            public string UseZBTempCode { get; set; } = "";
        }

        /// <summary>File name of the tool's main program (started for files of another installed tool).</summary>
        public string ProductMainExe { get; set; } = "TorveRex.exe";

        DataTable QueryArgs(string sql, Dictionary<string, object> args)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + FilePath + ";Version=3;Read Only=True;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    foreach (KeyValuePair<string, object> a in args)
                    {
                        cmd.Parameters.AddWithValue(a.Key, a.Value ?? "");
                    }
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Whether the tool of this configuration (bDB) opens the project: its DQBasicInfo has the
        /// project's region; unless the tool is asked as the program's own (isOpenedOwnTool), the
        /// project's template must also be among its templates (AllowFBList).
        /// </summary>
        public bool GetIsSupportExe(ProjectInfo fdb, BasicDB bDB, bool isOpenedOwnTool)
        {
            if (fdb == null || string.IsNullOrEmpty(fdb.DQInfo))
            {
                return false;
            }
            if (bDB.Query("select * from DQBasicInfo where SoftWare=@key", fdb.DQInfo).Rows.Count == 0)
            {
                return false;
            }
            if (isOpenedOwnTool || string.IsNullOrEmpty(fdb.UseZBTempCode) || !bDB.TableExists("AllowFBList"))
            {
                return true;
            }
            return bDB.Query("select * from AllowFBList where FBCode=@key", fdb.UseZBTempCode).Rows.Count > 0;
        }

        /// <summary>
        /// The bid-opening summary fields (KaiBiaoInfo rows): those of the template's type (AllowFBList
        /// TempType; "None": no fields) when it names one, else the first found of region DQInfo with
        /// section type and project type, Area with both, Area with the section type and no project
        /// type, Area with the section type. compareType keeps its own and the common (通用) rows.
        /// </summary>
        public DataView GetKaiBiaoInfo(string Area, string DQInfo, string BDType, string XMType, string UseZBTempCode = "", CompareType compareType = CompareType.不限)
        {
            string tempType = "";
            if (!string.IsNullOrEmpty(UseZBTempCode) && TableExists("AllowFBList"))
            {
                DataTable t = Query("select TempType from AllowFBList where FBCode=@key", UseZBTempCode);
                if (t.Rows.Count > 0)
                {
                    tempType = t.Rows[0][0].ToString();
                }
            }
            if (tempType == "None")
            {
                return new DataView();
            }
            DataTable dt = new DataTable();
            if (tempType == "Mutipule")
            {
                dt = QueryArgs("select * from KaiBiaoInfo where SoftWare=@SoftWare and TempType=@TempType order by id", new Dictionary<string, object> { { "@SoftWare", Area }, { "@TempType", tempType } });
            }
            else if (tempType != "")
            {
                dt = QueryArgs("select * from KaiBiaoInfo where TempType=@TempType order by id", new Dictionary<string, object> { { "@TempType", tempType } });
            }
            if (dt.Rows.Count == 0)
            {
                dt = QueryArgs("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType and DataType=@DataType order by id", new Dictionary<string, object> { { "@SoftWare", DQInfo }, { "@BiaoDuanType", BDType }, { "@DataType", XMType } });
            }
            if (dt.Rows.Count == 0)
            {
                dt = QueryArgs("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType and DataType=@DataType order by id", new Dictionary<string, object> { { "@SoftWare", Area }, { "@BiaoDuanType", BDType }, { "@DataType", XMType } });
            }
            if (dt.Rows.Count == 0)
            {
                dt = QueryArgs("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType and (DataType='' or DataType is null) order by id", new Dictionary<string, object> { { "@SoftWare", Area }, { "@BiaoDuanType", BDType } });
            }
            if (dt.Rows.Count == 0)
            {
                dt = QueryArgs("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType order by id", new Dictionary<string, object> { { "@SoftWare", Area }, { "@BiaoDuanType", BDType } });
            }
            DataView dv = dt.DefaultView;
            if (compareType != CompareType.不限)
            {
                dv.RowFilter = "IsCompareQDorTBH in ('" + (int)compareType + "','" + (int)CompareType.通用 + "')";
            }
            return dv;
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Whether the function type (e.g. 工程量清单) is among the configured weakened ones (WeakenedFunctionType, a list).</summary>
        public bool ExistsWeakenedFunctionType(string functionType)
        {
            if (string.IsNullOrEmpty(WeakenedFunctionType) || string.IsNullOrEmpty(functionType))
            {
                return false;
            }
            return System.Array.IndexOf(WeakenedFunctionType.Split(new[] { ',', ';', '，', '；', '|' }, System.StringSplitOptions.RemoveEmptyEntries), functionType) >= 0;
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        // Settings the start-up window and the home windows (001, 080) read; InitFromDB fills them from
        // the DQBasicInfo columns of the same names.

        /// <summary>CA driver check setting (empty: the start-up window checks the driver file).</summary>
        public string T_Driver_Check { get; set; }
        /// <summary>CA driver file checked at start-up.</summary>
        public string T_Driver_Name { get; set; }
        /// <summary>Lowest CA driver version accepted.</summary>
        public string T_Driver_Version { get; set; }
        /// <summary>"0": the home window shows no logo.</summary>
        public string T_SHOW_Logo { get; set; }
        public bool IsShowQiaoFaq { get; set; }
    }
}
