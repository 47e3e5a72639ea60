/*
 * Maps one table row, found by a single or composite key, onto DataField objects and writes
 * changes back with parameterised INSERT, UPDATE and DELETE statements for SQLite or Access. Each
 * constructor builds the connection string and provider name. It then calls FillDataRow_AllFields,
 * which runs a SELECT on the key values to learn every column of the table and, if a row matches,
 * loads its values and sets R_HasFilled. Callers assign values through the indexer or the key
 * properties, which go through SaveField_Add, so only assigned columns that exist in the table are
 * collected in the save set. Insert, Update and Delete build their SQL from that save set plus the
 * key list and can run on a shared transaction; any failure goes to DebugSQL, which rethrows with
 * the SQL and parameter details.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite ;
using System.Data.Common ;
using System.Data.OleDb ;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Security.Cryptography;

namespace Alvorio.Data
{
	/// <summary>
	/// 对通用数据行操作的类如Insert,Update,Delete,Select,FillByDataRow等
	/// </summary>
	[Serializable]
    public partial class CommonDataRow
    {
        /// <summary>
        /// 表对象全部字段的集合
        /// </summary>
        private Dictionary<string, DataField> mAllFields;
        /// <summary>
        /// 需要保存的字段信息的集合
        /// </summary>
        private Dictionary<string, DataField> mSaveFields;
        /// <summary>
        /// 表对象单字段主键，默认以此作为别一般字段的默认判断
        /// </summary>
        private DataField mKeyField;
        /// <summary>
        /// 表对象多主键,一般为联合主键，与mKeyField不可同时存在
        /// </summary>
        private List<DataField> mMutiKeyField;
        /// <summary>
        /// 对应的业务表名
        /// </summary>
        private string mTableName;
        /// <summary>
        /// 是否已填充数据行,若否则调用插入时调用insert
        /// </summary>
        private bool mHasFilled;
        /// <summary>
        /// 连接字符串
        /// </summary>
        private string mConnectionString;
        /// <summary>
        /// 数据库操作类型
        /// </summary>
        private ProviderType mProviderType;
        /// <summary>
        /// 操作记录是种基于某分页事务吧
        /// </summary>
        private IDbTransaction mTrans = null;

        /// <summary>
        /// Enterprise Library database object. A constructor may pass one in; otherwise Insert
        /// creates one from the connection string and provider name and keeps it on the instance
        /// for later Insert calls.
        /// </summary>
        private Database db = null;
        /// <summary>
        /// Provider name from Connection.GetDBProviderFactory. It is paired with mConnectionString
        /// every time a Database is created.
        /// </summary>
        private string mProviderName = "";
        /// <summary>
        /// Connection reused by every Insert once it is set. Insert closes it only when Insert
        /// itself opened it.
        /// </summary>
        private DbConnection conn = null;

        /// <summary>
        /// 数据库类型
        /// </summary>
        public ProviderType DBProviderType
        {
            get
            {
                return mProviderType;
            }
            set
            {
                // Selects the dialect branches in Insert, Update and FillDataRow_AllFields.
                // Changing it after construction does not rebuild the connection string or the
                // provider name.
                mProviderType = value;
            }
        }
        /// <summary>
        /// 当前表对象的全部字段集合
        /// </summary>
        public Dictionary<string, DataField> R_AllFields
        {
            get
            {
                // Returns the live dictionary, not a copy. Editing a DataField value here changes
                // what the indexer returns, but it does not add the column to the save set.
                return mAllFields;
            }
        }
        /// <summary>
        /// 连接数据对象的连接字符串
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.mConnectionString;
            }
            set
            {
                // Read by Select and by each Database created later. A db object that Insert has
                // already stored is not rebuilt when this changes.
                this.mConnectionString = value;
            }
        }
        /// <summary>
        /// 表对象单字段主键，默认以此作为别一般字段的默认判断
        /// </summary>
        public DataField R_KeyField
        {
            get
            {
                return mKeyField;
            }
            set
            {
                mKeyField = value;

                // Also queues the key in the save set, so Insert writes it as an ordinary column;
                // SaveField_Add ignores it if the column is not in mAllFields. The key list is not
                // changed here, so WHERE clauses still use the keys set by the constructor.
                this.SaveField_Add(this.mKeyField.FieldName, value.FieldValue);
            }
        }
        /// <summary>
        /// 表对象多主键,一般为联合主键，与mKeyField不可同时存在
        /// </summary>
        public List<DataField> R_mMutiKeyField
        {
            get
            {
                return mMutiKeyField;
            }
            set
            {
                mMutiKeyField = value;

                // Every key is put into the save set. Update then leaves them out of SET by name
                // and uses them only in WHERE, while Insert writes them as ordinary columns.
                foreach (DataField df in mMutiKeyField)
                {
                    SaveField_Add(df.FieldName, df.FieldValue);
                }
            }
        }
        /// <summary>
        /// 当前的表名
        /// </summary>
        public string R_TableName
        {
            get
            {
                return mTableName;
            }
            set
            {
                // Only affects SQL built later. mAllFields still describes the table loaded
                // before, until Init runs again.
                mTableName = value;
            }
        }
        /// <summary>
        /// 当前数据行是否已写如数据
        /// </summary>
        public bool R_HasFilled
        {
            get
            {
                // True after a load found a matching row and false when no row matched. Insert
                // does not change it.
                return mHasFilled;
            }
        }
        /// <summary>
        /// 事务处理
        /// </summary>
        public IDbTransaction Trans
        {
            get
            {
                return this.mTrans;
            }
            set
            {
                // When set, Insert, Update and Delete run through this transaction. Commit,
                // rollback and its connection stay with the caller.
                mTrans = value;
            }
        }

        /// <summary>
        /// 构造函数1：供设定一个主键的时机使用
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="dfKeyField">表的单一主键</param>
        /// <param name="filePath">数据库文件路径</param>
        /// <param name="passWord">密码</param>
        public CommonDataRow(string strTableName, DataField dfKeyField,string filePath,string passWord, ProviderType providerType, Database db = null, DbConnection conn = null)
        {
            // A supplied db and conn are kept so the initial load and Insert can reuse them. Both
            // may be null.
            this.db = db;
            this.conn = conn;

            mTableName = strTableName;

            mKeyField = dfKeyField;
            // The single key is also the only entry of the key list. GetMutiDataFieldCondition and
            // the parameter loops therefore treat it like a composite key with one part.
            mMutiKeyField = new List<DataField> { dfKeyField };

            this.mConnectionString = Connection.GetConnectionString(filePath, passWord, providerType);
            this.mProviderName = Connection.GetDBProviderFactory(providerType);

            this.DBProviderType = providerType;

            mHasFilled = false;
            // The load must come after the table name, the key list and the provider fields are
            // set, because it builds its SELECT and its database object from them.
            FillDataRow_AllFields(db, conn);

            // The save set is created only after the load and starts empty, so no column counts as
            // assigned yet. Like mAllFields, it compares names ignoring case.
            mSaveFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// 构造函数2：供设定一个主键的时机使用
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="dic">基于某主键的字段及字段值的集合</param>
        /// <param name="filePath">数据库文件路径</param>
        /// <param name="passWord">密码</param>
        public CommonDataRow(string strTableName, Dictionary<string, string> dic,string filePath,string passWord="", ProviderType providerType=ProviderType.Sqlite, Database db = null, DbConnection conn = null)
        {
            this.db = db;
            this.conn = conn;

            // Each entry becomes a key of type System.String, whatever the column type is, and
            // that type is used when the key is bound. For example, {"ID","5"} gives the condition
            // WHERE ID=@ID, with @ID bound to "5".
            List<DataField> mf = new List<DataField>();
            foreach (KeyValuePair<string, string> kvp in dic)
            {
                mf.Add(new DataField(kvp.Key,Type.GetType("System.String"),kvp.Value));
            }

            mTableName = strTableName;
            // mKeyField stays null with this constructor, so the indexer has no single key to
            // prefer.
            mMutiKeyField = mf;

            this.mConnectionString = Connection.GetConnectionString(filePath, passWord, providerType);
            this.mProviderName = Connection.GetDBProviderFactory(providerType);

            this.DBProviderType = providerType;

            mHasFilled = false;

            FillDataRow_AllFields(db, conn);

            mSaveFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// 构造函数3：供设定复合主键的时机使用
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="mutiKeyField">提交的复合主键们</param>
        /// <param name="filePath">数据库文件路径</param>
        /// <param name="passWord">密码</param>
        public CommonDataRow(string strTableName, List<DataField> mutiKeyField,string filePath,string passWord, ProviderType providerType, Database db = null, DbConnection conn = null)
        {
            this.db = db;
            this.conn = conn;

            mTableName = strTableName;

            // The caller's list is kept by reference. Changing it after construction changes the
            // WHERE clause and the parameters of later calls.
            mMutiKeyField = mutiKeyField;

            this.mConnectionString = Connection.GetConnectionString(filePath, passWord, providerType);
            this.mProviderName = Connection.GetDBProviderFactory(providerType);

            this.DBProviderType = providerType;

            mHasFilled = false;
            FillDataRow_AllFields(db, conn);

            mSaveFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// 对数据行的值的索引
        /// 备注：若当前数据行定义过主键，则数据行（键为主键字段名）的值定义为mKeyField.FieldValue,否则为相应的赋值顺序为
        ///   1.先定到最终相应的field值
        ///   2.默认DBNull.Value
        /// </summary>
        /// <param name="FieldName">字段名</param>
        /// <returns>字段值</returns>
        public object this[string FieldName]
        {
            get
            {
                // A non-null single key value takes priority over the loaded value, so a key set
                // through mKeyField is visible before any save.
                if (mKeyField != null && FieldName == mKeyField.FieldName && mKeyField.FieldValue != null)
                {
                    return mKeyField.FieldValue;
                }
                else
                {
                    // The lookup ignores case because of the dictionary comparer. A column name
                    // that is not in the table gives null instead of an exception.
                    if (mAllFields.ContainsKey(FieldName))
                    {
                        return mAllFields[FieldName].FieldValue ;
                    }
                    else
                    {
                        return null;
                    }

                }
            }
            set
            {
                // Assigning stores the value in both the save set and mAllFields. Names that are
                // not in the table are dropped without error, so they never reach the SQL.
                SaveField_Add(FieldName, value);
            }
        }
        /// <summary>
        /// 设置Clob字段
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="blnClob"></param>
        public void SetClobField(string FieldName, bool blnClob)
        {
            // Only loaded columns other than the single key can be flagged. IsOracleClobField
            // reads the flag and leaves flagged columns out of INSERT and UPDATE, but only under
            // OleDb.
            if (mAllFields.ContainsKey(FieldName) && FieldName != mKeyField.FieldName)
            {
                mAllFields[FieldName].ClobField = blnClob ;
            }
        }
        /// <summary>
        /// 刷新数据行
        /// </summary>
        public virtual void Init()
        {
            // Reloads using the current key values and fresh database objects. This rebuilds
            // mAllFields, so loaded values replace assigned but unsaved ones there; the save set
            // keeps its entries and values.
            FillDataRow_AllFields(null, null);
        }
        /// <summary>
        /// 执行数据的插入操作
        /// </summary>
        /// <Returns>插入操作是否成功</Returns>
        public virtual bool Insert()
        {
            // blnSuc becomes false only in the catch block, where DebugSQL always throws. A failed
            // insert therefore shows up as an exception, not as a false return.
            bool blnSuc = true;
            StringBuilder strFields ;
            StringBuilder strValues ;

            strFields = new StringBuilder();
            strValues = new StringBuilder();

            // 初始化DB类型
            if (db == null)
            {
                // db and conn created here are stored on the instance, so later Insert calls reuse
                // the same objects.
                db = DatabaseFactory.CreateDatabase(this.mConnectionString, mProviderName);
            }

            if (conn == null)
            {
                conn = db.CreateConnection();
            }

            string strSql = "INSERT INTO " + this.mTableName + "(";

            //遍历所有所需字段
            foreach (KeyValuePair<string, DataField> kvp in mSaveFields)
            {
                // Only columns that exist in the table are written, and flagged columns are
                // dropped under OleDb. The parameter loop below walks the same dictionary with the
                // same test, so parameters follow the placeholders in order; this matters under
                // OleDb, which binds parameters by position.
                if (this.mAllFields.ContainsKey(kvp.Key) && !IsOracleClobField(db, kvp.Value))
                {
                    //组合字段sql
                    //带sql关键字的转换sql关键字排除引起的字段错误的情况
                    string fieldName = kvp.Value.FieldName;
                    // Under Access, column names that clash with reserved words are wrapped in
                    // backticks. Only the column list changes; the placeholder keeps the bare
                    // name, so Month becomes `Month` in the list and stays @Month in VALUES.
                    if (this.DBProviderType == ProviderType.Access2007)
                    {
                        if (fieldName.ToLower() == "Month".ToLower())
                        {
                            fieldName = "`Month`";
                        }

                        if (fieldName.ToLower() == "Year".ToLower())
                        {
                            fieldName = "`Year`";
                        }

                        if (fieldName.ToLower() == "Count".ToLower())
                        {
                            fieldName = "`Count`";
                        }
                    }

                    strFields.Append(fieldName + ",");

                    //组合字段值sql
                    strValues.Append("@" + kvp.Value.FieldName + ",");
                }
			}


            // Keys not already assigned through the save set are appended after the assigned
            // columns. An auto-increment key is left out so the database generates it, except
            // under OleDb, where it is still written.
            foreach (DataField mKeyField in mMutiKeyField)
            {
                if (!mSaveFields.ContainsKey(mKeyField.FieldName))
                {
                    if (!mKeyField.AutoIncrement || db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
                    {
                        //组合字段sql
                        strFields.Append(mKeyField.FieldName + ",");

                        //组合字段值sql
                        strValues.Append("@" + mKeyField.FieldName + ",");
                    }
                }
            }

            //sql组合
            strSql += RemoveLastChar(strFields.ToString(), ",") + ")  VALUES  (" + RemoveLastChar(strValues.ToString(), ",") + ")";

            //sql参数化资源
            string strInsertSql = "";

            // Both supported providers use the text unchanged; any other ProviderType leaves it
            // empty. Example: with Name and Age assigned and an unassigned, non-auto-increment key
            // ID, the text is INSERT INTO T(Name,Age,ID)  VALUES  (@Name,@Age,@ID).
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    strInsertSql = strSql;
                    break;
                case ProviderType.Access2007:
                    strInsertSql = strSql;
                    break;
            }

            //组装数据

            DbCommand dbCmd = conn.CreateCommand();
            dbCmd.CommandText = strInsertSql;

            // Records whether this call opened conn, so the finally block closes only a connection
            // it opened and leaves an already open one as it was.
            bool blnSwitchOn = false;

            //所要的字段的参数值
            foreach (KeyValuePair<string, DataField> kvp in mSaveFields)
            {
                if (this.mAllFields.ContainsKey(kvp.Key) && !IsOracleClobField(db, kvp.Value))
                {
                    DbType dt = DataTypeConverter.GetDbType(kvp.Value.FieldType);

                    if (kvp.Value.FieldValue == null)
                    {
                        // The null is replaced on the saved DataField itself, so that field holds
                        // DBNull.Value after the call.
                        kvp.Value.FieldValue = DBNull.Value;
                    }

                    db.AddInParameter(dbCmd, kvp.Value.FieldName , dt, kvp.Value.FieldValue);
                }
            }

            //加上复合主键
            foreach (DataField mKeyField in mMutiKeyField)
            {
                if (!mSaveFields.ContainsKey(mKeyField.FieldName) && (!mKeyField.AutoIncrement || db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory"))
                {
                    // Under OleDb an empty-string key is also turned into DBNull, so a key with no
                    // value is not sent as an empty string. Other providers convert only null.
                    if (db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
                    {
                        if (mKeyField.FieldValue == null || Convert.ToString(mKeyField.FieldValue) == "")
                        {
                            mKeyField.FieldValue = DBNull.Value;
                        }
                    }
                    else
                    {
                        if (mKeyField.FieldValue == null)
                        {
                            mKeyField.FieldValue = DBNull.Value;
                        }
                    }

                    db.AddInParameter(dbCmd, mKeyField.FieldName, DataTypeConverter.GetDbType(mKeyField.FieldType), mKeyField.FieldValue);
                }
            }

            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    blnSwitchOn = true;
                }

                // With a transaction, the Database object runs the command inside it; otherwise
                // the command runs straight on conn.
                if (mTrans != null)
                {
                    db.ExecuteNonQuery((System.Data.Common.DbCommand)dbCmd, (System.Data.Common.DbTransaction)mTrans);
                }
                else
                {
                    dbCmd.ExecuteNonQuery();
                }
                //由于不懂如何取回access的自动编号值，故在此用另外的方式处理一下
                foreach (DataField mKeyField in mMutiKeyField)
                {
                    // Under Access, the generated key is read back with select @@identity on the
                    // same connection and transaction. The value is copied into the key field and
                    // mAllFields so that the indexer and later Update or Delete calls see the new
                    // ID.
                    if (mKeyField.AutoIncrement && DBProviderType == ProviderType.Access2007)
                    {
                        DbCommand dbCmdGetAutoID = dbCmd.Connection.CreateCommand();
                        dbCmdGetAutoID.CommandText = "select @@identity";
                        dbCmdGetAutoID.Transaction = dbCmd.Transaction;
                        int intID = Convert.ToInt32(dbCmdGetAutoID.ExecuteScalar());

                        mKeyField.FieldValue = intID;
                        mAllFields[mKeyField.FieldName].FieldValue = mKeyField.FieldValue ;
                    }
                }

            }
            catch (Exception ex)
            {
                blnSuc = false;
                // DebugSQL throws, so control leaves through the finally block, which still closes
                // the connection if this call opened it.
                this.DebugSQL(strInsertSql, dbCmd.Parameters, ex);
            }
            finally 
            {
                if (blnSwitchOn)
                {
                    conn.Close();
                }
            }

            return blnSuc;
        }

        /// <summary>
        /// 执行数据的删除操作
        /// </summary>
        /// <Returns>删除操作是否成功</Returns>
        public virtual bool Delete()
        {
            bool blnSuc = true;

            // 初始化DB类型
            Database Db = DatabaseFactory.CreateDatabase(this.mConnectionString, mProviderName);


            // The WHERE clause comes from the key list. If any key value is null it becomes WHERE
            // 1<>1, which matches no row, so nothing is deleted.
            string strDeleteSql = "DELETE FROM " + this.mTableName + this.GetMutiDataFieldCondition();

            // Unlike Insert, a new Database is created for each call; the stored db and conn are
            // not used.
            DbCommand dbCmd = Db.GetSqlStringCommand(strDeleteSql);

            // Every key is bound, including null ones, in the same order as in the WHERE clause.
            foreach (DataField mKeyField in mMutiKeyField)
            {
                Db.AddInParameter(dbCmd, mKeyField.FieldName, DataTypeConverter.GetDbType(mKeyField.FieldType), mKeyField.FieldValue);
            }

            try
            {
                if (mTrans != null)
                {
                    Db.ExecuteNonQuery((System.Data.Common.DbCommand)dbCmd, (System.Data.Common.DbTransaction)mTrans);
                }
                else
                {
                    Db.ExecuteNonQuery((System.Data.Common.DbCommand)dbCmd);
                }
                    
            }
            catch (Exception ex)
            {
                blnSuc = false;
                this.DebugSQL(strDeleteSql,dbCmd .Parameters, ex);
            }

            return blnSuc;
        }

        /// <summary>
        /// 执行数据的更新操作
        /// </summary>
        /// <Returns>更新操作是否成功</Returns>
        public virtual bool Update()
        {
            bool blnSuc = true;
            StringBuilder strSql = new StringBuilder();

            // 初始化DB类型
            Database Db = DatabaseFactory.CreateDatabase(this.mConnectionString, mProviderName);


            strSql.Append("UPDATE " + mTableName + " SET ");

            //遍历所有所需字段
            bool blnAnyField = false;
            // Assigned keys are still left out of SET, so Update never changes a key value. Names
            // are compared exactly and case-sensitively against the save-set names.
            foreach (KeyValuePair<string, DataField> kvp in mSaveFields)
            {
                //除开复合主键的值外
                bool blnIsKeyField = false;

                foreach (DataField df in mMutiKeyField)
                {
                    if (kvp.Key == df.FieldName)
                    {
                        blnIsKeyField = true;
                        break;
                    }
                }

                if (this.mAllFields.ContainsKey(kvp.Key) && !blnIsKeyField && !IsOracleClobField(Db, kvp.Value))
                {
                    //组合字段sql
                    //带sql关键字的转换sql关键字排除引起的字段错误的情况
                    string fieldName = kvp.Value.FieldName;
                    // Reserved-word quoting works as in Insert, with Status added, so Status
                    // becomes `Status`=@Status.
                    if (this.DBProviderType == ProviderType.Access2007)
                    {
                        if (fieldName.ToLower() == "Month".ToLower())
                        {
                            fieldName = "`Month`";
                        }

                        if (fieldName.ToLower() == "Year".ToLower())
                        {
                            fieldName = "`Year`";
                        }

                        if (fieldName.ToLower() == "Count".ToLower())
                        {
                            fieldName = "`Count`";
                        }

                        if (fieldName.ToLower() == "Status".ToLower())
                        {
                            fieldName = "`Status`";
                        }
                    }

                    strSql.Append(fieldName + "=" + "@" + kvp.Value.FieldName + ",");
                    blnAnyField = true;
                }
            }

            // Returns false without touching the database when nothing but keys, unknown columns
            // or flagged columns was assigned.
            if (!blnAnyField)
            {
                return false;
            }

            //sql组合
            strSql = new StringBuilder(RemoveLastChar(strSql.ToString(), ","));

            // Only the trailing comma is trimmed before the key condition is appended, giving for
            // example UPDATE T SET Name=@Name,Age=@Age WHERE ID=@ID AND Ver=@Ver.
            strSql.Append(GetMutiDataFieldCondition());

            string strUpdateSql = strSql.ToString();

            DbCommand dbCmd = Db.GetSqlStringCommand(strUpdateSql);

            //所要的字段的参数值
            foreach (KeyValuePair<string, DataField> kvp in mSaveFields)
            {
                //除开复合主键的值外
                if (this.mAllFields.ContainsKey(kvp.Key) && !mMutiKeyField.Exists(df => df.FieldName == kvp.Key) && !IsOracleClobField(Db, kvp.Value))
                {
                    // Uses the same filter as the SET loop, so parameters follow the placeholders
                    // in the same order.
                    Db.AddInParameter(dbCmd, kvp.Value.FieldName, DataTypeConverter.GetDbType(kvp.Value.FieldType), kvp.Value.FieldValue);
                }
            }

            foreach (DataField mKeyField in mMutiKeyField)
            {
                //多键则在where条件里
                if (mKeyField.FieldValue != null)
                {
                    // Keys with a null value are not bound. In that case GetMutiDataFieldCondition
                    // has already produced WHERE 1<>1, so no row is updated.
                    Db.AddInParameter(dbCmd, mKeyField.FieldName, DataTypeConverter.GetDbType(mKeyField.FieldType), mKeyField.FieldValue);
                }
            }

            try
            {
                if (mTrans != null)
                {
                    Db.ExecuteNonQuery((System.Data.Common.DbCommand)dbCmd, (System.Data.Common.DbTransaction)mTrans);
                }
                else
                {
                    Db.ExecuteNonQuery((System.Data.Common.DbCommand)dbCmd);
                }
                   
            }
            catch (Exception ex)
            {
                blnSuc = false;
                this.DebugSQL(strUpdateSql , dbCmd.Parameters, ex);
            }

            return blnSuc;
        }

        /// <summary>
        /// 执行数据的查询操作
        /// </summary>
        /// <param name="SelectFields">查询的字段，默认为"*"</param>
        /// <param name="Condition">查询的条件语句,可以直接粘贴sql里的条件语句</param>
        /// <Returns>数据源DataView,当返回数据源DataTable  SelectDataTable.Table </Returns>
        public System.Data.DataView Select(string SelectFields, string Condition)
        {
            // SelectFields and Condition go into the SQL text exactly as given, so Condition must
            // include its own WHERE keyword, as in Select("*", "WHERE Age > 3").
            string strSelectSql = "SELECT " + SelectFields + " FROM " + this.mTableName + " " + Condition;

            // Runs through the separate DB helper with the current connection string and provider
            // type, and closes it once the view has been read.
            DB mDB = new DB(ConnectionString, DBProviderType);
            System.Data.DataView ddv = mDB.ExecuteDataView(strSelectSql, null);
            mDB.CloseConn();
            return ddv;
        }

        /// <summary>
        /// 检验字段值是否已经存在，通常在主键或NO等唯一性的地方判断
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="where">条件，where语句</param>
        /// <param name="fieldName">字段</param>
        /// <param name="fieldValue">字段值</param>
        /// <returns>true为存在，false为不存在</returns>
        /// <example>
        /// if(CheckValueIsExists());
        /// </example>
        public bool CheckValueIsExists(string tableName, string where, string fieldName, object fieldValue)
        {
            // 初始化DB类型
            Database Db = DatabaseFactory.CreateDatabase(this.mConnectionString, mProviderName);
            
            // The table name comes from the argument, not from mTableName. The value is bound as a
            // parameter named after fieldName, so the where text is expected to refer to it by
            // that name, as in where "Code=@Code" with fieldName Code.
            string sqlStr = string.Format("select {0} from {1} where {2} ", fieldName, tableName, where);
            DbCommand dbCmd = Db.GetSqlStringCommand(sqlStr);
            // fieldValue must not be null, because its runtime type selects the DbType.
            DbType dt = DataTypeConverter.GetDbType(fieldValue.GetType());
            Db.AddInParameter(dbCmd, fieldName, dt, fieldValue);

            // Any returned row counts as the value already existing.
            return Db.ExecuteDataView(dbCmd).Count > 0;
        }

        /// <summary>
        /// 供Debug在发生异常时所可能要记录的错误信息
        /// </summary>
        /// <param name="strSql">执行的sql</param>
        /// <param name="cmdParams">附加的参数们</param>
        private void DebugSQL(string strSql, DbParameterCollection cmdParams, Exception e)
        {
            // Builds a readable copy of the SQL by replacing placeholders with quoted values. It
            // always ends by throwing an exception that holds the original error text, the raw
            // SQL, each parameter's name, type, size and value, and the substituted SQL.
            StringBuilder strParamInfo = new StringBuilder();

            // 初始化DB类型
            Database Db = DatabaseFactory.CreateDatabase(this.mConnectionString, mProviderName);
            
            string debugSql = strSql;

            for (int i = 0; i < cmdParams.Count; i++)
            {
                if (cmdParams[i].DbType == DbType.DateTime)
                {
                    if (Db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
                    {
                        debugSql = debugSql.Replace("@" + cmdParams[i].ParameterName, "'" + cmdParams[i].Value?.ToString() + "#'");
                    }
                    else
                    {
                        debugSql = debugSql.Replace(cmdParams[i].ParameterName, "'" + cmdParams[i].Value?.ToString() + "'");
                    }
                }
                else if (Db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
                {
                    debugSql = debugSql.Replace("@" + cmdParams[i].ParameterName, "'" + cmdParams[i].Value?.ToString() + "'");
                }
                else
                {
                    debugSql = debugSql.Replace("@" + cmdParams[i].ParameterName, "'" + cmdParams[i].Value?.ToString() + "'");
                }

                strParamInfo.Append(cmdParams[i].ParameterName + "\r\nDbType=" + cmdParams[i].DbType.ToString() + "\r\nSize=" + cmdParams[i].Size.ToString() + "\r\nValue=" + cmdParams[i].Value?.ToString() + "\r\n");

            }

            strParamInfo.Append(debugSql + "\r\n");

            // The inner exception is carried only as text, so callers catch a plain Exception
            // whose message contains everything.
            throw new Exception("DbExecuteNonQuery ERROR\r\n" + e.ToString() + "\r\n" + strSql + "\r\n" + strParamInfo.ToString());
        }

        /// <summary>
        /// 往字典集合末尾追中添加字段
        /// </summary>
        /// <param name="FieldName">字段名</param>
        /// <param name="FieldValue">字段值</param>
        private void SaveField_Add(string FieldName, object FieldValue)
        {
            // Names not found in mAllFields are ignored, so the save set never holds a column the
            // table lacks. A repeated name overwrites the stored value instead of adding a
            // duplicate. A new entry copies the column type from mAllFields, so the parameter type
            // follows the table.
            if (mAllFields.ContainsKey(FieldName))
            {
                if (mSaveFields.ContainsKey(FieldName))
                {
                    mSaveFields[FieldName].FieldValue = FieldValue;
                    // mAllFields is updated as well, so the indexer returns the assigned value
                    // straight away.
                    mAllFields[FieldName].FieldValue = FieldValue;
                }
                else
                {
                    DataField mSaveDataField = new DataField(FieldName, mAllFields[FieldName].FieldType);
                    mSaveDataField.FieldValue = FieldValue;
                    mSaveFields.Add(FieldName, mSaveDataField);

                    mAllFields[FieldName].FieldValue = FieldValue;
                }
            }
        }

        /// <summary>
        /// 初始化数据行,并填充数据，以“ID=@ID形式”
        /// </summary>
        /// <param name="db">数据库对象</param>
        private void FillDataRow_AllFields(Database db ,DbConnection conn)
        {
            // Uses the given db and conn when they are supplied; otherwise it creates them for
            // this load only and does not store them.
            if (db == null)
            {
                db = DatabaseFactory.CreateDatabase(this.mConnectionString, mProviderName);
            }
            
            if (conn == null)
            {
                conn = db.CreateConnection();
            }

            // mAllFields is replaced rather than cleared, and the new dictionary gets the
            // case-insensitive comparer that all later lookups rely on.
            mAllFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);


            string strSQL = "";

            // With a key list, the SELECT filters on the keys; a key ID=5 gives SELECT * FROM T
            // WHERE ID=@ID. A null key value turns this into WHERE 1<>1, which returns only the
            // column layout.
            if (mMutiKeyField != null)
            {
                switch (this.DBProviderType)
                {
                    case ProviderType.Sqlite:
                    case ProviderType.Access2007:
                        strSQL = "SELECT * FROM " + mTableName + this.GetMutiDataFieldCondition();
                        break;
                }
            }
            else
            {
                // Without a key list, the query matches no row and is used only to obtain the
                // columns.
                switch (this.DBProviderType)
                {
                    case ProviderType.Sqlite:
                        strSQL = "SELECT * FROM " + mTableName + " WHERE 1<>1";
                        break;
                    case ProviderType.Access2007:
                        strSQL = "SELECT * FROM " + mTableName + " WHERE 1<>1";
                        break;
                }
            }

            //新增空查询记录用的列
            bool blnSwitchOn = false;

            //跟踪conn连接查询完毕后的状态，然后相关联状态
            try
            {
                // Opens the connection only when needed, and the finally block closes it only in
                // that case.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    blnSwitchOn = true;
                }

                DbCommand dbCmd = conn.CreateCommand();
                dbCmd.CommandText = strSQL;
                //查询出空值
                foreach (DataField mKeyField in mMutiKeyField)
                {
                    db.AddInParameter(dbCmd, mKeyField.FieldName, DataTypeConverter.GetDbType(mKeyField.FieldType), mKeyField.FieldValue);
                }

                // Only the first table of the result is used. mAllFields gets one DataField per
                // column, typed with the column's .NET type.
                DataTable dt = db.ExecuteDataSet(dbCmd).Tables[0];

                foreach (DataColumn dc in dt.Columns)
                {
                    mAllFields.Add(dc.ColumnName, new DataField(dc.ColumnName, dc.DataType));
                }

                // Only the first row is loaded; any further matching rows are ignored.
                if (dt.Rows.Count > 0)
                {
                    mHasFilled = true;
                    //将DataRow的字段值转换为DataField的字段值
                    foreach (DataColumn c in dt.Columns)
                    {
                        // Double columns are stored as their string form, so 2.5 is kept as "2.5"
                        // in FieldValue while FieldType stays Double.
                        if (c.DataType == Type.GetType("System.Double"))
                        {
                            mAllFields[c.ColumnName].FieldValue = dt.Rows[0][c.ColumnName].ToString();
                        }
                        else
                        {
                            mAllFields[c.ColumnName].FieldValue = dt.Rows[0][c.ColumnName];
                        }
                    }
                }
                else
                {
                    mHasFilled = false;
                }

           }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (blnSwitchOn)
                {
                    conn.Close();
                }
            }
            
        }

        /// <summary>
        /// 通过条件语句获取相应的行数据
        /// </summary>
        /// <param name="Condition">条件语句，可以直接粘贴sql里的条件语句</param>
        private void FillDataRow_AllFields(string Condition)
        {
            // 初始化DB类型
            Database Db = DatabaseFactory.CreateDatabase(this.mConnectionString, mProviderName);

            mAllFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);
            string strSQL;

            // Condition is inserted after WHERE as plain text, and an empty string loads only the
            // columns. Unlike the other overload, no parameters are bound and Double values are
            // stored as read.
            if (Condition != "")
            {
                strSQL = "SELECT * FROM " + mTableName + " WHERE " + Condition;
            }
            else
            {
                strSQL = "SELECT * FROM " + mTableName + " WHERE 1<>1";
            }

            DbCommand dbCmd = Db.GetSqlStringCommand(strSQL);

            DataTable dt = Db.ExecuteDataSet(dbCmd).Tables[0];

            foreach (DataColumn dc in dt.Columns)
            {
                mAllFields.Add(dc.ColumnName, new DataField(dc.ColumnName, dc.DataType));
            }

            if (dt.Rows.Count > 0)
            {
                mHasFilled = true;
                //将DataRow的字段值转换为DataField的字段值
                foreach (DataColumn c in dt.Columns)
                {
                    mAllFields[c.ColumnName].FieldValue = dt.Rows[0][c.ColumnName];
                }
            }
            else
            {
                mHasFilled = false;
            }

        }

        ///<summary>
        /// 去除最后出现的某字符
        /// </summary>
        /// <param name="strRaw">源字符串</param>
        /// <param name="strChar">字符</param>
        /// <Returns>处理后的字符串</Returns>
        private string RemoveLastChar(string strRaw, string strChar)
        {
            string str = strRaw;

            // Removes strChar only when the string ends with it: "a,b," becomes "a,b", and "a,b"
            // is returned unchanged. An empty input stays empty, which keeps the INSERT and UPDATE
            // builders from failing when a list is empty.
            if (strRaw.EndsWith(strChar))
            {
                str = strRaw.Remove(strRaw.LastIndexOf(strChar));
            }

            return str;
        }

        /// <summary>
        /// 检测字段是否为需排除的Clob字段
        /// </summary>
        /// <param name="saveField"></param>
        /// <returns></returns>
        private bool IsOracleClobField(Database db, DataField saveField)
        {
            // Returns true only under OleDb, and only for columns flagged by SetClobField. The
            // lookup assumes the name is in mAllFields, which both callers check first.
            if (db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
            {
                if (this.mAllFields[saveField.FieldName].ClobField)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取多键的条件字符串
        /// </summary>
        /// <returns></returns>
        private string GetMutiDataFieldCondition()
        {
            // Joins one name=@name test per key with AND, so keys A and B give " WHERE A=@A AND
            // B=@B". The leading space lets it be appended directly after a table name or a SET
            // list.
            string result = " WHERE ";

            int intCount = 1;
            foreach (DataField mKeyField in mMutiKeyField)
            {
                // A single null key value replaces the whole condition with WHERE 1<>1, so no row
                // can match.
                if (mKeyField.FieldValue == null)
                {
                    return " WHERE 1<>1";
                }

                if (intCount > 1)
                {
                    result += " AND ";
                }

                result += mKeyField.FieldName + "=@" + mKeyField.FieldName;

                intCount += 1;
            }

            return result;
        }
    }
}
