// Own code no part holds (the government-procurement business library), written from 011's calls:
// whether a unit may download a section's tender files ("" when it may, else the reason): it must
// have signed up for the section (Zfcg_TouBiaoBaoMing).
using System.Data;
using System.Data.Common;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZFCGZtbMis.Bizlogic.ZFCG.ZhaoBiaoFile
{
    public class DB_ZFCG_ZhaoBiaoFile
    {
        public static string CheckDownLoadStatus(string BiaoDuanGuid, string DanWeiGuid)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT COUNT(1) FROM Zfcg_TouBiaoBaoMing WHERE BiaoDuanGuid=" + p + "BiaoDuanGuid AND DanWeiGuid=" + p + "DanWeiGuid");
            db.AddInParameter(cmd, p + "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, p + "DanWeiGuid", DbType.String, DanWeiGuid);
            return System.Convert.ToInt32(db.ExecuteScalar(cmd)) > 0 ? "" : "您尚未报名该标段，不能下载！";
        }
    }
}
