/*
 * Manages attachment records in ZHGL_AttachInfo_YeWu together with their content. The content
 * lives either as a file under a configured storage folder (the row's FilePath) or as a
 * Frame_AttachStorage row in an attachment database named by Attach_ConnectionStringName.
 * GetAttachConnectionString decides for each attachment which of the two places holds the bytes,
 * and the read, update, length and delete methods branch on its result. Uploads call GetSaveMode
 * to choose file or database storage, write the content, and only then insert or update the
 * metadata row. SQL for the main database is written once with @ markers and passed to
 * DatabaseSettings.CmdSwitch with a : copy. The attachment database instead picks its text by
 * inspecting its own provider factory.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Data.Common;
using System.IO;
using System.Data.SqlClient;
using System.Text;
using Alvorio.MisBizLogic2;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// Each instance reads its two provider settings from configuration when it is constructed and
    /// holds no other state. Every method creates its own Database objects, so methods can be
    /// called in any order on one instance, and they call each other freely.
    /// </summary>
    public class DB_ZHGL_AttachInfo_YeWu
    {
        /// <summary>
        /// Both fields are fixed when the instance is created. isNeedDoFactory is true only when
        /// AttachDatabaseType is configured with a non-empty value, and only then is
        /// dbProviderFactory passed to CreateDatabase for the attachment database.
        /// dbProviderFactory names the SQL Server client when the setting is "1" or absent, and the
        /// Oracle client for any other value such as "2".
        /// </summary>
        private bool isNeedDoFactory = !String.IsNullOrEmpty(Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("AttachDatabaseType"));
        //附件管辖范围库的类型，1：SQLServer库，2：oracle库
        private string dbProviderFactory = Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("AttachDatabaseType", "1") == "1" ? "System.Data.SqlClient" : "System.Data.OracleClient";

        public DB_ZHGL_AttachInfo_YeWu()
        {
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.SelectByTaskCode(string ClientGuid, string TaskCode)
        /// </summary>
        public DataView SelectByTaskCode(string ClientGuid, string TaskCode)
        {
            // Returns, for one client, the attachments of every file code linked to the task. The
            // join matches each attachment's ClientType against FileCode in
            // View_ZHGL_ScanFileAndTask, so an attachment whose ClientType is not listed for
            // TaskCode is left out. Rows come back in Row_ID order.
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "SELECT a.Attach_ConnectionStringName,a.UploadUserGuid,a.UploadUserDisplayName,a.UploadDateTime,a.AttachFileName,a.ClientGuid,a.ClientType,a.AuditStatus,a.AttachGuid,a.AttachLength,a.UploadDWName,a.UploadDWGuid,a.ContentType,a.FilePath FROM ZHGL_AttachInfo_YeWu a INNER JOIN View_ZHGL_ScanFileAndTask b ON a.ClientType=b.FileCode WHERE a.ClientGuid=@ClientGuid AND b.TaskCode=@TaskCode Order By a.Row_ID asc";
            // CmdSwitch receives the same text twice: once with @ parameter markers and once with
            // every @ turned into :. The two dialect forms therefore stay in step, which works
            // only because the text contains no other @ characters.
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "TaskCode", System.Data.DbType.String, TaskCode);
            return database.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.Select(string ClientGuid)
        /// </summary>
        public DataView Select(string ClientGuid)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Only rows without a PartType are returned, and the two texts differ beyond the
            // parameter marker. The @ form tests PartType = '' while the : form tests PartType is
            // null, because Oracle stores an empty string as NULL and a NULL never matches with =.
            string strSql = DatabaseSettings.CmdSwitch("SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid And PartType = '' Order By Row_ID asc",
                "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=:ClientGuid And  PartType is null Order By Row_ID asc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            return database.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.Select_All(string ClientGuid)
        /// </summary>
        public DataView Select_All(string ClientGuid)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Unlike Select, no PartType filter is applied. RowGuid, PartType and IsQianZhang are
            // added to the column list, so callers get every part of the client's attachments.
            string strSql = "SELECT RowGuid,Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,PartType,IsQianZhang,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid Order By Row_ID asc";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            return database.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.Select(string ClientGuid,string ClientType)
        /// </summary>
        public DataView Select(string ClientGuid, string ClientType)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Narrows Select(ClientGuid) to one ClientType. The same split between '' and IS NULL
            // for the PartType test applies to the two texts.
            string strSql = DatabaseSettings.CmdSwitch("SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid AND ClientType=@ClientType And PartType = '' Order By Row_ID asc",
                "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=:ClientGuid AND ClientType=:ClientType And PartType is null Order By Row_ID asc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            return database.ExecuteDataView(dbCommand);
        }

        public DataView SelectByContentType(string ClientGuid, string ClientType)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Same as Select(ClientGuid, ClientType), but keeps only rows whose ContentType equals
            // 'application/pdf'. DeleteRebuildAttachByTaskCode uses it for task entries of
            // FileType "7".
            string strSql = DatabaseSettings.CmdSwitch("SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid AND ClientType=@ClientType And PartType = '' AND ContentType='application/pdf' Order By Row_ID asc",
                "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=:ClientGuid AND ClientType=:ClientType And PartType is null AND ContentType='application/pdf' Order By Row_ID asc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            return database.ExecuteDataView(dbCommand);
        }


        /// <summary>
        /// （大量IO）AttachInfoDAL.Select_NoPartType(string ClientGuid,string ClientType)
        /// </summary>
        public DataView Select_NoPartType(string ClientGuid, string ClientType)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Although it restricts by ClientType like Select, it applies no PartType test and
            // adds PartType to the columns, so rows of every part come back.
            string strSql = "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,PartType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid AND ClientType=@ClientType Order By Row_ID asc";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            return database.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.Select_ByPartType(string ClientGuid,string PartType)
        /// </summary>
        public DataView Select_ByPartType(string ClientGuid, string PartType)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // An empty PartType behaves differently per database. On SQL Server it matches rows
            // stored with ''. Under Oracle an empty string becomes NULL, so the = comparison
            // matches nothing.
            string strSql = "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid AND PartType=@PartType Order By Row_ID asc";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "PartType", System.Data.DbType.String, PartType);
            return database.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.Select_ByAttachGuid(string AttachGuid)
        /// </summary>
        public DataView Select_ByAttachGuid(string AttachGuid)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Callers such as UpdateAttachContent read only the first row of this view to recover
            // an attachment's file name, content type, client and uploader.
            string strSql = "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,UploadDWName,UploadDWGuid,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  AttachGuid=@AttachGuid ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            return database.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.UpdateAttachContent(byte[] Content,string AttachGuid)
        /// </summary>
        public void UpdateAttachContent(byte[] Content, string AttachGuid)
        {
            // Overwrites the stored bytes of an existing attachment in whichever place
            // GetAttachConnectionString reports, and stores the content afresh when that place
            // cannot take it. GetAttachConnectionString throws when AttachGuid has no row, so
            // nothing is written for an unknown attachment. Content must not be null, because its
            // Length is used by the file write and by the fallback.
            string Attach_ConnectionString;
            string FilePath;
            GetAttachConnectionString(AttachGuid, out FilePath, out Attach_ConnectionString);

            // insertToYeWu collects every case in which the current storage place could not be
            // written: a missing file, an empty connection string, zero rows updated, or a
            // database error.
            bool insertToYeWu = false;//是否写入业务附件表

            if (!FilePath.Equals(string.Empty))//按文件存储
            {
                // Stored paths are made relative by FormatRelativePath, so the path is resolved to
                // an absolute one before use. An empty result is treated like a missing file.
                FilePath = new Common.FileOpi().GetAbsolutePath(FilePath);

                // A missing file is not recreated in place. The fallback below stores the content
                // through the current save mode and points the row at the new location.
                if (FilePath.Equals(string.Empty) || !System.IO.File.Exists(FilePath))
                {
                    insertToYeWu = true;
                }
                else
                {
                    try
                    {
                        // FileMode.Create truncates the existing file, so shorter new content
                        // leaves no trailing old bytes. FileShare.None makes the open fail with an
                        // IOException while another handle holds the file, and that error is
                        // rethrown below with a retry message.
                        using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            // Writes in pieces of at most 1048576 bytes (1 MiB), with temp
                            // shrinking to the remainder on the last pass. For 3,000,000 bytes the
                            // passes write 1048576, 1048576 and 902848 bytes. With an empty array
                            // the do-while still runs once, writes zero bytes and stops, which
                            // leaves an empty file.
                            int lengthValue = Content.Length;
                            int temp = 1048576;
                            int currentPosition = 0;

                            do
                            {
                                if ((lengthValue - currentPosition) < temp)
                                    temp = lengthValue - currentPosition;
                                fs.Write(Content, currentPosition, temp);
                                currentPosition = currentPosition + temp;
                            }
                            while (currentPosition < lengthValue);
                        }
                    }
                    catch (IOException ex)
                    {
                        // The original IOException is kept as the inner exception, so the cause is
                        // still available to callers.
                        throw new IOException("文件正在使用中，暂无法修改，请稍后重试！", ex);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                #region
                // GetAttachConnectionString fills the connection string whenever FilePath is
                // empty. It is therefore empty here only when the configured storage name led to
                // an empty connection string.
                if (Attach_ConnectionString.Equals(string.Empty))
                {
                    insertToYeWu = true;
                }
                else
                {
                    try
                    {
                        // The provider name is passed only when AttachDatabaseType is configured.
                        // Otherwise CreateDatabase works from the connection string alone.
                        Database database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(Attach_ConnectionString, dbProviderFactory) : DatabaseFactory.CreateDatabase(Attach_ConnectionString);
                        // The attachment database may be SQL Server or Oracle independently of the
                        // main one. The parameter marker is therefore chosen from this database's
                        // own provider factory rather than through CmdSwitch, and any factory
                        // other than the Oracle client gets the @ form.
                        string strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "Update Frame_AttachStorage Set Content=@Content WHERE  AttachGuid=@AttachGuid " : "Update Frame_AttachStorage Set Content=:Content WHERE  AttachGuid=:AttachGuid ";
                        DbCommand dbCommand = database.GetSqlStringCommand(strSql);
                        database.AddInParameter(dbCommand, "Content", System.Data.DbType.Binary, Content);
                        database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
                        // An update that touches no row means the storage row is gone. This
                        // triggers the fallback just as an exception does, and a thrown error is
                        // not propagated to the caller.
                        insertToYeWu = database.ExecuteNonQuery(dbCommand) == 0;
                    }
                    catch
                    {
                        insertToYeWu = true;
                    }
                }
                #endregion
            }


            if (insertToYeWu)//附件仓库不存在，写入业务附件表
            {
                // Fallback: the metadata row is re-read to reuse its file name, content type,
                // client and uploader, then InsertToYeWuAttach stores the bytes with the current
                // save mode. needInsertAttachInfo false and needUpdateAttachInfo true make it
                // update Attach_ConnectionStringName and FilePath on the existing row instead of
                // adding a second row. GetAttachConnectionString already required the row, so
                // dv[0] exists unless the row was deleted in between.
                DataView dv = Select_ByAttachGuid(AttachGuid);

                InsertToYeWuAttach(false, AttachGuid, dv[0]["ContentType"].ToString(), dv[0]["AttachFileName"].ToString(), Content.Length, Content,
                                        Convert.ToString(dv[0]["ClientGuid"]), Convert.ToString(dv[0]["ClientType"]),
                                        Convert.ToString(dv[0]["UploadUserGuid"]), Convert.ToString(dv[0]["UploadUserDisplayName"]), false, true);

            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="AuditStatus">是否是签章文件</param>
        public void UpdateAttachContent(string AttachGuid, byte[] Content, string UploadUserGuid, string UploadUserDisplayName, string AuditStatus)
        {
            // The content is replaced first, through the overload above. An exception there leaves
            // AuditStatus, the upload time and the uploader fields unchanged; they are written
            // only after the content update returns.
            UpdateAttachContent(Content, AttachGuid);

            // getdate() is SQL Server syntax, so the ":" variant used for Oracle uses sysdate
            // instead.
            string strSql = "UPDATE ZHGL_AttachInfo_YeWu SET  AuditStatus=@AuditStatus, UploadDateTime=getdate(),UploadUserGuid=@UploadUserGuid,  UploadUserDisplayName=@UploadUserDisplayName Where AttachGuid=@AttachGuid";
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":").Replace("getdate()", "sysdate")));
            database.AddInParameter(dbCommand, "AuditStatus", System.Data.DbType.String, AuditStatus);
            database.AddInParameter(dbCommand, "UploadUserGuid", System.Data.DbType.String, UploadUserGuid);
            database.AddInParameter(dbCommand, "UploadUserDisplayName", System.Data.DbType.String, UploadUserDisplayName);
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            database.ExecuteNonQuery(dbCommand);

        }

        /// <summary>
        /// Decides where an attachment's bytes live, and only the first matching row is read. A
        /// non-empty FilePath wins: it is returned with backslashes turned into slashes (for
        /// example ~\files\a.pdf becomes ~/files/a.pdf) and the connection string stays empty.
        /// Otherwise FilePath stays empty and the connection string is either the main one, when no
        /// storage name is recorded, or the string DB_Frame_AttachConfig holds for that name. An
        /// unknown AttachGuid throws.
        /// </summary>
        public void GetAttachConnectionString(string AttachGuid, out string FilePath, out string Attach_ConnectionString)
        {
            // Both outputs start empty so that every path through the method leaves them defined,
            // which lets callers compare them with string.Empty.
            FilePath = string.Empty;
            Attach_ConnectionString = string.Empty;
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "SELECT Attach_ConnectionStringName,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  AttachGuid=@AttachGuid ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            using (IDataReader dr = database.ExecuteReader(dbCommand))
            {
                if (dr.Read())
                {
                    // Column 1 is FilePath and column 0 is Attach_ConnectionStringName, following
                    // the SELECT list. NULL and '' are treated alike because Oracle stores '' as
                    // NULL.
                    if (dr.IsDBNull(1) || dr.GetString(1).Equals(string.Empty))
                    {
                        if (dr.IsDBNull(0) || dr.GetString(0).Equals(string.Empty))
                        {
                            Attach_ConnectionString = Conn.GetConnectionString("AlvorioMis_ConnectionString");
                        }
                        else
                        {
                            Attach_ConnectionString = new Alvorio.Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig().GetDetail(dr.GetString(0)).Attach_ConnectionString;
                        }
                    }
                    else
                    {
                        FilePath = dr.GetString(1).Replace("\\", "/");
                    }
                }
                else
                {
                    throw new Exception("未找到相应的附件信息！参数AttachGuid=" + AttachGuid);
                }
            }
        }
        /// <summary>
        /// 附件下载
        /// </summary>
        public byte[] GetContentByAttachGuid_HuiYuan(string AttachGuid)
        {
            // Convenience overload for callers that do not need the resolved path.
            string FilePath;
            return GetContentByAttachGuid_HuiYuan(AttachGuid, out FilePath);
        }
        public byte[] GetContentByAttachGuid_HuiYuan(string AttachGuid, out string FilePath)
        {
            string Attach_ConnectionString;
            // Uses the same storage decision as GetAttachConnectionString, but the lookup reads
            // ZHGL_AttachInfo_HuiYuan instead of ZHGL_AttachInfo_YeWu.
            GetAttachConnectionString_HuiYuan(AttachGuid, out FilePath, out Attach_ConnectionString);

            if (!FilePath.Equals(string.Empty))
            {
                try
                {
                    // The relative stored path is resolved to an absolute one for reading. The
                    // FilePath out value returned to the caller keeps the relative,
                    // slash-separated form.
                    string absolutePath = new Common.FileOpi().GetAbsolutePath(FilePath);

                    byte[] content;
                    // FileShare.ReadWrite lets the read proceed while another handle has the file
                    // open for writing. The whole file is read into one array sized from the file
                    // length.
                    using (FileStream fs = new FileStream(absolutePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        int lengthValue = (int)fs.Length;
                        content = new byte[lengthValue];
                        int temp = 1048576;
                        int currentPosition = 0;
                        // Each pass restarts from fs.Position, so a Read that returns fewer bytes
                        // than requested is simply continued on the next pass, and the loop ends
                        // when Position reaches Length. For a 2,500,000-byte file the requests are
                        // 1048576, 1048576 and 402848 bytes. An empty file gives one zero-length
                        // read and an empty array.
                        do
                        {
                            currentPosition = (int)fs.Position;//当前值
                            if ((lengthValue - currentPosition) < temp)
                                temp = lengthValue - currentPosition;
                            int currentLength = fs.Read(content, currentPosition, temp);
                        }
                        while (fs.Position < fs.Length);
                    }
                    return content;
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    // This catch comes before the IOException one because FileNotFoundException
                    // derives from IOException. A missing file therefore passes through unchanged
                    // instead of being reported as a busy file.
                    throw ex;
                }
                catch (IOException ex)
                {
                    throw new IOException("文件正在被占用，请稍后重试！", ex);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                try
                {
                    // With no file path, the bytes sit in Frame_AttachStorage of the database that
                    // the lookup returned. The command timeout is raised to 200 seconds so that
                    // large content can be fetched.
                    Database database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(Attach_ConnectionString, dbProviderFactory) : DatabaseFactory.CreateDatabase(Attach_ConnectionString);
                    string strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "SELECT  Content FROM Frame_AttachStorage WHERE  AttachGuid=@AttachGuid " : "SELECT Content FROM Frame_AttachStorage WHERE  AttachGuid=:AttachGuid ";
                    DbCommand dbCommand = database.GetSqlStringCommand(strSql);
                    dbCommand.CommandTimeout = 200;
                    database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
                    // ExecuteScalar yields null when no storage row matches. The caller then
                    // receives a null array rather than an exception.
                    object result = database.ExecuteScalar(dbCommand);
                    return result != null ? (byte[])result : null;
                }
                catch (Exception ex)
                {
                    // Every failure in this branch, whether connecting or querying, becomes one
                    // generic exception whose text ends with the original message. The original
                    // exception object is not attached as the inner exception.
                    throw new Exception("附件库链接失败，请联系系统管理员!" + System.Environment.NewLine + ex.Message);
                }
            }
        }
        public void GetAttachConnectionString_HuiYuan(string AttachGuid, out string FilePath, out string Attach_ConnectionString)
        {
            FilePath = string.Empty;
            Attach_ConnectionString = string.Empty;
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "SELECT Attach_ConnectionStringName,FilePath FROM ZHGL_AttachInfo_HuiYuan WHERE  AttachGuid=@AttachGuid ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            using (IDataReader dr = database.ExecuteReader(dbCommand))
            {
                if (dr.Read())
                {
                    if (dr.IsDBNull(1) || dr.GetString(1).Equals(string.Empty))
                    {
                        if (dr.IsDBNull(0) || dr.GetString(0).Equals(string.Empty))
                        {
                            Attach_ConnectionString = Conn.GetConnectionString("AlvorioMis_ConnectionString");
                        }
                        else
                        {
                            Attach_ConnectionString = new Alvorio.Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig().GetDetail(dr.GetString(0)).Attach_ConnectionString;
                        }
                    }
                    else
                    {
                        FilePath = dr.GetString(1).Replace("\\", "/");
                    }
                }
                else
                {
                    throw new Exception("未找到相应的附件信息！参数AttachGuid=" + AttachGuid);
                }
            }
        }

        /// <summary>
        /// 附件下载
        /// </summary>
        public byte[] GetContentByAttachGuid(string AttachGuid)
        {
            string FilePath;
            return GetContentByAttachGuid(AttachGuid, out FilePath);
        }
        public byte[] GetContentByAttachGuid(string AttachGuid, out string FilePath)
        {
            string Attach_ConnectionString;
            GetAttachConnectionString(AttachGuid, out FilePath, out Attach_ConnectionString);

            //网介项目，下载二进制对象有问题，就改成到xml获取路径去下载。
            #region 网介项目下载文件不存在有问题

            if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("PingBiaoInterfaceType") == "J"
                && !string.IsNullOrEmpty(Attach_ConnectionString))
            {
                // When PingBiaoInterfaceType is "J" and the bytes are in a database, the storage
                // row is fetched first through DB_DownLoadData. If its content, decoded as UTF-8,
                // begins with "~/" or "~\", that text is taken as a relative file path, and the
                // file branch below reads that file instead of returning the stored text. Any
                // other content leaves FilePath empty, so the database branch runs as usual.
                DataView dv = new Alvorio.NetZtbMis.Bizlogic.JSGC.DB_DownLoadData().GetAttachStorage(AttachGuid, Attach_ConnectionString);
                if (dv.Count > 0)
                {
                    var content = System.Text.Encoding.UTF8.GetString((byte[])dv[0]["Content"]);
                    if (content.StartsWith("~/") || content.StartsWith(@"~\"))
                    {
                        FilePath = content.Replace("\\", "/");
                    }
                }
            }

            #endregion

            // From here the logic matches GetContentByAttachGuid_HuiYuan: read the file when a
            // path is known, otherwise fetch Content from Frame_AttachStorage with the same
            // 200-second timeout.
            if (!FilePath.Equals(string.Empty))
            {
                try
                {
                    string absolutePath = new Common.FileOpi().GetAbsolutePath(FilePath);

                    byte[] content;
                    using (System.IO.FileStream fs = new System.IO.FileStream(absolutePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    {
                        int lengthValue = (int)fs.Length;
                        content = new byte[lengthValue];
                        int temp = 1048576;
                        int currentPosition = 0;
                        do
                        {
                            currentPosition = (int)fs.Position;//当前值
                            if ((lengthValue - currentPosition) < temp)
                                temp = lengthValue - currentPosition;
                            int currentLength = fs.Read(content, currentPosition, temp);
                        }
                        while (fs.Position < fs.Length);
                    }
                    return content;
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    throw ex;
                }
                catch (IOException ex)
                {
                    throw new IOException("文件正在被占用，请稍后重试！", ex);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                try
                {
                    Database database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(Attach_ConnectionString, dbProviderFactory) : DatabaseFactory.CreateDatabase(Attach_ConnectionString);
                    string strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "SELECT  Content FROM Frame_AttachStorage WHERE  AttachGuid=@AttachGuid " : "SELECT Content FROM Frame_AttachStorage WHERE  AttachGuid=:AttachGuid ";
                    
                    DbCommand dbCommand = database.GetSqlStringCommand(strSql);
                    dbCommand.CommandTimeout = 200;
                    database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
                    object result = database.ExecuteScalar(dbCommand);
                    return result != null ? (byte[])result : null;
                }
                catch (Exception ex)
                {
                    throw new Exception("附件库链接失败，请联系系统管理员!" + System.Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// 分块读取文件
        /// </summary>
        public void ReadAttachFile(string AttachGuid, System.IO.FileStream fs, string ConStr)
        {
            // Streams one attachment from a SQL Server Frame_AttachStorage row into the caller's
            // stream in 512000-byte pieces, without holding the whole content in memory. The
            // provider is fixed to SqlClient regardless of AttachDatabaseType, because TEXTPTR and
            // READTEXT are SQL Server statements. fs is written to but not closed; the caller owns
            // it.
            int bufferSize = 512000;//每块长度
            Database dba = DatabaseFactory.CreateDatabase(ConStr, "System.Data.SqlClient");
            // This connection is opened here and closed on both the normal and the error path. The
            // READTEXT commands below run on it, while the pointer query goes through
            // dba.ExecuteNonQuery.
            SqlConnection conn = dba.CreateConnection() as SqlConnection;
            try
            {
                conn.Open();
                // TEXTPTR returns the text pointer of the content column and DATALENGTH returns
                // its size in bytes. Both come back as output parameters from a single statement.
                string strSql = "select @pointer=textptr(content),@Length=DataLength(content) from Frame_AttachStorage where AttachGuid=@AttachGuid";
                DbCommand dbCommand = dba.GetSqlStringCommand(strSql);
                dba.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
                SqlParameter Pointer = ((SqlCommand)dbCommand).Parameters.Add("@pointer", SqlDbType.Binary, 100);
                Pointer.Direction = ParameterDirection.Output;
                SqlParameter Length = ((SqlCommand)dbCommand).Parameters.Add("@Length", SqlDbType.Int, 16);
                Length.Direction = ParameterDirection.Output;
                dba.ExecuteNonQuery(dbCommand);

                // A null pointer, meaning no matching row or a NULL content, ends the method
                // without writing anything to fs.
                if (Pointer.Value == null || Pointer.Value == System.DBNull.Value)
                {
                    return;
                }

                // READTEXT returns Size bytes starting at byte Offset of the value the pointer
                // refers to. HOLDLOCK holds a read lock on that value until the transaction ends.
                SqlCommand rCommand = new SqlCommand("READTEXT Frame_AttachStorage.content @Pointer @Offset @Size HOLDLOCK", conn);
                SqlParameter Ptr = rCommand.Parameters.Add("@Pointer", SqlDbType.Binary, 16);
                SqlParameter Offset = rCommand.Parameters.Add("@Offset", SqlDbType.Int);
                SqlParameter Size = rCommand.Parameters.Add("@Size", SqlDbType.Int);
                SqlDataReader dr;

                int Pos = 0;//当前块起始位置
                Offset.Value = Pos;
                byte[] content = new byte[bufferSize];
                do
                {
                    Ptr.Value = Pointer.Value;
                    // The last piece is shortened to whatever remains. For 1,200,000 bytes,
                    // offsets 0 and 512000 each read 512000 bytes. At 1,024,000 the sum 1,536,000
                    // is not below the length, so Size becomes 176,000 and the loop ends at
                    // 1,200,000. For exactly 1,024,000 bytes the second piece is still 512000.
                    if (!((Pos + bufferSize) < (Convert.ToInt32(Length.Value))))
                        Size.Value = Convert.ToInt32(Length.Value) - Pos;
                    else
                        Size.Value = bufferSize;

                    // Each piece is a separate single-result query. The reader is closed before
                    // the next ExecuteReader on the same connection, because a SqlConnection
                    // without MARS allows only one open reader at a time.
                    dr = rCommand.ExecuteReader(CommandBehavior.SingleResult);
                    dr.Read();
                    // The content buffer is reused across pieces, and only its first Size bytes
                    // are valid and written to fs.
                    dr.GetBytes(0, 0, content, 0, Convert.ToInt32(Size.Value));
                    dr.Close();
                    fs.Write(content, 0, Convert.ToInt32(Size.Value));

                    Pos = Pos + Convert.ToInt32(Size.Value); //下一块儿从当前位置启动数据
                    Offset.Value = Pos;
                }
                while (Pos < Convert.ToInt32(Length.Value));//没全部读取完

                conn.Close();
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 附件下载
        /// </summary>
        public byte[] GetContentByAttachGuid(string AttachGuid, string ConnectionStringName, out string FilePath)
        {
            // Delegates to the two-argument overload, so the storage location is resolved from the
            // attachment row.
            return GetContentByAttachGuid(AttachGuid, out FilePath);
        }
        public byte[] GetContentByAttachGuid(string AttachGuid, string ConnectionStringName)
        {
            string FilePath;
            return GetContentByAttachGuid(AttachGuid, out FilePath);
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.SelectByClientType(string ClientGuid, string ClientType)
        /// </summary>
        public DataView SelectByClientType(string ClientGuid, string ClientType)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Keeps only rows whose PartType contains no '.'. The : form also accepts a NULL
            // PartType because Oracle stores '' as NULL, while on SQL Server an empty PartType
            // passes NOT LIKE directly.
            string strSql = DatabaseSettings.CmdSwitch("SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AttachGuid,AttachLength,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid AND ClientType=@ClientType And PartType NOT LIKE '%.%' Order By Row_ID asc",
                "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AttachGuid,AttachLength,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=:ClientGuid AND ClientType=:ClientType And (PartType not like '%.%' or PartType is null) Order By Row_ID asc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            return database.ExecuteDataView(dbCommand);
        }

        public DataView SelectByClientType_Desc(string ClientGuid, string ClientType)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Uses the same filter as SelectByClientType, adds ContentType to the columns, and
            // returns the highest Row_ID first.
            string strSql = DatabaseSettings.CmdSwitch("SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AttachGuid,AttachLength,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid AND ClientType=@ClientType And PartType NOT LIKE '%.%' Order By Row_ID Desc",
                "SELECT Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AttachGuid,AttachLength,ContentType,FilePath FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=:ClientGuid AND ClientType=:ClientType And (PartType not like '%.%' or PartType is null) Order By Row_ID Desc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            return database.ExecuteDataView(dbCommand);
        }

        public DataView SelectPDFSignInfoByClientType(string ClientGuid, string ClientType)
        {
            // Cnt is a correlated count of ZHGL_PdfSignatureInfo rows whose FileGuid equals the
            // attachment's AttachGuid, so 0 means no signature is recorded. Only PDF attachments
            // are listed, highest Row_ID first. The values are placed into the text through
            // DB.SQL_Encode instead of being bound, and one text is used for either database.
            StringBuilder sb = new StringBuilder();
            sb.Append(" Select Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime, ");
            sb.Append("   AttachFileName,ClientGuid,ClientType,AttachGuid,AttachLength,( ");
            sb.Append("   SELECT    COUNT(*)  FROM      ZHGL_PdfSignatureInfo b WHERE     a.AttachGuid = b.FileGuid) as Cnt,a.FilePath");
            sb.Append(" FROM    ZHGL_AttachInfo_YeWu a ");
            sb.Append(" Where ClientGuid = '" + DB.SQL_Encode(ClientGuid) + "' And ClientType='" + DB.SQL_Encode(ClientType) + "' And ContentType='application/pdf' Order By Row_ID desc");
            return DB.ExecuteDataView(sb.ToString());
        }

        /// <summary>
        /// 查询是否含有html签章信息的附件
        /// </summary>
        public DataView SelectHTMLSignInfoByClientType(string ClientGuid, string ClientType)
        {
            // Same shape as SelectPDFSignInfoByClientType, except that Cnt counts
            // ZHGL_HtmlSignatureInfo rows matched on HtmlGuid and no ContentType filter applies.
            StringBuilder sb = new StringBuilder();
            sb.Append(" Select Attach_ConnectionStringName,UploadUserGuid,UploadUserDisplayName,UploadDateTime, ");
            sb.Append("   AttachFileName,ClientGuid,ClientType,AttachGuid,AttachLength,( ");
            sb.Append("   SELECT    COUNT(*)  FROM      ZHGL_HtmlSignatureInfo b WHERE     a.AttachGuid = b.HtmlGuid) as Cnt,a.FilePath");
            sb.Append(" FROM    ZHGL_AttachInfo_YeWu a ");
            sb.Append(" Where ClientGuid = '" + DB.SQL_Encode(ClientGuid) + "' And ClientType='" + DB.SQL_Encode(ClientType) + "' Order By Row_ID desc");
            return DB.ExecuteDataView(sb.ToString());
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.GetCountByClientType(string ClientGuid, string ClientType)
        /// </summary>
        public int GetCountByClientType(string ClientGuid, string ClientType)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Counts every attachment of the client type regardless of PartType or ContentType,
            // and converts the scalar with Convert.ToInt32.
            string strSql = "SELECT  Count(*) FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid AND ClientType=@ClientType ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            return Convert.ToInt32(database.ExecuteScalar(dbCommand));
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.IsSignatureByUserGuid(string AttachGuid,string UserGuid)
        /// </summary>
        public bool IsSignatureByUserGuid(string AttachGuid, string UserGuid)
        {
            // Answers whether a signature row with YearFlag '1' exists for the attachment. When
            // IsZBB is false and the DanWeiType cookie is not "59", a signature by any user
            // sharing the user's DanWeiGuid counts. Otherwise only a signature whose Sig_Code
            // equals UserGuid counts.
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "";
            string DanWeiType = "";

            // The CurrentDanWeiType cookie is read only when IsZBB is false. When IsZBB is true,
            // DanWeiType stays empty and the second branch below is taken.
            if (!DB_AllowTo.IsZBB())
                DanWeiType = Common.ContextHelper.GetCookie("CurrentDanWeiType", UserGuid);

            if (!DB_AllowTo.IsZBB() && !DanWeiType.Equals("59"))//受理机构
            {
                AlvorioWebProxy.HuiYuanInfo.HuiYuanInfo hgysproxy = new AlvorioWebProxy.HuiYuan.DynHuiYuanService();
                // The user's login record supplies a DanWeiGuid, taken from the first row of the
                // first table. A second lookup by that DanWeiGuid then lists every login that
                // shares it.
                DataSet ds = hgysproxy.GetLoginInfo("UserGuid", UserGuid);
                string sqlIn = "";
                if (ds.Tables.Count > 0)
                {
                    DataSet dsDanWei = hgysproxy.GetLoginInfo("DanWeiGuid", ds.Tables[0].Rows[0]["DanWeiGuid"].ToString());
                    if (ds.Tables.Count > 0)
                    {
                        DataView dvDanWei = dsDanWei.Tables[0].DefaultView;
                        // Builds a quoted, comma-separated list of the non-empty UserGuid values.
                        // For users u1 and u2 the loop yields 'u1','u2', and TrimEnd then removes
                        // the final comma.
                        for (int i = 0; i < dvDanWei.Count; i++)
                        {
                            if (!String.IsNullOrEmpty(Convert.ToString(dvDanWei[i]["UserGuid"])))
                                sqlIn += "'" + DB.SQL_Encode(Convert.ToString(dvDanWei[i]["UserGuid"])) + "',";
                        }
                        sqlIn = sqlIn.TrimEnd(',');
                    }
                }
                // The list is placed directly in the IN clause, so FileGuid is the only bound
                // parameter. Both texts carry the same list.
                strSql = DatabaseSettings.CmdSwitch("SELECT Count(1) FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=@FileGuid AND Sig_Code in (" + sqlIn + ") And YearFlag='1' ",
                    "SELECT Count(1) FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=:FileGuid AND Sig_Code in (" + sqlIn + ") And YearFlag='1' ");
                DbCommand dbCommand2 = database.GetSqlStringCommand(strSql);
                database.AddInParameter(dbCommand2, "FileGuid", System.Data.DbType.String, AttachGuid);
                object obj = database.ExecuteScalar(dbCommand2);
                return Convert.ToInt32(obj) > 0;
            }
            else
            {
                #region//专家或专家经理
                // Here Sig_Code is compared with UserGuid itself rather than with a list of users.
                strSql = "SELECT Count(1) FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=@FileGuid AND Sig_Code=@Sig_Code And YearFlag='1' ";
                DbCommand dbCommand2 = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
                database.AddInParameter(dbCommand2, "FileGuid", System.Data.DbType.String, AttachGuid);
                database.AddInParameter(dbCommand2, "Sig_Code", System.Data.DbType.String, UserGuid);
                object obj = database.ExecuteScalar(dbCommand2);
                return Convert.ToInt32(obj) > 0;
                #endregion
            }
        }

        /// <summary>
        /// （大量IO）
        /// </summary>
        public bool IsSignatureByUserGuid(string ClientGuid, string FileCode, string UserGuid)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Checks all attachments of the client with the given type. FileCode is bound to the
            // ClientType parameter, and the join keeps signatures whose FileGuid is one of those
            // AttachGuid values and whose Sig_Code is UserGuid.
            string strSql = "SELECT Count(1) FROM ZHGL_PdfSignatureInfo a INNER JOIN ZHGL_AttachInfo_YeWu b ON a.FileGuid=b.AttachGuid WHERE  b.ClientGuid=@ClientGuid AND b.ClientType=@ClientType AND Sig_Code=@Sig_Code And a.YearFlag='1' ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, FileCode);
            database.AddInParameter(dbCommand, "Sig_Code", System.Data.DbType.String, UserGuid);
            object obj = database.ExecuteScalar(dbCommand);
            return Convert.ToInt32(obj) > 0;
        }


        /// <summary>
        /// 是否签章PDF
        /// </summary>
        public bool IsSignaturePDF(string AttachGuid)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Any signer counts. As in the other signature checks, only rows with YearFlag '1' are
            // considered.
            string strSql = "SELECT Count(1) FROM ZHGL_PdfSignatureInfo WHERE  FileGuid=@FileGuid And YearFlag='1' ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "FileGuid", System.Data.DbType.String, AttachGuid);
            object obj = database.ExecuteScalar(dbCommand);
            return Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// 返回2端签章的用户id
        /// </summary>
        public string GetOperateUserName(string ClientGuid, string ClientType)
        {
            // Reads operateusername from signatures on any attachment of the client and type. An
            // empty or null result is returned as the string "0".
            string selectsql = "select operateusername from ZHGL_PdfSignatureInfo where fileguid in (select attachguid from ZHGL_AttachInfo_YeWu where ClientGuid='" + DB.SQL_Encode(ClientGuid) + "' And ClientType='" + DB.SQL_Encode(ClientType) + "')";
            string name = DB.ExecuteToString(selectsql);
            if (String.IsNullOrEmpty(name))
                return "0";
            else
                return name;
        }

        /// <summary>
        /// 调用方法：DeleteAttachByClientGuid.TestDeleteAttachByClientGuid(InsertAttach,ClientGuid,ReplaceGuid,DB.Connection);
        /// </summary>
        public void Delete(string AttachGuid)
        {
            // The storage location comes from the metadata row, so it must be read before that row
            // is deleted. An unknown AttachGuid throws here before anything is removed.
            // Attach_ConnectionStringName receives the connection-string output of the lookup.
            string FilePath;
            string Attach_ConnectionStringName;
            GetAttachConnectionString(AttachGuid, out FilePath, out Attach_ConnectionStringName);

            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "DELETE FROM ZHGL_AttachInfo_YeWu WHERE  AttachGuid=@AttachGuid ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            // Deletion order is the metadata row, then all signature info for the attachment, then
            // the stored bytes. If a later step fails, the earlier deletions stay done, since no
            // transaction spans them.
            database.ExecuteNonQuery(dbCommand);

            new DB_ZHGL_SignatureInfo().DeleteAllByAttachGuid(AttachGuid);

            if (!FilePath.Equals(string.Empty))
            {
                // A file location is resolved to its absolute path, and the file is removed
                // through FileOpi.DeleteFile.
                FilePath = new Common.FileOpi().GetAbsolutePath(FilePath);
                new Common.FileOpi().DeleteFile(FilePath);
            }
            else
            {
                // Errors while deleting the storage row are swallowed, so Delete returns normally
                // once the metadata row is gone.
                try
                {
                    database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(Attach_ConnectionStringName, dbProviderFactory) : DatabaseFactory.CreateDatabase(Attach_ConnectionStringName);
                    strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "DELETE FROM Frame_AttachStorage WHERE  AttachGuid=@AttachGuid " : "DELETE FROM Frame_AttachStorage WHERE  AttachGuid=:AttachGuid ";
                    dbCommand = database.GetSqlStringCommand(strSql);
                    database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
                    database.ExecuteNonQuery(dbCommand);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 调用方法：DeleteAttachByClientGuid.TestDeleteAttachByClientGuid(InsertAttach,ClientGuid,ReplaceGuid,DB.Connection);
        /// </summary>
        public void Delete(string AttachGuid, bool Deep)
        {
            // Works like Delete(string), but it does not call DeleteAllByAttachGuid for the
            // signature info, and it can fall back to a default storage connection.
            string FilePath;
            string Attach_ConnectionStringName;
            GetAttachConnectionString(AttachGuid, out FilePath, out Attach_ConnectionStringName);

            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "DELETE FROM ZHGL_AttachInfo_YeWu WHERE  AttachGuid=@AttachGuid ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            database.ExecuteNonQuery(dbCommand);

            if (!FilePath.Equals(string.Empty))
            {
                FilePath = new Common.FileOpi().GetAbsolutePath(FilePath);
                new Common.FileOpi().DeleteFile(FilePath);
            }
            else
            {
                // The connection string is empty only when the configured storage name resolved to
                // an empty string. With Deep set, DB_Frame_Attach's connection string is used
                // instead. Without Deep, the empty string reaches CreateDatabase inside the try,
                // where any error is swallowed.
                if (Attach_ConnectionStringName == "" && Deep)
                {
                    Attach_ConnectionStringName = new DB_Frame_Attach().GetAttachConnectionString();
                }
                try
                {
                    database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(Attach_ConnectionStringName, dbProviderFactory) : DatabaseFactory.CreateDatabase(Attach_ConnectionStringName);
                    strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "DELETE FROM Frame_AttachStorage WHERE  AttachGuid=@AttachGuid " : "DELETE FROM Frame_AttachStorage WHERE  AttachGuid=:AttachGuid ";
                    dbCommand = database.GetSqlStringCommand(strSql);
                    database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
                    database.ExecuteNonQuery(dbCommand);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 文件重传，先删除之前的文件，再插入http接口传过来的文件
        /// </summary>
        public void DeleteRebuildAttachByTaskCode(object NeedReBuild, string ClientGuid, string TaskCode)
        {
            // Only a value whose text is "1", such as the int 1 or the string "1", starts the
            // rebuild. Null or any other value does nothing.
            if (NeedReBuild != null && NeedReBuild.ToString().Equals("1"))
            {
                DeleteRebuildAttachByTaskCode(ClientGuid, TaskCode);
            }
        }
        public void DeleteRebuildAttachByTaskCode(string ClientGuid, string TaskCode)
        {
            StringBuilder sb = new StringBuilder();
            // Lists the task's file entries except FileType '0' and '3', highest Sort first. Each
            // entry is then cleared according to its FileType.
            sb.Append(" Select FileGuid,FileCode,TaskCode,FileType From View_ZHGL_ScanFileAndTask");
            sb.Append(" WHERE TaskCode='" + DB.SQL_Encode(TaskCode) + "' And FileType != '0' and FileType !='3' Order By Sort Desc");
            DataView dv = DB.ExecuteDataView(sb.ToString());

            DataView dvFile = null;
            foreach (DataRowView drv in dv)
            {
                DB_ZHGL_SignatureInfo db_sig = new DB_ZHGL_SignatureInfo();
                // For FileType "1", attachments without a PartType under that FileCode lose their
                // PDF signatures first. Each is then removed through Delete, which also deletes
                // the remaining signature info and the stored bytes.
                if (drv["FileType"].ToString() == "1")
                {
                    dvFile = Select(ClientGuid, drv["FileCode"].ToString());
                    foreach (DataRowView drv1 in dvFile)
                    {
                        db_sig.DeletePDFSingature(drv1["AttachGuid"].ToString());
                        Delete(drv1["AttachGuid"].ToString());//附件库信息
                    }
                }
                else if (drv["FileType"].ToString() == "7")
                {
                    // FileType "7" is handled the same way, but limited to PDF attachments through
                    // SelectByContentType.
                    dvFile = SelectByContentType(ClientGuid, drv["FileCode"].ToString());
                    foreach (DataRowView drv1 in dvFile)
                    {
                        db_sig.DeletePDFSingature(drv1["AttachGuid"].ToString());
                        Delete(drv1["AttachGuid"].ToString());//附件库信息
                    }
                }
                else
                {
                    // Any other FileType only removes the client's HTML signatures. This runs once
                    // per such entry, with the same ClientGuid each time.
                    db_sig.DeleteHTMLSignature(ClientGuid);
                }
            }
        }

        /// <summary>
        /// 调用方法：DeleteAttachByClientGuid.TestDeleteAttachByClientGuid(InsertAttach,ClientGuid,ReplaceGuid,DB.Connection);
        /// </summary>
        public void DeleteByClientGuid(string ClientGuid)
        {
            //查询出附件保存路径和连接数据库--删除附件时要用到
            DataView dv_Del = DB.ExecuteDataView("Select AttachGuid,Attach_ConnectionStringName,FilePath From ZHGL_AttachInfo_YeWu Where ClientGuid='" + DB.SQL_Encode(ClientGuid) + "'");

            // The metadata rows are deleted before their content. A failure inside DeleteByView
            // therefore leaves stored content whose metadata row is already gone.
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "DELETE FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid ";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.ExecuteNonQuery(dbCommand);

            // HTML signatures are removed per client here, while DeleteByView removes the
            // per-attachment signature info.
            new DB_ZHGL_SignatureInfo().DeleteHTMLSignature(ClientGuid);

            DeleteByView(dv_Del);
        }

        /// <summary>
        /// 调用方法：F_SaveFrame.TestDeleteAttachByClientGuid
        /// </summary>
        public void DeleteByClientGuid(string ClientGuid, string ClientType)
        {
            // Calls with two arguments bind to this overload rather than to the next one with its
            // optional parameter. It forwards a null transaction, so no transaction is used.
            DeleteByClientGuid(ClientGuid, ClientType, null);
        }

        public void DeleteByClientGuid(string ClientGuid, string ClientType, DbTransaction tran = null)
        {
            //查询出附件保存路径和连接数据库--删除附件时要用到
            DataView dv_Del = DB.ExecuteDataView("Select AttachGuid,Attach_ConnectionStringName,FilePath From ZHGL_AttachInfo_YeWu Where ClientGuid='" + DB.SQL_Encode(ClientGuid) + "' And ClientType='" + DB.SQL_Encode(ClientType) + "'");

            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = DatabaseSettings.CmdSwitch("DELETE FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid And ClientType=@ClientType", "DELETE FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=:ClientGuid And ClientType=:ClientType");
            DbCommand dbCommand = null;
            // With a transaction, the DELETE runs on the transaction's connection and is enlisted
            // in it, so it commits or rolls back with the caller's other work. The caller keeps
            // ownership of tran and its connection. The row snapshot above is read outside the
            // transaction.
            if (tran == null)
            {
                dbCommand = database.GetSqlStringCommand(strSql);
            }
            else
            {
                dbCommand = tran.Connection.CreateCommand();
                dbCommand.CommandText = strSql;
                dbCommand.Transaction = tran;
            }
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            if (tran == null)
            {
                database.ExecuteNonQuery(dbCommand);
            }
            else
            {
                dbCommand.ExecuteNonQuery();
            }

            // The transaction is also passed on to the HTML-signature deletion.
            new DB_ZHGL_SignatureInfo().DeleteHTMLSignature(ClientGuid, tran);

            DeleteByView(dv_Del);
        }

        /// <summary>
        /// Removes only the metadata rows and HTML signatures of the client type. Stored files and
        /// Frame_AttachStorage rows are left untouched, and no snapshot of the rows is taken.
        /// </summary>
        public void DeleteByClientGuidForCancle(string ClientGuid, string ClientType, DbTransaction tran = null)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = DatabaseSettings.CmdSwitch("DELETE FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid And ClientType=@ClientType", "DELETE FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=:ClientGuid And ClientType=:ClientType");
            DbCommand dbCommand = null;
            if (tran == null)
            {
                dbCommand = database.GetSqlStringCommand(strSql);
            }
            else
            {
                dbCommand = tran.Connection.CreateCommand();
                dbCommand.CommandText = strSql;
                dbCommand.Transaction = tran;
            }
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            if (tran == null)
            {
                database.ExecuteNonQuery(dbCommand);
            }
            else
            {
                dbCommand.ExecuteNonQuery();
            }

            new DB_ZHGL_SignatureInfo().DeleteHTMLSignature(ClientGuid, tran);
        }

        /// <summary>
        /// 调用方法：F_SaveFrame.DeleteAttachByClientGuid
        /// </summary>
        public void DeleteByClientGuid(string ClientGuid, string ClientType, bool Deep)
        {
            //查询出附件保存路径和连接数据库--删除附件时要用到
            DataView dv_Del = DB.ExecuteDataView("Select AttachGuid,Attach_ConnectionStringName,FilePath From ZHGL_AttachInfo_YeWu Where ClientGuid='" + DB.SQL_Encode(ClientGuid) + "' And ClientType='" + DB.SQL_Encode(ClientType) + "'");

            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "DELETE FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid And ClientType=@ClientType";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            database.ExecuteNonQuery(dbCommand);


            new DB_ZHGL_SignatureInfo().DeleteHTMLSignature(ClientGuid);

            // The rows found before the DELETE decide the content cleanup. If any existed,
            // DeleteByView handles each one. If none existed and Deep is set, Frame_AttachStorage
            // rows are deleted by cliengguid and CliengTag in the database given by
            // DB_Frame_Attach, and errors there are swallowed.
            if (dv_Del.Count > 0)
            {
                DeleteByView(dv_Del);
            }
            else if (Deep)
            {
                try
                {
                    string strAttach = new DB_Frame_Attach().GetAttachConnectionString();
                    database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(strAttach, dbProviderFactory) : DatabaseFactory.CreateDatabase(strAttach);
                    // Storage rows are matched here by their client columns rather than by
                    // AttachGuid, because no metadata row supplied the guids.
                    strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "DELETE FROM Frame_AttachStorage WHERE  cliengguid=@cliengguid And CliengTag=@CliengTag" : "DELETE FROM Frame_AttachStorage WHERE  cliengguid=:cliengguid And CliengTag=:CliengTag";
                    dbCommand = database.GetSqlStringCommand(strSql);
                    database.AddInParameter(dbCommand, "cliengguid", System.Data.DbType.String, ClientGuid);
                    database.AddInParameter(dbCommand, "CliengTag", System.Data.DbType.String, ClientType);
                    database.ExecuteNonQuery(dbCommand);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 调用方法：DeleteAttachByClientGuid.TestDeleteAttachByClientGuid(InsertAttach,ClientGuid,ReplaceGuid,DB.Connection);
        /// </summary>
        public void DeleteByClientGuid(string ClientGuid, string ClientType, bool Deep, string PartType)
        {
            //查询出附件保存路径和连接数据库--删除附件时要用到
            DataView dv_Del = DB.ExecuteDataView("Select AttachGuid,Attach_ConnectionStringName,FilePath From ZHGL_AttachInfo_YeWu Where ClientGuid='" + DB.SQL_Encode(ClientGuid) + "' And ClientType='" + DB.SQL_Encode(ClientType) + "' And PartType='" + DB.SQL_Encode(PartType) + "'");

            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "DELETE FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid=@ClientGuid And ClientType=@ClientType And PartType=@PartType";
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            database.AddInParameter(dbCommand, "PartType", System.Data.DbType.String, PartType);
            database.ExecuteNonQuery(dbCommand);

            new DB_ZHGL_SignatureInfo().DeleteHTMLSignature(ClientGuid);

            // Performs the same cleanup as the previous overload, with PartType added to the
            // snapshot, to the metadata DELETE and to the Deep storage DELETE.
            if (dv_Del.Count > 0)
            {
                DeleteByView(dv_Del);
            }
            else if (Deep)
            {
                try
                {
                    string strAttach = new DB_Frame_Attach().GetAttachConnectionString();
                    database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(strAttach, dbProviderFactory) : DatabaseFactory.CreateDatabase(strAttach);
                    strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "DELETE FROM Frame_AttachStorage WHERE  cliengguid=@cliengguid And CliengTag=@CliengTag And PartType=@PartType" : "DELETE FROM Frame_AttachStorage WHERE  cliengguid=:cliengguid And CliengTag=:CliengTag And PartType=:PartType";
                    dbCommand = database.GetSqlStringCommand(strSql);
                    database.AddInParameter(dbCommand, "cliengguid", System.Data.DbType.String, ClientGuid);
                    database.AddInParameter(dbCommand, "CliengTag", System.Data.DbType.String, ClientType);
                    database.AddInParameter(dbCommand, "PartType", System.Data.DbType.String, PartType);
                    database.ExecuteNonQuery(dbCommand);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// One-argument calls bind here and pass a null transaction on to the overload below.
        /// </summary>
        public void DeleteByView(DataView dv_Del)
        {
            DeleteByView(dv_Del, null);
        }

        /// <summary>
        /// For each row of a view that holds AttachGuid, Attach_ConnectionStringName and FilePath,
        /// removes the signature info and the stored content; ZHGL_AttachInfo_YeWu itself is not
        /// touched. The first failing row stops the loop, and rows handled before it stay deleted.
        /// </summary>
        public void DeleteByView(DataView dv_Del, DbTransaction tran = null)
        {
            DB_ZHGL_SignatureInfo db_sig = new DB_ZHGL_SignatureInfo();
            foreach (DataRowView drv_Del in dv_Del)
            {
                try
                {
                    db_sig.DeleteAllByAttachGuid(drv_Del["AttachGuid"].ToString(), tran);

                    // Convert.ToString maps DBNull to an empty string, so a NULL FilePath counts
                    // as database storage.
                    if (!Convert.ToString(drv_Del["FilePath"]).Equals(string.Empty))
                    {
                        new Common.FileOpi().DeleteFile(new Common.FileOpi().GetAbsolutePath(Convert.ToString(drv_Del["FilePath"])));
                    }
                    else
                    {
                        Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig da = new Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig();
                        string AttachConStr = "";
                        // The recorded name is passed to GetDetail even when it is empty. An empty
                        // resulting connection string falls back to the main connection string.
                        AttachConStr = da.GetDetail(drv_Del["Attach_ConnectionStringName"].ToString()).Attach_ConnectionString;

                        if (String.IsNullOrEmpty(AttachConStr))
                        {
                            AttachConStr = Conn.GetConnectionString("AlvorioMis_ConnectionString");
                        }

                        Database database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(AttachConStr, dbProviderFactory) : DatabaseFactory.CreateDatabase(AttachConStr);
                        string strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "DELETE FROM Frame_AttachStorage WHERE  AttachGuid=@AttachGuid " : "DELETE FROM Frame_AttachStorage WHERE  AttachGuid=:AttachGuid ";
                        // With a transaction, the command runs on tran's connection, so the
                        // database built from AttachConStr only chooses the SQL text and creates
                        // the parameter. Without a transaction, the command runs against that
                        // database.
                        DbCommand dbCommand = null;
                        if (tran == null)
                        {
                            dbCommand = database.GetSqlStringCommand(strSql);
                        }
                        else
                        {
                            dbCommand = tran.Connection.CreateCommand();
                            dbCommand.CommandText = strSql;
                            dbCommand.Transaction = tran;
                        }
                        database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, drv_Del["AttachGuid"].ToString());
                        if (tran == null)
                        {
                            database.ExecuteNonQuery(dbCommand);
                        }
                        else
                        {
                            dbCommand.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 插入附件
        /// </summary>
        public void Insert(string RowGuid, string Attach_ConnectionStringName, string UploadUserGuid, string ContentType, string UploadUserDisplayName, DateTime UploadDateTime, string AttachFileName, string ClientGuid, string ClientType, string AuditStatus, string AttachGuid, int AttachLength, string PartType, string FilePath, string ExtInfo)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // ExtInfo is optional in the SQL. string.Format fills {0} and {1} with ",ExtInfo" and
            // the matching parameter marker when ExtInfo is non-empty, and with empty strings
            // otherwise, which omits the column from the INSERT. For ExtInfo "x", the column list
            // ends with ",ExtInfo" and the values end with ",@ExtInfo" or ",:ExtInfo".
            string strSql = string.Format(DatabaseSettings.CmdSwitch("INSERT INTO ZHGL_AttachInfo_YeWu(RowGuid,Attach_ConnectionStringName,UploadUserGuid,ContentType,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,PartType,FilePath {0}) VALUES(@RowGuid,@Attach_ConnectionStringName,@UploadUserGuid,@ContentType,@UploadUserDisplayName,@UploadDateTime,@AttachFileName,@ClientGuid,@ClientType,@AuditStatus,@AttachGuid,@AttachLength,@PartType,@FilePath {1}) ",
                "INSERT INTO ZHGL_AttachInfo_YeWu(RowGuid,Attach_ConnectionStringName,UploadUserGuid,ContentType,UploadUserDisplayName,UploadDateTime,AttachFileName,ClientGuid,ClientType,AuditStatus,AttachGuid,AttachLength,PartType,FilePath {0}) VALUES(:RowGuid,:Attach_ConnectionStringName,:UploadUserGuid,:ContentType,:UploadUserDisplayName,:UploadDateTime,:AttachFileName,:ClientGuid,:ClientType,:AuditStatus,:AttachGuid,:AttachLength,:PartType,:FilePath {1})"),
                !string.IsNullOrEmpty(ExtInfo) ? ",ExtInfo" : "", !string.IsNullOrEmpty(ExtInfo) ? DatabaseSettings.CmdSwitch(",@ExtInfo", ",:ExtInfo") : "");

            DbCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "RowGuid", System.Data.DbType.String, RowGuid);
            database.AddInParameter(dbCommand, "Attach_ConnectionStringName", System.Data.DbType.String, Attach_ConnectionStringName);
            database.AddInParameter(dbCommand, "UploadUserGuid", System.Data.DbType.String, UploadUserGuid);
            database.AddInParameter(dbCommand, "ContentType", System.Data.DbType.String, ContentType);
            database.AddInParameter(dbCommand, "UploadUserDisplayName", System.Data.DbType.String, UploadUserDisplayName);
            database.AddInParameter(dbCommand, "UploadDateTime", System.Data.DbType.DateTime, UploadDateTime);
            database.AddInParameter(dbCommand, "AttachFileName", System.Data.DbType.String, AttachFileName);
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.AddInParameter(dbCommand, "ClientType", System.Data.DbType.String, ClientType);
            database.AddInParameter(dbCommand, "AuditStatus", System.Data.DbType.String, AuditStatus);
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            database.AddInParameter(dbCommand, "AttachLength", System.Data.DbType.Int32, AttachLength);
            database.AddInParameter(dbCommand, "PartType", System.Data.DbType.String, PartType);
            database.AddInParameter(dbCommand, "FilePath", System.Data.DbType.String, FilePath);
            // The parameter is added only when its marker is in the text, which keeps markers and
            // parameters in step.
            if (!string.IsNullOrEmpty(ExtInfo))
                database.AddInParameter(dbCommand, "ExtInfo", System.Data.DbType.String, ExtInfo);
            database.ExecuteNonQuery(dbCommand);
        }

        public void Insert(string RowGuid, string Attach_ConnectionStringName, string UploadUserGuid, string ContentType, string UploadUserDisplayName, DateTime UploadDateTime, string AttachFileName, string ClientGuid, string ClientType, string AuditStatus, string AttachGuid, int AttachLength, string PartType, string FilePath)
        {
            // Forwards with an empty ExtInfo, which leaves the ExtInfo column out of the INSERT.
            Insert(RowGuid, Attach_ConnectionStringName, UploadUserGuid, ContentType, UploadUserDisplayName, UploadDateTime, AttachFileName, ClientGuid, ClientType, AuditStatus, AttachGuid, AttachLength, PartType, FilePath, "");
        }


        /// <summary>
        /// 插入到业务附件表
        /// </summary>
        public void InsertToYeWuAttach(bool CheckExists, string StrGuid, string StrContentType, string StrFileName, int IntFileSize, byte[] ByteFile, string ClientGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName,
            bool needInsertAttachInfo = true, bool needUpdateAttachInfo = false)
        {
            // Stores one upload given as a byte array and, by default, inserts its metadata row,
            // with both RowGuid and AttachGuid set to StrGuid. CheckExists makes it replace the
            // content of an existing row instead. needInsertAttachInfo and needUpdateAttachInfo
            // choose between inserting a row, updating the location columns of an existing row, or
            // writing no metadata at all.
            string Attach_ConnectionStringName = "";
            string Attach_ConnectionString = "";
            string FilePath = "";

            #region 先检查文件是否存在
            if (CheckExists)
            {
                // When the row exists with a known location, its content is replaced through
                // UpdateAttachContent and the method returns. When the row exists with neither
                // location, the metadata insert is suppressed. If the lookup throws, for example
                // because no row exists, the exception is swallowed and the normal insert path
                // runs.
                try
                {
                    //根据 AttachGuid 判断文件是否已经存在;存在则更新附件内容
                    GetAttachConnectionString(StrGuid, out FilePath, out Attach_ConnectionString);
                    if (!FilePath.Equals(string.Empty) || !Attach_ConnectionString.Equals(string.Empty))
                    {
                        UpdateAttachContent(ByteFile, StrGuid);
                        return;
                    }

                    needInsertAttachInfo = false;
                }
                catch { }
            }
            #endregion

            #region 求值FilePath，GetFilePathCHK需要调用
            string StrType = "DB";
            // GetSaveMode returns the storage type in upper case and, in FILE mode, the folder for
            // the current month.
            GetSaveMode(out StrType, out FilePath);

            // A null ByteFile skips both storage branches even in FILE mode. It falls through to
            // the last else, which clears FilePath, so only metadata is written.
            if (StrType == "FILE" && ByteFile != null)
            {
                string storageDir = FilePath;
                // The target folder is the month folder, then ClientType, then ClientGuid.
                // EnsureUnderFolder runs before any directory is created. It throws an
                // ArgumentException when the combined path ends up outside storageDir, for example
                // through ".." segments in the file name, or a rooted ClientType or ClientGuid
                // that makes Path.Combine drop the month folder.
                FilePath = System.IO.Path.Combine(FilePath, ClientType, ClientGuid);
                EnsureUnderFolder(storageDir, FilePath + "\\" + StrFileName);
                new Common.FileOpi().CreateDic(FilePath);
                FilePath = FilePath + "\\" + StrFileName;
                // GetAvailableFileName may return a name different from the one requested. The
                // returned path is the one that is written, checked and recorded.
                FilePath = new Common.FileOpi().GetAvailableFileName(FilePath);
                try
                {
                    // Uses the same chunked write of at most 1 MiB per pass as
                    // UpdateAttachContent, including a single zero-byte pass for an empty array.
                    int MaxContent = 1048576;//设定一次写的最大文件字节
                    int sizeRead = 0;
                    using (FileStream fs = new FileStream(FilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        int size = ByteFile.Length;
                        //循环写文件
                        do
                        {
                            if ((size - sizeRead) < MaxContent)
                                MaxContent = size - sizeRead;
                            fs.Write(ByteFile, sizeRead, MaxContent);
                            sizeRead += MaxContent;
                        } while (sizeRead < size);

                    }
                    // The MD5 of the source bytes is compared with the MD5 of the file read back
                    // from disk. On a mismatch the file is deleted and an exception is thrown
                    // before any metadata is written, so no row points at the damaged file.
                    string strStartMD5 = Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(ByteFile));//计算文件最初的MD5码

                    string strMD5 = "";//读取文件后重新计算MD5
                    using (FileStream fs = new FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        strMD5 = Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(fs));
                    }

                    if (strMD5 != strStartMD5)
                    {
                        new Common.FileOpi().DeleteFile(FilePath);
                        throw (new System.Exception("文件在传输过程中发生丢包，请重新上传！"));
                    }

                    Attach_ConnectionStringName = "";
                    // The absolute path is turned into the relative form stored in FilePath, and
                    // file storage records no connection name.
                    FilePath = FormatRelativePath(FilePath);
                }
                catch
                {
                    throw;
                }
            }
            else if (StrType == "DB")
            {
                string Attach_ConnectionString1 = "";
                // In DB mode, the current storage connection decides where Insert_AttachStorage
                // writes the bytes, and its name goes into the metadata row. An empty name stands
                // for the main connection.
                GetCurrentAttachConnectionString(out Attach_ConnectionStringName, out Attach_ConnectionString1);
                new DB_Frame_Attach().Insert_AttachStorage(StrGuid, StrFileName, StrContentType, ByteFile, "", ClientGuid, "", Attach_ConnectionString1);
            }
            else
            {
                // Any other configured type stores no content at all. The metadata row below is
                // still written when needInsertAttachInfo is true.
                FilePath = "";
            }
            #endregion 

            #region  插入到附件信息表
            // The inserted row records DateTime.Now as the upload time, with an empty AuditStatus
            // and an empty PartType.
            if (needInsertAttachInfo)
            {
                //普查建库使用	若能使用此方法，则此方法和普查引用的应完全一致
                Insert(StrGuid, Attach_ConnectionStringName, UploadUserGuid, StrContentType, UploadUserDisplayName, DateTime.Now, StrFileName, ClientGuid, ClientType, "", StrGuid, IntFileSize, "", FilePath);
            }
            else if (needUpdateAttachInfo)
            {
                // This update path, used by UpdateAttachContent's fallback, only repoints
                // Attach_ConnectionStringName and FilePath at the newly stored content.
                string strSql = "UPDATE ZHGL_AttachInfo_YeWu SET  Attach_ConnectionStringName=@Attach_ConnectionStringName, FilePath=@FilePath Where AttachGuid=@AttachGuid";
                Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
                database.AddInParameter(dbCommand, "Attach_ConnectionStringName", DbType.String, Attach_ConnectionStringName);
                database.AddInParameter(dbCommand, "FilePath", DbType.String, FilePath);
                database.AddInParameter(dbCommand, "AttachGuid", DbType.String, StrGuid);
                database.ExecuteNonQuery(dbCommand);
            }
            #endregion
        }

        /// <summary>
        /// （大量IO）插入到业务附件表
        /// </summary>
        public void InsertToYeWuAttach(string StrGuid, string StrContentType, string StrFileName, int IntFileSize, byte[] ByteFile, string ClientGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName)
        {
            // Forwards with CheckExists false and the default flags, so a new metadata row is
            // inserted after the content is stored.
            InsertToYeWuAttach(false, StrGuid, StrContentType, StrFileName, IntFileSize, ByteFile, ClientGuid, ClientType, UploadUserGuid, UploadUserDisplayName);
        }

        /// <summary>
        /// （大量IO）插入到业务附件表
        /// </summary>
        public void InsertToYeWuAttach(string StrGuid, string StrContentType, string StrFileName, int IntFileSize, Stream fileData, string ClientGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName)
        {
            // Forwards with an empty PartType.
            InsertToYeWuAttach(StrGuid, StrContentType, StrFileName, IntFileSize, fileData, ClientGuid, ClientType, UploadUserGuid, UploadUserDisplayName, "");
        }

        /// <summary>
        /// （大量IO）AttachInfoDAL.InsertToYeWuAttach(string StrGuid,string StrContentType,string StrFileName,int IntFileSize,byte[] ByteFile,string ClientGuid,string ClientType,string UploadUserGuid,string UploadUserDisplayName)
        /// </summary>
        public void InsertToYeWuAttach(string StrGuid, string StrContentType, string StrFileName, int IntFileSize, Stream fileData, string ClientGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName, string PartType)
        {
            // Stream version of the byte-array upload: it copies fileData instead of an array and
            // records PartType. fileData must be seekable and positioned at 0. The copy starts at
            // the stream's current position while the MD5 is computed after resetting Position to
            // 0, so a stream at another position would fail the comparison.
            string Attach_ConnectionStringName = "";
            string FilePath = "";

            string StrType = "DB";
            GetSaveMode(out StrType, out FilePath);

            if (StrType == "FILE" && fileData != null)
            {
                string storageDir = FilePath;
                FilePath = System.IO.Path.Combine(FilePath, ClientType, ClientGuid);
                EnsureUnderFolder(storageDir, FilePath + "\\" + StrFileName);
                new Common.FileOpi().CreateDic(FilePath);
                FilePath = FilePath + "\\" + StrFileName;
                FilePath = new Common.FileOpi().GetAvailableFileName(FilePath);
                try
                {
                    using (FileStream fs = new FileStream(FilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        int MaxContent = 1048576;//设定一次写的最大文件字节
                        byte[] bytesTemp = new byte[MaxContent];
                        int sizeRead = 0;
                        // Read returns 0 only at the end of the stream, so the loop copies
                        // everything that remains, up to 1 MiB per pass.
                        while ((sizeRead = fileData.Read(bytesTemp, 0, MaxContent)) > 0)
                        {
                            fs.Write(bytesTemp, 0, sizeRead);
                        }
                    }
                    fileData.Position = 0;
                    string strStartMD5 = Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(fileData));//计算文件最初的MD5码
                    // In FILE mode the stream is closed here, after hashing. In DB mode it is
                    // handed to Insert_AttachStorage_Chunk and is not closed by this method.
                    fileData.Close();

                    string strMD5 = "";//读取文件后重新计算MD5
                    using (FileStream fs = new FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        strMD5 = Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(fs));
                    }

                    if (strMD5 != strStartMD5)
                    {
                        new Common.FileOpi().DeleteFile(FilePath);
                        throw (new System.Exception("文件在传输过程中发生丢包，请重新上传！"));
                    }

                    Attach_ConnectionStringName = "";
                    FilePath = FormatRelativePath(FilePath);
                }
                catch
                {
                    throw;
                }
            }
            else if (StrType == "DB")
            {
                string Attach_ConnectionString1 = "";
                GetCurrentAttachConnectionString(out Attach_ConnectionStringName, out Attach_ConnectionString1);
                new DB_Frame_Attach().Insert_AttachStorage_Chunk(StrGuid, StrFileName, StrContentType, fileData, "", ClientGuid, "", Attach_ConnectionString1);
            }
            else
            {
                FilePath = "";
            }
            //普查建库使用	若能使用此方法，则此方法和普查引用的应完全一致
            Insert(StrGuid, Attach_ConnectionStringName, UploadUserGuid, StrContentType, UploadUserDisplayName, DateTime.Now, StrFileName, ClientGuid, ClientType, "", StrGuid, IntFileSize, PartType, FilePath);
        }
        /// <summary>
        /// 获取存值方式
        /// </summary>
        public void GetCurrentAttachConnectionString(out string AttachConnectionStringName, out string AttachConnectionString)
        {
            // An empty configured connection string means no dedicated storage database. The main
            // connection string is used and the name is cleared, so metadata rows record an empty
            // Attach_ConnectionStringName, which GetAttachConnectionString maps back to the main
            // connection.
            new Alvorio.Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig().GetCurrentAttachConnectionString(out AttachConnectionStringName, out AttachConnectionString);
            //如果没有定制过CurrentConnectionString，就取默认的方式
            if (AttachConnectionString == "")
            {
                AttachConnectionString = Conn.GetConnectionString("AlvorioMis_ConnectionString");
                AttachConnectionStringName = "";
            }
        }

        /// <summary>
        /// （文件存储规则--暂时考虑先放置到包含文件最多的层级目录里吧），只有当文件存储规则调整后，此方法作
        /// 调用方法：DB_ZHGL_AttachInfo_YeWu.FormatRelativePath(DesUrl)
        /// </summary>
        /// <param name="DesUrl">绝对url</param>
        /// <returns>格式化之后的相对url</returns>
        public string FormatRelativePath(string DesUrl)
        {
            // Turns an absolute path under the storage root into the stored relative form. It
            // replaces the root's absolute directory with the ZTBFileStoragePath setting and
            // switches to forward slashes. Under a web request the root is MapPath of that
            // setting; otherwise it is the ZTBFileAbsoluteDirectory setting, the same choice
            // GetSaveMode makes. With root D:\web\Files and setting ~/Files,
            // D:\web\Files\m\t\g\a.pdf becomes ~/Files/m/t/g/a.pdf.
            string ZTBFileStoragePath = System.Configuration.ConfigurationManager.AppSettings["ZTBFileStoragePath"];
            string ZTBFileAbsoluteDirectory;
            if (HttpContext.Current != null)
            {
                ZTBFileAbsoluteDirectory = HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["ZTBFileStoragePath"]);
            }
            else
            {
                ZTBFileAbsoluteDirectory = System.Configuration.ConfigurationManager.AppSettings["ZTBFileAbsoluteDirectory"];
            }
            return DesUrl.Replace(ZTBFileAbsoluteDirectory, ZTBFileStoragePath).Replace("\\", "/");
        }

        private static void EnsureUnderFolder(string baseDir, string path)
        {
            // The root is the full base folder with exactly one trailing separator, so a sibling
            // such as C:\st2 does not pass as being inside C:\st. With no baseDir, the current
            // directory becomes the root and path is taken relative to it. The prefix test ignores
            // case. Example: baseDir C:\st with path C:\st\t\..\..\x resolves to C:\x and throws.
            string root = Path.GetFullPath(String.IsNullOrEmpty(baseDir) ? Directory.GetCurrentDirectory() : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(String.IsNullOrEmpty(baseDir) ? Path.Combine(Directory.GetCurrentDirectory(), path) : path);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("附件存储路径无效！");
            }
        }

        public void InsertNetZtbFile(string StrGuid, string StrContentType, string StrFileName, Stream fileData, string ClientGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName, string PartType, string ClientTag, bool MarkAtYeWu)
        {
            // Forwards with empty BiaoDuanGuid and DanWeiGuid.
            InsertNetZtbFile(StrGuid, StrContentType, StrFileName, fileData, ClientGuid, "", "", ClientType, UploadUserGuid, UploadUserDisplayName, PartType, ClientTag, MarkAtYeWu);
        }

        public void InsertNetZtbFile(string StrGuid, string StrContentType, string StrFileName, Stream fileData, string ClientGuid, string BiaoDuanGuid, string DanWeiGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName, string PartType, string ClientTag, bool MarkAtYeWu)
        {
            // Forwards with MixFilePath false.
            InsertNetZtbFile(StrGuid, StrContentType, StrFileName, fileData, ClientGuid, BiaoDuanGuid, DanWeiGuid, ClientType, UploadUserGuid, UploadUserDisplayName, PartType, ClientTag, MarkAtYeWu, false);
        }

        /// <summary>
        /// 获存储方式
        /// </summary>
        public void GetSaveMode(out string type, out string path)
        {
            // The type defaults to FILE when ZTBFileStorageType is absent, and a configured value
            // is upper-cased, so "file" and "db" also work. The path is filled only in FILE mode.
            // It is the storage root plus a folder named by the current year and month in yyyyMM
            // format, created if needed, so uploads are grouped by month.
            type = "FILE";
            path = "";
            if (System.Configuration.ConfigurationManager.AppSettings["ZTBFileStorageType"] != null)
            {
                type = System.Configuration.ConfigurationManager.AppSettings["ZTBFileStorageType"].ToUpper();
            }

            if (type == "FILE")
            {

                string ZTBFileAbsoluteDirectory;
                if (HttpContext.Current != null)
                {
                    ZTBFileAbsoluteDirectory = HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["ZTBFileStoragePath"]);
                }
                else
                {
                    ZTBFileAbsoluteDirectory = System.Configuration.ConfigurationManager.AppSettings["ZTBFileAbsoluteDirectory"];
                }
                path = Path.Combine(ZTBFileAbsoluteDirectory, DateTime.Now.ToString("yyyyMM"));
                new Common.FileOpi().CreateDic(path);
            }
        }

        public void InsertNetZtbFile(string StrGuid, string StrContentType, string StrFileName, Stream fileData, string ClientGuid, string BiaoDuanGuid, string DanWeiGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName, string PartType, string ClientTag, bool MarkAtYeWu, bool MixFilePath)
        {
            // Forwards with an empty ExtInfo.
            InsertNetZtbFile(StrGuid, StrContentType, StrFileName, fileData, ClientGuid, BiaoDuanGuid, DanWeiGuid, ClientType, UploadUserGuid, UploadUserDisplayName, PartType, ClientTag, "", MarkAtYeWu, MixFilePath);
        }

        public void InsertNetZtbFile(string StrGuid, string StrContentType, string StrFileName, Stream fileData, string ClientGuid, string BiaoDuanGuid, string DanWeiGuid, string ClientType, string UploadUserGuid, string UploadUserDisplayName, string PartType, string ClientTag, string ExtInfo, bool MarkAtYeWu, bool MixFilePath)
        {
            try
            {
                // Unless blnUseEncry is set on BranoViaEncrypt.Instance, MixFilePath is forced
                // off. It therefore only affects the recorded uploader when that flag is on.
                if (!Alvorio.ZtbMis.Bizlogic.Common.BranoViaEncrypt.Instance.blnUseEncry)
                {
                    MixFilePath = false;
                }

                // The length is taken before the stream is consumed and closed. A null stream
                // records length 0 and stores no content.
                int fileLen = fileData == null ? 0 : (int)fileData.Length;

                string Attach_ConnectionStringName = "";
                string FilePath = "";

                string StrType = "DB";
                GetSaveMode(out StrType, out FilePath);
                if (StrType == "FILE" && fileData != null)
                {
                    string storageDir = FilePath;
                    FilePath = System.IO.Path.Combine(FilePath, ClientType, ClientGuid);
                    EnsureUnderFolder(storageDir, FilePath + "\\" + StrFileName);
                    new Common.FileOpi().CreateDic(FilePath);
                    FilePath = FilePath + "\\" + StrFileName;
                    FilePath = new Common.FileOpi().GetAvailableFileName(FilePath);
                    try
                    {
                        int MaxContent = 1048576;//设定一次写的最大文件字节
                        using (FileStream fs = new FileStream(FilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            byte[] bytesTemp = new byte[MaxContent];
                            int sizeRead = 0;
                            while ((sizeRead = fileData.Read(bytesTemp, 0, MaxContent)) > 0)
                            {
                                fs.Write(bytesTemp, 0, sizeRead);
                            }
                        }
                        fileData.Position = 0;
                        string strStartMD5 = Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(fileData));//计算文件最初的MD5码
                        fileData.Close();

                        string strMD5 = "";//读取文件后重新计算MD5
                        using (FileStream fs = new FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            strMD5 = Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(fs));
                        }

                        if (strMD5 != strStartMD5)
                        {
                            new Common.FileOpi().DeleteFile(FilePath);
                            throw (new System.Exception("文件在传输过程中发生丢包，请重新上传！"));
                        }

                        Attach_ConnectionStringName = "";
                        FilePath = FormatRelativePath(FilePath);
                    }
                    catch
                    {
                        throw;
                    }
                }
                else if (StrType == "DB")
                {
                    string Attach_ConnectionString1 = "";
                    GetCurrentAttachConnectionString(out Attach_ConnectionStringName, out Attach_ConnectionString1);
                    // DB mode passes ClientTag and PartType on to the storage row, whereas
                    // InsertToYeWuAttach passes empty values there.
                    new DB_Frame_Attach().Insert_AttachStorage_Chunk(StrGuid, StrFileName, StrContentType, fileData, ClientTag, ClientGuid, PartType, Attach_ConnectionString1);
                }
                else
                {
                    FilePath = "";
                }

                // For mixed paths, and for ClientType values that contain SF_网上招投标投标文件 or equal
                // SF_资审申请文件, the uploader guid and display name are stored empty; otherwise they
                // are recorded. In both cases AuditStatus is "0", and PartType is kept only when
                // MarkAtYeWu is true.
                if (MixFilePath || ClientType.Contains(AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_网上招投标投标文件) || ClientType == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审申请文件)
                {
                    Insert(StrGuid, Attach_ConnectionStringName, "", StrContentType, "",
                           DateTime.Now, StrFileName, ClientGuid, ClientType, "0",
                           StrGuid, fileLen, MarkAtYeWu ? PartType : "", FilePath, ExtInfo);
                }
                else
                {
                    Insert(StrGuid, Attach_ConnectionStringName, UploadUserGuid, StrContentType, UploadUserDisplayName,
                           DateTime.Now, StrFileName, ClientGuid, ClientType, "0",
                           StrGuid, fileLen, MarkAtYeWu ? PartType : "", FilePath, ExtInfo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stream is closed here on every path, including DB mode and failures. Closing
                // it again after the FILE branch has already closed it has no further effect.
                if (fileData != null)
                    fileData.Close();
            }
        }

        /// <summary>
        /// 调用方法：F_Debrief.SetAttachStatusCollectionRequiredByClintGuid
        /// </summary>
        public void UpdateStatusByAttachGuid(string AttachGuid, string Status)
        {
            // Sets AuditStatus on one attachment. UpdateStatus below does the same for every
            // attachment of a client.
            string strSql = "Update ZHGL_AttachInfo_YeWu Set AuditStatus=@AuditStatus Where AttachGuid=@AttachGuid";
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "AuditStatus", System.Data.DbType.String, Status);
            database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            database.ExecuteNonQuery(dbCommand);
        }
        public void UpdateStatus(string ClientGuid, string Status)
        {
            string strSql = "Update ZHGL_AttachInfo_YeWu Set AuditStatus=@AuditStatus Where ClientGuid=@ClientGuid";
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            DbCommand dbCommand = database.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            database.AddInParameter(dbCommand, "AuditStatus", System.Data.DbType.String, Status);
            database.AddInParameter(dbCommand, "ClientGuid", System.Data.DbType.String, ClientGuid);
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 取得附件长度
        /// </summary>
        public long GetContentLength(string AttachGuid)
        {
            //取得文件连接字符串
            DataView dv = DB.ExecuteDataView("Select Attach_ConnectionStringName,AttachLength,FilePath from ZHGL_AttachInfo_YeWu Where AttachGuid='" + DB.SQL_Encode(AttachGuid) + "'");
            // No metadata row gives a length of 0, the same result as empty or missing content.
            if (dv.Count == 0)
            {
                return 0;
            }
            else if (Convert.ToString(dv[0]["FilePath"]).Equals(string.Empty))
            {
                // Database storage: the storage connection is resolved from the recorded name,
                // falling back to the main connection when the lookup gives an empty string. The
                // content's byte length is then queried, and NULL content or a missing storage row
                // yields 0.
                Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig da = new Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig();
                string AttachConStr = da.GetDetail(dv[0]["Attach_ConnectionStringName"].ToString()).Attach_ConnectionString;
                if (String.IsNullOrEmpty(AttachConStr))
                {
                    AttachConStr = Conn.GetConnectionString("AlvorioMis_ConnectionString");
                }

                Database database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(AttachConStr, dbProviderFactory) : DatabaseFactory.CreateDatabase(AttachConStr);
                // DATALENGTH is SQL Server syntax; the Oracle variant uses DBMS_LOB.GETLENGTH.
                string strSql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "SELECT DATALENGTH(Content) FROM Frame_AttachStorage Where AttachGuid=@AttachGuid" : "SELECT DBMS_LOB.GETLENGTH(Content) FROM Frame_AttachStorage Where AttachGuid=:AttachGuid";
                DbCommand dbCommand = database.GetSqlStringCommand(strSql);
                database.AddInParameter(dbCommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
                object obj = database.ExecuteScalar(dbCommand);
                if (obj != System.DBNull.Value && obj != null)
                {
                    return Convert.ToInt64(obj);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                try
                {
                    // File storage: the length comes from the file on disk. A missing file, or any
                    // error while resolving the path or reading its info, gives 0.
                    System.IO.FileInfo fi = new System.IO.FileInfo(new Common.FileOpi().GetAbsolutePath(Convert.ToString(dv[0]["FilePath"])));
                    if (fi.Exists)
                        return fi.Length;
                }
                catch
                {
                    return 0;
                }

                return 0;
            }
        }

        /// <summary>
        /// 处理不合法TB文件节点
        /// 调用方法：Alvorio.ZtbMis.Bizlogic.Sys.DB_ZHGL_AttachInfo_YeWu.DealTBFileNodes(TBFilePath);
        /// </summary>
        public void DealTBFileNodes(string TBFilePath)
        {
            // Rewrites the XML file in place so that the root TBFile element keeps a single child,
            // preferring Cryptograph. ChildNodes is a live list: removing node i shifts later
            // nodes down, so i advances only past a kept Cryptograph node. Example: for children
            // A, Cryptograph, B, A is removed, Cryptograph is kept and i becomes 1, then B is
            // removed. With no Cryptograph child, all but the last child are removed. The root
            // must be named TBFile.
            TBFilePath = new Common.FileOpi().GetAbsolutePath(TBFilePath);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            doc.Load(TBFilePath);
            System.Xml.XmlNodeList xnlTBFile = doc.SelectSingleNode("TBFile").ChildNodes;

            int i = 0;
            while (xnlTBFile.Count > 1)
            {
                if (xnlTBFile[i].LocalName == "Cryptograph")
                {
                    i++;
                }
                else
                    xnlTBFile[i].ParentNode.RemoveChild(xnlTBFile[i]);
            }

            doc.Save(TBFilePath);
        }
    }
}
