/*
 * Records and closes to-do items for users in two stores. One is the WAITHANDLE table, written
 * with SQL text built from quote-doubled values. The other is Messages_Center, written through
 * DB_Messages_Center. Rule-based methods fetch recipients from DB_Sys_MessageRule, look up each
 * user's displayname in Frame_User and insert one message per recipient; the overload that returns
 * a status string also computes a deadline and then patches each new item through
 * WaitHandle_UpdateMessage. Methods taking a connection and transaction run their SQL on them,
 * picking the SQL Server or Oracle executor from DBAccessBaseType.IsSQLServer. Closing a to-do
 * never removes a row: it stamps HDDATE, and the list queries keep only rows whose hddate is null.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Collections;
using Alvorio.ZtbMis.Bizlogic.Common;

using Alvorio.ZtbMis.Bizlogic;
using System.Web;
using System.Configuration;

using System.Data.SqlClient;
using Alvorio.Frame.Common;
using System.Data.OracleClient;
using Alvorio.Messages.Bizlogic;
using Alvorio.Frame.Bizlogic.WorkingDay;
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 待办数据库业务层类,对应表WAITHANDLE
    /// </summary>
    public class DB_Waithandle
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DB_Waithandle()
        {
        }

        /// <summary>
        /// 消息类型 - 消息
        /// </summary>
        public static string MESSAGE_TYPE_INFOMATION = "C";

        /// <summary>
        /// 消息类型 - 待办
        /// </summary>
        public static string MESSAGE_TYPE_HANDLE = "H";

        /// <summary>
        /// 消息类型 - 已阅
        /// </summary>
        public static string MESSAGE_TYPE_HANDLE_DELETE = "D";

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles every single quote, e.g. it's becomes it''s, so the value stays inside the
            // quoted literal it is concatenated into; null passes through as null, and string
            // concatenation then renders it as an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Creates one Messages_Center item for each recipient of the rule code, each with a fresh
        /// GUID as its identifier.
        /// </summary>
        public static void WaithandleAdd_BaseOnRule(string strMsgCode, string strMsgTitle, string strMsgSource, string strLinkUrl, string strHandleMethod,IDbConnection con, IDbTransaction trans)
        {
            // Each entry's ToString is used as a Frame_User userguid; an empty list inserts
            // nothing.
            ArrayList userlist = DB_Sys_MessageRule.GetObjectList(strMsgCode);
            string MessageType="";

            // Only handle method "D" sets the label 阅读; any other value leaves MessageType empty.
            if (strHandleMethod == "D")
            {
                MessageType = "阅读";
            }
            for (int i = 0; i < userlist.Count; i++)
            {
                Messages.Bizlogic.DB_Messages_Center dbMsgCenter = new Messages.Bizlogic.DB_Messages_Center();
                // The display name is read from Frame_User per recipient over
                // Frame_ConnectionString; apart from the title, type, user, name and link URL, the
                // positional arguments are fixed empty strings and the number 1.
                dbMsgCenter.WaitHandle_Insert
                    (
                    Guid.NewGuid().ToString(), 
                    strMsgTitle, 
                    MessageType, 
                    userlist[i].ToString(), 
                    MisBizLogic2.DB.ExecuteToString("select displayname from Frame_User where userguid='" + SafeSql(userlist[i].ToString()) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString),
                    "", "", "", strLinkUrl, "", "", 1, "", "", "");
            }
        }

        /// <summary>
        /// Same flow as the overload above, for callers that hold no connection or transaction.
        /// </summary>
        public static void WaithandleAdd_BaseOnRule(string strMsgCode, string strMsgTitle, string strMsgSource, string strLinkUrl, string strHandleMethod)
        {
            ArrayList userlist = DB_Sys_MessageRule.GetObjectList(strMsgCode);
            string MessageType = "";

            if (strHandleMethod == "D")
            {
                MessageType = "阅读";
            }
            for (int i = 0; i < userlist.Count; i++)
            {
                Messages.Bizlogic.DB_Messages_Center dbMsgCenter = new Messages.Bizlogic.DB_Messages_Center();
                dbMsgCenter.WaitHandle_Insert
                    (
                    Guid.NewGuid().ToString(), 
                    strMsgTitle, 
                    MessageType, 
                    userlist[i].ToString(), 
                    MisBizLogic2.DB.ExecuteToString("select displayname from Frame_User where userguid='" + SafeSql(userlist[i].ToString()) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString),
                    "", "", "", strLinkUrl, "", "", 1, "", "", "");
            }
        }
        /// <summary>
        /// Writes one WAITHANDLE row inside the caller's transaction; a fresh GUID becomes its
        /// FlowStepGuid, the key later used by WaithandleDelete and WAITHANDLE_select.
        /// </summary>
        public static void WaithandleAdd_BaseOnUser(string strSendToUserCode, string strMsgTitle, string strMsgSource, string strLinkUrl, string strHandleMethod, string strMessageType, IDbTransaction trans, IDbConnection con)
        {
            string strWaitHandleGuid = Guid.NewGuid().ToString();
            // strMessageType travels in the strMsgCode slot and ends up in handleType, while
            // strHandleMethod ends up in cc.
            InsertWaitHandle(strSendToUserCode, strMsgTitle, strMessageType, strLinkUrl, strHandleMethod, strMsgSource, strWaitHandleGuid, trans, con);
        }

        /// <summary>
        /// Closes every WAITHANDLE row that shares the handleUrl of the given step, stamped with
        /// the current time, inside the caller's transaction.
        /// </summary>
        public static void WaithandleDelete(string flowStepGuid, IDbTransaction trans, IDbConnection con)
        {
            WAITHANDLE_Update(flowStepGuid, DateTime.Now, trans, con);
        }

        /// <summary>
        /// Same handleUrl-wide close without a caller transaction; the database clock supplies the
        /// date.
        /// </summary>
        public static void WaithandleDelete(string flowStepGuid)
        {
            WAITHANDLE_Update(flowStepGuid);
        }
        /// <summary>
        /// Stamps the current time only on still-open rows whose handleUrl equals the URL, so rows
        /// that already have a HDDATE keep their original date.
        /// </summary>
        public static void WaithandleDelete_ByHandleUrl(string strHandleUrl, IDbConnection con, IDbTransaction trans)
        {
            // The date is embedded as DateTime.ToString text, so its format follows the current
            // culture and must be one the database can parse.
            string strDelSql = "UPDATE [WAITHANDLE] SET HDDATE='" + DateTime.Now.ToString() + "' WHERE hdDate is null and handleUrl= '" + SafeSql(strHandleUrl) + "'";

            // trans and con are cast to the provider type that IsSQLServer selects, so objects
            // from the other provider throw InvalidCastException.
            if (new DBAccessBaseType().IsSQLServer)
                MisBizLogic2.DB.Execute_Trans_SQL(strDelSql, (SqlTransaction)trans, (SqlConnection)con);
            else
                MisBizLogic2.DB.Execute_Trans_Oracle(strDelSql, (OracleTransaction)trans, (OracleConnection)con);
        }



        #region    *************
        /// <summary>
        /// 移除待办消息
        /// </summary>
        /// <param name="strHandleUrl">url的参数设置必须是唯一所指向待办任务的参数，如信息中心ID，任务ID，指向数据库中具体的一条记录；</param>
        public static void MoveAway_WaitHandelMessage(string strHandleUrl, IDbTransaction trans, IDbConnection con)
        {
            // Needs a live HttpContext. When the query string carries flowStepGuid, that step is
            // closed in WAITHANDLE within the caller's transaction and strHandleUrl is not used.
            if (HttpContext.Current.Request.QueryString["flowStepGuid"] != null)
            {
                string flowStepGuid = HttpContext.Current.Request.QueryString["flowStepGuid"];
                WaithandleDelete(flowStepGuid, trans, con);
            }
            else
            {
                // Without flowStepGuid, every Messages_Center item whose HandleUrl equals the URL
                // is marked handled now, one call per item; these calls are not given trans or
                // con.
                DataView dv = MisBizLogic2.DB.ExecuteDataView("select MessageItemGuid from Messages_Center where HandleUrl='" + SafeSql(strHandleUrl) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
                for (int i = 0; i < dv.Count; i++)
                {
                    new DB_Messages_Center().WaitHandle_UpdateHandle(dv[i]["MessageItemGuid"].ToString(), DateTime.Now);
                }
            }
        }
        /// <summary>
        /// Request-independent variant: always closes by HandleUrl in Messages_Center, so it also
        /// works outside a web request.
        /// </summary>
        public static void MoveAway_WaitHandelMessage(string strHandleUrl)
        {
            DataView dv = MisBizLogic2.DB.ExecuteDataView("select MessageItemGuid from Messages_Center where HandleUrl='" + SafeSql(strHandleUrl) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
            for (int i = 0; i < dv.Count; i++)
            {
                new DB_Messages_Center().WaitHandle_UpdateHandle(dv[i]["MessageItemGuid"].ToString(), DateTime.Now);
            }
        } 
        #endregion


        /// <summary>
        /// Maps message-style arguments onto WAITHANDLE columns: strHandleMethod goes to cc,
        /// strMsgCode to handleType, strMsgSource to applyer and FlowStepGuid to flowStepGuid, with
        /// the current time as recdate.
        /// </summary>
        private static void InsertWaitHandle(string strSendToUserCode, string strMsgTitle, string strMsgCode, string strLinkUrl, string strHandleMethod, string strMsgSource, string FlowStepGuid, IDbTransaction trans, IDbConnection con)
        {

            WAITHANDLE_Insert(strSendToUserCode, DateTime.Now, strHandleMethod,
                strMsgTitle, strMsgCode, strLinkUrl, strMsgSource,
                FlowStepGuid, trans, con);
        }


        #region 执行sql ***
        /// <summary>
        /// 插入待办
        /// </summary>
        /// <param name="flowStepGuid">用flowStepGuid作为删除待办的关键字</param>
        private static void WAITHANDLE_Insert(
            string userGuid,
                  DateTime recdate,
                  string cc,
                  string subject,
                  string handleType,
                  string handleURL,
                  string applyer,
                string flowStepGuid, IDbTransaction trans, IDbConnection con)
        {
            // Every string value is quote-doubled and quoted, and recdate is written as
            // culture-formatted text; the column list and value list must stay in the same order
            // when either is edited.
            string strExecute = "insert into WAITHANDLE ( UserGuid,RECDATE,CC,SUBJECT,handleType,handleURL,applyer,FlowStepGuid) values ('" + SafeSql(userGuid) + "','" + recdate.ToString() + "','" + SafeSql(cc) + "','" + SafeSql(subject) + "','" + SafeSql(handleType) + "','" + SafeSql(handleURL) + "','" + SafeSql(applyer) + "','" + SafeSql(flowStepGuid) + "')";

            if (new DBAccessBaseType().IsSQLServer)
                MisBizLogic2.DB.Execute_Trans_SQL(strExecute, (SqlTransaction)trans, (SqlConnection)con);
            else
                MisBizLogic2.DB.Execute_Trans_Oracle(strExecute, (OracleTransaction)trans, (OracleConnection)con);
        }

        /// <summary>
        /// Instance method that only builds an insert statement for WAITHANDLE and returns it;
        /// nothing is executed, so the caller decides where and in which transaction it runs.
        /// </summary>
        public string WaiHandle_Sql(
              string userGuid,
                  DateTime recdate,
                  string cc,
                  string subject,
                  string handleType,
                  string handleURL,
                  string applyer,
                string flowStepGuid)
        {
            return "insert into [WAITHANDLE] ( UserGuid,RECDATE,CC,SUBJECT,handleType,handleURL,applyerId, applyer,FlowStepGuid) values ('" + SafeSql(userGuid) + "','" + recdate.ToString() + "','" + SafeSql(cc) + "','" + SafeSql(subject) + "','" + SafeSql(handleType) + "','" + SafeSql(handleURL) + "','" + SafeSql(applyer) + "','" + SafeSql(flowStepGuid) + "')";
        }

        /// <summary>
        /// 将待办设置为结束状态
        /// </summary>
        public static void WAITHANDLE_Update(string flowStepGuid, DateTime hdDate, IDbTransaction trans, IDbConnection con)
        {
            // The subquery finds the handleUrl of the row with this FlowStepGuid, and the update
            // closes every row with that handleUrl, so all recipients of one link close together.
            // The subquery must yield at most one value; when no row matches, handleUrl = NULL
            // matches nothing and no row changes.
            string strExecute = "UPDATE WAITHANDLE SET HDDATE='" + hdDate.ToString() + "' WHERE handleUrl=(select handleUrl from WAITHANDLE where FlowStepGuid='" + SafeSql(flowStepGuid) + "')";

            if (new DBAccessBaseType().IsSQLServer)
                MisBizLogic2.DB.Execute_Trans_SQL(strExecute, (SqlTransaction)trans, (SqlConnection)con);
            else
                MisBizLogic2.DB.Execute_Trans_Oracle(strExecute, (OracleTransaction)trans, (OracleConnection)con);
        }


        /// <summary>
        /// Closes only the rows carrying this exact FlowStepGuid, unlike WAITHANDLE_Update, which
        /// widens to the shared handleUrl; the close time comes from getdate() on the server.
        /// </summary>
        public static void WaithandleDeleteByGuid(string flowStepGuid, IDbTransaction trans, IDbConnection con)
        {
            string strExecute = "UPDATE WAITHANDLE SET HDDATE=getdate() WHERE FlowStepGuid='" + SafeSql(flowStepGuid) + "'";


            if (new DBAccessBaseType().IsSQLServer)
                MisBizLogic2.DB.Execute_Trans_SQL(strExecute, (SqlTransaction)trans, (SqlConnection)con);
            else
                MisBizLogic2.DB.Execute_Trans_Oracle(strExecute, (OracleTransaction)trans, (OracleConnection)con);
        }

        /// <summary>
        /// Non-transactional form of the handleUrl-wide close, run through ExecuteNonQuery with no
        /// caller transaction.
        /// </summary>
        public static void WAITHANDLE_Update(string flowStepGuid)
        {
            string strExecute = "UPDATE [WAITHANDLE] SET HDDATE=getdate() WHERE handleUrl=(select handleUrl from WAITHANDLE where FlowStepGuid='" + SafeSql(flowStepGuid) + "')";
            MisBizLogic2.DB.ExecuteNonQuery(strExecute);
        }

        /// <summary>
        /// 查询待办
        /// </summary>
        /// <param name="flowStepGuid"></param>
        public static DataView WAITHANDLE_select(string flowStepGuid)
        {
            // Returns every column of the rows with this FlowStepGuid; the view is empty when none
            // match.
            string strExecute = "select * from WAITHANDLE where flowStepGuid='" + SafeSql(flowStepGuid) + "'";
            return MisBizLogic2.DB.ExecuteDataView(strExecute);
        }
        /// <summary>
        /// 获取待办处理类型
        /// </summary>
        /// <param name="flowStepGuid"></param>
        /// <returns></returns>
        public static string GetHandleMethod(string flowStepGuid)
        {
            DataView dv_WaitHandle = WAITHANDLE_select(flowStepGuid);
            // Reads handletype from the first row, so a step with no WAITHANDLE row makes Rows[0]
            // throw; when several rows share the GUID, the first one returned wins.
            return dv_WaitHandle.Table.Rows[0]["handletype"].ToString();
        }

        /// <summary>
        /// 根据用户查询待办
        /// </summary>
        /// <param name="userGuid">登录用户的标识</param>
        /// <returns></returns>
        public static DataView GetWaitHandleList(string userGuid)
        {
            // Open items only: del null or 0 and no HDDATE, newest first by row_id.
            string strExecute = " select * from waithandle where isnull(del,0)=0 and (hddate is null) and userGuid='" + SafeSql(userGuid) + "' order by row_id desc";
            return MisBizLogic2.DB.ExecuteDataView(strExecute);
        }
        /// <summary>
        /// 根据用户查询待办
        /// </summary>
        /// <param name="userGuid">登录用户的标识</param>
        /// <returns></returns>
        public static DataView GetWaitHandleList(string userGuid, int top)
        {
            // CmdSwitch receives a TOP form and a ROWNUM form of one query. With top = 5 they read
            // "select top 5 * ..." and "... WHERE ROWNUM<=5"; the latter wraps the ordered query
            // so the limit applies after sorting.
            string strExecute = DatabaseSettings.CmdSwitch(
                 " select top " + top.ToString() + " * from waithandle where isnull(del,0)=0 and (hddate is null) and userGuid='" + SafeSql(userGuid) + "' order by row_id desc"
                 ,
                 " SELECT * FROM (select * from waithandle where isnull(del,0)=0 and (hddate is null) and userGuid='" + SafeSql(userGuid) + "' order by row_id desc) WHERE ROWNUM<=" + top.ToString());
            return MisBizLogic2.DB.ExecuteDataView(strExecute);
        }

        /// <summary>
        /// 根据用户查询待办
        /// </summary>
        /// <param name="userGuid">登录用户的标识</param>
        /// <returns></returns>
        public static DataView GetWaitHandleList(string userGuid, string otherCondition)
        {
            // otherCondition is appended verbatim after the userGuid test, so it can add further
            // and-clauses or an order by; an empty string leaves the base filter as it is.
            string strExecute = " select * from waithandle where  isnull(del,0)=0 and (hddate is null) and userGuid='" + SafeSql(userGuid) + "' " + otherCondition;
            return MisBizLogic2.DB.ExecuteDataView(strExecute);
        }

        /// <summary>
        /// 插入固定流程待办
        /// </summary>
        public void waitHandle_Add_FixedFlow_withAgentUserID(
										string userGuid,
										string userName,
										int eformID, 
										int eformsn, 
										string formName,
										DateTime recDate,
										DateTime appDate,
										string applyerGuid,
										string applyer,
										string cc,
										string important,
										string del,
										string subject, 
										string myopin, 
										string stepGuid,
										string handleType,
										string agentedUserGuid,
										string prevStepGuid,
										string strHandleUrl, IDbTransaction trans, IDbConnection con)
        {

            // Cuts the name at the first parenthesis, e.g. "Name(Office)" becomes "Name", and a
            // name starting with "(" becomes empty; userName and applyer must not be null, since
            // IndexOf would throw.
            if (userName.IndexOf("(") > -1)
            {
                userName = userName.Substring(0, userName.IndexOf("("));
            }
            if (applyer.IndexOf("(") > -1)
            {
                applyer = applyer.Substring(0,applyer.IndexOf("("));
            }
            
            // In this variant stepGuid is stored in stepsid, agentedUserGuid in flowver and
            // prevStepGuid in prevStepsid; the column list and the value lines below must stay in
            // the same order.
            string strExecute = "insert into WAITHANDLE ( userGuid,username,eformID,eformsn,formName,recDate,appDate,applyer,applyerId,cc,important,del,subject,myopin,stepsid,handleType,flowver,prevStepsid,handleUrl) values (";
            strExecute += "'" + SafeSql(userGuid) + "',"; 
			strExecute += "'" + SafeSql(userName) + "',"; 
			// eformID and eformsn are written as bare numbers, not quoted strings.
			strExecute += eformID.ToString() + ","; 
			strExecute += eformsn.ToString() + ","; 
			strExecute += "'" + SafeSql(formName) + "'," ;
			// Both dates use DateTime.ToString, so their text follows the current culture.
			strExecute += "'" + recDate.ToString() + "',"; 
			strExecute += "'" + appDate.ToString() + "',"; 
			strExecute += "'" + SafeSql(applyer) + "',"; 
			strExecute += "'" + SafeSql(applyerGuid) + "',"; 
			strExecute += "'" + SafeSql(cc) + "',"; 
			strExecute += "'" + SafeSql(important) + "',"; 
			strExecute += "'" + SafeSql(del) + "',"; 
			strExecute += "'" + SafeSql(subject) + "'," ;
			strExecute += "'" + SafeSql(myopin) + "',"; 
			strExecute += "'" + SafeSql(stepGuid) + "',"; 
			strExecute += "'" + SafeSql(handleType) + "',"; 
			strExecute += "'" + SafeSql(agentedUserGuid) + "',"; 
			strExecute += "'" + SafeSql(prevStepGuid) + "',"; 
			strExecute += "'" + SafeSql(strHandleUrl) + "')";

            // Same provider dispatch as the other transactional writers; the casts need matching
            // connection and transaction types.
            if (new DBAccessBaseType().IsSQLServer)
                MisBizLogic2.DB.Execute_Trans_SQL(strExecute, (SqlTransaction)trans, (SqlConnection)con);
            else
                MisBizLogic2.DB.Execute_Trans_Oracle(strExecute, (OracleTransaction)trans, (OracleConnection)con);
        }

        /// <summary>
        /// Same insert as the agent variant, except that the step keys go to the stepGuid and
        /// prevStepGuid columns and nothing is written to flowver.
        /// </summary>
        public void waitHandle_Add_FixedFlow_NoAgentUserID(
										string userGuid,
										string userName,
										int eformID, 
										int eformsn, 
										string formName, 
										DateTime recDate,
										DateTime appDate,
										string applyerGuid,
										string applyer,
										string cc,
										string important,
										string del,
										string subject, 
										string myopin, 
										string stepGuid,
										string handleType,
										string prevStepGuid,
										string strHandleUrl, IDbTransaction trans, IDbConnection con)
        {
            // Same parenthesis trimming as above, with the same non-null requirement.
            if (userName.IndexOf("(") > -1)
            {
                userName = userName.Substring(0, userName.IndexOf("("));
            }
            if (applyer.IndexOf("(") > -1)
            {
                applyer = applyer.Substring(0,applyer.IndexOf("("));
            }
            string strExecute = "insert into WAITHANDLE ( userGuid,userName,eformID,eformsn,formName,recDate,appDate,applyer,applyerId,cc,important,del,subject,myopin,stepGuid,handleType,prevStepGuid,HandleUrl) values (";
            strExecute += "'" + SafeSql(userGuid) + "',"; 
			strExecute += "'" + SafeSql(userName) + "',"; 
			strExecute += eformID.ToString() + ","; 
			strExecute += eformsn.ToString() + ","; 
			strExecute += "'" + SafeSql(formName) + "',"; 
			strExecute += "'" + recDate.ToString() + "',"; 
			strExecute += "'" + appDate.ToString() + "',"; 
			strExecute += "'" + SafeSql(applyer) + "',"; 
			strExecute += "'" + SafeSql(applyerGuid) + "'," ;
			strExecute += "'" + SafeSql(cc) + "',"; 
			strExecute += "'" + SafeSql(important) + "',"; 
			strExecute += "'" + SafeSql(del) + "'," ;
			strExecute += "'" + SafeSql(subject) + "',"; 
			strExecute += "'" + SafeSql(myopin) + "',"; 
			strExecute += "'" + SafeSql(stepGuid) + "',"; 
			strExecute += "'" + SafeSql(handleType) + "',"; 
			strExecute += "'" + SafeSql(prevStepGuid) + "',"; 
			strExecute += "'" + SafeSql(strHandleUrl) + "')";

            if (new DBAccessBaseType().IsSQLServer)
                MisBizLogic2.DB.Execute_Trans_SQL(strExecute, (SqlTransaction)trans, (SqlConnection)con);
            else
                MisBizLogic2.DB.Execute_Trans_Oracle(strExecute, (OracleTransaction)trans, (OracleConnection)con);
        }

        /// <summary>
        /// Lists the rows of one form serial number whose cc is H, A, T, M or Q, ordered by flowsn
        /// and then by appdate.
        /// </summary>
        public DataView getFixedFlowOpions(int nEformsn)
        {
            // stepname is the groupname of the matching flowsteps row, or the literal 会签 when
            // there is none; the subquery must return at most one groupname per row.
            string strExecute = "select waithandle.*, isnull((select groupname from flowsteps where stepsid=waithandle.stepsid),'会签') as stepname from waithandle where eformsn=" + nEformsn.ToString() + " and (cc='H' or cc='A' or cc='T' or cc='M' or cc='Q')  order by flowsn ,appdate asc";
            return MisBizLogic2.DB.ExecuteDataView(strExecute);
        }


        #endregion


        #region 不带链接拼出来的通知消息
        /// <summary>
        /// Sends one Messages_Center item to a single user; only strMessageType "D" sets the label
        /// 阅读, otherwise the type is empty.
        /// </summary>
        public static void WaithandleAdd_BaseOnUser(string strSendToUserCode, string strMsgTitle, string strMsgSource, string strLinkUrl, string strHandleMethod, string strMessageType)
        {
            string MessageType = "";
            if (strMessageType == "D")
            {
                MessageType = "阅读";
            }

            Messages.Bizlogic.DB_Messages_Center dbMsgCenter = new Messages.Bizlogic.DB_Messages_Center();
            dbMsgCenter.WaitHandle_Insert(
                            Guid.NewGuid().ToString(),
                            strMsgTitle,
                            MessageType,
                            strSendToUserCode,
                            MisBizLogic2.DB.ExecuteToString("select displayname from Frame_User where userguid='" + SafeSql(strSendToUserCode) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString),
                           "", "", "", strLinkUrl, "", "", 1, "", "", "");


        }


        /// <summary>
        /// Without a transaction the item goes to Messages_Center instead of WAITHANDLE, and
        /// FlowStepGuid becomes its item identifier.
        /// </summary>
        private static void InsertWaitHandle(string strSendToUserCode, string strMsgTitle, string strMsgCode, string strLinkUrl, string strHandleMethod, string strMsgSource, string FlowStepGuid)
        {
            WAITHANDLE_Insert(strSendToUserCode, DateTime.Now, strHandleMethod,
                strMsgTitle, strMsgCode, strLinkUrl, strMsgSource,
                FlowStepGuid);
        }

        private static void WAITHANDLE_Insert(
            string userGuid,
                  DateTime recdate,
                  string cc,
                  string subject,
                  string handleType,
                  string handleURL,
                  string applyer,
                string flowStepGuid)
        {
            // Only flowStepGuid, subject, handleType, userGuid, the looked-up display name and
            // handleURL reach this insert; recdate, cc and applyer are not part of it.
            Messages.Bizlogic.DB_Messages_Center dbMsgCenter = new Messages.Bizlogic.DB_Messages_Center();
            dbMsgCenter.WaitHandle_Insert(
                flowStepGuid,
                subject,
                handleType,
                userGuid,
                MisBizLogic2.DB.ExecuteToString("select displayname from Frame_User where userguid='" + SafeSql(userGuid) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString),
                        "", "", "", handleURL, "", "", 1, "", "", "");
        }
        #endregion



        #region 固定消息流转到待办
        /// <summary>
        /// Fixed-flow variant that records the sender. Handle method "C" gives 阅读 and every other
        /// value gives 办理, whereas the other overloads test "D".
        /// </summary>
        public static void WaithandleAdd_BaseOnUser(string strSendToUserCode, string strMsgTitle, string strLinkUrl, string strHandleMethod, string PVI_Guid)
        {
            string MessageType = "";

            if (strHandleMethod == "C")
            {
                MessageType = "阅读";
            }
            else
            {
                MessageType = "办理";
            }
            // Requires a web request whose session holds UserGuid and OUGuid; a missing key makes
            // ToString throw NullReferenceException.
            string SendUserCode = HttpContext.Current.Session["UserGuid"].ToString();
            // The OU stored with the message is read from the current session, the same session
            // that supplies the sender's UserGuid.
            string SendToOUCode = HttpContext.Current.Session["OUGuid"].ToString();
            string SendToUserName = ContextHelper.GetDisplayName();
            string ReceiveUserName = MisBizLogic2.DB.ExecuteToString("select displayname from Frame_User where userguid='" + SafeSql(strSendToUserCode) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
            DB_Messages_Center dbMsgCenter = new DB_Messages_Center();
            // This overload also passes the current time and PVI_Guid as the last two arguments,
            // alongside the sender's guid, display name and OU.
            dbMsgCenter.WaitHandle_Insert(Guid.NewGuid().ToString(), strMsgTitle, MessageType, strSendToUserCode, ReceiveUserName, SendUserCode, SendToUserName,
           "", strLinkUrl, SendToOUCode, "", 1, "", "", "", "", DateTime.Now, PVI_Guid);


        }
        #endregion

        #region 不带链接拼出来的通知消息
        /// <summary>
        /// Sends the same message to several users given as one ';'-separated string.
        /// </summary>
        public static void WaithandleAdd_BaseOnUserMore(string strSendToUserCode, string strMsgTitle, string strMsgSource, string strLinkUrl, string strHandleMethod, string strMessageType)
        {
            string MessageType = "";
            if (strMessageType == "D")
            {
                MessageType = "阅读";
            }
            string[] userCode = strSendToUserCode.Split(';');

            // The loop stops before the last split element, so the list must end with ';'.
            // "u1;u2;" splits into u1, u2 and an empty tail and sends two items; "u1;u2" sends
            // only to u1, and an empty string sends nothing.
            for (int i = 0; i < userCode.Length - 1; i++)
            {
                DB_Messages_Center dbMsgCenter = new DB_Messages_Center();
                dbMsgCenter.WaitHandle_Insert(
                                Guid.NewGuid().ToString(),
                                strMsgTitle,
                                MessageType,
                                userCode[i],
                                MisBizLogic2.DB.ExecuteToString("select displayname from Frame_User where userguid='" + SafeSql(userCode[i]) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString),
                               "", "", "", strLinkUrl, "", "", 1, "", "", "");
            }

        }


        #endregion
        #region 消息规则
        /// <summary>
        /// Rule-based sender that reports its outcome as text: 消息规则不存在 when the rule code has no
        /// row, otherwise 记录写入成功 after one item per recipient, even when the recipient list is
        /// empty.
        /// </summary>
        public static string WaithandleAdd_BaseOnRule(string strMsgCode, string strMsgTitle, string strLinkUrl, string strHandleMethod)
        {
            #region 消息规则中如果处于规则读取不成功的情况报的错
            DataView MessageRule = DB_Sys_MessageRule.Message_Rule_select(strMsgCode);
            // Message_Rule_select and GetObjectList are both keyed by the rule code, and only the
            // first rule row is read below.
            if (MessageRule.Count <= 0)
            {
                return "消息规则不存在";
            }
            #endregion
            ArrayList userlist = DB_Sys_MessageRule.GetObjectList(strMsgCode);

            // MinValue is what LimitedTimePoint keeps whenever no deadline is computed.
            DateTime LimitedTimePoint = DateTime.MinValue;
            string ImportType = "0";

            #region  限制时间点
            // A deadline is computed only when TimeLimitEnable reads "true" in any letter case;
            // TimeLimit and TimeLimitUnit must then hold numeric text, since Convert throws on
            // empty or non-numeric values.
            if (MessageRule[0]["TimeLimitEnable"].ToString() != null && MessageRule[0]["TimeLimitEnable"].ToString().ToLower().Equals("true"))
            {
                double TimeLimit = 0;
                int TimeLimitUnit = 0;
                if (MessageRule[0]["TimeLimit"].ToString() != null)
                    TimeLimit = Convert.ToDouble(MessageRule[0]["TimeLimit"].ToString());
                if (MessageRule[0]["TimeLimitUnit"].ToString() != null)
                    TimeLimitUnit = Convert.ToInt32(MessageRule[0]["TimeLimitUnit"].ToString());
                // Unit codes other than 55, 50, 60 and 70 leave LimitedTimePoint at
                // DateTime.MinValue.
                switch (TimeLimitUnit)
                {
                    case 55:
                        {
                            // The whole part goes to DB_WorkingDay.GetNextDays and the fraction is
                            // added as hours: TimeLimit 2.5 asks for 2 days from now and then adds
                            // 0.5 hours, i.e. 30 minutes.
                            double tmp = TimeLimit - Math.Floor(TimeLimit);
                            LimitedTimePoint = Convert.ToDateTime(new Frame.Bizlogic.WorkingDay.DB_WorkingDay().GetNextDays(DateTime.Now, (int)(Math.Floor(TimeLimit))));
                            LimitedTimePoint = LimitedTimePoint.AddHours(tmp);
                            break;
                        }
                    case 50:
                        {
                            // These units add the limit straight to the clock time as days, hours
                            // or minutes, keeping fractions; TimeLimit 1.5 here means 36 hours.
                            LimitedTimePoint = DateTime.Now.AddDays(TimeLimit);
                            break;
                        }
                    case 60:
                        {
                            LimitedTimePoint = DateTime.Now.AddHours(TimeLimit);
                            break;
                        }
                    case 70:
                        {
                            LimitedTimePoint = DateTime.Now.AddMinutes(TimeLimit);
                            break;
                        }
                }
            }
            #endregion

            string MessageType = "";

            // Handle method "D" gives 阅读 and every other value, including null, gives 办理.
            if (strHandleMethod == "D")
            {
                MessageType = "阅读";
            }

            else
            {
                MessageType = "办理";
            }

            #region 写数据库方法
            for (int i = 0; i < userlist.Count; i++)
            {
                // The GUID is kept so that WaitHandle_UpdateMessage can find the item just
                // inserted.
                string MessageItemGuid = Guid.NewGuid().ToString();
                DB_Messages_Center dbMsgCenter = new DB_Messages_Center();
                dbMsgCenter.WaitHandle_Insert(
                    MessageItemGuid,
                    strMsgTitle,
                    MessageType,
                    userlist[i].ToString(),
                    MisBizLogic2.DB.ExecuteToString("select displayname from Frame_User where userguid='" + SafeSql(userlist[i].ToString()) + "'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString),
                    "", "", "", strLinkUrl, "", "", 1, "", "", "", DateTime.Now);

                // Second write per recipient: sets MessageType, the computed deadline and
                // ImportType, which is always "0" here, on the item created above.
                WaitHandle_UpdateMessage(MessageItemGuid, MessageType, LimitedTimePoint, ImportType);
            }
            return "记录写入成功";
            #endregion
        }
        /// <summary>
        /// 更改消息中间件数据
        /// </summary>
        /// <param name="MessageItemGuid"></param>
        /// <param name="MessageType"></param>
        /// <param name="LimitedTimePoint"></param>
        /// <param name="ImportType"></param>
        public static void WaitHandle_UpdateMessage(string MessageItemGuid, string MessageType, DateTime LimitedTimePoint, string ImportType)
        {
            // Opens the database registered under the name that Conn.GetConnectionStringName
            // returns for Messages_ConnectionString, apart from any caller transaction.
            Database db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionStringName("Messages_ConnectionString"));

            // CmdSwitch gets an @-placeholder form and a :-placeholder form of the same update;
            // the values are bound as parameters, not concatenated.
            string strSql = DatabaseSettings.CmdSwitch(
               "UPDATE Messages_Center SET MessageType=@MessageType,LimitedTimePoint=@LimitedTimePoint,ImportType=@ImportType WHERE  MessageItemGuid=@MessageItemGuid   "
               ,
               "UPDATE Messages_Center SET MessageType=:MessageType,LimitedTimePoint=:LimitedTimePoint,ImportType=:ImportType WHERE  MessageItemGuid=:MessageItemGuid   ");


            System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddInParameter(cmd, "MessageType", System.Data.DbType.String, MessageType);
            db.AddInParameter(cmd, "LimitedTimePoint", System.Data.DbType.DateTime, LimitedTimePoint);
            db.AddInParameter(cmd, "ImportType", System.Data.DbType.String, ImportType);
            db.AddInParameter(cmd, "MessageItemGuid", System.Data.DbType.String, MessageItemGuid);
            // Updates zero rows, with no error, when no item has this MessageItemGuid.
            db.ExecuteNonQuery(cmd);
        } 
        #endregion
    }
}
