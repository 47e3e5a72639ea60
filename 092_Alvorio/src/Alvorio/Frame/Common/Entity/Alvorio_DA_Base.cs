using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Frame.Common.Entity
{
    /// <summary>
    /// Base of the frame's data-access classes: the database of the frame connection string, and
    /// whether it is Oracle (whose SQL takes :name parameters and sequences).
    /// </summary>
    public class Alvorio_DA_Base
    {
        private const string FrameConnectionString = "Frame_ConnectionString";

        private Database database;

        protected Database DataBase
        {
            get
            {
                if (this.database == null)
                    this.database = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName(FrameConnectionString));
                return this.database;
            }
        }

        protected bool IsOracle
        {
            get { return DatabaseOperate.IsOracle(FrameConnectionString); }
        }
    }
}
