/*
 * Hands out sequential numbers from the Sys_AutoNumber table, keeping one counter per NumberName
 * and NumberPrefix pair. Each public method reads the row for its pair. It then adds one to the
 * stored NumberValue, or starts at 1 when no row exists, pads the number with leading zeros to
 * nSequenceLen digits, and writes the new value back through the matching update or insert helper.
 * The first AutoNumber overload does its read and write on a Database and transaction the caller
 * supplies, while the other methods open their own connection for each statement. AutoNumber_CFCA
 * and AutoNumber_GetSequence return the padded digits without the prefix, and only
 * AutoNumber_GetSequence holds the static lock around its read and write.
 */
using System;
using System.Text;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Configuration;
using Alvorio.MisBizLogic2;

namespace Alvorio.ZtbMis.Bizlogic.Sys

{
    /// <summary>
    /// 自动编号处理类。
    /// </summary>
    public class DB_AutoNumber
    {
        /// <summary>
        /// Process-wide monitor taken by AutoNumber_GetSequence around its read, increment and
        /// write; the AutoNumber overloads and AutoNumber_CFCA do not take it, so their calls are
        /// not serialized against it or against each other.
        /// </summary>
        private static object lck = new object();
        /// <summary>
        /// 自动编号(指定事务操作)
        /// </summary>
        /// <param name="strNumberName">编号名称，可以用类名</param>
        /// <param name="strNumberPrefix">编号前缀，指定格式的编号在递增时前缀部分保持不变</param>
        /// <param name="nSequenceLen">序列号长度</param>
        /// <returns></returns>
        public static string AutoNumber(string strNumberName, string strNumberPrefix, int nSequenceLen, Database db, IDbTransaction trans)
        {
            // The lookup key is written into the SQL text: a null name or prefix becomes an empty
            // string, and each single quote is doubled so it stays inside the literal. Running the
            // read on the supplied transaction lets the following update or insert commit or roll
            // back together with the caller's other work.
            DataView dv = db.ExecuteDataSet(db.GetSqlStringCommand("select * from Sys_AutoNumber where NumberName='" + (strNumberName ?? "").Replace("'", "''") + "' and NumberPrefix='" + (strNumberPrefix ?? "").Replace("'", "''") + "'"), (System.Data.Common.DbTransaction)trans).Tables[0].DefaultView;

            string rtn = "";
            // Builds a custom numeric format of nSequenceLen zeros. Each 0 forces a digit, so with
            // length 4 the value 42 prints as 0042, while a value with more digits than the
            // length, such as 12345, is printed in full. A length of 0 or less leaves an empty
            // format, which prints the plain number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < nSequenceLen; i++)
            {
                builder.Append("0");
            }
            if (dv.Count != 0)
            {
                //取出值后递增
                int iNumberValue = Convert.ToInt32(dv.Table.Rows[0]["NumberValue"].ToString());
                // The incremented value is both returned and stored; the write below stores it as
                // unpadded text (42, not 0042) and sets SubSystemCode to an empty string.
                iNumberValue++;
                // The prefix in the result comes from the stored row, not the argument: for a
                // stored prefix AB, stored value 41 and length 4, the call returns AB0042 and
                // stores 42.
                rtn = dv.Table.Rows[0]["NumberPrefix"].ToString() + iNumberValue.ToString(builder.ToString());
                //保存
                AutoNumber_Update(strNumberName, strNumberPrefix, iNumberValue.ToString(), "", db, trans);
            }
            else
            {
                // With no row, the counter starts at 1 and the argument prefix is used. A null
                // prefix concatenates as nothing, so a null prefix with length 3 gives 001, and
                // the insert creates the row for the next call.
                int iNumberValue = 1;
                rtn = strNumberPrefix + iNumberValue.ToString(builder.ToString());
                //入库
                AutoNumber_Insert(strNumberName, strNumberPrefix, iNumberValue.ToString(), "", db, trans);

            }
            return rtn;
        }

        /// <summary>
        /// 自动编号
        /// </summary>
        /// <param name="strNumberName">编号名称，可以用类名</param>
        /// <param name="strNumberPrefix">编号前缀，指定格式的编号在递增时前缀部分保持不变</param>
        /// <param name="nSequenceLen">序列号长度</param>
        /// <returns></returns>
        public static string AutoNumber(string strNumberName, string strNumberPrefix, int nSequenceLen)
        {
            // Opens its own Database from the named connection string, so this read and the
            // following write are separate statements outside any caller transaction.
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // CmdSwitch chooses between an @-parameter text and a colon-parameter text. For an
            // empty prefix, the colon text tests NumberPrefix is null, in line with Oracle storing
            // empty strings as null, and then has no :NumberPrefix placeholder.
            string sql = DatabaseSettings.CmdSwitch("select * from Sys_AutoNumber WHERE  NumberName=@NumberName AND NumberPrefix=@NumberPrefix", "select * from Sys_AutoNumber WHERE  NumberName=:NumberName AND " + (String.IsNullOrEmpty(strNumberPrefix) ? "NumberPrefix is null" : "NumberPrefix=:NumberPrefix"));
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "NumberName", DbType.String, strNumberName);
            // The prefix parameter is left out only for Oracle with an empty prefix, mirroring the
            // colon text above, which has no placeholder for it in that case.
            if (!new Alvorio.Frame.Common.DBAccessBaseType().IsOracle || !String.IsNullOrEmpty(strNumberPrefix))
            {
                db.AddInParameter(command, "NumberPrefix", DbType.String, strNumberPrefix);
            }
            DataView dv = db.ExecuteDataView(command);

            string rtn = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < nSequenceLen; i++)
            {
                builder.Append("0");
            }
            if (dv.Count != 0)
            {
                //取出值后递增
                int iNumberValue = Convert.ToInt32(dv.Table.Rows[0]["NumberValue"].ToString());
                iNumberValue++;
                // Formats the result as the transactional overload does: the stored prefix
                // followed by the zero-padded value.
                rtn = dv.Table.Rows[0]["NumberPrefix"].ToString() + iNumberValue.ToString(builder.ToString());
                //保存
                AutoNumber_Update(strNumberName, strNumberPrefix, iNumberValue.ToString(), "");
            }
            else
            {
                int iNumberValue = 1;
                // A new pair starts at 1, and the non-transactional insert also gives the row a
                // fresh RowGuid, which the transactional insert does not set.
                rtn = strNumberPrefix + iNumberValue.ToString(builder.ToString());
                //入库
                AutoNumber_Insert(strNumberName, strNumberPrefix, iNumberValue.ToString(), "");

            }
            return rtn;
        }

        /// <summary>
        /// 每家CA公司编号规则不同，不能使用原有的auto格式解密密码信息，否则会导致解密失败的问题。
        /// 自动编号特定版本，使用数字串做为密码，注意，此方法生成的结果不包含前缀编号。
        /// </summary>
        /// <param name="strNumberName"></param>
        /// <param name="strNumberPrefix"></param>
        /// <param name="nSequenceLen"></param>
        /// <returns></returns>
        public static string AutoNumber_CFCA(string strNumberName, string strNumberPrefix, int nSequenceLen)
        {
            // Uses the same lookup as AutoNumber, so the counter is still kept per name and prefix
            // even though the prefix never appears in the result.
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("select * from Sys_AutoNumber WHERE  NumberName=@NumberName AND NumberPrefix=@NumberPrefix", "select * from Sys_AutoNumber WHERE  NumberName=:NumberName AND " + (String.IsNullOrEmpty(strNumberPrefix) ? "NumberPrefix is null" : "NumberPrefix=:NumberPrefix"));
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "NumberName", DbType.String, strNumberName);
            if (!new Alvorio.Frame.Common.DBAccessBaseType().IsOracle || !String.IsNullOrEmpty(strNumberPrefix))
            {
                db.AddInParameter(command, "NumberPrefix", DbType.String, strNumberPrefix);
            }
            DataView dv = db.ExecuteDataView(command);

            string rtn = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < nSequenceLen; i++)
            {
                builder.Append("0");
            }
            if (dv.Count != 0)
            {
                //取出值后递增
                int iNumberValue = Convert.ToInt32(dv.Table.Rows[0]["NumberValue"].ToString());
                iNumberValue++;
                // Returns digits only: for stored value 6 and length 8 this returns 00000007.
                rtn = iNumberValue.ToString(builder.ToString());
                //保存
                AutoNumber_Update(strNumberName, strNumberPrefix, iNumberValue.ToString(), "");
            }
            else
            {
                int iNumberValue = 1;
                // A first call returns 1 padded to nSequenceLen, for example 000001 with length 6.
                rtn = iNumberValue.ToString(builder.ToString());
                //入库
                AutoNumber_Insert(strNumberName, strNumberPrefix, iNumberValue.ToString(), "");
            }
            return rtn;
        }

        public static string AutoNumber_GetSequence(string strNumberName,string strNumberPrefix,int nSequenceLen)
        {
            // Holding lck keeps two calls to this method in one process from reading the same
            // NumberValue; it does not cover other processes or the other methods in this class.
            lock (lck)
            {
                // Reads through the Alvorio.MisBizLogic2.DB helper rather than a Database built
                // here, with the key written into the SQL text as in the transactional overload.
                // An empty or null prefix is compared as an empty string literal.
                DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from Sys_AutoNumber where NumberName='" + (strNumberName ?? "").Replace("'", "''") + "' and NumberPrefix='" + (strNumberPrefix ?? "").Replace("'", "''") + "'");

                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                for (int i = 0; i < nSequenceLen; i++)
                {
                    builder.Append("0");
                }
                if (dv.Count != 0)
                {
                    //取出值后递增
                    int iNumberValue = Convert.ToInt32(dv.Table.Rows[0]["NumberValue"].ToString());
                    iNumberValue++;
                    //保存
                    AutoNumber_Update(strNumberName, strNumberPrefix, iNumberValue.ToString(), "");

                    // Returns only after the update has run, so the stored value and the returned
                    // digits agree; the prefix is not part of the result.
                    return iNumberValue.ToString(builder.ToString());
                }
                else
                {
                    int iNumberValue = 1;
                    //入库
                    AutoNumber_Insert(strNumberName, strNumberPrefix, iNumberValue.ToString(), "");

                    // The first use of a pair returns 1 padded to nSequenceLen.
                    return iNumberValue.ToString(builder.ToString());
                }
            }
        }

        #region 数据操作

        /// <summary>
        /// The transactional insert binds the four columns and runs on trans; unlike the
        /// non-transactional insert, it does not set RowGuid.
        /// </summary>
        private static void AutoNumber_Insert(string NumberName, string NumberPrefix, string NumberValue, string SubSystemCode, Database db, IDbTransaction trans)
        {

            string sql = DatabaseSettings.CmdSwitch("INSERT INTO Sys_AutoNumber(NumberName,NumberPrefix,NumberValue,SubSystemCode) VALUES(@NumberName,@NumberPrefix,@NumberValue,@SubSystemCode) ",
                "INSERT INTO Sys_AutoNumber(NumberName,NumberPrefix,NumberValue,SubSystemCode) VALUES(:NumberName,:NumberPrefix,:NumberValue,:SubSystemCode)");
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "NumberName", System.Data.DbType.String, NumberName);
            db.AddInParameter(command, "NumberPrefix", System.Data.DbType.String, NumberPrefix);
            db.AddInParameter(command, "NumberValue", System.Data.DbType.String, NumberValue);
            db.AddInParameter(command, "SubSystemCode", System.Data.DbType.String, SubSystemCode);
            db.ExecuteNonQuery(command, (System.Data.Common.DbTransaction)trans);
        }


        private static void AutoNumber_Insert(string NumberName, string NumberPrefix, string NumberValue, string SubSystemCode)
        {


            // Reads the connection string straight from ConfigurationManager under the same key
            // the public methods pass to Conn.GetConnectionString. A missing entry makes the
            // indexer return null, and reading ConnectionString from it then throws.
            Database dbSystem = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);


            string sql = DatabaseSettings.CmdSwitch("INSERT INTO Sys_AutoNumber(NumberName,NumberPrefix,NumberValue,SubSystemCode,RowGuid) VALUES(@NumberName,@NumberPrefix,@NumberValue,@SubSystemCode,@RowGuid) ",
                "INSERT INTO Sys_AutoNumber(NumberName,NumberPrefix,NumberValue,SubSystemCode,RowGuid) VALUES(:NumberName,:NumberPrefix,:NumberValue,:SubSystemCode,:RowGuid)");
            System.Data.Common.DbCommand command = dbSystem.GetSqlStringCommand(sql);
            dbSystem.AddInParameter(command, "NumberName", System.Data.DbType.String, NumberName);
            dbSystem.AddInParameter(command, "NumberPrefix", System.Data.DbType.String, NumberPrefix);
            dbSystem.AddInParameter(command, "NumberValue", System.Data.DbType.String, NumberValue);
            dbSystem.AddInParameter(command, "SubSystemCode", System.Data.DbType.String, SubSystemCode);
            // Each counter row inserted here gets a new GUID string as its RowGuid.
            dbSystem.AddInParameter(command, "RowGuid", System.Data.DbType.String, Guid.NewGuid().ToString());
            dbSystem.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Overwrites NumberValue and SubSystemCode, inside trans, on every row whose NumberName
        /// and NumberPrefix equal the arguments; if no row matches, nothing changes.
        /// </summary>
        private static void AutoNumber_Update(string NumberName, string NumberPrefix, string NumberValue, string SubSystemCode, Database db, IDbTransaction trans)
        {
            string sql = DatabaseSettings.CmdSwitch("UPDATE Sys_AutoNumber SET NumberValue=@NumberValue,SubSystemCode=@SubSystemCode WHERE  NumberName=@NumberName AND NumberPrefix=@NumberPrefix ",
                "UPDATE Sys_AutoNumber SET NumberValue=:NumberValue,SubSystemCode=:SubSystemCode WHERE  NumberName=:NumberName AND NumberPrefix=:NumberPrefix ");
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "NumberValue", System.Data.DbType.String, NumberValue);
            db.AddInParameter(command, "SubSystemCode", System.Data.DbType.String, SubSystemCode);
            db.AddInParameter(command, "NumberName", System.Data.DbType.String, NumberName);
            db.AddInParameter(command, "NumberPrefix", System.Data.DbType.String, NumberPrefix);
            db.ExecuteNonQuery(command, (System.Data.Common.DbTransaction)trans);
        }


        private static void AutoNumber_Update(string NumberName, string NumberPrefix, string NumberValue, string SubSystemCode)
        {


            // Performs the same update as the transactional helper, but on a newly created
            // Database and outside any transaction.
            Database dbSystem = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);


            string sql = DatabaseSettings.CmdSwitch("UPDATE Sys_AutoNumber SET NumberValue=@NumberValue,SubSystemCode=@SubSystemCode WHERE  NumberName=@NumberName AND NumberPrefix=@NumberPrefix ",
                "UPDATE Sys_AutoNumber SET NumberValue=:NumberValue,SubSystemCode=:SubSystemCode WHERE  NumberName=:NumberName AND NumberPrefix=:NumberPrefix ");
            System.Data.Common.DbCommand command = dbSystem.GetSqlStringCommand(sql);
            dbSystem.AddInParameter(command, "NumberValue", System.Data.DbType.String, NumberValue);
            dbSystem.AddInParameter(command, "SubSystemCode", System.Data.DbType.String, SubSystemCode);
            dbSystem.AddInParameter(command, "NumberName", System.Data.DbType.String, NumberName);
            dbSystem.AddInParameter(command, "NumberPrefix", System.Data.DbType.String, NumberPrefix);
            dbSystem.ExecuteNonQuery(command);
        }
        #endregion
    }

}
