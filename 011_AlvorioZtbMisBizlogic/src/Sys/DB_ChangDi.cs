/*
 * Handles room bookings for bid opening and evaluation. It cancels a booking and clears the room
 * flags on the bid sections linked to it. It checks a requested time span against existing usage
 * rows and against history rows, and picks a free higher-ranked room or the n-th working day. It
 * also pushes room and usage data to a remote service. Raw SQL is built in a SQL Server form or an
 * Oracle form, chosen by DBAccessBaseType.IsSQLServer or by the provider factory type, with string
 * arguments quoted through SqlEscape. The CHLM methods send nothing unless the CHLM_key setting is
 * non-empty; CHLMReceiveMtrUsage calls CHLMMtrUsage and SendMtrProject, and SendMtrProject relies
 * on GetMtrProjectXML for its payload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Workflow.Bizlogic;
using Alvorio.Frame.UserManage2;
using System.Data.SqlClient;
using Alvorio.MisBizLogic2;
using System.Data.Common;
using Alvorio.Frame.Bizlogic;
using Alvorio.ZtbMis.WebService.Bizlogic;
using AlvorioWebProxy;
using AlvorioWebProxy.CaiHongLM;
using AlvorioWebProxy.HuiYuan;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.MisBizLogic2.Const;
using Alvorio.ZtbDataEX.BizLogic;
using Alvorio.Frame.Common;
using System.Data.OracleClient;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// The class holds no fields, so any instance behaves the same. Each method opens its own
    /// database access through DB, DatabaseFactory or MisGuidRow, except the DeleteYuDing overload
    /// that is handed a transaction and connection.
    /// </summary>
    public class DB_ChangDi
    {

        /// <summary>
        /// 删除会议预定，若该预定是某个标段使用的预定（场地类型为一般开评标室，且是该标段的使用）则把相应标段的changdiisselected置为0
        /// 从会议预定列表中删除
        /// </summary>
        /// <param name="strYuDingGuid"></param>
        /// <param name="strIpAddress"></param>
        /// <param name="strDisplayName"></param>
        /// <param name="strOuCode"></param>
        public void DeleteYuDing(string strYuDingGuid, string strIpAddress, string strDisplayName, string strOuCode)
        {
            // The title is read before anything is deleted, because the MTR_Project row it comes
            // from is removed further down and the text is still needed for the operation log
            // message.
            string strYuDingTitle = DB.ExecuteToString("Select YuDingTitle from MTR_Project where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'");
            //根据预定guid获得使用的项目类型和场地使用类型  1：建设工程  2：政府采购
            DataView dvProject = DB.ExecuteDataView(@"Select ProjectType,UseType from MTR_Project where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'");
            // No MTR_Project row for this guid leaves nothing to classify, so the method returns
            // without opening a transaction, changing any table or writing a log entry.
            if (dvProject.Count <= 0)
            {
                return;
            }

            // This overload builds its Database from the AlvorioMis_ConnectionString entry. The
            // two lookups above ran through DB and are not part of the transaction opened below.
            Database db = DatabaseFactory.CreateDatabase(System.Configuration.ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            //数据库连接
            using (IDbConnection conn = db.CreateConnection())
            {
                conn.Open();
                // All flag resets and deletes below share this one transaction, so they are
                // committed together, or the catch block rolls all of them back.
                IDbTransaction trans = conn.BeginTransaction();
                try
                {
                    string strSQLChangDi;
                    DbCommand DBCommand_ChangDi;

                    //有可能有多个标段分别使用此预定记录中的场地，将使用的标段的changdiisselected置为0，表明不使用该标段的开评标场地
                    if (dvProject[0]["ProjectType"].ToString() == "1")//建设工程
                    {
                        // Only the first dvProject row is read, and its ProjectType and UseType
                        // pick the flag column. ProjectType "1" with UseType "2" clears
                        // changdiisselected, "1" with "1" clears ZSChangDiIsSelected, and "2"
                        // clears ChangDiIsYuYue on Zfcg_BiaoDuan. Any other combination resets no
                        // flag but still deletes the booking rows.
                        if (dvProject[0]["UseType"].ToString() == "2")//开标
                        {
                            // CmdSwitch is given the same statement twice, once with the
                            // @-prefixed parameter that SQL Server uses and once with the
                            // :-prefixed one that Oracle uses. Both forms find the sections
                            // through MTR_YuDingAndBD, so this update must run before that link
                            // table is emptied further down.
                            string strEndSQL7 = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(@"UPDATE jsgc_biaoduaninfo set changdiisselected ='" + 0.ToString() + "' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid=@YuDingGuid) ",
                                @"UPDATE jsgc_biaoduaninfo set changdiisselected ='0' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid=:YuDingGuid)");
                            DbCommand objCmd7 = db.GetSqlStringCommand(strEndSQL7);
                            // The parameter name carries no prefix; the prefix appears only in the
                            // statement text.
                            db.AddInParameter(objCmd7, "YuDingGuid", DbType.String, strYuDingGuid);
                            // Passing the open transaction ties the command to conn, so the update
                            // falls inside the same commit or rollback as the deletes.
                            db.ExecuteNonQuery(objCmd7, (DbTransaction)trans);
                        }
                        else if (dvProject[0]["UseType"].ToString() == "1")//自审
                        {
                            // Same reset as the UseType "2" branch, but on ZSChangDiIsSelected for
                            // UseType "1".
                            string strEndSQL7 = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(@"UPDATE jsgc_biaoduaninfo set ZSChangDiIsSelected ='" + 0.ToString() + "' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid=@YuDingGuid) ",
                                @"UPDATE jsgc_biaoduaninfo set ZSChangDiIsSelected ='0' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid=:YuDingGuid)");
                            DbCommand objCmd7 = db.GetSqlStringCommand(strEndSQL7);
                            db.AddInParameter(objCmd7, "YuDingGuid", DbType.String, strYuDingGuid);
                            db.ExecuteNonQuery(objCmd7, (DbTransaction)trans);
                        }
                    }
                    else if (dvProject[0]["ProjectType"].ToString() == "2")//政府采购
                    {
                        // For ProjectType "2" the UseType value is not consulted; every
                        // Zfcg_BiaoDuan row linked to the booking gets ChangDiIsYuYue reset to
                        // '0'.
                        string strEndSQL7 = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(@"UPDATE Zfcg_BiaoDuan set ChangDiIsYuYue ='" + 0.ToString() + "' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid=@YuDingGuid) ",
                           @"UPDATE Zfcg_BiaoDuan set ChangDiIsYuYue ='0' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid=:YuDingGuid)");
                        DbCommand objCmd7 = db.GetSqlStringCommand(strEndSQL7);
                        db.AddInParameter(objCmd7, "YuDingGuid", DbType.String, strYuDingGuid);
                        db.ExecuteNonQuery(objCmd7, (DbTransaction)trans);
                    }

                    //删除mtr_project中对应会议预定的记录
                    strSQLChangDi = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(@"delete from MTR_Project where YuDingGuid=@YuDingGuid ",
                            @"delete from MTR_Project where YuDingGuid=:YuDingGuid ");
                    // The three deletes run in the order MTR_Project, MTR_YuDingAndBD,
                    // MTR_UseTime, all after the flag reset that still needed the link rows.
                    DBCommand_ChangDi = db.GetSqlStringCommand(strSQLChangDi);
                    db.AddInParameter(DBCommand_ChangDi, "YuDingGuid", DbType.String, strYuDingGuid);
                    db.ExecuteNonQuery(DBCommand_ChangDi, (DbTransaction)trans);

                    //删除Mtr_YuDingAndBD中对应会议预定的记录
                    string strYudingAndBD = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(@"delete from MTR_YuDingAndBD where YuDingGuid=@YuDingGuid ",
                            @"delete from MTR_YuDingAndBD where YuDingGuid=:YuDingGuid ");
                    DbCommand DBCommand_ChangDi1 = db.GetSqlStringCommand(strYudingAndBD);
                    db.AddInParameter(DBCommand_ChangDi1, "YuDingGuid", DbType.String, strYuDingGuid);
                    db.ExecuteNonQuery(DBCommand_ChangDi1, (DbTransaction)trans);

                    //删除Mtr_Usetime中对应会议预定的记录
                    string strUsetime = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(@"delete from MTR_UseTime where YuDingGuid=@YuDingGuid ",
                            @"delete from MTR_UseTime where YuDingGuid=:YuDingGuid ");
                    DbCommand DBCommand_ChangDi2 = db.GetSqlStringCommand(strUsetime);
                    db.AddInParameter(DBCommand_ChangDi2, "YuDingGuid", DbType.String, strYuDingGuid);
                    db.ExecuteNonQuery(DBCommand_ChangDi2, (DbTransaction)trans);

                    // The log call sits inside the try and before Commit, so an exception it
                    // throws rolls back the resets and deletes. Its arguments are the venue
                    // operation type, the DELETE action, the SUCESS status and the title read at
                    // the start.
                    DB_OperationLog.AddNewOperLog_NoTran(strYuDingGuid, strYuDingGuid, Convert.ToString((int)EnumList.MTROperType.场地), strIpAddress, Convert.ToString((int)EnumList.OperateType.DELETE), Convert.ToString((int)EnumList.OperateStatus.SUCESS), "删除会议预定" + strYuDingTitle, strDisplayName, strOuCode, "");
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback undoes the whole batch and the exception is rethrown to the caller.
                    // The using block still disposes the connection on this path.
                    trans.Rollback();
                    throw ex;
                }
                // Reached only after a successful commit; on failure the using block releases the
                // connection instead.
                conn.Close();
            }
        }
        /// <summary>
        /// 删除代理资质申报的会议预定，将相应申报的ChangDiIsSelected置空，并删除预定、预定与申报关系及使用时间记录
        /// </summary>
        /// <param name="strYuDingGuid"></param>
        /// <param name="strIpAddress"></param>
        /// <param name="strDisplayName"></param>
        /// <param name="strOuCode"></param>
        public void DeleteYuDing_ZhiZhiSB(string strYuDingGuid, string strIpAddress, string strDisplayName, string strOuCode)
        {
            // Read first for the same reason as in DeleteYuDing: the MTR_Project row holding the
            // title is deleted in the batch below.
            string strYuDingTitle = DB.ExecuteToString("Select YuDingTitle from MTR_Project where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'");

            // CreateDatabase with no name returns the Enterprise Library default database, not the
            // named connection string used by DeleteYuDing.
            Database db = DatabaseFactory.CreateDatabase();
            //数据库连接
            using (IDbConnection conn = db.CreateConnection())
            {
                conn.Open();
                IDbTransaction trans = conn.BeginTransaction();
                try
                {
                    // The four statements are joined into one begin ... end; block so they go to
                    // the server as a single command. The UPDATE comes first because it finds the
                    // applications through MTR_ChangDi_DaiLiShenBao, which the third statement
                    // empties.
                    string sql = "begin ";
                    // ChangDiIsSelected is written as an empty string literal here, not the '0'
                    // that DeleteYuDing writes on bid sections.
                    sql += @" UPDATE JSGC_DL_ZiZhiSB SET ChangDiIsSelected ='' where ShenBaoGuid in (select ShenBaoGuid from MTR_ChangDi_DaiLiShenBao where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'); ";
                    sql += " delete from MTR_Project where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'; ";
                    sql += " delete from MTR_ChangDi_DaiLiShenBao  where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'; ";
                    //删除Mtr_Usetime中对应会议预定的记录
                    sql += " delete from MTR_UseTime  where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'; ";
                    sql += " end;";

                    // The casts below need the connection from the default database to be of the
                    // provider type that IsSQLServer reports. A mismatch throws
                    // InvalidCastException, which the catch turns into a rollback and rethrow.
                    if (new DBAccessBaseType().IsSQLServer)
                    {
                        // The whole block runs on the transaction opened above, so the update and
                        // the three deletes commit or roll back as one unit.
                        DB.Execute_Trans_SQL(sql, (SqlTransaction)trans, (SqlConnection)conn);
                    }
                    else
                    {
                        DB.Execute_Trans_Oracle(sql, (OracleTransaction)trans, (OracleConnection)conn);
                    }

                    // The log call sits before Commit inside the try, so a failure while logging
                    // also rolls back the batch.
                    DB_OperationLog.AddNewOperLog_NoTran(strYuDingGuid, strYuDingGuid, Convert.ToString((int)EnumList.MTROperType.场地), strIpAddress, Convert.ToString((int)EnumList.OperateType.DELETE), Convert.ToString((int)EnumList.OperateStatus.SUCESS), "删除会议预定" + strYuDingTitle, strDisplayName, strOuCode, "");
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // The exception goes back to the caller after rollback, and conn.Close below
                    // is skipped on this path.
                    throw ex;
                }
                conn.Close();
            }
        }

        /// <summary>
        /// 删除会议预定，若该预定是某个标段使用的预定（场地类型为一般开评标室，且是该标段的使用）则把相应标段的changdiisselected置为0
        /// 从会议预定列表中删除
        /// </summary>
        /// <param name="strYuDingGuid"></param>
        /// <param name="strIpAddress"></param>
        /// <param name="strDisplayName"></param>
        /// <param name="strOuCode"></param>
        public void DeleteYuDing(string strYuDingGuid, string strIpAddress, string strDisplayName, string strOuCode, System.Data.IDbTransaction transaction, System.Data.IDbConnection connection)
        {
            // This overload works inside a transaction and connection owned by the caller: it
            // never commits, rolls back or closes them, so the caller decides whether the changes
            // stand. The title and project lookups go through DB directly, not through the
            // supplied transaction.
            string strYuDingTitle = DB.ExecuteToString("Select YuDingTitle from MTR_Project where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'");
            //根据预定guid获得使用的项目类型和场地使用类型  1：建设工程  2：政府采购
            DataView dvProject = DB.ExecuteDataView(@"Select ProjectType,UseType from MTR_Project where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'");


            //有可能有多个标段分别使用此预定记录中的场地，将使用的标段的changdiisselected置为0，表明不使用该标段的开评标场地
            if (dvProject[0]["ProjectType"].ToString() == "1")//建设工程
            {
                if (dvProject[0]["UseType"].ToString() == "2")//开标
                {
                    // Statements here are sent as literal SQL through DB.Execute_Trans_SQL or
                    // DB.Execute_Trans_Oracle. The guid is therefore embedded as a quoted literal
                    // via SqlEscape, and the transaction and connection are cast to the provider
                    // IsSQLServer reports.
                    if (new DBAccessBaseType().IsSQLServer)
                    {
                        DB.Execute_Trans_SQL(
@"UPDATE jsgc_biaoduaninfo set changdiisselected ='" + 0.ToString() + "' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid='" + SqlEscape(strYuDingGuid) + "')", (SqlTransaction)transaction, (SqlConnection)connection);
                    }
                    else
                    {
                        // The Oracle text writes '0' directly where the SQL Server text uses
                        // 0.ToString(); both produce the same statement apart from the provider
                        // call.
                        DB.Execute_Trans_Oracle(
@"UPDATE jsgc_biaoduaninfo set changdiisselected ='0' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid='" + SqlEscape(strYuDingGuid) + "')", (OracleTransaction)transaction, (OracleConnection)connection);
                    }
                }
                else if (dvProject[0]["UseType"].ToString() == "1")//自审
                {
                    // UseType "1" clears ZSChangDiIsSelected in place of changdiisselected, as in
                    // the self-contained overload.
                    if (new DBAccessBaseType().IsSQLServer)
                    {
                        DB.Execute_Trans_SQL(
@"UPDATE jsgc_biaoduaninfo set ZSChangDiIsSelected ='" + 0.ToString() + "' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid='" + SqlEscape(strYuDingGuid) + "')", (SqlTransaction)transaction, (SqlConnection)connection);
                    }
                    else
                    {
                        DB.Execute_Trans_Oracle(
@"UPDATE jsgc_biaoduaninfo set ZSChangDiIsSelected ='0' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid='" + SqlEscape(strYuDingGuid) + "')", (OracleTransaction)transaction, (OracleConnection)connection);
                    }
                }
            }
            else if (dvProject[0]["ProjectType"].ToString() == "2")//政府采购
            {
                // ProjectType "2" resets ChangDiIsYuYue regardless of UseType.
                if (new DBAccessBaseType().IsSQLServer)
                {
                    DB.Execute_Trans_SQL(@"UPDATE Zfcg_BiaoDuan set ChangDiIsYuYue ='" + 0.ToString() + "' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid='" + SqlEscape(strYuDingGuid) + "')", (SqlTransaction)transaction, (SqlConnection)connection);
                }
                else
                {
                    DB.Execute_Trans_Oracle(@"UPDATE Zfcg_BiaoDuan set ChangDiIsYuYue ='0' where biaoduanguid in (select biaoduanguid from MTR_YuDingAndBD where YuDingGuid='" + SqlEscape(strYuDingGuid) + "')", (OracleTransaction)transaction, (OracleConnection)connection);
                }
            }

            // The three deletes are bundled into one begin ... end; block, built after the flag
            // updates because those updates still select sections through MTR_YuDingAndBD.
            string sql = "begin ";

            //删除mtr_project中对应会议预定的记录
            sql += " delete from MTR_Project where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'; ";

            //删除Mtr_YuDingAndBD中对应会议预定的记录
            sql += " delete from MTR_YuDingAndBD  where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'; ";

            //删除Mtr_Usetime中对应会议预定的记录
            sql += " delete from MTR_UseTime  where YuDingGuid='" + SqlEscape(strYuDingGuid) + "'; ";

            // The block ends here and goes out as one command on the caller's transaction.
            sql += " end; ";

            // The same provider check picks the execution helper and the cast types for the
            // caller's objects.
            if (new DBAccessBaseType().IsSQLServer)
            {
                DB.Execute_Trans_SQL(sql, (SqlTransaction)transaction, (SqlConnection)connection);
            }
            else
            {
                DB.Execute_Trans_Oracle(sql, (OracleTransaction)transaction, (OracleConnection)connection);
            }

            // Logged after the deletes with the same operation type, action and status values as
            // the other deletion paths; no transaction object is passed to the log call.
            DB_OperationLog.AddNewOperLog_NoTran(strYuDingGuid, strYuDingGuid, Convert.ToString((int)EnumList.MTROperType.场地), strIpAddress, Convert.ToString((int)EnumList.OperateType.DELETE), Convert.ToString((int)EnumList.OperateStatus.SUCESS), "删除会议预定" + strYuDingTitle, strDisplayName, strOuCode, "");

        }

        /// <summary>
        /// 判断是否和会议预定冲突
        /// </summary>
        /// <param name="DateFrom">使用日期起时间</param>
        /// <param name="DateTo">使用日期止时间</param>
        /// <param name="strYuDingGuid">当前会议预定GUDI</param>
        /// <param name="strChangDiGuid">开标场地guid</param>
        /// <returns>true，冲突;false，不冲突</returns>
        public bool IsChongTu(DateTime DateFrom, DateTime DateTo, string strYuDingGuid, string strChangDiGuid)
        {
            //点击提交，判断使用时间是否和其它预定冲突，冲突的话给出提示，不提交
            string iCount = "";
            // Three counts decide the result. The first counts Mtr_Usetime rows for this room
            // under another booking guid. The second and third count MTR_UseTimeHistory rows for
            // this room, as showkaibiaoguid_new or as showpinbiaoguid_new, whose auditstatus is
            // neither '3' nor '4'. The method returns true if any of the three counts is non-zero.
            string strCount = "";
            string strPinCount = "";
            // Each of the three statements is built in a SQL Server form or an Oracle form; the
            // comparison rules are the same in both.
            if (new DBAccessBaseType().IsSQLServer)
            {
                // A Mtr_Usetime row overlaps when DateFrom lies strictly inside it, when DateTo
                // lies strictly inside it, or when the request covers it fully. With an existing
                // 9:00–11:00 row, 10:00–10:30 overlaps by the first test and 9:00–11:00 by the
                // third. 11:00–12:00 and 8:00–9:00 do not overlap, so back-to-back slots are
                // allowed.
                iCount = "select count(1) from Mtr_Usetime ";

                // DateFrom.ToString() follows the current culture, and the text is compared as a
                // literal with convert(datetime, ...) values, so the server has to read that text
                // as a datetime.
                iCount += " where YuDingGuid not in ('" + SqlEscape(strYuDingGuid) + "')";
                iCount += " and MTR_Guid='" + SqlEscape(strChangDiGuid) + "'";
                iCount += " and ( ('" + DateFrom.ToString() + "' > convert(datetime,usefromhour) and '" + DateFrom.ToString() + "' < convert(datetime,usetoHour) ) or ('" + DateTo.ToString() + "' > convert(datetime,usefromhour) and '" + DateTo.ToString() + "' < convert(datetime,usetoHour) )";
                iCount += " or ('" + DateFrom.ToString() + "'<= convert(datetime,usefromhour) and '" + DateTo.ToString() + "'>=convert(datetime,usetoHour) ))";

                // History spans are computed, not stored: DATEADD adds UseStep_New hours, as
                // minutes, to ShowUseDate_New. UseStep_New 1.5 gives 90 minutes, so a 14:00 start
                // ends at 15:30. The start test here uses >=, so a request that begins exactly at
                // a history start overlaps.
                strCount = "select count(1) from MTR_UseTimeHistory t"
                 + @"  where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showkaibiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                 + @" ( ('" + DateFrom.ToString() + @"' >= convert(datetime,t.ShowUseDate_New) "
                 + @" and '" + DateFrom.ToString() + @"' < convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.UseStep_New)*60,t.ShowUseDate_New)) )"
                 + @" or ('" + DateTo.ToString() + @"' > convert(datetime,t.ShowUseDate_New) "
                 + @" and '" + DateTo.ToString() + @"' <convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.UseStep_New)*60,t.ShowUseDate_New)) )"
                 + @" or ('" + DateFrom.ToString() + @"'<= convert(datetime,t.ShowUseDate_New) "
                 + @" and '" + DateTo.ToString() + @"'>=convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.UseStep_New)*60,t.ShowUseDate_New)) ))";

                // Same span test as strCount, but on showpinbiaoguid_new, with ShowPBUesDate_New
                // as the start and PBUseStep_New hours as the length.
                strPinCount = "select count(1) from MTR_UseTimeHistory t"
                  + @"  where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showpinbiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                  + @" ( ('" + DateFrom.ToString() + @"' >= convert(datetime,t.ShowPBUesDate_New) "
                  + @" and '" + DateFrom.ToString() + @"' < convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.PBUseStep_New)*60,t.ShowPBUesDate_New)) )"
                  + @" or ('" + DateTo.ToString() + @"' > convert(datetime,t.ShowPBUesDate_New) "
                  + @" and '" + DateTo.ToString() + @"' <convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.PBUseStep_New)*60,t.ShowPBUesDate_New)) )"
                  + @" or ('" + DateFrom.ToString() + @"'<= convert(datetime,t.ShowPBUesDate_New) "
                  + @" and '" + DateTo.ToString() + @"'>=convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.PBUseStep_New)*60,t.ShowPBUesDate_New)) ))";
            }
            else
            {
                // The Oracle branch uses the same three-way overlap rule. to_date parses the C#
                // text with a yyyy-MM-dd HH24:mi:ss mask, so DateTime.ToString() must produce text
                // of that shape for the query to run.
                iCount = "select count(1) from Mtr_Usetime ";

                iCount += " where YuDingGuid not in ('" + SqlEscape(strYuDingGuid) + "')";
                iCount += " and MTR_Guid='" + SqlEscape(strChangDiGuid) + "'";
                iCount += "and ((to_date('" + DateFrom.ToString() + "','yyyy-MM-dd HH24:mi:ss') > usefromhour and to_date('" + DateFrom.ToString() + "','yyyy-mm-dd hh24:mi:ss') <usetoHour) ";
                iCount += "or (to_date('" + DateTo.ToString() + "','yyyy-MM-dd HH24:mi:ss')> usefromhour and to_date('" + DateTo.ToString() + "','yyyy-mm-dd hh24:mi:ss') < usetoHour) ";
                iCount += "or (to_date('" + DateFrom.ToString() + "','yyyy-MM-dd HH24:mi:ss') <= usefromhour and to_date('" + DateTo.ToString() + "','yyyy-mm-dd hh24:mi:ss')>= usetoHour))";
                // Both sides are turned into text with the same yyyy-MM-dd HH24:mi:ss mask before
                // comparing. That mask is fixed-width and runs from year down to second, so string
                // order equals time order. A span ends at ShowUseDate_New plus UseStep_New / 24
                // days; UseStep_New 2 adds two hours.
                strCount = "select count(1) from MTR_UseTimeHistory t"
                        + @"  where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showkaibiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                        + @" ((to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(t.ShowUseDate_New, 'yyyy-MM-dd HH24:mi:ss') "
                        + @" and to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(t.ShowUseDate_New + t.UseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                        + @" or (to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') > to_char(t.ShowUseDate_New, 'yyyy-MM-dd HH24:mi:ss') "
                        + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(t.ShowUseDate_New + t.UseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                        + @" or (to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') <= to_char(t.ShowUseDate_New, 'yyyy-MM-dd HH24:mi:ss') "
                        + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(t.ShowUseDate_New + t.UseStep_New / 24,'yyyy-MM-dd HH24:mi:ss'))) ";

                // ShowPBUesDate_New is passed through to_date here, while ShowUseDate_New above is
                // used as a date directly, so this query reads the evaluation start as text.
                strPinCount = "select count(1) from MTR_UseTimeHistory t"
                      + @"  where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showpinbiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                      + @" ((to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss'), 'yyyy-MM-dd HH24:mi:ss') "
                      + @" and to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss') + t.PBUseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                      + @" or (to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') > to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss'), 'yyyy-MM-dd HH24:mi:ss') "
                      + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss') + t.PBUseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                      + @" or (to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') <= to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss'), 'yyyy-MM-dd HH24:mi:ss') "
                      + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss') + t.PBUseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')))";


            }


            // The three counts run as separate queries through DB with no shared transaction, and
            // all three run even when the first already finds an overlap.
            int iCount1 = DB.ExecuteToInt(iCount);
            int iCount2 = DB.ExecuteToInt(strCount);
            int iCountPin = DB.ExecuteToInt(strPinCount);

            // False only when all three counts are zero; any positive count means a conflict.
            return (iCount1 == 0 && iCount2 == 0) && (iCountPin == 0) ? false : true;
        }

        /// <summary>
        /// Variant for replacing a booking. The Mtr_Usetime count skips rows of both strYuDingGuid
        /// and strYuDingGuidOld, so slots still held by the booking being replaced are not counted
        /// against its successor. The two history counts filter yudingguid_new against
        /// strYuDingGuid only, as in the four-argument overload.
        /// </summary>
        public bool IsChongTu(DateTime DateFrom, DateTime DateTo, string strYuDingGuid, string strYuDingGuidOld, string strChangDiGuid)
        {
            //点击提交，判断使用时间是否和其它预定冲突，冲突的话给出提示，不提交
            string iCount = "";
            string strCount = "";
            string strPinCount = "";
            if (new DBAccessBaseType().IsSQLServer)
            {
                iCount = "select count(1) from Mtr_Usetime ";

                // Two != tests stand in for the NOT IN list of the other overload; the overlap and
                // room tests that follow are unchanged.
                iCount += " where YuDingGuid!='" + SqlEscape(strYuDingGuid) + "' and YuDingGuid != '" + SqlEscape(strYuDingGuidOld) + "'";
                iCount += " and MTR_Guid='" + SqlEscape(strChangDiGuid) + "'";
                iCount += " and ( ('" + DateFrom.ToString() + "' > convert(datetime,usefromhour) and '" + DateFrom.ToString() + "' < convert(datetime,usetoHour) ) or ('" + DateTo.ToString() + "' > convert(datetime,usefromhour) and '" + DateTo.ToString() + "' < convert(datetime,usetoHour) )";
                iCount += " or ('" + DateFrom.ToString() + "'<= convert(datetime,usefromhour) and '" + DateTo.ToString() + "'>=convert(datetime,usetoHour) ))";

                // Built the same way as the history count of the four-argument overload, with
                // identical span arithmetic and auditstatus exclusions.
                strCount = "select count(1) from MTR_UseTimeHistory t"
                 + @"  where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showkaibiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                 + @" ( ('" + DateFrom.ToString() + @"' >= convert(datetime,t.ShowUseDate_New) "
                 + @" and '" + DateFrom.ToString() + @"' < convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.UseStep_New)*60,t.ShowUseDate_New)) )"
                 + @" or ('" + DateTo.ToString() + @"' > convert(datetime,t.ShowUseDate_New) "
                 + @" and '" + DateTo.ToString() + @"' <convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.UseStep_New)*60,t.ShowUseDate_New)) )"
                 + @" or ('" + DateFrom.ToString() + @"'<= convert(datetime,t.ShowUseDate_New) "
                 + @" and '" + DateTo.ToString() + @"'>=convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.UseStep_New)*60,t.ShowUseDate_New)) ))";

                // Evaluation-room history count, identical to the four-argument overload.
                strPinCount = "select count(1) from MTR_UseTimeHistory t"
                 + @"  where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showpinbiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                  + @" ( ('" + DateFrom.ToString() + @"' >= convert(datetime,t.ShowPBUesDate_New) "
                  + @" and '" + DateFrom.ToString() + @"' < convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.PBUseStep_New)*60,t.ShowPBUesDate_New)) )"
                  + @" or ('" + DateTo.ToString() + @"' > convert(datetime,t.ShowPBUesDate_New) "
                  + @" and '" + DateTo.ToString() + @"' <convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.PBUseStep_New)*60,t.ShowPBUesDate_New)) )"
                  + @" or ('" + DateFrom.ToString() + @"'<= convert(datetime,t.ShowPBUesDate_New) "
                  + @" and '" + DateTo.ToString() + @"'>=convert(datetime,DATEADD(n,CONVERT(numeric(18,2),t.PBUseStep_New)*60,t.ShowPBUesDate_New)) ))";
            }
            else
            {
                iCount = "select count(1) from Mtr_Usetime ";

                iCount += " where YuDingGuid!='" + SqlEscape(strYuDingGuid) + "' and YuDingGuid != '" + SqlEscape(strYuDingGuidOld) + "'";
                iCount += " and MTR_Guid='" + SqlEscape(strChangDiGuid) + "'";
                iCount += "and ((to_date('" + DateFrom.ToString() + "','yyyy-MM-dd HH24:mi:ss') > usefromhour and to_date('" + DateFrom.ToString() + "','yyyy-mm-dd hh24:mi:ss') <usetoHour) ";
                iCount += "or (to_date('" + DateTo.ToString() + "','yyyy-MM-dd HH24:mi:ss')> usefromhour and to_date('" + DateTo.ToString() + "','yyyy-mm-dd hh24:mi:ss') < usetoHour) ";
                iCount += "or (to_date('" + DateFrom.ToString() + "','yyyy-MM-dd HH24:mi:ss') <= usefromhour and to_date('" + DateTo.ToString() + "','yyyy-mm-dd hh24:mi:ss')>= usetoHour))";
                strCount = "select count(1) from MTR_UseTimeHistory t"
                       + @"  where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showkaibiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                       + @" ((to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(t.ShowUseDate_New, 'yyyy-MM-dd HH24:mi:ss') "
                       + @" and to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(t.ShowUseDate_New + t.UseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                       + @" or (to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') > to_char(t.ShowUseDate_New, 'yyyy-MM-dd HH24:mi:ss') "
                       + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(t.ShowUseDate_New + t.UseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                       + @" or (to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') <= to_char(t.ShowUseDate_New, 'yyyy-MM-dd HH24:mi:ss') "
                       + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(t.ShowUseDate_New + t.UseStep_New / 24,'yyyy-MM-dd HH24:mi:ss'))) ";

                strPinCount = "select count(1) from MTR_UseTimeHistory t"
                  + @"   where t.yudingguid_new != '" + SqlEscape(strYuDingGuid) + @"' and t.showpinbiaoguid_new = '" + SqlEscape(strChangDiGuid) + @"' and t.auditstatus!='3' and t.auditstatus!='4' and"
                  + @"(  (to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss'), 'yyyy-MM-dd HH24:mi:ss') " 
                  + @" and to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss') + t.PBUseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                  + @" or (to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') > to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss'), 'yyyy-MM-dd HH24:mi:ss') "
                  + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') < to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss') + t.PBUseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')) "
                  + @" or (to_char(to_date('" + DateFrom.ToString() + @"', 'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') <= to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss'), 'yyyy-MM-dd HH24:mi:ss') "
                  + @" and to_char(to_date('" + DateTo.ToString() + @"', 'yyyy-MM-dd hh24:mi:ss'),'yyyy-MM-dd HH24:mi:ss') >= to_char(to_date(t.ShowPBUesDate_New, 'yyyy-MM-dd HH24:mi:ss') + t.PBUseStep_New / 24,'yyyy-MM-dd HH24:mi:ss')))";
            }


            int iCount1 = DB.ExecuteToInt(iCount);
            int iCount2 = DB.ExecuteToInt(strCount);
            int iCountPin = DB.ExecuteToInt(strPinCount);
            // Same decision as the four-argument overload: any non-zero count among the three
            // means conflict.
            return (iCount1 == 0 && iCount2 == 0) && (iCountPin == 0) ? false : true;
        }

        /// <summary>
        /// 判断是否和会议预定冲突,自审专用方法
        /// </summary>
        /// <param name="DateFrom">使用日期起时间</param>
        /// <param name="DateTo">使用日期止时间</param>
        /// <param name="strYuDingGuid">当前会议预定GUDI</param>
        /// <returns>true，冲突;false，不冲突</returns>
        public bool IsChongTu(DateTime DateFrom, DateTime DateTo, string strYuDingGuid)
        {
            //点击提交，判断使用时间是否和其它预定冲突，冲突的话给出提示，不提交
            string strCount = "";
            // This variant checks Mtr_Usetime only and has no room filter, so an overlapping row
            // of any room under another booking guid counts.
            if (new DBAccessBaseType().IsSQLServer)
            {
                strCount = "select count(1) from Mtr_Usetime ";

                strCount += " where YuDingGuid not in ('" + SqlEscape(strYuDingGuid) + "')";
                // Unlike the room-specific overloads, the start test is inclusive here. With an
                // existing 9:00–11:00 row, 9:00–10:00 overlaps by this first test, and 11:00–12:00
                // still passes because its start is not below usetoHour.
                strCount += " and (('" + DateFrom.ToString() + "' >= convert(datetime,usefromhour) and '" + DateFrom.ToString() + "' < convert(datetime,usetoHour)) ";
                strCount += " or ('" + DateTo.ToString() + "' > convert(datetime,usefromhour) and '" + DateTo.ToString() + "' < convert(datetime,usetoHour))";
                strCount += " or('" + DateFrom.ToString() + "'<= convert(datetime,usefromhour) and '" + DateTo.ToString() + "'>=convert(datetime,usetoHour) ))";
            }
            else
            {
                strCount = "select count(1) from Mtr_Usetime ";

                strCount += " where YuDingGuid not in ('" + SqlEscape(strYuDingGuid) + "')";
                strCount += "and ((to_date('" + DateFrom.ToString() + "','yyyy-MM-dd HH24:mi:ss') >= usefromhour and to_date('" + DateFrom.ToString() + "','yyyy-mm-dd hh24:mi:ss') <usetoHour) ";
                strCount += "or (to_date('" + DateTo.ToString() + "','yyyy-MM-dd HH24:mi:ss')> usefromhour and to_date('" + DateTo.ToString() + "','yyyy-mm-dd hh24:mi:ss') < usetoHour) ";
                strCount += "or (to_date('" + DateFrom.ToString() + "','yyyy-MM-dd HH24:mi:ss') <= usefromhour and to_date('" + DateTo.ToString() + "','yyyy-mm-dd hh24:mi:ss')>= usetoHour))";
            }

            // One count over all rooms; no history table is consulted in this variant.
            int iCount = DB.ExecuteToInt(strCount);

            // True when at least one overlapping row exists.
            return iCount != 0 ? true : false;
        }

        /// <summary>
        /// 获取从指定日期起的第days个工作日
        /// </summary>
        /// <param name="dtFromDay"></param>
        /// <param name="days">含当天，下个工作日的话days=2</param>
        /// <returns></returns>
        public string GetNextDays(DateTime dtFromDay, int days)
        {
            // days counts the start day itself, so it is decremented into a zero-based index into
            // the sorted working-day list. Days 2 becomes 1 and selects dv[1], the second working
            // day on or after dtFromDay; if dtFromDay is itself a working day, that is the next
            // one. Days of 1 or less returns dtFromDay's short date without a query.
            days--;
            if (days <= 0)
                return dtFromDay.ToShortDateString();

            // Working days come from Frame_WorkingDay, through the connection string name that
            // Conn.GetConnectionStringName resolves for Frame_ConnectionString.
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName(
                "Frame_ConnectionString"));
            // The provider is detected by comparing the factory's type name with the Oracle client
            // factory; any other provider gets the SQL Server query. Both queries keep rows with
            // isWorkingday=1 dated on or after the start, in ascending order, which is what makes
            // the index meaningful.
            string strSQL = (db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory")
                                ? "SELECT WDATE FROM Frame_WorkingDay WHERE CAST(WDATE AS DATETIME)>=CAST('" + dtFromDay.ToShortDateString() + "' as datetime)  AND  isWorkingday=1 ORDER BY CONVERT(datetime, wdate) "
                                : "SELECT WDATE FROM Frame_WorkingDay WHERE TO_DATE(wdate,'YYYY- MM-DD HH24:MI:SS')>=TO_DATE('" + dtFromDay.ToShortDateString() + "','YYYY-MM-DD HH24:MI:SS')     AND  isWorkingday=1 order by TO_DATE(wdate,'YYYY- MM-DD HH24:MI:SS') asc ";

            DbCommand DBCommand_Select = db.GetSqlStringCommand(strSQL);
            DataView dv = db.ExecuteDataView(DBCommand_Select);
            // If the list has no row at that index, the result is an empty string; otherwise WDATE
            // is returned as stored, without reformatting.
            if (dv.Count > days)
                return dv[days]["WDATE"].ToString();
            else return "";
        }

        /// <summary>
        /// 在同类型、同辖区且序号高于当前场地的开评标室中，按序号从高到低查找该时段未被其它预定占用的场地。
        /// 找到则返回其名称，否则返回空字符串
        /// </summary>
        /// <param name="DateFrom"></param>
        /// <param name="DateTo"></param>
        /// <param name="strYuDingGuid"></param>
        /// <param name="strChangDiGuid"></param>
        /// <returns></returns>
        public string IsFirstYouXianJi(DateTime DateFrom, DateTime DateTo, string strYuDingGuid, string strChangDiGuid)
        {
            // Candidates are rooms that share MTR_Type and XiaQuCode with strChangDiGuid and have
            // a larger xh. They are visited from the largest xh down, and the first one with no
            // overlapping Mtr_Usetime row outside this booking wins. With the current room at xh 2
            // and candidates xh 5, 4 and 3, if 5 is taken and 4 is free, room 4's name is returned
            // and room 3 is never queried.
            int iCount;
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(@" SELECT a.MTR_Guid,a.MTR_Name FROM MTR_MeetingRooms a");
            strSQL.Append(@"   INNER JOIN (select c.mtr_guid,c.mtr_type,c.xiaqucode,c.xh from MTR_MeetingRooms c");
            // The inner select pins the reference room; if strChangDiGuid matches no room, the
            // join is empty and the method returns an empty string.
            strSQL.Append(@"                       where c.mtr_guid='" + SqlEscape(strChangDiGuid) + @"') b");
            strSQL.Append(@"        ON a.MTR_Type=b.MTR_Type");
            strSQL.Append(@"      AND a.XiaQuCode=b.XiaQuCode");
            strSQL.Append(@"      AND a.xh>b.xh");
            strSQL.Append(@"  ORDER BY a.xh DESC");
            DataView dv = DB.ExecuteDataView(strSQL.ToString());
            foreach (DataRowView row in dv)
            {
                // The same StringBuilder is reused for each candidate's count query. Resetting
                // Length to 0 discards the room-list text, which dv no longer needs.
                strSQL.Length = 0;
                strSQL.Append(@" SELECT Count(1) From Mtr_Usetime Where ");
                strSQL.Append(@" YuDingGuid!='" + SqlEscape(strYuDingGuid) + "'");
                strSQL.Append(@" AND MTR_Guid='" + SqlEscape(row["MTR_Guid"].ToString()) + "'");
                // This free check counts bookings that overlap the requested span, including ones
                // the span covers. SQL Server uses convert(datetime, ...) and Oracle uses to_date.
                if (new DBAccessBaseType().IsSQLServer)
                {
                    strSQL.Append(@" AND (('" + DateFrom.ToString() + @"' > convert(datetime,usefromhour) AND '" + DateFrom.ToString() + @"'< convert(datetime,usetoHour))");
                    strSQL.Append(@" OR ('" + DateTo.ToString() + @"' > convert(datetime,usefromhour) AND '" + DateTo.ToString() + @"' < convert(datetime,usetoHour) )");
                    strSQL.Append(@" OR ('" + DateFrom.ToString() + @"' <= convert(datetime,usefromhour) AND '" + DateTo.ToString() + @"' >= convert(datetime,usetoHour) ))");
                }
                else
                {
                    strSQL.Append(@" AND ((to_date('" + DateFrom.ToString() + @"','yyyy-MM-dd HH24:mi:ss') > usefromhour AND to_date('" + DateFrom.ToString() + @"','yyyy-MM-dd HH24:mi:ss') < usetoHour)");
                    strSQL.Append(@" OR (to_date('" + DateTo.ToString() + @"','yyyy-MM-dd HH24:mi:ss') > usefromhour AND to_date('" + DateTo.ToString() + @"','yyyy-MM-dd HH24:mi:ss') < usetoHour)");
                    strSQL.Append(@" OR (to_date('" + DateFrom.ToString() + @"','yyyy-MM-dd HH24:mi:ss') <= usefromhour AND to_date('" + DateTo.ToString() + @"','yyyy-MM-dd HH24:mi:ss') >= usetoHour))");
                }
                // One count query per candidate, so the number of round trips grows with the
                // number of higher-ranked rooms checked before a free one is found.
                iCount = DB.ExecuteToInt(strSQL.ToString());
                if (iCount == 0)
                {
                    return row["MTR_Name"].ToString();
                }
            }
            // Reached when there are no candidates or every candidate overlaps; the caller gets an
            // empty string, not null.
            return "";
        }

        /// <summary>
        /// 获取厅室类型和限制区域下的厅室数据集
        /// </summary>
        /// <param name="MTR_Type"></param>
        /// <param name="bAdmin"></param>
        /// <returns></returns>
        public DataView DV_Rooms(string MTR_Type, bool bAdmin, string XiaQuCode)
        {
            // Both branches use bound parameters and a substring test on MTR_Type: CHARINDEX on
            // SQL Server, instr on Oracle. A room whose MTR_Type is "1,3" is returned for MTR_Type
            // "3". Rows are ordered by xh descending.
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));
            string strSQL = "";
            // bAdmin drops the XiaQuCode filter, so the XiaQuCode argument has no effect and
            // matching rooms of every area are returned.
            if (bAdmin)
            {
                strSQL = (db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory")
                        ? "SELECt * From MTR_MeetingRooms Where CHARINDEX(@MTR_Type,MTR_Type)>0 order by xh desc"
                        : "SELECt * From MTR_MeetingRooms Where instr(MTR_Type,:MTR_Type,1,1)>0 order by xh desc";
                DbCommand DbCommand = db.GetSqlStringCommand(strSQL);
                db.AddInParameter(DbCommand, "MTR_Type", System.Data.DbType.String, MTR_Type);

                return db.ExecuteDataView(DbCommand);
            }
            else
            {
                strSQL = (db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory")
                        ? "SELECt * From MTR_MeetingRooms Where CHARINDEX(@MTR_Type,MTR_Type)>0 and XiaQuCode = @XiaQuCode order by xh desc"
                        : "SELECt * From MTR_MeetingRooms Where instr(MTR_Type,:MTR_Type,1,1)>0 and XiaQuCode = :XiaQuCode order by xh desc";
                DbCommand DbCommand = db.GetSqlStringCommand(strSQL);
                db.AddInParameter(DbCommand, "MTR_Type", System.Data.DbType.String, MTR_Type);
                db.AddInParameter(DbCommand, "XiaQuCode", System.Data.DbType.String, XiaQuCode);

                return db.ExecuteDataView(DbCommand);
            }
        }
        /// <summary>
        /// 返回标段的开标时间
        /// </summary>
        /// <param name="strBiaoDuanGuid"></param>
        /// <returns></returns>
        public string GetKaiBiaoDate(string strBiaoDuanGuid)
        {
            DateTime dtKaiBiao;
            dtKaiBiao = new DateTime();
            // The stored text is returned unchanged only if DateTime.TryParse accepts it under the
            // current culture; a missing row, an empty value or unparsable text all yield an empty
            // string.
            string strKaiBiaoDateSql = "select KaiBiaoDate from jsgc_BiaoDuanInfo where BiaoDuanGuid='" + SqlEscape(strBiaoDuanGuid) + "'";

            string strKaiBiaoDate = DB.ExecuteToString(strKaiBiaoDateSql);
            if (DateTime.TryParse(strKaiBiaoDate, out dtKaiBiao))
            {
                return strKaiBiaoDate;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 返回标段的自审开标时间
        /// </summary>
        /// <param name="strBiaoDuanGuid"></param>
        /// <returns></returns>
        public string GetZSKaiBiaoDate(string strBiaoDuanGuid)
        {
            DateTime zsKaiBiao;
            zsKaiBiao = new DateTime();
            string strKaiBiaoDateSql = "select ZiShenKaiBiaoDate from jsgc_BiaoDuanInfo where BiaoDuanGuid='" + SqlEscape(strBiaoDuanGuid) + "'";

            string strKaiBiaoDate = DB.ExecuteToString(strKaiBiaoDateSql);
            // Same rule as GetKaiBiaoDate, applied to ZiShenKaiBiaoDate.
            if (DateTime.TryParse(strKaiBiaoDate, out zsKaiBiao))
            {
                return strKaiBiaoDate;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The next change number for a booking is its count of MTR_UseTimeHistory rows plus one,
        /// as text: no history gives "1", two rows give "3".
        /// </summary>
        public string GetBianGengNum(string YuDingGuid)
        {
            string sql = "SELECT COUNT(*) FROM MTR_UseTimeHistory WHERE YuDingGuid='" + SqlEscape(YuDingGuid) + "'";

            int count = DB.ExecuteToInt(sql);

            // The number is computed on each call and not reserved, so two calls before a history
            // row is written return the same value.
            return Convert.ToString(count + 1);


        }

        /// <summary>
        /// Looks up a room's MTR_Name by guid through MisGuidRow; when R_HasFilled is false the
        /// result is an empty string.
        /// </summary>
        public static string GetMTR_Name(string MTR_Guid)
        {
            Alvorio.MisBizLogic2.Data.MisGuidRow row = new Alvorio.MisBizLogic2.Data.MisGuidRow("MTR_MeetingRooms", MTR_Guid);
            if (row.R_HasFilled)
            {
                return row["MTR_Name"].ToString();
            }
            else
                return "";
        }
        /// <summary>
        /// 采虹联盟使用场地
        /// </summary>
        /// <param name="MTR_Guid"></param>
        /// <param name="type"></param>
        public void CHLMChangeMtr(string MTR_Guid, ChangeType type)
        {
            try
            {
                // Nothing is sent while the CHLM_key setting is empty, so the method does nothing
                // on installations without that key.
                if (!string.IsNullOrEmpty(Frame_Config.GetConfigValue("CHLM_key")))
                {
                    ChangdiChange cc = new ChangdiChange();
                    CaiHongRestService chrs = new CaiHongRestService();
                    switch (type)
                    {
                        case ChangeType.新增:
                        case ChangeType.修改:
                            Alvorio.MisBizLogic2.Data.MisGuidRow mtrrow = new Alvorio.MisBizLogic2.Data.MisGuidRow("MTR_MeetingRooms", MTR_Guid);
                            // Add and modify are forwarded only for rooms whose MTR_Type text
                            // contains the character '3'; "1,3" is sent and "1,2" is skipped. The
                            // room row is loaded only for these two change types.
                            if (Convert.ToString(mtrrow["MTR_Type"]).IndexOf('3') > -1)
                            {
                                cc.changetype = type;
                                cc.mtrguid = MTR_Guid;
                                cc.mtrname = Convert.ToString(mtrrow["MTR_Name"]);
                                cc.areacode = Convert.ToString(mtrrow["XiaQuCode"]);
                                cc.areaname = Convert.ToString(mtrrow["XiaQuName"]);
                                chrs.ChangeMtr(cc);
                            }
                            break;
                        // Delete sends only the guid, with empty name and area fields, and does
                        // not read MTR_MeetingRooms, so the room row need not exist any more.
                        case ChangeType.删除:
                            cc.changetype = type;
                            cc.mtrguid = MTR_Guid;
                            cc.mtrname = "";
                            cc.areacode = "";
                            cc.areaname = "";
                            chrs.ChangeMtr(cc);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the remote call, is logged through
                // LogHelper.Error and rethrown to the caller.
                LogHelper.Error("采虹联盟", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds one MTRUsage per bid section linked to the booking. The returned list is empty,
        /// never null, when CHLM_key is unset, the MTR_Project row is missing, or the evaluation
        /// room ShowPingBiaoGuid is not flagged isYuanCheng equal to mrIsYuanCheng.是.
        /// </summary>
        public List<MTRUsage> CHLMMtrUsage(string strYuDingGuid, ChangeType type)
        {
            List<MTRUsage> lc = new List<MTRUsage>();
            if (!string.IsNullOrEmpty(Frame_Config.GetConfigValue("CHLM_key")))
            {
                Alvorio.MisBizLogic2.Data.MisGuidRow mprow = new Alvorio.MisBizLogic2.Data.MisGuidRow("MTR_Project", strYuDingGuid);
                if (mprow.R_HasFilled)
                {
                    //评标场地是否为远程场地
                    string strbmpb = DB.ExecuteToString("select isYuanCheng from MTR_MeetingRooms where Mtr_Guid='" + SqlEscape(Convert.ToString(mprow["ShowPingBiaoGuid"])) + "'");
                    // The flag column is compared as text with the enum's integer value converted
                    // to a string.
                    if (strbmpb == ((int)mrIsYuanCheng.是).ToString())
                    {

                        string mtrguid = Convert.ToString(mprow["ShowPingBiaoGuid"]);
                        string mtrname = Convert.ToString(mprow["ShowPingBiaoRoom"]);
                        // Usage times come from MTR_UseTime rows of that room with UseType '3' or
                        // '6'. Only the first returned row is used, so with several matches the
                        // span depends on the order the database returns them.
                        DataView dvuse = DB.ExecuteDataView(string.Format("select UseFromHour,UseToHour from MTR_UseTime where yudingguid='{0}' and mtr_guid='{1}' and UseType in ('3','6')", SqlEscape(strYuDingGuid), SqlEscape(mtrguid)));
                        string fromhour = "";
                        string tohour = "";
                        if (dvuse.Table.Rows.Count > 0)
                        {
                            fromhour = Convert.ToString(dvuse.Table.Rows[0]["UseFromHour"]);
                            tohour = Convert.ToString(dvuse.Table.Rows[0]["UseToHour"]);
                        }

                        // Sections are gathered from View_JSGC_ChangDiAndBD and
                        // View_ZFCG_ChangDiAndBD with union all. BiaoDuanBH is aliased to
                        // BiaoDuanNo so both halves share column names.
                        string strSql = "select BiaoDuanGuid,BiaoDuanNo,BiaoDuanName from View_JSGC_ChangDiAndBD where yudingguid='" + SqlEscape(strYuDingGuid) + "' union all select BiaoDuanGuid,BiaoDuanBH BiaoDuanNo,BiaoDuanName from View_ZFCG_ChangDiAndBD where yudingguid='" + SqlEscape(strYuDingGuid) + "'";
                        DataView dv = DB.ExecuteDataView(strSql);
                        if (dv.Table.Rows.Count > 0)
                        {
                            foreach (DataRow row in dv.Table.Rows)
                            {
                                MTRUsage mu = new MTRUsage();
                                mu.changetype = type;
                                mu.mtrguid = mtrguid;
                                mu.mtrname = mtrname;
                                mu.projectguid = Convert.ToString(row["BiaoDuanGuid"]);
                                mu.projectno = Convert.ToString(row["BiaoDuanNo"]);
                                mu.projectname = Convert.ToString(row["BiaoDuanName"]);
                                // Times are set only when both texts are non-empty; otherwise
                                // usefromtime and usetotime keep their defaults. Every entry
                                // shares the same room and times, and only the section fields
                                // differ.
                                if (!string.IsNullOrEmpty(fromhour) && !string.IsNullOrEmpty(tohour))
                                {
                                    mu.usefromtime = Convert.ToDateTime(fromhour);
                                    mu.usetotime = Convert.ToDateTime(tohour);
                                }
                                lc.Add(mu);
                            }
                        }
                    }
                }
            }
            return lc;
        }

        /// <summary>
        /// 接入采虹联盟后推送场地使用情况
        /// </summary>
        /// <param name="strYuDingGuid"></param>
        /// <param name="type"></param>
        public void CHLMReceiveMtrUsage(string strYuDingGuid, ChangeType type)
        {
            try
            {
                // The usage list is pushed only when it has entries. For ChangeType.新增 the project
                // payload is also sent through SendMtrProject, even when the list was empty.
                if (!string.IsNullOrEmpty(Frame_Config.GetConfigValue("CHLM_key")))
                {
                    List<MTRUsage> lc = new List<MTRUsage>();
                    lc = CHLMMtrUsage(strYuDingGuid, type);
                    CaiHongRestService chrs = new CaiHongRestService();
                    if (lc.Count > 0)
                    {
                        chrs.ReceiveMtrUsage(lc);
                    }

                    if (type == ChangeType.新增)
                        //传招标项目信息（预约会议室）
                        SendMtrProject(strYuDingGuid);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("采虹联盟", ex);
                throw ex;

            }
        }

        public void CHLMReceiveMtrUsage(string strYuDingGuid_Old, string strYuDingGuid_New, ChangeType type)
        {
            try
            {
                // For a changed booking, the usage list is built from the new guid only. For
                // ChangeType.修改, SendMtrProject receives both guids so the payload can carry the
                // old one.
                if (!string.IsNullOrEmpty(Frame_Config.GetConfigValue("CHLM_key")))
                {
                    List<MTRUsage> lc = new List<MTRUsage>();
                    lc = CHLMMtrUsage(strYuDingGuid_New, type);
                    CaiHongRestService chrs = new CaiHongRestService();
                    if (lc.Count > 0)
                    {
                        chrs.ReceiveMtrUsage(lc);
                    }

                    if (type == ChangeType.修改)
                        //传招标项目信息（预约会议室）
                        SendMtrProject(strYuDingGuid_Old, strYuDingGuid_New);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("采虹联盟", ex);
                throw ex;
            }
        }

        public void CHLMReceiveMtrUsage(string strYuDingGuid, List<MTRUsage> lc)
        {
            try
            {
                // Pushes the caller's list as it is, skipping the call when CHLM_key is unset or
                // the list is empty; errors are logged and rethrown as in the other overloads.
                if (!string.IsNullOrEmpty(Frame_Config.GetConfigValue("CHLM_key")))
                {
                    CaiHongRestService chrs = new CaiHongRestService();
                    if (lc.Count > 0)
                    {
                        chrs.ReceiveMtrUsage(lc);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("采虹联盟", ex);
                throw ex;
            }
        }

        /// <summary>
        /// GetMtrProjectXML fills at most one of its outputs. It sets xml and returns true when the
        /// booking's IsYuanCheng is "1", or it sets obj when IsYuanCheng is not "1" and
        /// chlmisusepay_local is "1". A call therefore sends the XML project message, the
        /// prediction object, or nothing.
        /// </summary>
        public void SendMtrProject(string strYuDingGuid)
        {
            string xml;
            object obj;
            if (GetMtrProjectXML(null, strYuDingGuid, out xml, out obj))
                new DynCaihongService().SendMtrProject(xml);
            // obj is checked separately from the return value, because the prediction path returns
            // false while still filling obj.
            if (obj != null) //发送代理服务费预测性信息
                new CHLMZhiFu().SendPredictInfo(obj);
        }

        /// <summary>
        /// Change variant: the old guid makes the XML carry PREYUDINGGUID and makes the prediction
        /// object carry yudingguid_old and yudingguid_new.
        /// </summary>
        public void SendMtrProject(string strYuDingGuid_Old, string strYuDingGuid_New)
        {
            string xml;
            object obj;
            if (GetMtrProjectXML(strYuDingGuid_Old, strYuDingGuid_New, out xml, out obj))
                new DynCaihongService().SendMtrProject(xml);
            if (obj != null) //发送代理服务费预测性信息
                new CHLMZhiFu().SendPredictInfo(obj);
        }

        /// <summary>
        /// Collects booking, project, section and account data for strYuDingGuid_New. From these it
        /// builds either an XML message or an anonymous prediction object. Returns true only when
        /// xml was filled, and false with both outputs empty when the booking, its sections or its
        /// section details cannot be found.
        /// </summary>
        private bool GetMtrProjectXML(string strYuDingGuid_Old, string strYuDingGuid_New, out string xml, out object obj)
        {
            string strSql = "";
            xml = "";
            obj = null;

            bool isYuanCheng = true;
            // A booking with a row in View_JSGC_ChangDiAndBD takes the jsgc_projectinfo path;
            // otherwise ZFCG_Project is joined. isYuanCheng stays true on the first path and
            // decides where the fabao, unit and agent fields are read from. It is separate from
            // the IsYuanCheng column read below.
            if (CommonFunction.CheckIsExist("View_JSGC_ChangDiAndBD", "yudingguid = '" + SqlEscape(strYuDingGuid_New) + "'"))
            {
                // This path accepts both the 开评标 and 自审开标 usage values, while the ZFCG path below
                // accepts only 开评标.
                strSql = "select a.IsYuanCheng,a.row_id,a.yudingguid,a.showkaibiaoguid,a.showpingbiaoguid,a.projectguid,a.projectno,a.projectname,b.zhaobiaoqingxing,"
                    + @"b.projectjiaoyitype,a.shr_date,a.sbr_date,a.SBR_Tel,a.SBR_UnitName,a.SBR_UnitGuid,a.usetype,b.XiaQuCode"
                    + @" from mtr_project a inner join jsgc_projectinfo b on a.projectguid=b.projectguid where usetype in ('" + ((int)MeetingRoomUsage.开评标).ToString() + "','" + ((int)MeetingRoomUsage.自审开标).ToString() + "') and a.yudingguid='" + SqlEscape(strYuDingGuid_New) + "'";
            }
            else
            {
                isYuanCheng = false;
                // The ZFCG query aliases its columns to the names the JSGC path uses, such as
                // fabaoguid from projectguid and jianshedanwei from CaiGouDW, and supplies null
                // for zhaobiaoqingxing. Code below can then read both shapes through the same
                // column names.
                strSql = "select a.IsYuanCheng,a.row_id,a.yudingguid,a.showkaibiaoguid,a.showpingbiaoguid,a.projectguid,a.projectno,a.projectname,"
                    + @" a.projectguid fabaoguid,a.projectno fabaono,a.projectname fabaoname,b.CaiGouDWGuid jianshedanweiguid,b.CaiGouDW jianshedanwei,"
                    + @"b.CaiGouDaiLiGuid dailiguid,b.CaiGouDaiLiJGMC dailiname,"
                    + @" null zhaobiaoqingxing,b.projectjiaoyitype,a.shr_date,a.sbr_date,a.SBR_Tel,a.SBR_UnitName,a.SBR_UnitGuid,a.usetype,b.XiaQuCode"
                    + @" from mtr_project a " +
                    @" inner join ZFCG_Project b on a.projectguid=b.projectguid where usetype='" + ((int)MeetingRoomUsage.开评标).ToString() + "' and a.yudingguid='" + SqlEscape(strYuDingGuid_New) + "'";
            }

            DataView dv = DB.ExecuteDataView(strSql);
            // No MTR_Project row for the accepted usage types ends the method with false and both
            // outputs unset.
            if (dv.Table.Rows.Count == 0)
                return false;
            DataRow row = dv.Table.Rows[0];

            string useTimeSql = "select usedate,usefromhour,usetohour from mtr_usetime where yudingguid = '{0}' and mtr_guid = '{1}'";

            // Sections are read through the yudingguid of the row found above; both payloads need
            // this list, so an empty result is logged and returns false.
            DataView dvBiaoDuan = DB.ExecuteDataView(
                @"select biaoduanguid,biaoduanno,biaoduanname from mtr_yudingandbd where yudingguid = '" + SqlEscape(Convert.ToString(row["yudingguid"])) + "'");

            if (dvBiaoDuan.Count == 0)
            {
                LogHelper.Info("采虹联盟 yudingguid:" + strYuDingGuid_New + " 未能找到标段信息");
                return false;
            }

            string fabaoguid = "";
            string fabaono = "";
            string fabaoname = "";
            string jianshedanweiguid = "";
            string jianshedanwei = "";
            string dailiguid = "";
            string dailiname = "";
            string XiaQuCode = Convert.ToString(row["XiaQuCode"]);
            if (isYuanCheng)
            {
                DataView dvZhaoBiao = null;
                // The first section's guid has every "ZS_" removed before the jsgc_biaoduaninfo
                // lookup, so "ZS_abc" looks up "abc". Only that first section supplies the fabao,
                // unit and agent fields.
                dvZhaoBiao = DB.ExecuteDataView(@"select fabaoguid,fabaono,fabaoname,jianshedanweiguid,jianshedanwei,dailiguid,dailiname from jsgc_biaoduaninfo where biaoduanguid='" + SqlEscape(Convert.ToString(dvBiaoDuan[0]["biaoduanguid"]).Replace("ZS_", "")) + "'");
                if (dvZhaoBiao.Count == 0)
                {
                    LogHelper.Info("采虹联盟 yudingguid:" + strYuDingGuid_New + " 未能找到招标项目信息");
                    return false;
                }

                fabaoguid = Convert.ToString(dvZhaoBiao[0]["fabaoguid"]);
                fabaono = Convert.ToString(dvZhaoBiao[0]["fabaono"]);
                fabaoname = Convert.ToString(dvZhaoBiao[0]["fabaoname"]);
                jianshedanweiguid = Convert.ToString(dvZhaoBiao[0]["jianshedanweiguid"]);
                jianshedanwei = Convert.ToString(dvZhaoBiao[0]["jianshedanwei"]);
                dailiguid = Convert.ToString(dvZhaoBiao[0]["dailiguid"]);
                dailiname = Convert.ToString(dvZhaoBiao[0]["dailiname"]);
            }
            else
            {
                // On the ZFCG path, the same fields come straight from the aliased columns of the
                // project query.
                fabaoguid = Convert.ToString(row["fabaoguid"]);
                fabaono = Convert.ToString(row["fabaono"]);
                fabaoname = Convert.ToString(row["fabaoname"]);
                jianshedanweiguid = Convert.ToString(row["jianshedanweiguid"]);
                jianshedanwei = Convert.ToString(row["jianshedanwei"]);
                dailiguid = Convert.ToString(row["dailiguid"]);
                dailiname = Convert.ToString(row["dailiname"]);
            }

            // The XML is built only when the booking's IsYuanCheng column is "1", and the method
            // returns that same test, so a true result means xml is filled.
            if (Convert.ToString(row["IsYuanCheng"]).Equals("1"))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("ROOT");
                doc.AppendChild(root);

                CHLMBusiness.CreateChildNode(doc, root, "AREACODE", XiaQuCode);

                XmlElement projectlist = CHLMBusiness.CreateChildNode(doc, root, "PROJECTLIST");
                XmlElement project = CHLMBusiness.CreateChildNode(doc, projectlist, "PROJECT");

                // ISUSEPAY comes from the chlmisusepay_remote setting, defaulting to "0".
                CHLMBusiness.CreateChildNode(doc, project, "ISUSEPAY", Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("chlmisusepay_remote", "0"));
                CHLMBusiness.CreateChildNode(doc, project, "YUDINGGUID", Convert.ToString(row["yudingguid"]));

                // KAIBIAODATE uses usedate from the MTR_UseTime row of the opening room; it is
                // empty only when no such row exists. Dates are written as 14-digit yyyyMMddHHmmss
                // text.
                DataView dvKaiBiao = DB.ExecuteDataView(string.Format(useTimeSql, SqlEscape(Convert.ToString(row["yudingguid"])), SqlEscape(Convert.ToString(row["showkaibiaoguid"]))));
                CHLMBusiness.CreateChildNode(doc, project, "KAIBIAODATE", dvKaiBiao.Count > 0 ? Convert.ToDateTime(dvKaiBiao[0]["usedate"]).ToString("yyyyMMddHHmmss") : "");
                DataView dvpinbiao = DB.ExecuteDataView(string.Format(useTimeSql, SqlEscape(Convert.ToString(row["yudingguid"])), SqlEscape(Convert.ToString(row["showpingbiaoguid"]))));
                // The evaluation start and end come from usefromhour and usetohour of the
                // evaluation room's MTR_UseTime row, and each is empty when the row or the value
                // is missing.
                CHLMBusiness.CreateChildNode(doc, project, "PBSTARTDATE", dvpinbiao.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvpinbiao[0]["usefromhour"])) ? Convert.ToDateTime(dvpinbiao[0]["usefromhour"]).ToString("yyyyMMddHHmmss") : "");
                CHLMBusiness.CreateChildNode(doc, project, "PBENDDATE", dvpinbiao.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvpinbiao[0]["usetohour"])) ? Convert.ToDateTime(dvpinbiao[0]["usetohour"]).ToString("yyyyMMddHHmmss") : "");
                CHLMBusiness.CreateChildNode(doc, project, "INSERTTIME", !string.IsNullOrEmpty(Convert.ToString(row["sbr_date"])) ? Convert.ToDateTime(row["sbr_date"]).ToString("yyyyMMddHHmmss") : "");
                CHLMBusiness.CreateChildNode(doc, project, "PROJECTGUID", Convert.ToString(row["projectguid"]));
                CHLMBusiness.CreateChildNode(doc, project, "PROJECTNO", Convert.ToString(row["projectno"]));
                CHLMBusiness.CreateChildNode(doc, project, "PROJECTNAME", Convert.ToString(row["projectname"]));
                CHLMBusiness.CreateChildNode(doc, project, "FABAOGUID", fabaoguid);
                CHLMBusiness.CreateChildNode(doc, project, "FABAONO", fabaono);
                CHLMBusiness.CreateChildNode(doc, project, "FABAONAME", fabaoname);

                CHLMBusiness.CreateChildNode(doc, project, "ZHAOBIAODANWEI", jianshedanwei);
                CHLMBusiness.CreateChildNode(doc, project, "DAILINAME", dailiname);

                CHLMBusiness.CreateChildNode(doc, project, "DAILIPHONE", Convert.ToString(row["SBR_Tel"]));
                CHLMBusiness.CreateChildNode(doc, project, "ZHAOBIAOQINGXING", Convert.ToString(row["zhaobiaoqingxing"]));
                CHLMBusiness.CreateChildNode(doc, project, "PROJECTJIAOYITYPE", Convert.ToString(row["projectjiaoyitype"]));

                XmlElement accountlist = CHLMBusiness.CreateChildNode(doc, project, "ACCOUNTLIST");
                DataSet ds;
                // Accounts are the login records GetLoginInfo returns for SBR_UnitGuid, and all
                // share one USERTYPE. It is "01" when the submitting unit equals the
                // jianshedanweiguid found above, and "02" otherwise.
                ds = (new DynHuiYuanService()).GetLoginInfo("danweiguid", Convert.ToString(row["SBR_UnitGuid"]));
                string usertype = "02";
                if (Convert.ToString(row["SBR_UnitGuid"]) == jianshedanweiguid) usertype = "01";

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    XmlElement accountinfo = CHLMBusiness.CreateChildNode(doc, accountlist, "ACCOUNTINFO");
                    CHLMBusiness.CreateChildNode(doc, accountinfo, "USERTYPE", usertype);
                    CHLMBusiness.CreateChildNode(doc, accountinfo, "USERGUID", Convert.ToString(dr["userguid"]));
                    CHLMBusiness.CreateChildNode(doc, accountinfo, "USERLOGINID", Convert.ToString(dr["loginid"]));
                    CHLMBusiness.CreateChildNode(doc, accountinfo, "USERNAME", Convert.ToString(dr["Displayname"]));
                }

                // Every linked section is listed, not only the first one used for the lookup
                // above.
                XmlElement biaoduanlist = CHLMBusiness.CreateChildNode(doc, project, "BIAODUANLIST");
                foreach (DataRowView drv in dvBiaoDuan)
                {
                    XmlElement biaoduan = CHLMBusiness.CreateChildNode(doc, biaoduanlist, "BIAODUAN");
                    CHLMBusiness.CreateChildNode(doc, biaoduan, "BIAODUANGUID", Convert.ToString(drv["biaoduanguid"]));
                    CHLMBusiness.CreateChildNode(doc, biaoduan, "BIAODUANNO", Convert.ToString(drv["biaoduanno"]));
                    CHLMBusiness.CreateChildNode(doc, biaoduan, "BIAODUANNAME", Convert.ToString(drv["biaoduanname"]));
                }
                //变更时传原预定guid
                if (!string.IsNullOrEmpty(strYuDingGuid_Old))
                    CHLMBusiness.CreateChildNode(doc, root, "PREYUDINGGUID", strYuDingGuid_Old);
                // STATUS and FAILREASON are fixed success values. Any PREYUDINGGUID added just
                // above sits under ROOT before them, after PROJECTLIST.
                CHLMBusiness.CreateChildNode(doc, root, "STATUS", "1");
                CHLMBusiness.CreateChildNode(doc, root, "FAILREASON", "成功");
                // The platform code setting falls back to the current plate info's PlatformCode,
                // or to an empty string when there is no current plate info.
                CHLMBusiness.CreateChildNode(doc, root, "PLATFORMCODE", Frame_Config.GetConfigValue("PlatformCode_CHLM", SingletonContext.Instance.CurrentPlateInfo == null ? "" : SingletonContext.Instance.CurrentPlateInfo.PlatformCode));
                // InnerXml serialises the document without an XML declaration, since none was
                // added.
                xml = doc.InnerXml;
            }
            else if (Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("chlmisusepay_local", "0") == "1")
            {
                // For bookings whose IsYuanCheng is not "1", the prediction object is built only
                // when chlmisusepay_local is "1"; the section rows are copied into BiaoDuanInfo
                // items.
                List<BiaoDuanInfo> list = new List<BiaoDuanInfo>();
                foreach (DataRowView drv in dvBiaoDuan)
                {
                    list.Add(new BiaoDuanInfo
                    {
                        biaoduanguid = Convert.ToString(drv["biaoduanguid"]),
                        biaoduanname = Convert.ToString(drv["biaoduanname"]),
                        biaoduanno = Convert.ToString(drv["biaoduanno"])
                    });
                }
                // A change carries both guids as yudingguid_old and yudingguid_new, and a new
                // booking carries a single yudingguid. Either way flag is 0 and the payload is
                // wrapped in a data property.
                if (!string.IsNullOrEmpty(strYuDingGuid_Old))
                {
                    var vPredict = new
                    {
                        flag = 0,
                        yudingguid_old = strYuDingGuid_Old,
                        yudingguid_new = strYuDingGuid_New,
                        fabaoguid = fabaoguid,
                        fabaono = fabaono,
                        fabaoname = fabaoname,
                        dailiguid = dailiguid,
                        dailiname = dailiname,
                        dailiphone = Convert.ToString(row["SBR_Tel"]),
                        list = list
                    };

                    obj = new { data = vPredict };
                }
                else
                {
                    var vPredict = new
                    {
                        flag = 0,
                        yudingguid = strYuDingGuid_New,
                        fabaoguid = fabaoguid,
                        fabaono = fabaono,
                        fabaoname = fabaoname,
                        dailiguid = dailiguid,
                        dailiname = dailiname,
                        dailiphone = Convert.ToString(row["SBR_Tel"]),
                        list = list
                    };

                    obj = new { data = vPredict };
                }
            }
            // Returns false on the prediction path even when obj was filled, which is why
            // SendMtrProject checks obj on its own.
            return Convert.ToString(row["IsYuanCheng"]).Equals("1");
        }

        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit between quotes in the concatenated
            // SQL: a'b becomes a''b. null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
