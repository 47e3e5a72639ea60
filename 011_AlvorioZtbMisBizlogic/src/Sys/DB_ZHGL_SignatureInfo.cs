/*
 * Reads and writes signature records in two tables: ZHGL_HtmlSignatureInfo, keyed by HtmlGuid and
 * RowGuid with the signer in Sig_Code, and ZHGL_PdfSignatureInfo, keyed by FileGuid. Every method
 * builds a fresh Database from the AlvorioMis connection string, lets CmdSwitch choose between an
 * @-parameter and a :-parameter spelling of the statement, binds the values and executes. The
 * overloads that take a DbTransaction build the command on that transaction's connection so the
 * delete joins the caller's unit of work. Without a transaction, each statement commits on its
 * own. DeleteAllByAttachGuid uses one GUID both as HtmlGuid and as FileGuid to clear both tables.
 * The class holds no fields, so calls share no state.
 */
using System;


namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    using System.Data;
    using System.Data.Common;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;

    /// <summary>
    /// DB 数据操作类
    /// </summary>
    public class DB_ZHGL_SignatureInfo
    {

        /// <summary>
        /// Called with one argument, overload resolution picks this method rather than the
        /// optional-parameter one. Both deletes run as independent commands, so if the PDF delete
        /// fails, the HTML rows are already gone.
        /// </summary>
        public void DeleteAllByAttachGuid(string FileGuid)
        {
            // The HTML rows are removed before the PDF rows, and both use the same GUID value.
            this.DeleteHTMLSignature(FileGuid);
            this.DeletePDFSingature(FileGuid);
           
        }
        /// <summary>
        /// Passing tran to both calls puts both deletes inside the caller's transaction, so its
        /// commit or rollback covers them together. With tran null, this behaves like the
        /// one-argument version.
        /// </summary>
        public void DeleteAllByAttachGuid(string FileGuid, DbTransaction tran = null)
        {

            this.DeleteHTMLSignature(FileGuid, tran);
            this.DeletePDFSingature(FileGuid, tran);

        }
        /// <summary>
        /// 按照HtmlGuid删除
        /// </summary>
        /// <param name="HtmlGuid"></param>
        public void DeleteHTMLSignature(string HtmlGuid)
        {
             
            // Deletes every HTML signature row for the HtmlGuid, whoever signed it. Zero matching
            // rows is not an error.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid ",
                                                    @"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid ");
            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
            db.ExecuteNonQuery(dbcmd);
        }
        /// <summary>
        /// 按照HtmlGuid删除
        /// </summary>
        /// <param name="HtmlGuid"></param>
        public void DeleteHTMLSignature(string HtmlGuid, DbTransaction tran = null)
        {

            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(@"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid ",
                                                    @"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid ");
            // A command made by db.GetSqlStringCommand has no link to the caller's transaction.
            // The transactional path therefore creates the command from tran.Connection and sets
            // Transaction so the DELETE runs inside it.
            DbCommand dbcmd = null;
            if (tran == null)
            {
                dbcmd = db.GetSqlStringCommand(sql);
            }
            else
            {
                dbcmd = tran.Connection.CreateCommand();
                dbcmd.CommandText = sql;
                dbcmd.Transaction = tran;
            }
            // AddInParameter works on any DbCommand, so both paths bind the value the same way.
            db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
            if (tran == null)
            {
                db.ExecuteNonQuery(dbcmd);
            }
            else
            {
                // This path executes on the command itself so it stays on the transaction's
                // connection. The caller must keep that connection open and commit or roll back
                // afterwards.
                dbcmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 按照RowGuid删除
        /// </summary>
        /// <param name="RowGuid"></param>
        public void Delete(string RowGuid)
        {

            // Removes a single HTML signature row by its RowGuid. PDF signature rows are not
            // touched.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  RowGuid=@RowGuid ",
                                                    @"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  RowGuid=:RowGuid ");
            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "RowGuid", DbType.String, RowGuid);
            db.ExecuteNonQuery(dbcmd);
        }
       
        /// <summary>
        /// 删除Html签章
        /// </summary>
        /// <param name="HtmlGuid"></param>
        /// <param name="UserGuid"></param>
        public void DeleteHTMLSignature(string HtmlGuid, string UserGuid)
        {
            // Removes only one signer's rows on this HTML: the UserGuid argument is matched
            // against Sig_Code. Other users' signatures on the same HtmlGuid stay.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid And Sig_Code=@Sig_Code",
                                                    @"DELETE FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid And Sig_Code=:Sig_Code");
            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
            db.AddInParameter(dbcmd, "Sig_Code", DbType.String, UserGuid);
            db.ExecuteNonQuery(dbcmd);
        }

        /// <summary>
        /// 删除全部文件签章
        /// </summary>
        /// <param name="FileGuid"></param>
        public void DeletePDFSingature(string FileGuid)
        {
            // Passing null explicitly binds to the two-parameter overload, which then builds its
            // command from db and runs it outside any transaction.
            this.DeletePDFSingature(FileGuid, null);
        }
        /// <summary>
        /// 删除全部文件签章
        /// </summary>
        /// <param name="FileGuid"></param>
        public void DeletePDFSingature(string FileGuid,DbTransaction tran=null)
        {

            // Removes every PDF signature row for the file, whatever its YearFlag value.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"DELETE FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=@FileGuid ",
                                                    @"DELETE FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=:FileGuid ");
            DbCommand dbcmd = null;
            if (tran == null)
            {
                dbcmd = db.GetSqlStringCommand(sql);
            }
            else
            {
                dbcmd = tran.Connection.CreateCommand();
                dbcmd.CommandText = sql;
                dbcmd.Transaction = tran;
            }
            // As in the HTML overload, only command creation and execution differ between the two
            // paths. The binding is shared.
            db.AddInParameter(dbcmd, "FileGuid", DbType.String, FileGuid);
            if (tran == null)
            {
                db.ExecuteNonQuery(dbcmd);
            }
            else
            {
                dbcmd.ExecuteNonQuery();
            }
            
        }

        /// <summary>
        /// 按照HTMLGuid返回数据
        /// </summary>
        /// <param name="HtmlGuid"></param>
        /// <returns></returns>
        public DataView SelectHTMLSignature(string HtmlGuid)
        {
            // Returns every column of all HTML signature rows for the HtmlGuid, from any signer.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"SELECT  * FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid ",
                                                    @"SELECT * FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid ");
            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
            return db.ExecuteDataView(dbcmd);
        }
        /// <summary>
        /// 按照HTMLGuid返回已签章次数
        /// </summary>
        /// <param name="HtmlGuid"></param>
        /// <returns></returns>
        public int SelectHTMLSignCount(string HtmlGuid)
        {
            // Count(*) always returns one row, so ExecuteScalar yields a number and this returns 0
            // when nothing is signed.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"SELECT  Count(*) FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid ",
                                                    @"SELECT  Count(*) FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid ");
            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
            Object reObj = db.ExecuteScalar(dbcmd);
            return Convert.ToInt32(reObj);
        }

        /// <summary>
        /// 按照HTMLGuid返回数据
        /// </summary>
        /// <param name="HtmlGuid"></param>
        /// <returns></returns>
        public DataView SelectHTMLSignature(string HtmlGuid, string UserGuid)
        {
            // When DB_AllowTo.IsZBB() is false, the result holds signatures by every user whose
            // login row shares the DanWeiGuid of UserGuid. When it is true, only UserGuid's own
            // signatures are returned.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = string.Empty;
            if (!DB_AllowTo.IsZBB())
            {
                //可以看到该单位所有用户的签章
                AlvorioWebProxy.HuiYuanInfo.HuiYuanInfo wproxy = new AlvorioWebProxy.HuiYuan.DynHuiYuanService();
                // First fetch the login row for UserGuid to read its DanWeiGuid from the first
                // row, then fetch all login rows carrying that DanWeiGuid.
                DataSet dsUser = wproxy.GetLoginInfo("UserGuid", UserGuid);
                string DanWeiGuids = string.Empty;
                if (dsUser.Tables.Count > 0)
                {
                    DataSet ds = wproxy.GetLoginInfo("DanWeiGuid", dsUser.Tables[0].Rows[0]["DanWeiGuid"].ToString());
                    if (dsUser.Tables.Count > 0)
                    {
                        DataView dvUser = ds.Tables[0].DefaultView;
                        for (int i = 0; i < dvUser.Count; i++)
                        {
                            // Builds a quoted, comma-separated list, skipping empty values and
                            // doubling quotes. For example, users u1, (empty) and u'2 give
                            // 'u1','u''2' once TrimEnd drops the last comma.
                            if (!string.IsNullOrEmpty(Convert.ToString(dvUser[i]["UserGuid"])))
                                DanWeiGuids = DanWeiGuids + "'" + Convert.ToString(dvUser[i]["UserGuid"]).Replace("'", "''") + "',";
                        }
                        DanWeiGuids = DanWeiGuids.TrimEnd(',');
                    }
                }
                // The user list is placed into the SQL text as literals. Only HtmlGuid is a bound
                // parameter here.
                sql = DatabaseSettings.CmdSwitch(@"SELECT * FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid  And Sig_Code in (" + DanWeiGuids + ")",
                                                   @"SELECT * FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid  And Sig_Code in (" + DanWeiGuids + ")");
                DbCommand dbcmd = db.GetSqlStringCommand(sql);
                db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
                return db.ExecuteDataView(dbcmd);
              
            }
            else
            {
                // Same filter as IsSignatureByUserGuid, but it returns the matching rows instead
                // of a yes/no.
                sql = DatabaseSettings.CmdSwitch(@"SELECT * FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid  And Sig_Code=@Sig_Code",
                                                  @"SELECT * FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid  And Sig_Code=:Sig_Code"); 
                DbCommand dbcmd = db.GetSqlStringCommand(sql);
                db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
                db.AddInParameter(dbcmd, "Sig_Code", DbType.String, UserGuid);
                return db.ExecuteDataView(dbcmd);
            }
            
        }
        /// <summary>
        /// 插入PDF签章信息
        /// </summary>
        /// <param name="AttachGuid"></param>
        /// <param name="Sig_Code"></param>
        /// <param name="Sig_Name"></param>
        /// <param name="Type"></param>
        /// <param name="Result"></param>
        public void InsertPDFSign(string AttachGuid, string Sig_Code, string Sig_Name, string Type, string Result)
        {
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            // RowGuid comes from newid() in the database, so callers never supply it. Sig_Date is
            // the application server's local time at insert.
            string sql = DatabaseSettings.CmdSwitch(@"INSERT INTO ZHGL_PdfSignatureInfo(RowGuid,FileGuid,Sig_Code,Sig_Name,Sig_Date,OperateUserName,YearFlag) VALUES (newid(),@FileGuid,@Sig_Code,@Sig_Name,@Sig_Date,@OperateUserName,@YearFlag)",
                                                    @"INSERT INTO ZHGL_PdfSignatureInfo(RowGuid,FileGuid,Sig_Code,Sig_Name,Sig_Date,OperateUserName,YearFlag) VALUES (newid(),:FileGuid,:Sig_Code,:Sig_Name,:Sig_Date,:OperateUserName,:YearFlag)");
            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "FileGuid", DbType.String, AttachGuid);
            db.AddInParameter(dbcmd, "Sig_Code", DbType.String, Sig_Code);
            db.AddInParameter(dbcmd, "Sig_Name", DbType.String, Sig_Name);
            db.AddInParameter(dbcmd, "Sig_Date", DbType.DateTime, DateTime.Now);
            // OperateUserName stores the signing type: "MCERT" is kept as given, "0" becomes
            // "IWEBOA" and any other value becomes "SERVER". Type must be non-null, because Equals
            // is called on it.
            if (Type == "MCERT")
                db.AddInParameter(dbcmd, "OperateUserName", DbType.String, Type);
            else
                db.AddInParameter(dbcmd, "OperateUserName", DbType.String, Type.Equals("0") ? "IWEBOA" : "SERVER");
            // The Result argument goes into YearFlag. GetSignCnt counts only rows where it is '1'.
            db.AddInParameter(dbcmd, "YearFlag", DbType.String, Result);
            db.ExecuteNonQuery(dbcmd);
        }

        /// <summary>
        /// 按照HtmlGuid和UserGuid查询
        /// </summary>
        /// <param name="HtmlGuid"></param>
        /// <param name="UserGuid"></param>
        /// <returns></returns>
        public bool IsSignatureByUserGuid(string HtmlGuid, string UserGuid)
        {

            // True when this user has at least one signature on the HtmlGuid. Several rows by the
            // same user still give true.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"SELECT Count(*) FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=@HtmlGuid AND Sig_Code=@Sig_Code  ",
                                                    @"SELECT Count(*) FROM ZHGL_HtmlSignatureInfo WHERE  HtmlGuid=:HtmlGuid AND Sig_Code=:Sig_Code ");

            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "HtmlGuid", DbType.String, HtmlGuid);
            db.AddInParameter(dbcmd, "Sig_Code", DbType.String, UserGuid);
            object reObj = db.ExecuteScalar(dbcmd);
            return Convert.ToInt32(reObj) > 0;
        }
        //是否签章
        public bool IsSign(string RowGuid, string UserGuid)
        {
            // Like IsSignatureByUserGuid, but matches one signature row by RowGuid instead of all
            // rows of an HtmlGuid.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"SELECT Count(*) FROM ZHGL_HtmlSignatureInfo WHERE  RowGuid=@RowGuid AND Sig_Code=@Sig_Code  ",
                                                    @"SELECT Count(*) FROM ZHGL_HtmlSignatureInfo WHERE  RowGuid=:RowGuid AND Sig_Code=:Sig_Code ");

            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "RowGuid", DbType.String, RowGuid);
            db.AddInParameter(dbcmd, "Sig_Code", DbType.String, UserGuid);
            object reObj = db.ExecuteScalar(dbcmd);
            return Convert.ToInt32(reObj) > 0;
        }
        /// <summary>
        /// 按照FileGuid获取签章次数
        /// </summary>
        /// <param name="FileGuid"></param>
        /// <returns></returns>
        public int GetSignCnt(string FileGuid)
        {
            // Counts only PDF rows whose YearFlag is '1'. For example, three InsertPDFSign calls
            // with Result "1", "0" and "1" give 2.
            Database db = DatabaseFactory.CreateDatabase(Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch(@"SELECT Count(*) FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=@FileGuid AND yearflag='1'",
                                                    @"SELECT Count(*) FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=:FileGuid AND yearflag='1'");

            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "FileGuid", DbType.String, FileGuid);
            object reObj = db.ExecuteScalar(dbcmd);
            return Convert.ToInt32(reObj);

        }
    }
}
