/*
 * Builds SQL for a SQLite table from a DataTable's column layout and loads rows into a SQLite
 * database file. The constructor records the column names and order, a CREATE TABLE statement and
 * a parameterized INSERT statement. Those fields then drive both ways of inserting: Get_Insert_Sql
 * returns one row as literal SQL, and DataStoreSQLite binds every row of a table as parameters
 * inside a single transaction. Both rely on the target table having its columns in the same order
 * as the schema table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoSQLite
{
    class SQLiteDataAdapter
    {
        #region 字段定义

        /// <summary>
        /// 行分隔
        /// </summary>
        private string mRowSeparator;

        /// <summary>
        /// 建表语句
        /// </summary>
        private string mCreateTable;

        /// <summary>
        /// 表名
        /// </summary>
        private string mTableName;

        /// <summary>
        /// 数据类型数组
        /// </summary>
        private string[] mParamDataTypes;

        /// <summary>
        /// 插入语句
        /// </summary>
        private string mInsertInto;

        /// <summary>
        /// 列数
        /// </summary>
        private int mColumnCount;

        /// <summary>
        /// 列名数组
        /// </summary>
        private string[] mColumnNames;

        #endregion

        #region 属性定义

        public string RowSeparator
        {
            get { return mRowSeparator; }
            set { mRowSeparator = value; }
        }

        /// <summary>
        /// The statement lists column names only, with no types, which SQLite accepts as typeless
        /// columns. Running it is left to the caller.
        /// </summary>
        public string CreateTable
        {
            get { return mCreateTable; }
        }

        public string[] ParamDataTypes
        {
            get { return mParamDataTypes; }
            set { mParamDataTypes = value; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dtScheme">数据表结构</param>
        /// <param name="TableName">表名</param>
        public SQLiteDataAdapter(DataTable dtScheme, string TableName)
        {           
            List<string> mColumnNames_List = new List<string>();
            List<string> mParamDataTypes_List = new List<string>();
            List<string> mColumnNamesForParam_ListT = new List<string>();

            //添加列信息
            mColumnCount = dtScheme.Columns.Count;
            // The position of each column here sets its position in the INSERT value list and its
            // index in mParamDataTypes.
            for (int i = 0; i < mColumnCount; i++)
            {
                //添加列名称
                string ColumnName = dtScheme.Columns[i].ColumnName;
                mColumnNames_List.Add(ColumnName);
                //添加列类型
                mParamDataTypes_List.Add(DataType_SQLiteDataReader_DataType(dtScheme.Columns[i].DataType.ToString()));
                //添加参数绑定内容
                mColumnNamesForParam_ListT.Add("@" + ColumnName);
            }

            //构造建表语句
            mCreateTable = string.Format("CREATE TABLE IF NOT EXISTS " + TableName + "({0})", string.Join(",", mColumnNames_List.ToArray()));

            //构造数据类型数组
            mParamDataTypes = mParamDataTypes_List.ToArray();
            
            //构造插入语句
            mTableName = TableName;
            // The INSERT statement names no columns, so its values fill the table's columns by
            // position. For example, columns Id, Name give "INSERT INTO T VALUES(@Id,@Name)".
            mInsertInto = string.Format("INSERT INTO {0} VALUES({1})", mTableName, string.Join(",", mColumnNamesForParam_ListT.ToArray()));

            //构造列名称
            mColumnNames = mColumnNames_List.ToArray();
        }



        /// <summary>
        /// 数据类型转换
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private string DataType_SQLiteDataReader_DataType(string dataType)
        {
            // Only System.DateTime is mapped (to DATETIME). Every other type keeps its .NET full
            // name, such as "System.String".
            string sdbType = string.Empty;
            if (dataType == "System.DateTime")
            {
                sdbType = "DATETIME";
            }
            else
            {
                sdbType = dataType;
            }
            return sdbType;

        }

        /// <summary>
        /// 返回组装的插入语句
        /// </summary>
        /// <param name="databaseRow"></param>
        /// <returns></returns>
        public string Get_Insert_Sql(DataRow databaseRow)
        {
            List<string> raw_value = new List<string>();
            for (int i = 0; i < mColumnCount; i++)
            {          
                // A DBNull value becomes the bare literal NULL. Every other value is quoted text,
                // whatever its column type.
                if (DBNull.Value == databaseRow[i])
                {
                    raw_value.Add("NULL");
                }
                else
                {
                    // Single quotes are doubled to escape them, so O'Brien becomes 'O''Brien'.
                    // Values are turned into text with ToString, so dates and numbers take the
                    // current culture's format.
                    raw_value.Add(string.Format("'{1}'", mParamDataTypes[i], databaseRow[i].ToString().Replace("'", "''")));
                }
            }
            return string.Format("INSERT INTO {0} VALUES({1})", mTableName, string.Join(",", raw_value.ToArray()));

        }

        /// <summary>
        /// SQLite数据库插入操作
        /// </summary>
        /// <param name="dataTable">服务器返回的数据集</param>
        /// <param name="databaseFileName">数据库文件路径</param>
        public void DataStoreSQLite(DataTable dataTable, string databaseFileName)
        {
            // databaseFileName is used directly as the Data Source.
            using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0}", databaseFileName)))
            {
                using (SQLiteCommand myCmd = conn.CreateCommand())
                {
                    myCmd.CommandText = mInsertInto;
                    conn.Open();
                    // All rows go into one transaction. If any row throws, Commit is never
                    // reached, so the connection closes with the transaction uncommitted and none
                    // of the rows are kept.
                    SQLiteTransaction transaction = conn.BeginTransaction();
                    foreach (DataRow databaseRow in dataTable.Rows)
                    {                        
                        // The same command is reused for every row, so the parameters from the
                        // previous row must be cleared first.
                        myCmd.Parameters.Clear();
                        for (int i = 0; i < mColumnCount; i++)
                        {
                            object raw_value = null;
                            string columnname = "@" + mColumnNames[i];

                            //sqlite3_bind_xxx会将未绑定的数据列绑定NULL,因此需要进行变量检查
                            if (DBNull.Value != databaseRow[mColumnNames[i]])
                            {
                                // Values are looked up by column name, so the incoming DataTable
                                // needs the same column names as the schema, although its column
                                // order may differ.
                                raw_value = databaseRow[mColumnNames[i]];
                            }
                            myCmd.Parameters.AddWithValue(columnname, raw_value);

                            
                        }
                        
                        myCmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }

        }



    }
}
