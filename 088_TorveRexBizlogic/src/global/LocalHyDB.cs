/*
 * Wraps access to one project database file, picked by path, for the rest of the business logic.
 * The engine comes from the file's extension and is worked out again on each access, so changing
 * ProjectFile also changes the engine. The Execute methods each build a fresh DB from the current
 * file, password and engine, run one statement, and close the connection in a finally block, so
 * calls share no open connection. A failed statement is logged with its SQL text and then rethrown
 * to the caller. The Get methods hand out database, connection or row objects built from the same
 * three values.
 */
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TorveRex.Bizlogic.global
{
    public class LocalHyDB
    {
        /// <summary>
        /// Path of the project database; every method here reads it at call time, so a change
        /// through ProjectFile affects later calls only.
        /// </summary>
        protected string m_ProjectFile;
        /// <summary>
        /// Password passed as is to DB, Connection and CommonDataRow; those calls read this field
        /// directly, not the ProjectPassword getter.
        /// </summary>
        protected string m_ProjectPassword;

        public LocalHyDB(string strProjectFile)
        {
            // Starts with the same default the getter falls back to, so a new instance has a
            // password before any setter is called.
            m_ProjectPassword = "PROJECT_DB_PASSWORD_PLACEHOLDER";
            m_ProjectFile = strProjectFile;
        }

        /// <summary>
        /// 项目文件(URL形式)
        /// </summary>
        public string ProjectFile
        {
            get { return m_ProjectFile; }
            set { m_ProjectFile = value; }
        }

        /// <summary>
        /// 项目访问密码
        /// </summary>
        public string ProjectPassword
        {
            get 
            {
                // Only this getter restores the default on null or empty; a null stored by the
                // setter still reaches the database calls through the field.
                if (string.IsNullOrEmpty(m_ProjectPassword))
                {
                    m_ProjectPassword = "PROJECT_DB_PASSWORD_PLACEHOLDER";
                }
                return m_ProjectPassword; 
            }
            set { m_ProjectPassword = value; }
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public ProviderType DB_ProviderType
        {
            // Not cached: each read runs ProviderTypeOf on the current file name.
            get { return ProviderTypeOf(m_ProjectFile); }
        }

        private static ProviderType ProviderTypeOf(string file)
        {
            // Default result, so any file without the ".sqlite" ending keeps this engine.
            ProviderType db_type = ProviderType.Access2007;
            // The extension check ignores case, so "Bid.SQLite" selects SQLite. Any name not
            // ending in ".sqlite", including ".db" and ".mdb", falls back to OleDb. A null
            // file name throws here.
            if (file.ToLower().EndsWith(".db"))
            {
                db_type = ProviderType.Access2007;
            }
            if (file.ToLower().EndsWith(".sqlite"))
            {
                db_type = ProviderType.Sqlite;
            }
            return db_type;
        }

        /// <summary>
        /// 获取项目数据库
        /// </summary>
        public DB GetProjectDB()
        {
            // Unlike the Execute methods, nothing here calls CloseConn on the returned DB, so
            // closing it is left to whoever receives it.
            DB db = new DB(m_ProjectFile, m_ProjectPassword, this.DB_ProviderType);
            return db;
        }

        /// <summary>
        /// 执行Sql
        /// </summary>
        public DataView ExecuteDataView(string sql, object param = null)
        {
            // A new DB per call; its connection is released in the finally below on both success
            // and failure.
            DB db = new DB(m_ProjectFile, m_ProjectPassword, this.DB_ProviderType);
            try
            {
                return db.ExecuteDataView(sql, param);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("SQL执行失败：" + sql, ex);
                throw ex;
            }
            finally
            {
                // Runs after the return value has been produced, so the DataView is built before
                // the connection closes.
                db.CloseConn();
            }
        }
        /// <summary>
        /// 执行Sql
        /// </summary>
        public DataView ExecuteDataView( string FilePath, string sql)
        {
            // The file path comes from the argument, the engine is picked from that path's
            // extension, and the project password is used.
            DB db = new DB(FilePath, m_ProjectPassword, ProviderTypeOf(FilePath));
            try
            {
                return db.ExecuteDataView(sql, null);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("SQL执行失败：" + sql, ex);
                throw ex;
            }
            finally
            {
                db.CloseConn();
            }
        }

        /// <summary>
        /// 返回数据库对象
        /// </summary>
        public Database GetDataBase()
        {
            // Uses the same file, password and engine as the DB-based methods, so both paths reach
            // the same database.
            return Connection.GetDataBase(m_ProjectFile, m_ProjectPassword, this.DB_ProviderType);
        }

        /// <summary>
        /// 返回数据库的连接
        /// </summary>
        public IDbConnection GetDbConnection()
        {
            return Connection.GetDbConnection(m_ProjectFile, m_ProjectPassword, this.DB_ProviderType);
        }

        /// <summary>
        /// 获取通用数据行对象
        /// </summary>
        /// <param name="TableName">表名</param>
        public CommonDataRow GetCommonDataRow(string TableName)
        {
            // Passes "*" with true and no shared database or connection; the overloads that take
            // db and conn let several tables share one.
            CommonDataRow commonRow = new CommonDataRow(TableName, "*", true, m_ProjectFile, m_ProjectPassword, this.DB_ProviderType, null, null);
            return commonRow;
        }
        /// <summary>
        /// 获取通用数据行对象
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="db">数据库对象（database）,多个表同时生产共用一个参数</param>
        /// <param name="conn">数据库连接对象，多个表同时生产共用一个参数</param>
        public CommonDataRow GetCommonDataRow(string TableName, Microsoft.Practices.EnterpriseLibrary.Data.Database db, DbConnection conn)
        {
            // The caller's db and conn go straight to CommonDataRow, so the caller keeps ownership
            // and must keep them open while the row is in use.
            CommonDataRow commonRow = new CommonDataRow(TableName, "*", true, m_ProjectFile, m_ProjectPassword, this.DB_ProviderType, db, conn);
            return commonRow;
        }
        /// <summary>
        /// 获取通用数据行对象
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Field">默认查询字段</param>
        public CommonDataRow GetCommonDataRow(string TableName, string Field)
        {
            // Same as the first overload but with the caller's field list and false in place of
            // "*" and true.
            CommonDataRow commonRow = new CommonDataRow(TableName, Field, false, m_ProjectFile, m_ProjectPassword, this.DB_ProviderType, null, null);
            return commonRow;
        }
        /// <summary>
        /// 获取通用数据行对象
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Field">默认查询字段</param>
        /// <param name="db">数据库对象（database）,多个表同时生产共用一个参数</param>
        /// <param name="conn">数据库连接对象，多个表同时生产共用一个参数</param>
        public CommonDataRow GetCommonDataRow(string TableName, string Field, Microsoft.Practices.EnterpriseLibrary.Data.Database db, DbConnection conn)
        {
            CommonDataRow commonRow = new CommonDataRow(TableName, Field, false, m_ProjectFile, m_ProjectPassword, this.DB_ProviderType, db, conn);
            return commonRow;
        }

        /// <summary>
        /// 获取通用数据行对象
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="dicField">默认查询字段,字典,key是字段,value是目的值</param>
        public CommonDataRow GetCommonDataRow(string TableName, Dictionary<string, string> dicField)
        {
            // Uses the dictionary constructor of CommonDataRow, in which each key is a field and
            // each value its target value.
            CommonDataRow commonRow = new CommonDataRow(TableName, dicField, m_ProjectFile, m_ProjectPassword, this.DB_ProviderType, null, null);
            return commonRow;
        }


        /// <summary>
        /// 执行Sql返回字符串值
        /// </summary>
        public string ExecuteToString(string sql, object param = null)
        {
            DB db = new DB(m_ProjectFile, m_ProjectPassword, this.DB_ProviderType);
            try
            {
                // Whatever DB.ExecuteToString returns is passed through unchanged.
                return db.ExecuteToString(sql, param);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("SQL执行失败：" + sql, ex);
                throw ex;
            }
            finally
            {
                db.CloseConn();
            }
        }

        /// <summary>
        /// 执行Sql返回整数值
        /// </summary>
        public int ExecuteToInt(string sql, object param = null)
        {
            DB db = new DB(m_ProjectFile, m_ProjectPassword, this.DB_ProviderType);
            try
            {
                // Reads the result as text first and then converts it.
                string count = db.ExecuteToString(sql, param);
                int result = 0;
                // The return value of TryParse is ignored, so text that is not a whole number
                // falls back to 0: "12" gives 12, while "3.5", "" or null give 0, the same as a
                // real zero.
                int.TryParse(count, out result);
                return result;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("SQL执行失败：" + sql, ex);
                throw ex;
            }
            finally
            {
                db.CloseConn();
            }
        }

        /// <summary>
        /// 执行SQL列表
        /// </summary>
        /// <param name="IsNeedLog">是否需要报错时记录Log</param>
        public void ExecuteNonQuery(string sql, object param = null, bool IsNeedLog = true)
        {
            DB db = new DB(m_ProjectFile, m_ProjectPassword, this.DB_ProviderType);
            try
            {
                db.ExecuteNonQuery(sql, param);
            }
            catch (Exception ex)
            {
                // With IsNeedLog false the error is not logged but is still rethrown, so callers
                // can handle expected failures without a log entry.
                if (IsNeedLog)
                {
                    Golobal.Log.Error("SQL执行失败：" + sql, ex);
                }
                throw ex;
            }
            finally
            {
                // Runs whether or not the statement succeeded, even when logging was skipped.
                db.CloseConn();
            }

        }

    }
}
