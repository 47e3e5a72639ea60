// Own code no part holds (the online-bidding business library), written from 011's calls.
using System.Data;
using System.Data.Common;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.NetZtbMis.Bizlogic.JSGC
{
    public class DB_DownLoadData
    {
        /// <summary>The stored attachment rows (Frame_AttachStorage) of the attachment, on its storage database.</summary>
        public DataView GetAttachStorage(string AttachGuid, string Attach_ConnectionString)
        {
            Database db = Conn.CreateDatabase(Attach_ConnectionString);
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM Frame_AttachStorage WHERE AttachGuid=" + p + "AttachGuid");
            db.AddInParameter(cmd, p + "AttachGuid", DbType.String, AttachGuid);
            return db.ExecuteDataView(cmd);
        }
    }
}
