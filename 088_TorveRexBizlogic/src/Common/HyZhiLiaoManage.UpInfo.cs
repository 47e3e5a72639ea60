// Missing own code of TorveRex.Bizlogic: HyZhiLiaoManage.GetZhiliaoUpInfo, which 020's credential
// picker (after saving the choice) and its bid generation (before making the file) show as the list
// of chosen credentials whose scan files are not uploaded. Written from those callers: a chosen record
// (IsNode=0, IsChoose) of the credential table has its scan files as IsNode=2 rows of the same Guid.
using System;
using System.Collections.Generic;
using System.Data;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic
{
    public partial class HyZhiLiaoManage
    {
        /// <summary>
        /// "title：name" lines of the chosen records without a scan file, for the material code CLBM
        /// (every credential table when "") and the extra condition where (" and ..."); "" when all
        /// have one.
        /// </summary>
        public virtual string GetZhiliaoUpInfo(TBContext context, string CLBM, string where)
        {
            List<string> lines = new List<string>();
            List<string> tables = new List<string>();
            foreach (string[] kind in Kinds)
            {
                if ((string.IsNullOrEmpty(CLBM) || kind[0] == CLBM) && !tables.Contains(kind[1]))
                {
                    tables.Add(kind[1]);
                    if (context.ProjectFileInfo.ExecuteToInt("select count(*) from sqlite_master where type='table' and name=@name", new { name = kind[1] }) == 0)
                    {
                        continue;
                    }
                    string sql = "select * from " + kind[1] + " a where IsNode=0 and IsChoose='True'" + (where ?? "")
                        + " and not exists (select 1 from " + kind[1] + " b where b.IsNode=2 and b.Guid=a.Guid)";
                    foreach (DataRowView row in context.ProjectFileInfo.ExecuteDataView(sql))
                    {
                        string name = row.DataView.Table.Columns.Contains(kind[3]) ? Convert.ToString(row[kind[3]]) : "";
                        lines.Add(kind[2] + "：" + name);
                    }
                }
            }
            return string.Join("\r\n", lines.ToArray());
        }
    }
}
