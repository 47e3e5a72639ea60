/*
 * Records outgoing text messages as rows in the smsMessage table, one row per call; isSend is
 * stored as given. Most overloads create a Database from the AlvorioMis_ConnectionString setting,
 * pass two SQL texts to DatabaseSettings.CmdSwitch, bind named parameters and execute. They differ
 * only in which extra columns they fill: sendTime, XiaQuCode, outmessageid, Is_Encrypt,
 * DanWeiGuid, BiaoDuanGuid or ProjectType. The two _Transaction overloads instead build a
 * SqlCommand on a connection and transaction the caller supplies, so the insert commits or rolls
 * back together with the caller's other work. Every database failure is rethrown as a plain
 * Exception whose message is the full text of the original.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using AlvorioBid_Constant.Enums;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
	/// <summary>
	/// 手机短信表
	/// </summary>
	public class DB_SmsMessage
	{
	

		/// <summary>
		/// Fills sendTime with the local clock at the time of the call. The other Database
		/// overloads that lack a sendTime parameter leave that column out of the insert.
		/// </summary>
		public void smsMessage_Add(string receiveUserID,string receiveUserName,string content,string receiveMobilePhone,bool isSend)
		{
           
			// If the AlvorioMis_ConnectionString entry is missing from configuration, the indexer
			// returns null and reading ConnectionString throws NullReferenceException before any
			// SQL runs.
			Database database=DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
			// CmdSwitch receives two forms of the same insert. The first uses @ placeholders and
			// writes an empty string into sendMobilePhone; the second uses : placeholders and
			// leaves sendMobilePhone out.
			string sqlString=DatabaseSettings.CmdSwitch
				("INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone,sendTime) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'',@sendTime) ",
				"INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendTime) VALUES(:m_receiveUserID,:m_receiveUserName,:m_content,:m_receiveMobilePhone,:m_isSend,:sendTime)");
			DbCommand dbCommand=database.GetSqlStringCommand(sqlString);

			database.AddInParameter(dbCommand, "m_receiveUserID", System.Data.DbType.String, receiveUserID);
			database.AddInParameter(dbCommand, "m_receiveUserName", System.Data.DbType.String, receiveUserName);
			database.AddInParameter(dbCommand, "m_content", System.Data.DbType.String, content);
			database.AddInParameter(dbCommand, "m_receiveMobilePhone", System.Data.DbType.String, receiveMobilePhone);
			// isSend is stored as an Int32, 1 for true and 0 for false, not as a boolean.
			database.AddInParameter(dbCommand, "m_isSend", System.Data.DbType.Int32, isSend ? 1: 0);
			database.AddInParameter(dbCommand, "sendTime",System.Data.DbType.DateTime, System.DateTime.Now);
			try
			{
				database.ExecuteNonQuery(dbCommand);
			}
			catch(Exception ex)
			{
				// Rewrapping drops the original exception type, so callers cannot catch
				// SqlException or DbException specifically. The new message keeps the original
				// type name, message and stack trace as text.
				throw new Exception(ex.ToString());
			}

		}

		/// <summary>
		/// Sets XiaQuCode but no sendTime. Here the bool comes sixth; a call with the bool fifth
		/// and a string sixth resolves to the Is_Encrypt overload instead.
		/// </summary>
		public void smsMessage_Add(string receiveUserID,string receiveUserName,string content,string receiveMobilePhone,string XiaQuCode,bool isSend)
		{
           
			Database database=DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
			string sqlString=DatabaseSettings.CmdSwitch
				("INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone,XiaQuCode) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'',@m_XiaQuCode) ",
				"INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,XiaQuCode) VALUES(:m_receiveUserID,:m_receiveUserName,:m_content,:m_receiveMobilePhone,:m_isSend,:m_XiaQuCode)");
			DbCommand dbCommand=database.GetSqlStringCommand(sqlString);

			database.AddInParameter(dbCommand, "m_receiveUserID", System.Data.DbType.String, receiveUserID);
			database.AddInParameter(dbCommand, "m_receiveUserName", System.Data.DbType.String, receiveUserName);
			database.AddInParameter(dbCommand, "m_content", System.Data.DbType.String, content);
			database.AddInParameter(dbCommand, "m_receiveMobilePhone", System.Data.DbType.String, receiveMobilePhone);
			database.AddInParameter(dbCommand, "m_isSend", System.Data.DbType.Int32, isSend ? 1: 0);
            database.AddInParameter(dbCommand, "m_XiaQuCode", System.Data.DbType.String, XiaQuCode);
			try
			{
				database.ExecuteNonQuery(dbCommand);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}

		}

        /// <summary>
        /// Runs on the caller's open connection inside the caller's transaction, and committing,
        /// rolling back and closing stay with the caller. Only @ placeholders are used, sendTime is
        /// not set, and isSend is bound as Bit rather than as an Int32 1 or 0.
        /// </summary>
        public void smsMessage_Add_Transaction(string receiveUserID, string receiveUserName, string content, string receiveMobilePhone, bool isSend, SqlTransaction transaction, SqlConnection connection)
		{


            string strSql = "INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'')";
            SqlCommand cmd = new SqlCommand(strSql, connection);
            cmd.Transaction = transaction;

            cmd.Parameters.Add(new SqlParameter("@m_receiveUserID", System.Data.SqlDbType.NVarChar, 50)).Value = receiveUserID;
            cmd.Parameters.Add(new SqlParameter("@m_receiveUserName", System.Data.SqlDbType.NVarChar, 50)).Value = receiveUserName;
            // content is declared as NVarChar(500); the other text parameters are declared as
            // NVarChar(50).
            cmd.Parameters.Add(new SqlParameter("@m_content", System.Data.SqlDbType.NVarChar, 500)).Value = content;
            cmd.Parameters.Add(new SqlParameter("@m_receiveMobilePhone", System.Data.SqlDbType.NVarChar, 50)).Value = receiveMobilePhone;
            cmd.Parameters.Add(new SqlParameter("@m_isSend", System.Data.SqlDbType.Bit)).Value = isSend;
			

			try
			{
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}

            cmd.Dispose();
		}
        /// <summary>
        /// Also records outmessageid with the message; sendTime is not set.
        /// </summary>
        public void smsMessage_Add(string receiveUserID, string receiveUserName, string content, string receiveMobilePhone, bool isSend,long outmessageid)
        {
           
            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            string sqlString = DatabaseSettings.CmdSwitch
                ("INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone,outmessageid) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'',@m_outmessageid) ",
                "INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,outmessageid) VALUES(:m_receiveUserID,:m_receiveUserName,:m_content,:m_receiveMobilePhone,:m_isSend,:m_outmessageid)");
            DbCommand dbCommand = database.GetSqlStringCommand(sqlString);

            database.AddInParameter(dbCommand, "m_receiveUserID", System.Data.DbType.String, receiveUserID);
            database.AddInParameter(dbCommand, "m_receiveUserName", System.Data.DbType.String, receiveUserName);
            database.AddInParameter(dbCommand, "m_content", System.Data.DbType.String, content);
            database.AddInParameter(dbCommand, "m_receiveMobilePhone", System.Data.DbType.String, receiveMobilePhone);
            database.AddInParameter(dbCommand, "m_isSend", System.Data.DbType.Int32, isSend ? 1 : 0);
            database.AddInParameter(dbCommand, "m_outmessageid",System.Data.DbType.Int32,outmessageid );
            try
            {
                database.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }
        /// <summary>
        /// Is_Encrypt arrives as text and is stored as an Int32. The bool comes fifth here, which
        /// separates this overload from the XiaQuCode one.
        /// </summary>
        public void smsMessage_Add(string receiveUserID, string receiveUserName, string content, string receiveMobilePhone, bool isSend, string Is_Encrypt)
        {

            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            string sqlString = DatabaseSettings.CmdSwitch
                ("INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone,sendTime,Is_Encrypt) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'',@sendTime,@m_Is_Encrypt) ",
                "INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendTime,Is_Encrypt) VALUES(:m_receiveUserID,:m_receiveUserName,:m_content,:m_receiveMobilePhone,:m_isSend,:sendTime,:m_Is_Encrypt)");
            DbCommand dbCommand = database.GetSqlStringCommand(sqlString);

            database.AddInParameter(dbCommand, "m_receiveUserID", System.Data.DbType.String, receiveUserID);
            database.AddInParameter(dbCommand, "m_receiveUserName", System.Data.DbType.String, receiveUserName);
            database.AddInParameter(dbCommand, "m_content", System.Data.DbType.String, content);
            database.AddInParameter(dbCommand, "m_receiveMobilePhone", System.Data.DbType.String, receiveMobilePhone);
            database.AddInParameter(dbCommand, "m_isSend", System.Data.DbType.Int32, isSend ? 1 : 0);
            database.AddInParameter(dbCommand, "sendTime", System.Data.DbType.DateTime, System.DateTime.Now);
            // The conversion runs before the try block. "1" gives 1 and null gives 0, while
            // non-numeric text throws FormatException unwrapped and nothing is inserted.
            database.AddInParameter(dbCommand, "m_Is_Encrypt", System.Data.DbType.Int32, System.Convert.ToInt32(Is_Encrypt));
            try
            {
                database.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }

        /// <summary>
        /// Sets both XiaQuCode and Is_Encrypt but no sendTime. XiaQuCode comes before isSend in the
        /// argument order.
        /// </summary>
        public void smsMessage_Add(string receiveUserID, string receiveUserName, string content, string receiveMobilePhone, string XiaQuCode, bool isSend, string Is_Encrypt)
        {

            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            string sqlString = DatabaseSettings.CmdSwitch
                ("INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone,XiaQuCode,Is_Encrypt) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'',@m_XiaQuCode,@m_Is_Encrypt) ",
                "INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,XiaQuCode,Is_Encrypt) VALUES(:m_receiveUserID,:m_receiveUserName,:m_content,:m_receiveMobilePhone,:m_isSend,:m_XiaQuCode,:m_Is_Encrypt)");
            DbCommand dbCommand = database.GetSqlStringCommand(sqlString);

            database.AddInParameter(dbCommand, "m_receiveUserID", System.Data.DbType.String, receiveUserID);
            database.AddInParameter(dbCommand, "m_receiveUserName", System.Data.DbType.String, receiveUserName);
            database.AddInParameter(dbCommand, "m_content", System.Data.DbType.String, content);
            database.AddInParameter(dbCommand, "m_receiveMobilePhone", System.Data.DbType.String, receiveMobilePhone);
            database.AddInParameter(dbCommand, "m_isSend", System.Data.DbType.Int32, isSend ? 1 : 0);
            database.AddInParameter(dbCommand, "m_XiaQuCode", System.Data.DbType.String, XiaQuCode);
            database.AddInParameter(dbCommand, "m_Is_Encrypt", System.Data.DbType.Int32, System.Convert.ToInt32(Is_Encrypt));
            try
            {
                database.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }

        /// <summary>
        /// Transaction form that also records Is_Encrypt. Here Is_Encrypt is bound as NVarChar text
        /// exactly as given, with no Convert.ToInt32 step, so any conversion happens in the
        /// database.
        /// </summary>
        public void smsMessage_Add_Transaction(string receiveUserID, string receiveUserName, string content, string receiveMobilePhone, bool isSend, string Is_Encrypt, SqlTransaction transaction, SqlConnection connection)
        {


            string strSql = "INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone,Is_Encrypt) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'',@m_Is_Encrypt)";
            SqlCommand cmd = new SqlCommand(strSql, connection);
            cmd.Transaction = transaction;

            cmd.Parameters.Add(new SqlParameter("@m_receiveUserID", System.Data.SqlDbType.NVarChar, 50)).Value = receiveUserID;
            cmd.Parameters.Add(new SqlParameter("@m_receiveUserName", System.Data.SqlDbType.NVarChar, 50)).Value = receiveUserName;
            cmd.Parameters.Add(new SqlParameter("@m_content", System.Data.SqlDbType.NVarChar, 500)).Value = content;
            cmd.Parameters.Add(new SqlParameter("@m_receiveMobilePhone", System.Data.SqlDbType.NVarChar, 50)).Value = receiveMobilePhone;
            cmd.Parameters.Add(new SqlParameter("@m_isSend", System.Data.SqlDbType.Bit)).Value = isSend;
            cmd.Parameters.Add(new SqlParameter("@m_Is_Encrypt", System.Data.SqlDbType.NVarChar, 50)).Value = Is_Encrypt;

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            cmd.Dispose();
        }


        /// <summary>
        /// 入审查库短信发送
        /// </summary>
        /// <param name="receiveUserID"></param>
        /// <param name="receiveUserName"></param>
        /// <param name="content"></param>
        /// <param name="receiveMobilePhone"></param>
        /// <param name="isSend"></param>
        public void smsMessage_Add(string receiveUserID, string receiveUserName, string content, string receiveMobilePhone, string DanWeiGuid,
            string XiaQuCode, bool isSend, string Is_Encrypt,String BiaoDuanGuid,ClsEnum.SubSysName ProjectType)
        {

            // Fills the widest set of columns: XiaQuCode, Is_Encrypt, DanWeiGuid, BiaoDuanGuid and
            // ProjectType, without sendTime.
            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            string sqlString = DatabaseSettings.CmdSwitch
                ("INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,sendMobilePhone,XiaQuCode,Is_Encrypt,DanWeiGuid,BiaoDuanGuid,ProjectType) VALUES(@m_receiveUserID,@m_receiveUserName,@m_content,@m_receiveMobilePhone,@m_isSend,'',@m_XiaQuCode,@m_Is_Encrypt,@m_DanWeiGuid,@m_BiaoDuanGuid,@m_ProjectType) ",
                "INSERT INTO smsMessage(receiveUserID,receiveUserName,content,receiveMobilePhone,isSend,XiaQuCode,Is_Encrypt,DanWeiGuid,BiaoDuanGuid,ProjectType) VALUES(:m_receiveUserID,:m_receiveUserName,:m_content,:m_receiveMobilePhone,:m_isSend,:m_XiaQuCode,:m_Is_Encrypt,:m_DanWeiGuid,:m_BiaoDuanGuid,:m_ProjectType)");
            DbCommand dbCommand = database.GetSqlStringCommand(sqlString);

            database.AddInParameter(dbCommand, "m_receiveUserID", System.Data.DbType.String, receiveUserID);
            database.AddInParameter(dbCommand, "m_receiveUserName", System.Data.DbType.String, receiveUserName);
            database.AddInParameter(dbCommand, "m_content", System.Data.DbType.String, content);
            database.AddInParameter(dbCommand, "m_receiveMobilePhone", System.Data.DbType.String, receiveMobilePhone);
            database.AddInParameter(dbCommand, "m_isSend", System.Data.DbType.Int32, isSend ? 1 : 0);
            database.AddInParameter(dbCommand, "m_XiaQuCode", System.Data.DbType.String, XiaQuCode);
            // Follows the same conversion rule for Is_Encrypt as the other overloads: null gives
            // 0, and non-numeric text throws FormatException before the insert.
            database.AddInParameter(dbCommand, "m_Is_Encrypt", System.Data.DbType.Int32, System.Convert.ToInt32(Is_Encrypt));
            database.AddInParameter(dbCommand, "m_DanWeiGuid", System.Data.DbType.String, DanWeiGuid);
            database.AddInParameter(dbCommand, "m_BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);
            // ProjectType is stored as its numeric enum value in text form, e.g. a member whose
            // value is 3 is written as "3", not as its name.
            database.AddInParameter(dbCommand, "m_ProjectType", System.Data.DbType.String, System.Convert.ToString((int)ProjectType));
            try
            {
                database.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }
	}
}
