// The CommonDataRow constructor 088's LocalHyDB calls with the key
// field's name and its auto-increment flag (the arguments of DataField's own constructor), for one
// key field.
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Data
{
    public partial class CommonDataRow
    {
        public CommonDataRow(string strTableName, string keyFieldName, bool autoIncrement, string filePath, string passWord, ProviderType providerType, Database db, DbConnection conn)
            : this(strTableName, new DataField(keyFieldName, typeof(string), autoIncrement), filePath, passWord, providerType, db, conn)
        {
        }
    }
}
