// Own code no part holds (the construction-tendering business library), written from 011's calls:
// whether a unit may download a section's tender or qualification files ("" when it may, else the
// reason): it must have signed up for the section (JSGC_TouBiaoDanWei).
using System.Data;
using System.Data.Common;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.JSGCZtbMis.Bizlogic.JSGC
{
    internal static class SignUp
    {
        internal static string Check(string table, string BiaoDuanGuid, string DanWeiGuid)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT COUNT(1) FROM " + table + " WHERE BiaoDuanGuid=" + p + "BiaoDuanGuid AND DanWeiGuid=" + p + "DanWeiGuid");
            db.AddInParameter(cmd, p + "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, p + "DanWeiGuid", DbType.String, DanWeiGuid);
            return System.Convert.ToInt32(db.ExecuteScalar(cmd)) > 0 ? "" : "您尚未报名该标段，不能下载！";
        }
    }
}

namespace Alvorio.JSGCZtbMis.Bizlogic.JSGC.ZhaoBiaoFile
{
    public class DB_JSGC_ZhaoBiaoFile
    {
        public static string CheckDownLoadStatus(string BiaoDuanGuid, string DanWeiGuid)
        {
            return SignUp.Check("JSGC_TouBiaoDanWei", BiaoDuanGuid, DanWeiGuid);
        }
    }
}

namespace Alvorio.JSGCZtbMis.Bizlogic.JSGC.ZiGeYuShen
{
    public class DB_JSGC_ZiShenWJ
    {
        public static string CheckDownLoadStatus(string BiaoDuanGuid, string DanWeiGuid)
        {
            return SignUp.Check("JSGC_TouBiaoDanWei", BiaoDuanGuid, DanWeiGuid);
        }
    }
}
