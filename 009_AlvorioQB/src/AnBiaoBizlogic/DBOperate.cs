/*
 * Reads check-point error rows from the QueryPoint table of a SQLite file through Dapper, mapping
 * each row to CheckPointError.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Alvorio.QB.ZLGLEntity;
using System.Data;

namespace Alvorio.QB.AnBiaoBizlogic
{
    public class DBOperate
    {
        private IDbConnection _cnn;
        public DBOperate(string dbPath)
        {
            // The connection is created unopened; Dapper opens and closes a closed connection
            // around each query.
            _cnn = new System.Data.SQLite.SQLiteConnection("Data Source=" + dbPath);
        }

        public List<CheckPointError> GetErrorInfo(string cpType)
        {
            string strsql = "select * from QueryPoint where CPType=@cpType";
            return _cnn.Query<CheckPointError>(strsql, new { cpType = cpType }).ToList();
        }

        public List<CheckPointError> GetShowErrorInfo()
        {
            // Only rows whose isDisplayPage is the string '2' are returned, ordered by Sort.
            string strsql = "select * from QueryPoint where isDisplayPage='2' order by Sort asc";
            return _cnn.Query<CheckPointError>(strsql).ToList();
        }
    }
}
