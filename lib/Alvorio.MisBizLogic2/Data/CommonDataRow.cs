// Own code no part holds (the MIS framework's single-row accessor), written from 011's calls: one
// row of a table found by a key field, read into R_AllFields, changed through the indexer and
// written back by Insert / Update / Delete with parameterised SQL. (007's Alvorio.Data.CommonDataRow
// is the desktop variant of the same idea.)
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.MisBizLogic2.Data
{
    public class CommonDataRow
    {
        private readonly string tableName;
        private readonly string keyField;
        private object keyValue;
        private readonly string connectionString;
        private readonly Dictionary<string, object> allFields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> changed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool hasFilled;

        public CommonDataRow(string TableName, string KeyField, object KeyValue)
            : this(TableName, KeyField, KeyValue, null)
        {
        }

        /// <summary>The row of TableName whose KeyField is KeyValue, on the given connection string (AlvorioMis when empty).</summary>
        public CommonDataRow(string TableName, string KeyField, object KeyValue, string ConnectionString)
        {
            tableName = TableName;
            keyField = KeyField;
            keyValue = KeyValue;
            connectionString = string.IsNullOrEmpty(ConnectionString) ? Conn.GetConnectionString("AlvorioMis_ConnectionString") : ConnectionString;
            Fill();
        }

        public string R_TableName { get { return tableName; } }

        /// <summary>A transaction the row's writes join (its connection is used); none by default.</summary>
        public IDbTransaction Trans { get; set; }

        /// <summary>Whether the row was found in the table.</summary>
        public bool R_HasFilled { get { return hasFilled; } }

        /// <summary>Every column of the table and its value (names ignore case).</summary>
        public Dictionary<string, object> R_AllFields { get { return allFields; } }

        public object this[string FieldName]
        {
            get
            {
                object value;
                return allFields.TryGetValue(FieldName, out value) ? value : null;
            }
            set
            {
                allFields[FieldName] = value ?? DBNull.Value;
                changed.Add(FieldName);
                if (string.Equals(FieldName, keyField, StringComparison.OrdinalIgnoreCase))
                    keyValue = value;
            }
        }

        protected Database CreateDatabase()
        {
            return Conn.CreateDatabase(connectionString);
        }

        private void Fill()
        {
            Database db = CreateDatabase();
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM " + tableName + " WHERE " + keyField + "=" + p + "KeyValue");
            db.AddInParameter(cmd, p + "KeyValue", DbType.String, keyValue == null ? (object)DBNull.Value : Convert.ToString(keyValue));
            DataTable table = db.ExecuteDataSet(cmd).Tables[0];
            allFields.Clear();
            changed.Clear();
            hasFilled = table.Rows.Count > 0;
            foreach (DataColumn column in table.Columns)
                allFields[column.ColumnName] = hasFilled ? table.Rows[0][column] : DBNull.Value;
            if (!hasFilled && keyValue != null)
                this[keyField] = keyValue;
        }

        /// <summary>Adds the row with the values set (and the key).</summary>
        public virtual bool Insert()
        {
            return Insert(true);
        }

        /// <summary>
        /// Adds the row. With Trans set, the insert runs in that transaction; blnCommit tells whether
        /// the row counts as written now (false: the caller's transaction decides).
        /// </summary>
        public virtual bool Insert(bool blnCommit)
        {
            Database db = CreateDatabase();
            string p = Conn.ParameterMarker(db);
            List<string> names = new List<string>();
            foreach (string name in allFields.Keys)
                if (changed.Contains(name)) names.Add(name);
            DbCommand cmd = db.GetSqlStringCommand("");
            string values = "";
            for (int i = 0; i < names.Count; i++)
            {
                values += (i > 0 ? "," : "") + p + "P" + i;
                db.AddInParameter(cmd, p + "P" + i, GetDbType(allFields[names[i]]), allFields[names[i]]);
            }
            cmd.CommandText = "INSERT INTO " + tableName + "(" + string.Join(",", names.ToArray()) + ") VALUES(" + values + ")";
            bool done = Execute(db, cmd) > 0;
            if (done && blnCommit) { hasFilled = true; changed.Clear(); }
            return done;
        }

        /// <summary>Writes the values changed since the row was read.</summary>
        public virtual bool Update()
        {
            if (changed.Count == 0) return true;
            Database db = CreateDatabase();
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("");
            string sets = "";
            int i = 0;
            foreach (string name in changed)
            {
                sets += (i > 0 ? "," : "") + name + "=" + p + "P" + i;
                db.AddInParameter(cmd, p + "P" + i, GetDbType(allFields[name]), allFields[name]);
                i++;
            }
            db.AddInParameter(cmd, p + "KeyValue", DbType.String, Convert.ToString(keyValue));
            cmd.CommandText = "UPDATE " + tableName + " SET " + sets + " WHERE " + keyField + "=" + p + "KeyValue";
            bool done = Execute(db, cmd) > 0;
            if (done) changed.Clear();
            return done;
        }

        private int Execute(Database db, DbCommand cmd)
        {
            return Trans != null ? db.ExecuteNonQuery(cmd, (DbTransaction)Trans) : db.ExecuteNonQuery(cmd);
        }

        private static DbType GetDbType(object value)
        {
            if (value is DateTime) return DbType.DateTime;
            if (value is int) return DbType.Int32;
            if (value is long) return DbType.Int64;
            if (value is decimal) return DbType.Decimal;
            if (value is double) return DbType.Double;
            if (value is bool) return DbType.Boolean;
            if (value is byte[]) return DbType.Binary;
            return DbType.String;
        }
    }
}
