/*
 * Maps database rows to plain objects through reflection, builds SQLite and Access connection
 * strings and connections, and converts values and type names between ADO.NET, SQL Server and
 * Oracle forms. CommonDataRow2 keeps a T entity beside the field dictionary R_AllFields of its
 * base row. Init fills the entity from those fields through EntityHelper. SaveEntity copies the
 * entity's properties back into the fields and then calls Update or Insert depending on
 * R_HasFilled. Values read from the database pass through DataTypeConverter.CheckDBNull before
 * they reach a property, so DBNull becomes null and small Int64 values become Int32.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Reflection;

namespace Alvorio.Data
{
    /// <summary>
    /// 通用数据行类2
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CommonDataRow2<T> : CommonDataRow
    {
        /// <summary>
        /// Holds the typed entity that mirrors the row. Each constructor replaces it with a new
        /// default T, and Init replaces it again with one built from the row's fields.
        /// </summary>
        private T mb = default(T);

        public T POCO_Entity
        {
            get { return mb; }
            set { mb = value; }
        }

        // 构造函数
        public CommonDataRow2(string strTableName, string KeyFieldName, bool blnIntKeyField, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, new DataField(KeyFieldName, blnIntKeyField ? typeof(int) : typeof(string)), filePath, passWord, providerType)
        {
            // Activator.CreateInstance needs a public parameterless constructor on T, or
            // construction throws. In this overload the key field is typed Int32 when
            // blnIntKeyField is true and String otherwise, and it carries no value.
            POCO_Entity = (T)Activator.CreateInstance(typeof(T));
        }

        // 构造函数
        public CommonDataRow2(string strTableName, string KeyFieldName, int KeyFieldValue, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, new DataField(KeyFieldName, typeof(int), KeyFieldValue), filePath, passWord, providerType)
        {
            // Here the key field carries its value. For example, KeyFieldName "Id" with 7 gives
            // DataField("Id", Int32, 7). The entity still starts as a default T and only gets row
            // values once Init runs.
            POCO_Entity = (T)Activator.CreateInstance(typeof(T));
        }

        // 构造函数
        public CommonDataRow2(string strTableName, string KeyFieldName, string KeyFieldValue, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, new DataField(KeyFieldName, typeof(string), KeyFieldValue), filePath, passWord, providerType)
        {
            POCO_Entity = (T)Activator.CreateInstance(typeof(T));
        }

        // 构造函数
        public CommonDataRow2(string strTableName, DataField dfKeyField, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, dfKeyField, filePath, passWord, providerType)
        {
            // The caller's key field goes to the base row as it is, so whatever AutoIncrement,
            // ClobField or FieldValue it holds is kept.
            POCO_Entity = (T)Activator.CreateInstance(typeof(T));
        }

        /// <summary>
        /// The entity is rebuilt from R_AllFields after base.Init returns. Any values the base step
        /// left in the fields are copied into a new T, which replaces the instance the constructor
        /// made.
        /// </summary>
        public override void Init()
        {
            base.Init();
            POCO_Entity = EntityHelper.ConvertAllFields_2_Entity<T>(this.R_AllFields);
        }
        /// <summary>
        /// Copies entity properties into the row's fields, then writes the row. The method returns
        /// true or throws; it never returns false.
        /// </summary>
        public bool SaveEntity()
        {

            try
            {
                //遍历POCO的公共属性
                object PropertyValue = null;
                foreach (var itme in this.R_AllFields)
                {//遍历通用数据行中的所有字段

                    // Properties are looked up by the dictionary key, while the row is written by
                    // the field's FieldName. GetPropertyValue returns null when no such property
                    // exists, so such fields are skipped. A property whose value is null also
                    // leaves the field's current value in place, so the field cannot be cleared to
                    // null this way.
                    PropertyValue = EntityHelper.GetPropertyValue<T>(POCO_Entity, itme.Key);
                    if (PropertyValue != null)
                    {
                        this[itme.Value.FieldName] = PropertyValue; //字段赋值
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message. The
                // original exception type is not passed on, so callers can catch only Exception.
                throw new Exception(ex.Message);
            }

            //保存通用数据到数据库中
            try
            {
                // A row marked as filled is updated; any other row is inserted. Which case applies
                // depends only on R_HasFilled at the moment of the call.
                if (this.R_HasFilled)
                {
                    this.Update();
                }
                else
                {
                    this.Insert();
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

    }

    /// <summary>
    /// 实体的辅助类
    /// </summary>
    public class EntityHelper
    {
        /// <summary>
        /// 将通用数据行类的DataField集合转换成实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="AllFields"></param>
        /// <returns></returns>
        public static T ConvertAllFields_2_Entity<T>(Dictionary<string, DataField> AllFields)
        {
            // Creates a new T and, for each field, looks up a public property with exactly the
            // same name; GetProperty matches case-sensitively. Fields without a matching property
            // are ignored, and properties without a matching field keep their default values. Any
            // failure is rethrown to the caller.
            try
            {
                Type t = typeof(T);
                T POCO_Entity = (T)Activator.CreateInstance(t);
                foreach (var itm in AllFields)
                {
                    PropertyInfo _PropertyInfo = t.GetProperty(itm.Value.FieldName);
                    if (_PropertyInfo != null)
                    {
                        // DBNull becomes null, and Int64 is narrowed to Int32 here when it fits;
                        // a long value outside the Int32 range stays Int64.
                        object obj = DataTypeConverter.CheckDBNull(itm.Value.FieldValue);
                        if (obj != null)
                        {
                            if (_PropertyInfo.PropertyType == typeof(System.Int32) && obj.GetType() == typeof(System.Int64))
                            {//mysql修改特性属性类型用的，如果 属性是整数，FieldValue是长整数，进行强制转换
                                obj = int.Parse(obj.ToString());
                            }
                        }
                        // DBNull arrives here as null. A value whose runtime type the property
                        // cannot take, such as a string for an int property, makes SetValue throw,
                        // and that exception leaves this method.
                        _PropertyInfo.SetValue(POCO_Entity, obj, null);
                    }
                }
                return POCO_Entity;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private static bool IsNullOrDBNull(object obj)
        {
            return ((obj is DBNull) || string.IsNullOrEmpty(obj.ToString()));

        }

        /// <summary>
        /// 将DataView 转换成T类型的List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dvSource"></param>
        /// <returns></returns>
        public static List<T> ConvertDv_2_EntityList<T>(DataView dvSource)
        {
            // Builds one new T for each row visible in the view. Each column is matched to a
            // property of the same name, and unmatched columns are ignored. For example, columns
            // Id, Name and Extra against a T with Id (int) and Name fill two properties, and an
            // Int64 Id of 5 is set as Int32 5.
            Type t = typeof(T);
            List<T> ListEntitys = new List<T>();
            int i = 0;

            // Indexing through the DataView rather than its Table means the view's RowFilter and
            // Sort apply. Rows hidden by the filter are skipped, and the list follows the sort
            // order.
            for (i = 0; i < dvSource.Count; i++)
            {
                T POCO_Entity = (T)Activator.CreateInstance(t);

                for (int j = 0; j < dvSource.Table.Columns.Count; j++)
                {
                    PropertyInfo bName = t.GetProperty(dvSource.Table.Columns[j].ColumnName);
                    if (bName != null)
                    {
                        // The value goes through CheckDBNull, so Int64 values within the Int32
                        // range arrive as Int32 and larger ones as Int64. A value whose type does
                        // not match the property makes SetValue throw.
                        bName.SetValue(POCO_Entity, DataTypeConverter.CheckDBNull(dvSource[i][j]), null);
                    }
                }
                ListEntitys.Add(POCO_Entity);
            }
            return ListEntitys;
        }
        /// <summary>
        /// 获取实体的某个属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="POCO_Entity"></param>
        /// <param name="PropertyName"></param>
        /// <returns></returns>
        public static object GetPropertyValue<T>(T POCO_Entity, string PropertyName)
        {
            try
            {
                // A missing property gives a null PropertyInfo, and the resulting exception is
                // caught. A null result can therefore mean either a missing property or a property
                // whose value is null.
                return POCO_Entity.GetType().GetProperty(PropertyName).GetValue(POCO_Entity, null);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="POCO_Entity"></param>
        /// <param name="PropertyName"></param>
        /// <param name="value"></param>
        public static void SetPropertyValue<T>(T POCO_Entity, string PropertyName, object value)
        {
            try
            {
                // Every failure is swallowed, including a missing property and a value of the
                // wrong type. The entity is then left unchanged, and the caller gets no signal.
                POCO_Entity.GetType().GetProperty(PropertyName).SetValue(POCO_Entity, value, null);
            }
            catch
            { }
        }

        private void SetProperty<T>(T POCO_Entity, string PropertyName, object PropertyValue)
        {
            PropertyInfo p = POCO_Entity.GetType().GetProperty(PropertyName);
            try
            {
                p.SetValue(POCO_Entity, PropertyValue, null);
            }
            catch
            {
            }
        }


        /// <summary>
        /// 根据对象名称获取表名称
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string GetTableName_From_PocoName<T>()
        {
            // Keeps the text after the last dot of the full type name. For example,
            // Alvorio.Models.User gives "User". A nested type keeps its '+' separator, so
            // Ns.Outer+Inner gives "Outer+Inner".
            string TableName = typeof(T).ToString();
            return TableName.Substring(TableName.LastIndexOf('.') + 1);
        }

    }

    /// <summary>
    /// 描述访问指定数据文件时必需的连接类 
    /// </summary>
    public class Connection
    {
        #region === 获得连接 ===

        /// <summary>
        /// 获得连接字符串
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="passWord"></param>
        /// <param name="providerType"></param>
        /// <returns></returns>
        public static string GetConnectionString(string filePath, string passWord = "", ProviderType providerType = ProviderType.Sqlite)
        {
            string strConnectionString = "";
            // A provider type with no case here leaves the string empty. That empty string is then
            // returned to callers such as GetDataBase and GetDbConnection.
            switch (providerType)
            {
                case ProviderType.Access2007:
                    strConnectionString = GetConnectionString_Access2007(filePath, passWord);
                    break;
                case ProviderType.Sqlite:
                    strConnectionString = GetConnectionString_Sqlite(filePath, passWord);
                    break;
            }
            return strConnectionString;
        }

        /// <summary>
        /// 获得工厂模式字符串
        /// </summary>
        /// <param name="_ProviderType"></param>
        /// <returns></returns>
        public static string GetDBProviderFactory(ProviderType _ProviderType)
        {
            // Returns the ADO.NET provider name that matches the provider type, or an empty string
            // for any other value.
            string strDatabaseProviderFactory = "";
            switch (_ProviderType)
            {
                case ProviderType.Access2007:
                    strDatabaseProviderFactory = "System.Data.OleDb";
                    break;
                case ProviderType.Sqlite:
                    strDatabaseProviderFactory = "System.Data.SQLite";
                    break;
            }

            return strDatabaseProviderFactory;
        }


        /// <summary>
        /// 创建Database对象
        /// </summary>
        /// <param name="_FilePath"></param>
        /// <param name="_PassWord"></param>
        /// <param name="_ProviderType"></param>
        /// <returns></returns>
        public static Database GetDataBase(string _FilePath, string _PassWord, ProviderType _ProviderType = ProviderType.Sqlite)
        {
            // Pairs the connection string with the provider name from the same ProviderType, so
            // the two always describe the same backend.
            string connectionString = Connection.GetConnectionString(_FilePath, _PassWord, _ProviderType);
            string DatabaseProviderFactory = Connection.GetDBProviderFactory(_ProviderType);

            return DatabaseFactory.CreateDatabase(connectionString, DatabaseProviderFactory);
        }


        /// <summary>
        /// 获得IDbConnection
        /// </summary>
        /// <param name="_FilePath"></param>
        /// <param name="_PassWord"></param>
        /// <param name="_ProviderType"></param>
        /// <returns></returns>
        public static IDbConnection GetDbConnection(string _FilePath, string _PassWord, ProviderType _ProviderType = ProviderType.Sqlite)
        {
            // The connection is created but not opened, and the caller owns it and must open and
            // dispose it. A provider type with no case here returns null.
            IDbConnection m_dbconn = null;
            string connectionString = GetConnectionString(_FilePath, _PassWord, _ProviderType);
            switch (_ProviderType)
            {
                case ProviderType.Sqlite:
                    m_dbconn = new SQLiteConnection(connectionString);
                    break;
                case ProviderType.Access2007:
                    m_dbconn = new OleDbConnection(connectionString);
                    break;
            }
            return m_dbconn;
        }

        /// <summary>
        /// 描述要访问的 Access 2000 数据库。
        /// </summary>
        /// <param name="path">e.g. "C:/Sample.mdb"</param>
        /// <returns></returns>
        public static OleDbConnection GetConnection_Access(string path)
        {
            // Always uses the Jet 4.0 provider, whatever the file format. The connection is opened
            // before it is returned, so the caller must close it. An open failure is rethrown as a
            // plain Exception with the same message.
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;"
                + "Data Source=" + path);
            try
            {
                if (conn.State == ConnectionState.Closed) conn.Open();
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
            return conn;
        }

        /// <summary>
        /// 获得 Access2007 的连接字符串
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public static string GetConnectionString_Access2007(string filePath, string passWord = "")
        {
            // The password segment is always appended. An empty password yields "Jet
            // OLEDB:Database Password=;".
            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " + filePath + "; Jet OLEDB:Database Password=" + passWord + ";";
        }
        /// <summary>
        /// 获得 Sqlite 的连接字符串
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public static string GetConnectionString_Sqlite(string filePath, string passWord = "")
        {
            // For example, filePath "data.db" with no password gives "Data
            // Source=data.db;Synchronous=Off;FailIfMissing=True". FailIfMissing makes opening fail
            // when the file does not exist, rather than creating a new file.
            string strcon = "Data Source=" + filePath + ";Synchronous=Off;FailIfMissing=True";
            if (!string.IsNullOrEmpty(passWord))
            {
                strcon += ";Password=" + passWord + ";";//设置连接：加密保护
            }
            return strcon;
        }
        #endregion

    }

    /// <summary>
    /// 数据字段类
    /// </summary>
    [Serializable]
    public class DataField
    {
        /// <summary>
        /// 数据字段构造函数
        /// </summary>
        /// <param name="strFieldName">字段名</param>
        /// <param name="tFieldType">字段类型</param>
        public DataField(string strFieldName, Type tFieldType)
        {
            // A field built here has AutoIncrement false, a null FieldValue and ClobField false.
            // The other constructors chain to this one and change at most one of these.
            mFieldName = strFieldName;
            mFieldType = tFieldType;
            mAutoIncrement = false;
        }

        /// <summary>
        /// 数据字段构造函数
        /// </summary>
        /// <param name="strFieldName">字段名称</param>
        /// <param name="tFieldType">字段类型</param>
        /// <param name="blnAutoIncrement">是否自增长</param>
        public DataField(string strFieldName, Type tFieldType, bool blnAutoIncrement)
            : this(strFieldName, tFieldType)
        {
            mAutoIncrement = blnAutoIncrement;
        }

        /// <summary>
        /// 数据字段构造函数
        /// </summary>
        /// <param name="strFieldName">字段名称</param>
        /// <param name="tFieldType">字段类型</param>
        /// <param name="oFieldValue">字段值</param>
        public DataField(string strFieldName, Type tFieldType, object oFieldValue)
            : this(strFieldName, tFieldType)
        {
            // AutoIncrement stays false in this overload, so a field cannot be given both a value
            // and auto-increment through one constructor.
            mFieldValue = oFieldValue;
        }

        private string mFieldName;
        /// <summary>
        /// 字段名
        /// </summary>
        public string FieldName
        {
            get
            {
                return mFieldName;
            }
            set
            {
                mFieldName = value;
            }
        }

        private Type mFieldType;
        /// <summary>
        /// 字段类型
        /// </summary>
        public Type FieldType
        {
            get
            {
                return mFieldType;
            }
            set
            {
                mFieldType = value;
            }
        }

        private object mFieldValue;
        /// <summary>
        /// 字段值
        /// </summary>
        public object FieldValue
        {
            get
            {
                return mFieldValue;
            }
            set
            {
                mFieldValue = value;
            }
        }

        private bool mAutoIncrement;
        /// <summary>
        /// 自增长
        /// </summary>
        public bool AutoIncrement
        {
            get
            {
                return mAutoIncrement;
            }
            set
            {
                mAutoIncrement = value;
            }
        }

        /// <summary>
        /// No constructor sets this flag, so it is false unless a caller assigns it.
        /// </summary>
        private bool mClobField;
        /// <summary>
        /// 是否是大字段
        /// </summary>
        public bool ClobField
        {
            get
            {
                return mClobField;
            }
            set
            {
                mClobField = value;
            }
        }
    }

    /// <summary>
    /// 数据类型转换类
    /// </summary>
    public class DataTypeConverter
    {
        /// <summary>
        /// Oracle数据类型转换成Sql数据类型
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static string ConvertOracleToSql(string typeName)
        {
            // The type name is matched case-insensitively, so "NUMBER" gives "int". Unlisted names
            // such as "raw" give an empty string, and a null name throws on ToLower.
            string dbType = "";
            switch (typeName.ToLower())
            {
                case "varchar2":
                    dbType = "varchar";
                    break;
                case "varchar":
                    dbType = "varchar";
                    break;
                case "number":
                    dbType = "int";
                    break;
                case "nclob":
                    dbType = "text";
                    break;
                case "clob":
                    dbType = "text";
                    break;
                case "char":
                    dbType = "char";
                    break;
                case "binary_integer":
                    dbType = "varchar";
                    break;
                case "integer":
                    dbType = "int";
                    break;
                case "date":
                    dbType = "datetime";
                    break;
                case "timestamp":
                    dbType = "datetime";
                    break;
                case "float":
                    dbType = "varchar";
                    break;
                case "long":
                    dbType = "int";
                    break;
                case "smallint":
                    dbType = "int";
                    break;
                case "nvarchar2":
                    dbType = "nvarchar";
                    break;
            }
            return dbType;
        }

        /// <summary>
        /// Sql数据类型转换成Oracle数据类型
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static string ConvertSqlToOracle(string typeName)
        {
            // Matches case-insensitively in the same way; for example, "DateTime" gives "date".
            // Names that are not listed, such as "nvarchar", give an empty string.
            string dbType = "";
            switch (typeName.ToLower())
            {
                case "varchar2":
                    dbType = "varchar";
                    break;
                case "varchar":
                    dbType = "varchar";
                    break;
                case "int":
                    dbType = "number";
                    break;
                case "text":
                    dbType = "clob";
                    break;
                case "clob":
                    dbType = "clob";
                    break;
                case "char":
                    dbType = "char";
                    break;
                case "int32":
                    dbType = "integer";
                    break;
                case "datetime":
                    dbType = "date";
                    break;
                case "float":
                    dbType = "varchar";
                    break;
                case "slong":
                    dbType = "long";
                    break;
                case "numeric":
                    dbType = "number";
                    break;
            }
            return dbType;
        }


        /// <summary>
        /// 获取数据类型
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static DbType GetDbType(Type dataType)
        {
            // Compares the given Type against the runtime types of the listed names. Anything
            // else, including string, double, Guid and null, falls through to DbType.String.
            if (dataType == System.Type.GetType("System.Byte[]"))
            {
                return DbType.Binary;
            }
            else if (dataType == System.Type.GetType("System.Int16"))
            {
                return DbType.Int16;
            }
            else if (dataType == System.Type.GetType("System.Int32"))
            {
                return DbType.Int32;
            }
            else if (dataType == System.Type.GetType("System.Int64"))
            {
                return DbType.Int64;
            }
            else if (dataType == System.Type.GetType("System.DateTime"))
            {
                return DbType.DateTime;
            }
            else if (dataType == System.Type.GetType("System.Boolean"))
            {
                return DbType.Boolean;
            }
            else if (dataType == System.Type.GetType("System.Decimal"))
            {
                return DbType.Decimal;
            }
            else
            {
                return DbType.String;
            }
        }

        /// <summary>
        /// 获取数据类型
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static SqlDbType GetDBType_Sql(Type dataType)
        {
            // Int16, Int32, Int64 and Boolean all map to SqlDbType.Int, so a bool field gives Int.
            // Byte arrays map to Image, and unlisted types map to NVarChar.
            if (dataType == System.Type.GetType("System.Byte[]"))
            {
                return SqlDbType.Image;
            }
            else if (dataType == System.Type.GetType("System.Int16"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == System.Type.GetType("System.Int32"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == System.Type.GetType("System.Int64"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == System.Type.GetType("System.DateTime"))
            {
                return SqlDbType.DateTime;
            }
            else if (dataType == System.Type.GetType("System.Boolean"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == System.Type.GetType("System.Decimal"))
            {
                return SqlDbType.Decimal;
            }
            else
            {
                return SqlDbType.NVarChar;
            }
        }

        /// <summary>
        /// 获取数据类型
        /// </summary>
        /// <param name="strDBType"></param>
        /// <returns></returns>
        internal static SqlDbType GetDBType_Sql(string strDBType)
        {
            // Only "datetime" and "numeric" get their own types, matched case-insensitively. Every
            // other name, including "integer", returns NVarChar.
            switch (strDBType.ToLower())
            {
                case "datetime":
                    {
                        return SqlDbType.DateTime;
                    }
                case "numeric":
                    {
                        return SqlDbType.Decimal;
                    }
                case "varchar":
                case "integer":
                default:
                    {
                        return SqlDbType.NVarChar;
                    }
            }
        }

        /// <summary>
        /// 检查数据类型 兼容long integer的转换
        /// </summary>
        /// <returns></returns>
        public static object CheckDBNull(object obj)
        {
            // DBNull and null both become null. Int64 is narrowed to Int32 when it fits, because
            // SQLite returns integer columns as Int64; a larger value stays Int64.
            if (Convert.IsDBNull(obj))
            {
                return null;
            }
            else if (obj == null)
            {
                // Convert.IsDBNull returns false for null, so a plain null is caught by this
                // second test instead.
                return null;
            }
            else
            {
                if (obj.GetType() == typeof(System.Int64) && (long)obj >= int.MinValue && (long)obj <= int.MaxValue)
                {
                    // Only values within the Int32 range are narrowed; 3000000000, for example,
                    // stays Int64 for a long property.
                    obj = Convert.ToInt32(obj);
                }//sqlite的int属于int64
                return obj;
            }
        }

        /// <summary>
        /// obj转decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal ToDecimal(object obj)
        {
            // DBNull gives zero. Otherwise the value's text is parsed with the current culture,
            // and a failed parse leaves _value at zero; for example, "12.5" gives 12.5m and "abc"
            // gives 0. A null argument throws on ToString.
            if (Convert.IsDBNull(obj))
            {
                return decimal.Zero;
            }
            else
            {
                decimal _value = 0;
                bool succeed = decimal.TryParse(obj.ToString(), out _value);
                return _value;
            }
        }

        /// <summary>
        /// obj转int
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ToInt(object obj)
        {
            // The text must be a whole number within the Int32 range. For example, " 42 " gives
            // 42, while "3.7" and "5000000000" both fail to parse and give 0.
            if (Convert.IsDBNull(obj))
            {
                return 0;
            }
            else
            {
                int _value = 0;
                bool succeed = int.TryParse(obj.ToString(), out _value);
                return _value;
            }
        }

        /// <summary>
        /// obj转string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToString(object obj)
        {
            // DBNull becomes an empty string, and any other value uses its own ToString. A null
            // argument throws.
            if (Convert.IsDBNull(obj))
            {
                return "";
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// obj转DateTime
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(object obj)
        {
            try
            {
                // Parses the value's text with the current culture. Any failure, including a null
                // argument, returns DateTime.MinValue rather than throwing.
                return Convert.ToDateTime(obj.ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// string转Byte[]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] ToByteArray(object obj)
        {
            try
            {
                // Encodes the value's text as UTF-8, so "é" becomes two bytes. A null argument is
                // caught and yields null.
                return Encoding.UTF8.GetBytes(obj.ToString());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// byte[]转string
        /// </summary>
        /// <param name="bytContent"></param>
        /// <returns></returns>
        public static string ToByteArrayString(byte[] bytContent)
        {
            // Decodes the whole array as UTF-8 and is the reverse of ToByteArray. A null array
            // throws.
            return Encoding.UTF8.GetString(bytContent, 0, bytContent.Length);
        }

    }

}
