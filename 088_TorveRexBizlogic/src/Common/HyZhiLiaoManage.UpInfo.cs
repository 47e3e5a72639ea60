// Written for TorveRex.Bizlogic: HyZhiLiaoManage.GetZhiliaoUpInfo, the report of chosen
// credential records whose required scans are missing (030 ZhiLiaoSelector2, 061 ZiLiaoSelector, 029
// GenTouBiaoFile call it on the core class). Written after the fuller copies 025 and 061 keep in their
// area classes: one line "<record>的<item>,<item>;" per chosen record with an item that NetZiLiao
// requires a scan for and that has no file row (IsNode=2). 020's credential picker and bid generation call it
// too (a simpler copy written for them at the same time was dropped for this one).
using System.Data;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic
{
    public partial class HyZhiLiaoManage
    {
        /// <summary>"" when nothing is missing. CLMC limits the report to one material code; where is
        /// appended to the record query (empty, or starting with " and").</summary>
        public virtual string GetZhiliaoUpInfo(TBContext TBContext, string CLMC = "", string where = "")
        {
            string cmd = "select distinct CLBM from NetZiLiao where depth=1";
            if (!string.IsNullOrEmpty(CLMC))
            {
                cmd += " and CLBM=@CLBM";
            }
            string info = "";
            foreach (DataRowView code in TBContext.ProjectFileInfo.ExecuteDataView(cmd, new { CLBM = CLMC }))
            {
                string clbm = code["CLBM"].ToString();
                // A1 also takes the A202 requirements (project managers' performance).
                DataView required = TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like @p and Depth=2" + (clbm == "A1" ? " or CLBM='A202' and Depth=2" : ""), new { p = clbm + "%" });
                string table = GetTableNameByCLBM(clbm);
                if (table == "")
                {
                    continue;
                }
                string mainField = GetMainInfoField(table);
                bool isYeJi = table.ToLower() == "qyyejilist";
                DataView records = TBContext.ProjectFileInfo.ExecuteDataView("select Type,IsNode,[Guid],MC," + mainField + ",IsChoose" + (isYeJi ? ",Pguid,myType" : "") + " from " + table + " where 1=1 " + where);
                DataView managers = isYeJi ? TBContext.ProjectFileInfo.ExecuteDataView("select guid from QyPMList where 1=1 and IsChoose=1 and IsNode=0 ") : null;
                records.RowFilter = "IsChoose=1 and IsNode=0";
                foreach (DataRowView record in records)
                {
                    string missing = "";
                    DataView items = new DataView(records.Table) { RowFilter = "IsChoose=1 and IsNode=1 and [Guid]='" + record["Guid"] + "'" };
                    foreach (DataRowView item in items)
                    {
                        string type = item["Type"].ToString();
                        string mc = item["MC"].ToString();
                        required.RowFilter = "CLBM='" + type + "'";
                        DataView files = new DataView(records.Table) { RowFilter = " IsNode=2 and [Guid]='" + item["Guid"] + "' and Type='" + type + "'" };
                        if (required.Count > 0 && files.Count == 0 && !missing.Contains(mc))
                        {
                            missing += mc + ",";
                        }
                    }
                    string line = record[mainField] + "的" + missing.TrimEnd(',');
                    if (isYeJi && record["myType"].ToString() == "1")
                    {
                        // A manager's performance is reported only when that manager is chosen.
                        managers.RowFilter = "guid='" + record["Pguid"] + "'";
                        if (managers.Count == 0)
                        {
                            continue;
                        }
                    }
                    if (missing != "" && !info.Contains(line))
                    {
                        info += line + ";\r\n";
                    }
                }
            }
            return info;
        }
    }
}
