/*
 * Routes SQL work to one of three provider-specific helper classes and works out which connection
 * string or configuration name that work should use. The instance methods come in families:
 * execute, DataView, DataTable, string and int. Each overload switches on DBType and creates a
 * fresh helper per call, so an instance holds only the provider choice and a default connection
 * string. Overloads differ by whether they use that default, an explicit connection string, or an
 * already-open connection or transaction object, and by whether they pass a parameter object. The
 * static members work through Enterprise Library's DatabaseFactory. They map a logical name
 * through the web session and configuration, check registration first and may redirect the web
 * request, and probe the provider type, table existence or whether the database can be reached.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
using System.Security.Cryptography;
using System.Web;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace Alvorio.Frame.Common
{
    public class DatabaseOperate
    {
        /// <summary>
        /// Backing field for DBType. Every constructor assigns it. The DefaultValue attribute on
        /// the property only informs designers and serializers; it does not set this field.
        /// </summary>
        private AlvorioEnum.DBType _DBType;
        /// <summary>
        /// 设置或者获取数据库类型
        /// </summary>
        [System.ComponentModel.DefaultValue(AlvorioEnum.DBType.SQLServer)]
        [System.ComponentModel.Description("数据库类型")]
        public AlvorioEnum.DBType DBType
        {
            get { return _DBType; }
            set { _DBType = value; }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien. Null input throws because Replace is called on it, and no other
        /// character is changed.
        /// </summary>
        public string DBEncode(string strParam)
        {
            return strParam.Replace("'", "''");
        }

        /// <summary>
        /// Default connection string used by every overload that takes no connection argument. It
        /// is set by the constructors or through the ConnectionString setter.
        /// </summary>
        private string _SQLConnectionString;
        /// <summary>
        /// 设置或者获取数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _SQLConnectionString; }
            set { _SQLConnectionString = value; }
        }
        /// <summary>
        /// 空构造函数
        /// </summary>
        public DatabaseOperate()
        {
            // Reads the appSettings key ConnectionString, not the connectionStrings section that
            // the static GetConnectionString reads, so the two sources can differ. A missing key
            // leaves the field null. SQL Server is the default provider.
            _SQLConnectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
            DBType = AlvorioEnum.DBType.SQLServer;
        }
        /// <summary>
        /// 带连接字符串的构造函数
        /// </summary>
        ///<param name="mConnectionString">mConnectionString数据库连接字符串</param>
        public DatabaseOperate(string mConnectionString)
        {
            // The appSettings value is read first and then overwritten two lines below, so the
            // argument always wins, even when it is null.
            _SQLConnectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"]; ;
            DBType = AlvorioEnum.DBType.SQLServer;
            _SQLConnectionString = mConnectionString;
        }

        /// <summary>
        /// 带数据库类型的构造函数
        /// </summary>
        public DatabaseOperate(AlvorioEnum.DBType mDBType)
        {
            // Only the provider comes from the argument here. The connection string still comes
            // from appSettings and can be replaced later through ConnectionString.
            _SQLConnectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
            DBType = mDBType;
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        public void ExecuteSQL(string strSql)
        {
            // The default branch shares the SQL Server path, so any DBType value not listed,
            // including an undefined cast, runs against SQL Server. Every instance method below
            // repeats this three-way dispatch, so a new provider has to be added to each switch. A
            // new helper is built per call and nothing is cached between calls.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    new DataAccess3.OleDbHelper().ExecuteCommandOnConnectionString(ConnectionString, strSql);
                    break;
                case AlvorioEnum.DBType.Oracle:
                    new DataAccess2.OracleDatabase().ExecuteWithConnectionString(ConnectionString, strSql);
                    break;
                case AlvorioEnum.DBType.SQLServer:
                default:
                    new DataAccess.SqlDataAccess().ExecuteStatementFromConnectionString(ConnectionString, strSql);
                    break;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        ///<param name="param">执行SQL的参数集合，可以是泛型集合等</param>
        public void ExecuteSQL(string strSql, object param)
        {
            // C# overload resolution picks this method only when the second argument is not a
            // string. ExecuteSQL("a", "b") binds to ExecuteSQL(string sqlCon, string strSql) and
            // treats "a" as a connection string. Pass param as a non-string object, such as the
            // anonymous object in the examples.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    new DataAccess3.OleDbHelper().ExecuteCommandWithParametersOnConnectionString(ConnectionString, strSql, param);
                    break;
                case AlvorioEnum.DBType.Oracle:
                    new DataAccess2.OracleDatabase().ExecuteWithConnectionStringAndParams(ConnectionString, strSql, param);
                    break;
                case AlvorioEnum.DBType.SQLServer:
                default:
                    new DataAccess.SqlDataAccess().ExecuteProcedureFromConnectionString(ConnectionString, strSql, param);
                    break;
            }
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        ///<param name="con">Sqlconnection 的实例或者SqlTransaction实例</param>
        ///<param name="strSql">SQL语句</param>
        /// <example>
        /// <code>
        ///AlvorioOperators.DataBaseOperate _MyDBOperate=new DataBaseOperate();
        ///string simpleCommand="insert into member values ('test',19,'address',100.25) ";
        ///string transactionCommand="insert into member values ('test',19,'address',100.25) ";
        ///SqlConnection sqlCon= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///SqlConnection sqlCon1= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///sqlCon.Open();
        ///sqlCon.BeginTransaction();
        ///sqlCon1.Open();
        ///sqlCon1.BeginTransaction();
        ///
        ///_MyDBOperate.ExecuteSQL(sqlCon, simpleCommand);//直接用数据库链接执行操作
        ///_MyDBOperate.ExecuteSQL(sqlCon1, transactionCommand);//以事务对象执行SQL操作
        /// </code>
        /// </example>
        public void ExecuteSQL(object con, string strSql)
        {
            // con is typed object so that either a connection or a transaction can be handed on,
            // as the example shows. Nothing here opens, commits or closes it. A SqlConnection plus
            // a string binds here, because no string-first overload accepts a connection.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    new DataAccess3.OleDbHelper().ExecuteCommandOnConnection(con, strSql);
                    break;
                case AlvorioEnum.DBType.Oracle:
                    new DataAccess2.OracleDatabase().ExecuteOnConnection(con, strSql);
                    break;
                case AlvorioEnum.DBType.SQLServer:
                default:
                    new DataAccess.SqlDataAccess().ExecuteStatementOnConnection(con, strSql);
                    break;
            }
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        public void ExecuteSQL(string sqlCon, string strSql)
        {
            // sqlCon is a full connection string, not a configuration name. It replaces the
            // ConnectionString property for this call only and leaves the property unchanged.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    new DataAccess3.OleDbHelper().ExecuteCommandOnConnectionString(sqlCon, strSql);
                    break;
                case AlvorioEnum.DBType.Oracle:
                    new DataAccess2.OracleDatabase().ExecuteWithConnectionString(sqlCon, strSql);
                    break;
                case AlvorioEnum.DBType.SQLServer:
                default:
                    new DataAccess.SqlDataAccess().ExecuteStatementFromConnectionString(sqlCon, strSql);
                    break;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        ///<param name="param">执行SQL的参数集合，可以是泛型集合等</param>
        public void ExecuteSQL(string sqlCon, string strSql, object param)
        {
            // Parameterized form with an explicit connection string. The same string-versus-object
            // resolution rule decides whether a call lands here or on the two-string overloads.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    new DataAccess3.OleDbHelper().ExecuteCommandWithParametersOnConnectionString(sqlCon, strSql, param);
                    break;
                case AlvorioEnum.DBType.Oracle:
                    new DataAccess2.OracleDatabase().ExecuteWithConnectionStringAndParams(sqlCon, strSql, param);
                    break;
                case AlvorioEnum.DBType.SQLServer:
                default:
                    new DataAccess.SqlDataAccess().ExecuteProcedureFromConnectionString(sqlCon, strSql, param);
                    break;
            }
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        ///<param name="param">执行SQL的参数集合，可以是泛型集合等</param>
        /// <example>
        /// <code>
        ///AlvorioOperators.DataBaseOperate _MyDBOperate=new DataBaseOperate();
        ///string simpleCommand="insert into member values (@name,@age,@addredd,@wages";
        ///SqlConnection sqlCon= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///sqlCon.Open();
        ///sqlCon.BeginTransaction();
        ///_MyDBOperate.ExecuteSQL(sqlCon, simpleCommand);//直接用数据库链接执行操作
        ///_MyDBOperate.ExecuteSQL(sqlCon, simpleCommand,new {name="test",age=18,addredd ="HeFei",wages=1000.25 });//以事务对象执行SQL操作
        /// </code>
        /// </example>
        public void ExecuteSQL(object con, string strSql, object param)
        {
            // The example pairs @name, @age, @addredd and @wages placeholders with an anonymous
            // object whose properties have the same names. Matching them up happens inside the
            // chosen helper, not here.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    new DataAccess3.OleDbHelper().ExecuteCommandWithParametersOnConnection(con, strSql, param);
                    break;
                case AlvorioEnum.DBType.Oracle:
                    new DataAccess2.OracleDatabase().ExecuteOnConnectionWithParams(con, strSql, param);
                    break;
                case AlvorioEnum.DBType.SQLServer:
                default:
                    new DataAccess.SqlDataAccess().ExecuteProcedureOnConnection(con, strSql, param);
                    break;
            }
        }

        /// <summary>
        /// 执行SQL语句并返回DataView
        /// </summary>
        ///<param name="strSql">SQl语句</param>
        public DataView ExecuteSQL_ToDataView(string strSql)
        {
            // Query counterpart of ExecuteSQL(string). Each branch returns the helper's DataView
            // directly, and there is no try block, so helper exceptions reach the caller
            // unchanged.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataViewFromConnectionString(ConnectionString, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryViewOnConnection(ConnectionString, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetViewFromConnectionString(ConnectionString, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataView
        /// </summary>
        ///<param name="strSql">SQl语句</param>
        /// <param name="param">参数</param>
        public DataView ExecuteSQL_ToDataView(string strSql, object param)
        {
            // A string second argument selects ExecuteSQL_ToDataView(string sqlCon, string strSql)
            // instead of this overload, so param must be a non-string object.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataViewFromConnectionStringWithParameters(ConnectionString, strSql, param);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryViewOnConnectionWithParams(ConnectionString, strSql, param);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetViewFromConnectionStringWithParameters(ConnectionString, strSql,param);
            }
        }

        /// <summary>
        /// 执行SQL语句并返回DataView
        /// </summary>
        ///<param name="strSql">SQl语句</param>
        public DataView ExecuteSQL_ToDataView(string sqlCon, string strSql)
        {
            // Reads through the given connection string instead of the ConnectionString property.
            // Both arguments are strings, so argument order is easy to swap by mistake.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataViewFromConnectionString(sqlCon, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryViewOnConnection(sqlCon, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetViewFromConnectionString(sqlCon, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataView
        /// </summary>
        ///<param name="strSql">SQl语句</param>
        /// <param name="param">参数</param>
        public DataView ExecuteSQL_ToDataView(string sqlCon, string strSql, object param)
        {
            // Same as the parameterized default-connection overload, with sqlCon supplied per
            // call.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataViewFromConnectionStringWithParameters(sqlCon, strSql, param);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryViewOnConnectionWithParams(sqlCon, strSql, param);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetViewFromConnectionStringWithParameters(sqlCon, strSql, param);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataView
        /// </summary>
        ///<param name="strSql">SQl语句</param>
        ///<param name="con">Sqlconnection 的实例或者SqlTransaction实例</param>
        /// <example>
        /// <code>
        ///AlvorioOperators.DataBaseOperate _MyDBOperate=new DataBaseOperate();
        ///string simpleCommand="query 1";
        ///string transactionCommand="query 2";
        ///SqlConnection sqlCon= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///SqlConnection sqlCon1= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///sqlCon.Open();
        ///sqlCon.BeginTransaction();
        ///sqlCon1.Open();
        ///sqlCon1.BeginTransaction();
        ///DataView dv=_MyDBOperate.ExecuteSQL_ToDataView(sqlCon, strSql);
        ///DataView dv1=_MyDBOperate.ExecuteSQL_ToDataView(sqlCon1, strSql);
        /// </code>
        /// </example>
        public DataView ExecuteSQL_ToDataView(object con, string strSql)
        {
            // Lets a read go through the caller's open connection or transaction, as in the
            // example, instead of opening one from a connection string.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataViewFromConnection(con, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryViewFromConnection(con, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetViewOnConnection(con, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataView
        /// </summary>
        ///<param name="strSql">SQl语句</param>
        ///<param name="param">执行SQL的参数集合，可以是泛型集合等</param>
        ///<param name="con">Sqlconnection 的实例或者SqlTransaction实例</param>
        /// <example>
        /// <code>
        ///AlvorioOperators.DataBaseOperate _MyDBOperate=new DataBaseOperate();
        ///string simpleCommand="query 1";
        ///string transactionCommand="query 2";
        ///SqlConnection sqlCon= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///SqlConnection sqlCon1= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///sqlCon.Open();
        ///sqlCon.BeginTransaction();
        ///sqlCon1.Open();
        ///sqlCon1.BeginTransaction();
        ///DataView dv=_MyDBOperate.ExecuteSQL_ToDataView(sqlCon, strSql,new {name="test",age=18,addredd ="HeFei",wages=1000.25 });
        ///DataView dv1=_MyDBOperate.ExecuteSQL_ToDataView(sqlCon1, strSql,new {name="test",age=18,addredd ="HeFei",wages=1000.25 });
        /// </code>
        /// </example>
        public DataView ExecuteSQL_ToDataView(object con, string strSql, object param)
        {
            // Parameterized read on a caller-supplied connection or transaction. Dispatch follows
            // the same DBType rule, with SQL Server as the fallback.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataViewFromConnectionWithParameters(con, strSql, param);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryViewFromConnectionWithParams(con, strSql, param);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetViewOnConnectionWithParameters(con, strSql, param);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataTable
        /// </summary>
        ///<param name="strSql">SQLL语句</param>
        public DataTable ExecuteSQL_ToDataTable(string strSql)
        {
            // DataTable form of the default-connection query. The result comes straight from the
            // selected helper.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataTableFromConnectionString(ConnectionString, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryTableOnConnection(ConnectionString, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetTableFromConnectionString(ConnectionString, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataTable
        /// </summary>
        ///<param name="strSql">SQLL语句</param>
        /// <example>
        /// <code>
        ///AlvorioOperators.DataBaseOperate _MyDBOperate=new DataBaseOperate();
        ///string simpleCommand="query 1";
        ///string transactionCommand="query 2";
        ///SqlConnection sqlCon= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///SqlConnection sqlCon1= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///sqlCon.Open();
        ///sqlCon.BeginTransaction();
        ///sqlCon1.Open();
        ///sqlCon1.BeginTransaction();
        ///DataTable dt=_MyDBOperate.ExecuteSQL_ToDataTable(sqlCon, strSql);
        ///DataTable dt1=_MyDBOperate.ExecuteSQL_ToDataTable(sqlCon, strSql);
        /// </code>
        /// </example>
        public DataTable ExecuteSQL_ToDataTable(object con, string strSql)
        {
            // A connection or transaction object binds here. A plain string in the first position
            // binds to the (string sqlCon, string strSql) overload instead.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataTableFromConnection(con, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryTableFromConnection(con, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetTableOnConnection(con, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataTable
        /// </summary>
        ///<param name="strSql">SQLL语句</param>
        public DataTable ExecuteSQL_ToDataTable(string sqlCon, string strSql)
        {
            // Same query with an explicit connection string, leaving the ConnectionString property
            // untouched.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataTableFromConnectionString(sqlCon, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryTableOnConnection(sqlCon, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetTableFromConnectionString(sqlCon, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回DataTable
        /// </summary>
        ///<param name="strSql">SQLL语句</param>
        ///<param name="param">执行SQL的参数集合，可以是泛型集合等</param>
        public DataTable ExecuteSQL_ToDataTable(string strSql, object param)
        {
        
            // Like the sibling overloads, this one passes the ConnectionString property to the
            // helpers.
            switch (DBType)
            {
                // A string param value would not reach this overload; it would resolve to
                // ExecuteSQL_ToDataTable(string sqlCon, string strSql).
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataTableFromConnectionStringWithParameters(ConnectionString, strSql, param);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryTableOnConnectionWithParams(ConnectionString, strSql, param);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetTableFromConnectionStringWithParameters(ConnectionString, strSql, param);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回执行后的DataTable
        /// </summary>
        ///<param name="strSql">SQLL语句</param>
        ///<param name="param">执行SQL的参数集合，可以是泛型集合等</param>
        ///<param name="con">Sqlconnection 的实例或者SqlTransaction实例</param>
        ///<example>
        /// <code>
        ///AlvorioOperators.DataBaseOperate _MyDBOperate=new DataBaseOperate();
        ///string simpleCommand="query 1";
        ///string transactionCommand="query 2";
        ///SqlConnection sqlCon= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///SqlConnection sqlCon1= new SqlConnection(AlvorioOperators.DataBaseOperate.GetConnectionString());
        ///sqlCon.Open();
        ///sqlCon.BeginTransaction();
        ///sqlCon1.Open();
        ///sqlCon1.BeginTransaction();
        ///DataTable dt1=_MyDBOperate.ExecuteSQL_ToDataTable(sqlCon, strSql,new {name="test",age=18,addredd ="HeFei",wages=1000.25 });
        ///DataTable dt2=_MyDBOperate.ExecuteSQL_ToDataTable(sqlCon, strSql,new {name="test",age=18,addredd ="HeFei",wages=1000.25 });
        /// </code>
        /// </example>
        public DataTable ExecuteSQL_ToDataTable(object con, string strSql, object param)
        {
            // Parameterized DataTable read on a caller-supplied connection or transaction. Only
            // the provider switch happens here.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataTableFromConnectionWithParameters(con, strSql, param);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryTableFromConnectionWithParams(con, strSql, param);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetTableOnConnectionWithParameters(con, strSql, param);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回执行后的DataTable
        /// </summary>
        ///<param name="strSql">SQLL语句</param>
        ///<param name="param">执行SQL的参数集合，可以是泛型集合等</param>
        public DataTable ExecuteSQL_ToDataTable(string sqlCon, string strSql, object param)
        {
            // Parameterized DataTable read with an explicit connection string, dispatched the same
            // way.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetDataTableFromConnectionStringWithParameters(sqlCon, strSql, param);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryTableOnConnectionWithParams(sqlCon, strSql, param);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetTableFromConnectionStringWithParameters(sqlCon, strSql, param);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回字符串
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        public string ExecuteSQL_ToString(string strSql)
        {
            // Turning the query result into a string, including what an empty result gives, is
            // done inside each helper. This method only picks which helper runs.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetScalarStringFromConnectionString(ConnectionString, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryScalarStringOnConnection(ConnectionString, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetStringFromConnectionString(ConnectionString, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并返回字符串
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        public string ExecuteSQL_ToString(string sqlCon,string strSql)
        {
            // Scalar string read with an explicit connection string instead of the default.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetScalarStringFromConnectionString(sqlCon, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryScalarStringOnConnection(sqlCon, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetStringFromConnectionString(sqlCon, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并以32位整型形式返回
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        public int ExecuteSQL_ToInt(string strSql)
        {
            // The conversion to int and its behaviour on no rows or a null value belong to the
            // helper. Nothing here catches a failure.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetScalarIntFromConnectionString(ConnectionString, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryScalarIntOnConnection(ConnectionString, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetIntFromConnectionString(ConnectionString, strSql);
            }
        }
        /// <summary>
        /// 执行SQL语句并以32位整型形式返回
        /// </summary>
        ///<param name="strSql">SQL语句</param>
        public int ExecuteSQL_ToInt(string sqlCon, string strSql)
        {
            // Scalar int read with an explicit connection string instead of the default.
            switch (DBType)
            {
                case AlvorioEnum.DBType.OleDB:
                    return new DataAccess3.OleDbHelper().GetScalarIntFromConnectionString(sqlCon, strSql);
                case AlvorioEnum.DBType.Oracle:
                    return new DataAccess2.OracleDatabase().QueryScalarIntOnConnection(sqlCon, strSql);
                case AlvorioEnum.DBType.SQLServer:
                default:
                    return new DataAccess.SqlDataAccess().GetIntFromConnectionString(sqlCon, strSql);
            }
        }
        /// <summary>
        /// Maps a logical connection name through the web session. If the session holds a value
        /// under that key, its text is returned; otherwise the name itself is returned. Unlike
        /// GetConnectionStringName, it skips the registration check and never redirects. E.g. with
        /// Session["Main"] set to "Archive", passing "Main" yields "Archive"; outside a web request
        /// it yields "Main".
        /// </summary>
        public static string GetConnectionStringName_Discuz(string ConnectionStringName)
        {
            string sqlConstring = "";
            // Any exception, such as Session being null in a request without session state, also
            // falls back to the name itself.
            try
            {
                if (System.Web.HttpContext.Current != null)
                {
                    if (System.Web.HttpContext.Current.Session[ConnectionStringName] != null)
                        sqlConstring = System.Web.HttpContext.Current.Session[ConnectionStringName].ToString();
                    else sqlConstring = ConnectionStringName;
                }
                else sqlConstring = ConnectionStringName;
            }
            catch { sqlConstring = ConnectionStringName; }
            return sqlConstring;
        }
        /// <summary>
        /// 通过配置的数据库连接字符名得到实际的数据库连接字符串名
        /// </summary>
        /// <param name="ConnectionStringName"></param>
        /// <returns>实际的数据库连接字符串名</returns>
        public static string GetConnectionStringName(string ConnectionStringName)
        {
            // Registration is checked first. An unregistered install redirects web requests to the
            // registration page, except when the request is already on that page, and returns the
            // name without consulting the session.
            if (!RegisterOperate.Check_HasRegister())
            {
                //未注册
                if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Request.RawUrl.ToLower().IndexOf("frame/util/registerdefault.aspx") == -1)
                    System.Web.HttpContext.Current.Response.Redirect(System.Web.HttpContext.Current.Request.ApplicationPath + "/Frame/Util/RegisterDefault.aspx");

                // Reached when there is no web request, or on the registration page itself. The
                // RawUrl match ignores case because the URL is lowered first.
                return ConnectionStringName;
            }
            else
            {
                string sqlConstring = "";
                // Same session lookup as GetConnectionStringName_Discuz. A session value replaces
                // the name, and any failure falls back to the name.
                try
                {
                    if (System.Web.HttpContext.Current != null)
                    {
                        if (System.Web.HttpContext.Current.Session[ConnectionStringName] != null)
                            sqlConstring = System.Web.HttpContext.Current.Session[ConnectionStringName].ToString();
                        else sqlConstring = ConnectionStringName;
                    }
                    else sqlConstring = ConnectionStringName;
                }
                catch { sqlConstring = ConnectionStringName; }
                return sqlConstring;
            }
        }

        /// <summary>
        /// Maps the default application name AlvorioSGSqlConnectString. CheckTableExists resolves
        /// its database through this.
        /// </summary>
        public static string GetConnectionStringName()
        {
            return GetConnectionStringName("AlvorioSGSqlConnectString");
        }

        /// <summary>
        /// Returns an actual connection string for the default name, whereas
        /// GetConnectionStringName returns a name meant for DatabaseFactory.
        /// </summary>
        public static string GetConnectionString()
        {
            return GetConnectionString("AlvorioSGSqlConnectString");
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <returns>存在则为真</returns>
        public static bool CheckTableExists(string TableName)
        {

            string CountSQL;
            // The provider check picks the catalog query. Anything not using the
            // System.Data.OracleClient factory, MySql included, gets the SQL Server sysobjects
            // form.
            if (!IsOracle())
            {
                // object_id on [dbo].[name] yields null for a missing object, so the count is 0.
                // The IsUserTable property filters out views and system tables. The name passes
                // through SQLOperate.ReplaceSql before it is formatted in.
                CountSQL = string.Format(@"select Count(*) as Expr1 from sysobjects where id = object_id(N'[dbo].[{0}]') and OBJECTPROPERTY(id, N'IsUserTable') = 1", Alvorio.Frame.Common.SQLOperate.ReplaceSql(TableName));
            }
            else
            {
                // Oracle stores unquoted identifiers in upper case in USER_TABLES, hence ToUpper;
                // e.g. "member" is looked up as MEMBER. Only tables owned by the connected user
                // are counted.
                CountSQL = string.Format(@"SELECT COUNT(*) FROM USER_TABLES WHERE TABLE_NAME = '{0}'", Alvorio.Frame.Common.SQLOperate.ReplaceSql(TableName).ToUpper());
           
            }

            // Uses GetConnectionStringName, so an unregistered install can trigger the registration
            // redirect from inside this check.
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName());
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(CountSQL);

            // Convert.ToInt32 accepts whichever numeric type the provider returns for COUNT(*).
            // Any count above zero means the table exists.
            int result = Convert.ToInt32(db.ExecuteScalar(dbCommand));
            return result > 0;
        }


        public static string GetConnectionString(string ConnectionStringName)
        {
            // Same registration gate as GetConnectionStringName. The unregistered path reads the
            // connectionStrings entry directly, which throws a NullReferenceException if the name
            // is not configured.
            if (!RegisterOperate.Check_HasRegister())
            {
                //未注册
                if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Request.RawUrl.ToLower().IndexOf("frame/util/registerdefault.aspx") == -1)
                    System.Web.HttpContext.Current.Response.Redirect(System.Web.HttpContext.Current.Request.ApplicationPath + "/Frame/Util/RegisterDefault.aspx");
                return System.Configuration.ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString;
            }
            else
            {
                string _SQLConstring = "";
                try
                {
                    try
                    {
                        // A session value under the name wins. When HttpContext.Current or its
                        // Session is null, the dereference throws and the inner catch reads the
                        // connectionStrings entry instead.
                        if (System.Web.HttpContext.Current.Session[ConnectionStringName] != null)
                        {
                            _SQLConstring = System.Web.HttpContext.Current.Session[ConnectionStringName].ToString();
                        }
                        else
                        {
                            _SQLConstring = System.Configuration.ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString;
                        }
                    }
                    catch (System.Exception)
                    {
                        _SQLConstring = System.Configuration.ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString;
                    }
                }
                catch
                {
                    // Reached when the configuration entry is also missing. The name itself is
                    // kept, so a raw connection string passed as the name comes back unchanged.
                    _SQLConstring = ConnectionStringName;
                }
                // When the rewriteDataAccessSection configuration section exists, an external
                // ConnectionStringFactory decides the result from the original name. The session
                // or configuration value found above is discarded.
                if (System.Configuration.ConfigurationManager.GetSection("rewriteDataAccessSection") != null)
                {
                    _SQLConstring = GRQSH.Moebius.DataAccess.ConnectionStringFactory.GetConnectionString(ConnectionStringName);
                }
                else
                {
                    //增加支持直接采用连接字符串的方式
                    if (_SQLConstring.ToLower().IndexOf("server=") < 0 && System.Configuration.ConfigurationManager.ConnectionStrings[_SQLConstring] != null)
                    {
                        // One level of indirection: a value without server= (checked
                        // case-insensitively) that is itself a configured name is replaced by that
                        // entry. E.g. a session value "ReportDb" becomes the ReportDb connection
                        // string, while "Server=a;Database=b" is kept as is. A resolved string is
                        // not looked up again.
                        _SQLConstring =System.Configuration.ConfigurationManager.ConnectionStrings[_SQLConstring].ConnectionString;
                    }
                }

                return _SQLConstring;
            }
        }

        /// <summary>
        /// 检测数据库连接是否正常
        /// </summary>
        public static bool CheckDataBaseisExist(string sqlCon)
        {
            try
            {
                // sqlCon is a configuration name for DatabaseFactory, not a raw connection string.
                // Any failure, from an unknown name to an unreachable server or a missing table,
                // is caught and reported as false.
                Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase(sqlCon);
                string strSel="";
                // The provider is identified by the factory's type name. SQL Server counts user
                // tables in sysobjects, which any reachable database can answer. Every other
                // provider must also contain a ddwclmenu table for the check to pass.
                if(db.DbProviderFactory.ToString() != "System.Data.SqlClient.SqlClientFactory")
                    strSel = "select count(*) from ddwclmenu";
                else
                    strSel = "select count(*) from sysobjects where type = 'U'";
                

                System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSel);
                // Only whether the command runs matters. The reader's rows are never read and the
                // count is not inspected, so a count of 0 still returns true.
                db.ExecuteReader(dbCommand);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 取得数据库是不是oracle数据库
        /// </summary>
        /// <param name="ConnectionStringName">ConnectionString的节点名称，默认为远程数据访问节点将根据此名称取得容器中不同的ConnectionString</param>
        /// <returns></returns>
        public static bool IsOracle(string ConnectionStringName)
        {
            // The name first goes through GetConnectionStringName, so this call also applies the
            // registration check and the session override. Only the System.Data.OracleClient
            // factory counts as Oracle; a different Oracle provider's factory name returns false.
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase(GetConnectionStringName(ConnectionStringName));
            if (db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
                return true;
            else
                return false;
        }

        /// <summary>
        /// 取得数据库是不是oracle数据库
        /// </summary>        
        /// <returns></returns>
        public static bool IsOracle()
        {
           // Same provider test as the named overload, applied to the default name
           // AlvorioSGSqlConnectString.
           Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase(GetConnectionStringName("AlvorioSGSqlConnectString"));
           if (db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
                return true;
            else
                return false;
        }

        public static bool IsMySql(string ConnectionStringName)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase(GetConnectionStringName(ConnectionStringName));
            // Returns true only when the factory's ToString text equals this exact string,
            // including the trailing word.
            if (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory MySql")
                return true;
            else
                return false;
        }

        public static bool IsMySql()
        {
            // Same text comparison, applied to the default connection name.
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase(GetConnectionStringName("AlvorioSGSqlConnectString"));
            if (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory MySql")
                return true;
            else
                return false;
        }

        public static string HandleNClobParameter(string ParameterValue)
        {
            // Null and empty are both replaced by the marker text AlvorioNoClobData, so the value
            // passed on is never empty. E.g. "" becomes "AlvorioNoClobData", while "abc" stays
            // "abc".
            if (ParameterValue == "" || ParameterValue == null)
                return "AlvorioNoClobData"; // 空值处理
            else
                return ParameterValue;
        }
        public static string getCurDBLoginID(string connectionStringName)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase(GetConnectionStringName(connectionStringName));
            // Only SQL Server is handled. Any other provider returns an empty string without
            // running a query.
            if (db.DbProviderFactory.ToString() != "System.Data.SqlClient.SqlClientFactory")
                return "";
            // The batch appends each login name with database access, followed by a ^ separator,
            // to one variable and selects it as a single unnamed value. E.g. logins sa and app
            // give "sa^app^", with a trailing separator.
            string strSql = "declare @name varchar(100) set @name='' select @name=@name+name+'^' from sys.syslogins where hasdbaccess=1 select @name";
            DataView dv = db.ExecuteDataView(db.GetSqlStringCommand(strSql));
            // No rows gives an empty string. Otherwise the first row's COLUMN1 value is returned,
            // which relies on the unnamed result column being exposed under that name.
            if (dv.Count > 0)
                return dv[0]["COLUMN1"].ToString();
            return "";


        }

    }
}
