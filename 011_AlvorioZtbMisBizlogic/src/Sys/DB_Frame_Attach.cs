/*
 * Stores and retrieves attachments in two places. Metadata rows go into Frame_AttachInfo on the
 * main AlvorioMis_ConnectionString database. File bytes go into Frame_AttachStorage on whichever
 * database a Frame_AttachConfig row names, which may be SQL Server or Oracle depending on the
 * AttachDatabaseType setting; when no config row matches, connection lookups fall back to the main
 * connection string. CreateAttachImage works in the other direction: it finds an attachment by
 * guid in one of two info tables, copies or writes its bytes into a per-guid folder under the
 * site's temp directory, and can stamp a watermark on it. The query helpers quote single values
 * through EscapeSqlValue and append any caller-supplied condition text directly after the where
 * clause.
 */
using System;
using System.Data.OracleClient;

using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Configuration;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.Data;
using Alvorio.Frame.Common;

using System.IO;
using System.Web;
using Alvorio.Frame.Bizlogic.AttachStorageInfo;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// Instances hold only the two configuration-derived fields below, which are evaluated each
    /// time an instance is constructed. CreateAttachImage creates a fresh instance for its config
    /// lookup.
    /// </summary>
    public class DB_Frame_Attach
    {
        /// <summary>
        /// True only when AttachDatabaseType is set to a non-empty value. When false,
        /// Insert_AttachStorage and Update_AttachContent call CreateDatabase with the connection
        /// string alone instead of also passing dbProviderFactory, which keeps older configuration
        /// working.
        /// </summary>
        bool isNeedDoFactory = !string.IsNullOrEmpty(ApplicationOperate.GetConfigValueByName("AttachDatabaseType")); //是否需要兼容以前的附件数据库连接配置
        /// <summary>
        /// Provider invariant name used when isNeedDoFactory is true. A setting of "1", or no
        /// setting at all since "1" is the default, selects SqlClient; any other value selects
        /// OracleClient. Insert_AttachStorage_Chunk reads the setting itself and ignores this
        /// field.
        /// </summary>
        public string dbProviderFactory = ApplicationOperate.GetConfigValueByName("AttachDatabaseType", "1") == "1" ? "System.Data.SqlClient" : "System.Data.OracleClient"; //附件数据库类型

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal; for example
        /// it's becomes it''s. A null input returns null, which string concatenation then treats as
        /// empty.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //得到附件数据库连接
        public string GetAttachConnectionString()
        {
            string connectionString;
            string AttachConName;
            // GetCurrentAttachConnectionString fills both out parameters, but only the connection
            // string is used here; the name is discarded.
            DB_Frame_AttachConfig dbFrameAttchConfig = new DB_Frame_AttachConfig();
            dbFrameAttchConfig.GetCurrentAttachConnectionString(out AttachConName, out connectionString);


            // Only an exactly empty string triggers the fallback to the main database connection.
            if (connectionString == "")
            {
                connectionString = Conn.GetConnectionString("AlvorioMis_ConnectionString");
            }
            return connectionString;
        }
        /// <summary>
        /// Looks up the named row in Frame_AttachConfig and returns its Attach_ConnectionString.
        /// When no row matches, for example for an unknown name, it returns the main connection
        /// string instead. If the name appears in more than one row, only the first row returned is
        /// used.
        /// </summary>
        public string GetAttachConnectionString(string ConnStrName)
        {
            DataView dv = this.GetAttachConfigByConName(ConnStrName);
            string connectionString = "";
            if (dv.Count == 0)
            {
                connectionString = Conn.GetConnectionString("AlvorioMis_ConnectionString");
            }
            else
            {
                connectionString = dv[0]["Attach_ConnectionString"].ToString();

            }
            return connectionString;
        }
        /// <summary>
        /// 生成一张图片并返回图片路径。（手机端扫描，用图片显示）
        /// </summary>
        /// <param name="iisAppPath">网站根目录</param>
        /// <param name="attachGuid">附件guid</param>
        /// <returns></returns>
        public string CreateAttachImage(string iisAppPath, string attachGuid, string attachConName)
        {
            // Plain preview: no watermark is applied, and the file lands directly in the guid
            // folder rather than in ZuoFei.
            return CreateAttachImage(iisAppPath, attachGuid, attachConName, false, false);
        }
        /// <summary>
        /// 废置处理的时候形成一份副本
        /// </summary>
        /// <param name="iisAppPath"></param>
        /// <param name="attachGuid"></param>
        /// <param name="blnAddZuoFeiWM"></param>
        /// <returns></returns>
        public string CreateAttachImage(string iisAppPath, string attachGuid, string attachConName, bool blnAddZuoFeiWM)
        {
            // This overload always watermarks. blnAddZuoFeiWM then chooses both the ZuoFei logo
            // and the ZuoFei subfolder.
            return CreateAttachImage(iisAppPath, attachGuid, attachConName, true, blnAddZuoFeiWM);
        }

        /// <summary>
        /// Returns a site-relative URL of a temp copy of the attachment, or an empty string when
        /// the guid exists in neither info table. The bytes come from the info row's FilePath when
        /// it has one. Otherwise they come from Frame_AttachStorage in the attachment database,
        /// where the storage row may either point to a file or hold the bytes in Content.
        /// Exceptions inside the main block are logged and not rethrown.
        /// </summary>
        public string CreateAttachImage(string iisAppPath, string attachGuid, string attachConName, bool blnAddWaterMark, bool blnAddZuoFeiWM)
        {
            string path = "";
            string ContentField = "Content";
            string AttachFileName = "";
            string AttachRealPath = "";
            MisGuidRow rowAttachData;

            // The business-side table is checked first, so a guid present in both tables resolves
            // to ZHGL_AttachInfo_YeWu. Each check and load goes through DB and MisGuidRow with the
            // escaped guid.
            if (DB.Check_Item_Exist("ZHGL_AttachInfo_YeWu", "AttachGuid='" + EscapeSqlValue(attachGuid) + "'"))
            {
                rowAttachData = new MisGuidRow("ZHGL_AttachInfo_YeWu", attachGuid);
            }
            else if (DB.Check_Item_Exist("ZHGL_AttachInfo_HuiYuan", "AttachGuid='" + EscapeSqlValue(attachGuid) + "'"))
            {
                rowAttachData = new MisGuidRow("ZHGL_AttachInfo_HuiYuan", attachGuid);
            }
            else
            {
                return "";
            }

            try
            {
                // When the indexer yields null, a new guid string becomes the file name, so that
                // temp file carries no extension.
                if (rowAttachData["AttachFileName"] != null)
                {
                    AttachFileName = rowAttachData["AttachFileName"].ToString();
                }
                else
                {
                    AttachFileName = System.Guid.NewGuid().ToString();
                }
                FileStream objFSW;
                BinaryWriter objBWw;
                //存储到网站的相对路径下
                string headPath = HttpContext.Current.Server.MapPath("~/AlvorioMisTempFile/");
                if (blnAddZuoFeiWM)
                {
                    if (!Directory.Exists(headPath + attachGuid + "/ZuoFei"))
                    {
                        Directory.CreateDirectory(headPath + attachGuid + "/ZuoFei");
                    }
                    AttachRealPath = headPath + attachGuid + "/ZuoFei/" + AttachFileName;
                }
                else
                {
                    if (!Directory.Exists(headPath + attachGuid))
                    {
                        Directory.CreateDirectory(headPath + attachGuid);
                    }
                    AttachRealPath = headPath + attachGuid + "/" + AttachFileName;
                }
                // A non-empty FilePath on the info row means the file already lives on disk under
                // the site. It is copied only if no temp copy exists yet, so an earlier copy is
                // reused as is.
                if (!Convert.ToString(rowAttachData["FilePath"]).Equals(string.Empty))
                {
                    if (!File.Exists(AttachRealPath))
                        File.Copy(HttpContext.Current.Server.MapPath(Convert.ToString(rowAttachData["FilePath"])), AttachRealPath);
                }
                else//存放在数据库中
                {
                    //通讯安心采集附件时数据库为主库，此处如果取附件数据库连接则获取附件失败。
                    string connString = ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString;

                    //Frame_AttachConfig中配置的数据库连接
                    DataView attachConnDV = new DB_Frame_Attach().GetAttachConfigByConName(string.IsNullOrEmpty(attachConName) ? Convert.ToString(rowAttachData["Attach_ConnectionStringName"]) : attachConName);
                    // A config row for attachConName, or for the info row's own
                    // Attach_ConnectionStringName when attachConName is empty, overrides the main
                    // connection. With no matching row, the storage row is read from the main
                    // database.
                    if (attachConnDV != null && attachConnDV.Count > 0)
                    {
                        connString = attachConnDV[0]["Attach_ConnectionString"].ToString();
                    }
                    // Loads the Frame_AttachStorage row by AttachGuid from the chosen database. If
                    // no row is found, no file is written here, but path is still set below.
                    CommonDataRow row = new CommonDataRow("Frame_AttachStorage", "AttachGuid", attachGuid, connString);
                    if (row.R_HasFilled)
                    {
                        // A storage row can also point to a disk file. That file is copied the
                        // same way as in the info-row case.
                        if (row["FilePath"] != null && Convert.ToString(row["FilePath"]) != "")
                        {
                            string attachPath = HttpContext.Current.Server.MapPath(row["FilePath"].ToString());
                            if (!File.Exists(AttachRealPath))
                                File.Copy(attachPath, AttachRealPath);
                        }
                        else
                        {
                            // Content is cast directly to byte[] and written in one call. The
                            // writer is closed before the stream so its buffered bytes reach the
                            // file first.
                            objFSW = new FileStream(AttachRealPath, FileMode.OpenOrCreate, FileAccess.Write);
                            objBWw = new BinaryWriter(objFSW);
                            objBWw.Write((byte[])row[ContentField]);
                            objBWw.Close();
                            objFSW.Close();
                        }
                    }

                }
                // This is always the plain guid-folder URL; the ZuoFei variant replaces it after
                // the try block. Setting path at this point also lets the catch block tell a
                // watermark failure apart from an earlier failure.
                path = "/AlvorioMisTempFile/" + attachGuid + "/" + AttachFileName;

                #region 添加水印
                if (blnAddWaterMark)
                {
                    // width stays 0 unless a Huiyuan_ScanFile row whose FileCode equals the
                    // attachment's ModuleType supplies ShowPicW. A missing or non-numeric ShowPicW
                    // is swallowed by the empty catch and leaves width at 0.
                    int width = 0;
                    // iisAppPath is combined as a file-system folder using backslash separators.
                    // It is not treated as a URL.
                    string waterMarkPath = iisAppPath + "\\Images\\Logo\\Logo.png";
                    //考核台账扫描显示预览
                    CommonDataRow rowScaffile = new CommonDataRow("Huiyuan_ScanFile", "FileCode", rowAttachData["ModuleType"].ToString());
                    if (rowScaffile.R_HasFilled)
                    {
                        try
                        {
                            width = Convert.ToInt32(rowScaffile["ShowPicW"]);
                        }
                        catch { }
                    }
                    if (blnAddZuoFeiWM)
                        waterMarkPath = iisAppPath + "\\Images\\Logo\\LogoZuoFei.png";
                    // If the chosen logo file is missing, the image is left without a watermark
                    // and no error is raised or logged.
                    if (File.Exists(waterMarkPath))
                    {
                        Common.ImageConverter.MakeThumbnail_And_AddWaterMark(AttachRealPath, width, 0, waterMarkPath, "");
                    }
                }
            }
            #endregion
            catch (System.Exception e)
            {
                // path is non-empty only once the file step has finished. So the first message
                // covers a failure while watermarking, and the second covers a failure while
                // locating, copying or writing the file.
                if (path != "")//图片存在问题
                {
                    AlvorioLog4Net.Error("Alvorio.Ztb", "AttachGuid:" + attachGuid + "的图片添加水印失败。" + e.ToString() + Environment.NewLine + e.StackTrace);
                }
                else//图片不存在
                {
                    AlvorioLog4Net.Error("Alvorio.Ztb", "AttachGuid:" + attachGuid + "的图片出现异常。" + e.ToString() + Environment.NewLine + e.StackTrace);
                }
            }

            // This sits outside the try block, so the ZuoFei URL is returned whenever
            // blnAddZuoFeiWM is true, including after a logged exception.
            if (blnAddZuoFeiWM)
            {
                path = "/AlvorioMisTempFile/" + attachGuid + "/ZuoFei/" + AttachFileName;
            }
            return path;
        }

        /// <summary>
        /// 根据客户端Guid获取附件信息
        /// </summary>
        /// <param name="ClientGuid">客户端Guid</param>
        /// <returns>包含附件信息的DataView</returns>
        public DataView GetAttachFile(string ClientGuid, string ModuleType, string OtherCondition)
        {
            string strSql = " select * from View_Sys_ScanFile_AttachInfo_Frame";

            // ClientGuid is matched against the CliengGuid column, and ModuleType narrows the
            // result to one module.
            strSql = strSql + " where CliengGuid = '" + EscapeSqlValue(ClientGuid) + "' and ModuleType='" + EscapeSqlValue(ModuleType) + "'";

            // OtherCondition is appended straight after the where clause, so it must begin with
            // its own connective, such as " and ...". A null value adds nothing, because string
            // concatenation treats null as empty.
            strSql += OtherCondition;
            // Upload time orders the rows, and row_id breaks ties between attachments with the
            // same UploadDateTime.
            strSql += " order by UploadDateTime, row_id ";

            return DB.ExecuteDataView(strSql);
        }


        /// <summary>
        /// 根据客户端Guid获取附件信息
        /// </summary>
        /// <param name="ClientGuid">客户端Guid</param>
        /// <returns>包含附件信息的DataView</returns>
        public DataView GetAttachFile(string CliengGuid, string OtherCondition)
        {
            string strSql = " select * from View_Sys_ScanFile_AttachInfo_Frame";

            // Same query as the three-argument overload but without the ModuleType filter, so
            // attachments of every module type are returned.
            strSql = strSql + " where CliengGuid = '" + EscapeSqlValue(CliengGuid) + "'";

            strSql += OtherCondition;
            strSql += " order by UploadDateTime, row_id ";

            return DB.ExecuteDataView(strSql);
        }
        /// <summary>
        /// 根据客户端Guid获取附件信息
        /// </summary>
        /// <param name="ClientGuid">客户端Guid</param>
        /// <returns>包含附件信息的DataView</returns>
        public DataView GetAttachFile(string CliengGuid)
        {
            // An empty condition returns every attachment linked to the client.
            return this.GetAttachFile(CliengGuid, "");
        }
        /// <summary>
        /// 根据字典项名称，获取其所有的字典项
        /// </summary>
        /// <param name="itemName">字典项名称</param>
        /// <param name="otherCondition">其他查询条件</param>
        /// <returns>字典项的DataView</returns>
        public DataView GetAttachMoudleType(string ItemName, string otherCondition)
        {
            // Returns ItemValue/ItemText pairs of the code list whose CodeName is ItemName,
            // ordered with the highest OrderNo first.
            string strSql = " select ItemValue, ItemText from VIEW_CodeMain_CodeItems ";
            strSql = strSql + " where CodeName = '" + EscapeSqlValue(ItemName) + "' ";

            // Null and empty conditions are both skipped. Any other text is appended as is and
            // must start with its own connective.
            if (null != otherCondition && !"".Equals(otherCondition))
            {
                strSql += otherCondition;
            }
            strSql += " order by OrderNo desc";

            return DB.ExecuteDataView(strSql);
        }

        /// <summary>
        /// 插入附件信息到Frame_AttachInfo
        /// </summary>
        /// <param name="AttachGuid">附件Guid</param>
        /// <param name="AttachFileName">附件文件名称</param>
        /// <param name="ContentType">附件MIME类型</param>
        /// <param name="Attach_ConnectionStringName">附件存储数据库连接字符串</param>
        /// <param name="CliengTag">附件用途</param>
        /// <param name="CliengGuid">客户端唯一标识，用于和客户端关联</param>
        /// <param name="CliengInfo">客户端信息，辅助查询</param>
        public void Insert_AttachInfo(string AttachGuid, string AttachFileName, string ContentType, long AttachLength, string Attach_ConnectionStringName, string CliengTag, string CliengGuid, string CliengInfo, string StorageType, string FilePath, string UploadUserGuid, string UploadUserDisplayName, System.DateTime UploadDateTime, string ClientType, string ModuleType, string AuditStatus, string AuditStatus_Temp)
        {
            // Metadata always goes to the main AlvorioMis_ConnectionString database, whichever
            // database holds the content. The cast to SqlConnection requires that database to be
            // SQL Server.
            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            SqlConnection con = (SqlConnection)database.CreateConnection();
            // The full column list: it is the same as the fifteen-argument overload plus
            // AuditStatus and AuditStatus_Temp.
            SqlCommand cmd = new SqlCommand("INSERT INTO Frame_AttachInfo(AttachGuid,AttachFileName,ContentType,AttachLength,Attach_ConnectionStringName,CliengTag,CliengGuid,CliengInfo,StorageType,FilePath,UploadUserGuid,UploadUserDisplayName,UploadDateTime,ClientType,ModuleType,PartitionTag,AuditStatus,AuditStatus_Temp) VALUES(@AttachGuid,@AttachFileName,@ContentType,@AttachLength,@Attach_ConnectionStringName,@CliengTag,@CliengGuid,@CliengInfo,@StorageType,@FilePath,@UploadUserGuid,@UploadUserDisplayName,@UploadDateTime,@ClientType,@ModuleType,@PartitionTag,@AuditStatus,@AuditStatus_Temp) ", con);
            con.Open();
            // The declared sizes cap how many characters are sent for each value. For example, an
            // AttachFileName longer than 100 characters reaches the table cut to 100.
            cmd.Parameters.Add(new SqlParameter("@AttachGuid", SqlDbType.NVarChar, 50)).Value = AttachGuid;
            cmd.Parameters.Add(new SqlParameter("@AttachFileName", SqlDbType.NVarChar, 100)).Value = AttachFileName;
            cmd.Parameters.Add(new SqlParameter("@ContentType", SqlDbType.NVarChar, 200)).Value = ContentType;
            cmd.Parameters.Add(new SqlParameter("@Attach_ConnectionStringName", SqlDbType.NVarChar, 50)).Value = Attach_ConnectionStringName;
            cmd.Parameters.Add(new SqlParameter("@CliengTag", SqlDbType.NVarChar, 200)).Value = CliengTag;
            cmd.Parameters.Add(new SqlParameter("@AttachLength", SqlDbType.BigInt)).Value = AttachLength;
            cmd.Parameters.Add(new SqlParameter("@CliengGuid", SqlDbType.NVarChar, 100)).Value = CliengGuid;
            cmd.Parameters.Add(new SqlParameter("@CliengInfo", SqlDbType.NVarChar, 1000)).Value = CliengInfo;
            cmd.Parameters.Add(new SqlParameter("@StorageType", SqlDbType.NVarChar, 50)).Value = StorageType;
            cmd.Parameters.Add(new SqlParameter("@FilePath", SqlDbType.NVarChar, 500)).Value = FilePath;
            cmd.Parameters.Add(new SqlParameter("@UploadUserGuid", SqlDbType.NVarChar, 50)).Value = UploadUserGuid;
            cmd.Parameters.Add(new SqlParameter("@UploadUserDisplayName", SqlDbType.NVarChar, 50)).Value = UploadUserDisplayName;
            cmd.Parameters.Add(new SqlParameter("@UploadDateTime", SqlDbType.DateTime)).Value = UploadDateTime;
            cmd.Parameters.Add(new SqlParameter("@ClientType", SqlDbType.NVarChar, 50)).Value = ClientType;
            cmd.Parameters.Add(new SqlParameter("@ModuleType", SqlDbType.NVarChar, 50)).Value = ModuleType;
            // PartitionTag is always written as "0"; callers cannot set it.
            cmd.Parameters.Add(new SqlParameter("@PartitionTag", SqlDbType.NVarChar, 50)).Value = "0";
            // Both audit parameters are limited to 5 characters.
            cmd.Parameters.Add(new SqlParameter("@AuditStatus", SqlDbType.NVarChar, 5)).Value = AuditStatus;
            cmd.Parameters.Add(new SqlParameter("@AuditStatus_Temp", SqlDbType.NVarChar, 5)).Value = AuditStatus_Temp;

            try
            {
                // Any database error propagates to the caller. The dispose and close calls below
                // run only after a successful insert.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }

            cmd.Dispose();
            con.Close();
            con.Dispose();
        }
        /// <summary>
        /// Shortest metadata overload. It omits ClientType, ModuleType and the audit columns from
        /// the insert, so those columns take whatever the table supplies by default.
        /// </summary>
        public void Insert_AttachInfo(string AttachGuid, string AttachFileName, string ContentType, long AttachLength, string Attach_ConnectionStringName, string CliengTag, string CliengGuid, string CliengInfo, string StorageType, string FilePath, string UploadUserGuid, string UploadUserDisplayName, System.DateTime UploadDateTime)
        {
            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            SqlConnection con = (SqlConnection)database.CreateConnection();
            SqlCommand cmd = new SqlCommand("INSERT INTO Frame_AttachInfo(AttachGuid,AttachFileName,ContentType,AttachLength,Attach_ConnectionStringName,CliengTag,CliengGuid,CliengInfo,StorageType,FilePath,UploadUserGuid,UploadUserDisplayName,UploadDateTime,PartitionTag) VALUES(@AttachGuid,@AttachFileName,@ContentType,@AttachLength,@Attach_ConnectionStringName,@CliengTag,@CliengGuid,@CliengInfo,@StorageType,@FilePath,@UploadUserGuid,@UploadUserDisplayName,@UploadDateTime,@PartitionTag) ", con);
            con.Open();
            cmd.Parameters.Add(new SqlParameter("@AttachGuid", SqlDbType.NVarChar, 50)).Value = AttachGuid;
            cmd.Parameters.Add(new SqlParameter("@AttachFileName", SqlDbType.NVarChar, 100)).Value = AttachFileName;
            cmd.Parameters.Add(new SqlParameter("@ContentType", SqlDbType.NVarChar, 200)).Value = ContentType;
            cmd.Parameters.Add(new SqlParameter("@Attach_ConnectionStringName", SqlDbType.NVarChar, 50)).Value = Attach_ConnectionStringName;
            cmd.Parameters.Add(new SqlParameter("@CliengTag", SqlDbType.NVarChar, 200)).Value = CliengTag;
            cmd.Parameters.Add(new SqlParameter("@AttachLength", SqlDbType.BigInt)).Value = AttachLength;
            cmd.Parameters.Add(new SqlParameter("@CliengGuid", SqlDbType.NVarChar, 100)).Value = CliengGuid;
            cmd.Parameters.Add(new SqlParameter("@CliengInfo", SqlDbType.NVarChar, 1000)).Value = CliengInfo;
            cmd.Parameters.Add(new SqlParameter("@StorageType", SqlDbType.NVarChar, 50)).Value = StorageType;
            cmd.Parameters.Add(new SqlParameter("@FilePath", SqlDbType.NVarChar, 500)).Value = FilePath;
            cmd.Parameters.Add(new SqlParameter("@UploadUserGuid", SqlDbType.NVarChar, 50)).Value = UploadUserGuid;
            cmd.Parameters.Add(new SqlParameter("@UploadUserDisplayName", SqlDbType.NVarChar, 50)).Value = UploadUserDisplayName;
            cmd.Parameters.Add(new SqlParameter("@UploadDateTime", SqlDbType.DateTime)).Value = UploadDateTime;
            cmd.Parameters.Add(new SqlParameter("@PartitionTag", SqlDbType.NVarChar, 50)).Value = "0";

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }

            cmd.Dispose();
            con.Close();
            con.Dispose();
        }
        /// <summary>
        /// 插入附件信息到Frame_AttachInfo
        /// </summary>
        /// <param name="AttachGuid">附件Guid</param>
        /// <param name="AttachFileName">附件文件名称</param>
        /// <param name="ContentType">附件MIME类型</param>
        /// <param name="Attach_ConnectionStringName">附件存储数据库连接字符串</param>
        /// <param name="CliengTag">附件用途</param>
        /// <param name="CliengGuid">客户端唯一标识，用于和客户端关联</param>
        /// <param name="CliengInfo">客户端信息，辅助查询</param>
        public void Insert_AttachInfo(string AttachGuid, string AttachFileName, string ContentType, long AttachLength, string Attach_ConnectionStringName, string CliengTag, string CliengGuid, string CliengInfo, string StorageType, string FilePath, string UploadUserGuid, string UploadUserDisplayName, System.DateTime UploadDateTime, string ClientType, string ModuleType)
        {
            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            SqlConnection con = (SqlConnection)database.CreateConnection();
            // This overload adds ClientType and ModuleType to the insert but leaves out the audit
            // columns.
            SqlCommand cmd = new SqlCommand("INSERT INTO Frame_AttachInfo(AttachGuid,AttachFileName,ContentType,AttachLength,Attach_ConnectionStringName,CliengTag,CliengGuid,CliengInfo,StorageType,FilePath,UploadUserGuid,UploadUserDisplayName,UploadDateTime,ClientType,ModuleType,PartitionTag) VALUES(@AttachGuid,@AttachFileName,@ContentType,@AttachLength,@Attach_ConnectionStringName,@CliengTag,@CliengGuid,@CliengInfo,@StorageType,@FilePath,@UploadUserGuid,@UploadUserDisplayName,@UploadDateTime,@ClientType,@ModuleType,@PartitionTag) ", con);
            con.Open();
            cmd.Parameters.Add(new SqlParameter("@AttachGuid", SqlDbType.NVarChar, 50)).Value = AttachGuid;
            cmd.Parameters.Add(new SqlParameter("@AttachFileName", SqlDbType.NVarChar, 100)).Value = AttachFileName;
            cmd.Parameters.Add(new SqlParameter("@ContentType", SqlDbType.NVarChar, 200)).Value = ContentType;
            cmd.Parameters.Add(new SqlParameter("@Attach_ConnectionStringName", SqlDbType.NVarChar, 50)).Value = Attach_ConnectionStringName;
            cmd.Parameters.Add(new SqlParameter("@CliengTag", SqlDbType.NVarChar, 200)).Value = CliengTag;
            cmd.Parameters.Add(new SqlParameter("@AttachLength", SqlDbType.BigInt)).Value = AttachLength;
            cmd.Parameters.Add(new SqlParameter("@CliengGuid", SqlDbType.NVarChar, 100)).Value = CliengGuid;
            cmd.Parameters.Add(new SqlParameter("@CliengInfo", SqlDbType.NVarChar, 1000)).Value = CliengInfo;
            cmd.Parameters.Add(new SqlParameter("@StorageType", SqlDbType.NVarChar, 50)).Value = StorageType;
            cmd.Parameters.Add(new SqlParameter("@FilePath", SqlDbType.NVarChar, 500)).Value = FilePath;
            cmd.Parameters.Add(new SqlParameter("@UploadUserGuid", SqlDbType.NVarChar, 50)).Value = UploadUserGuid;
            cmd.Parameters.Add(new SqlParameter("@UploadUserDisplayName", SqlDbType.NVarChar, 50)).Value = UploadUserDisplayName;
            cmd.Parameters.Add(new SqlParameter("@UploadDateTime", SqlDbType.DateTime)).Value = UploadDateTime;
            cmd.Parameters.Add(new SqlParameter("@ClientType", SqlDbType.NVarChar, 50)).Value = ClientType;
            cmd.Parameters.Add(new SqlParameter("@ModuleType", SqlDbType.NVarChar, 50)).Value = ModuleType;
            cmd.Parameters.Add(new SqlParameter("@PartitionTag", SqlDbType.NVarChar, 50)).Value = "0";

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }

            cmd.Dispose();
            con.Close();
            con.Dispose();
        }



        /// <summary>
        /// 插入附件内容到Frame_AttachStorage
        /// </summary>
        /// <param name="AttachGuid">附件Guid</param>
        /// <param name="AttachFileName">附件文件名称</param>
        /// <param name="ContentType">附件MIME类型</param>
        /// <param name="Content">附件文件内容(Binary)</param>
        /// <param name="CliengTag">附件用途</param>
        /// <param name="CliengGuid">客户端唯一标识，用于和客户端关联</param>
        /// <param name="DocumentType">文件类型</param>
        /// <param name="strConnetcion">附件存储数据库连接字符串</param>
        public void Insert_AttachStorage(string AttachGuid, string AttachFileName, string ContentType, byte[] Content, string CliengTag, string CliengGuid, string DocumentType, string strConnetcion)
        {
            // Delegates with an empty FilePath, which the nine-argument overload then stores as
            // is.
            this.Insert_AttachStorage(AttachGuid, AttachFileName, ContentType, Content, CliengTag, CliengGuid, DocumentType, strConnetcion, "");
        }
        /// <summary>
        /// 插入附件内容到Frame_AttachStorage
        /// </summary>
        /// <param name="AttachGuid">附件Guid</param>
        /// <param name="AttachFileName">附件文件名称</param>
        /// <param name="ContentType">附件MIME类型</param>
        /// <param name="Content">附件文件内容(Binary)</param>
        /// <param name="CliengTag">附件用途</param>
        /// <param name="CliengGuid">客户端唯一标识，用于和客户端关联</param>
        /// <param name="DocumentType">文件类型</param>
        /// <param name="FilePath">附件相对路径</param>
        /// <param name="strConnetcion">附件存储数据库连接字符串</param>
        public void Insert_AttachStorage(string AttachGuid, string AttachFileName, string ContentType, byte[] Content, string CliengTag, string CliengGuid, string DocumentType, string strConnetcion, string FilePath)
        {
            // Backslashes become forward slashes, so a relative path such as Upload\a.pdf is
            // stored as Upload/a.pdf. FilePath must not be null, because Replace is called on it.
            FilePath = FilePath.Replace("\\", "/");
            Database database;
            // When AttachDatabaseType is configured, the provider is forced to dbProviderFactory.
            // Otherwise CreateDatabase receives only the connection string.
            database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(strConnetcion, dbProviderFactory) : DatabaseFactory.CreateDatabase(strConnetcion);//兼容以前
            // The provider's type name decides the placeholder style: OracleClientFactory gets
            // :name placeholders, and every other provider gets @name.
            string sql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "INSERT INTO Frame_AttachStorage(AttachGuid,AttachFileName,ContentType,Content,CliengTag,CliengGuid,DocumentType,FilePath) VALUES(@AttachGuid,@AttachFileName,@ContentType,@Content,@CliengTag,@CliengGuid,@DocumentType,@FilePath)" : "INSERT INTO Frame_AttachStorage(AttachGuid,AttachFileName,ContentType,Content,CliengTag,CliengGuid,DocumentType,FilePath) VALUES(:AttachGuid,:AttachFileName,:ContentType,:Content,:CliengTag,:CliengGuid,:DocumentType,:FilePath)"; //数据库类型为OracleClient 
            DbCommand dbcommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(dbcommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            database.AddInParameter(dbcommand, "AttachFileName", System.Data.DbType.String, AttachFileName);
            database.AddInParameter(dbcommand, "ContentType", System.Data.DbType.String, ContentType);
            // Content may be null. Insert_AttachStorage_Chunk passes null when it has no stream.
            database.AddInParameter(dbcommand, "Content", System.Data.DbType.Binary, Content);
            database.AddInParameter(dbcommand, "CliengGuid", System.Data.DbType.String, CliengGuid);
            database.AddInParameter(dbcommand, "CliengTag", System.Data.DbType.String, CliengTag);
            database.AddInParameter(dbcommand, "DocumentType", System.Data.DbType.String, DocumentType);
            database.AddInParameter(dbcommand, "FilePath", System.Data.DbType.String, FilePath);

            try
            {
                database.ExecuteNonQuery(dbcommand);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dbcommand != null) dbcommand = null;
                if (database != null) database = null;
            }
        }

        /// <summary>
        /// Replaces the whole Content of the storage row with this AttachGuid, choosing the
        /// provider and placeholder style the same way as Insert_AttachStorage. The affected-row
        /// count is ignored, so an unknown guid changes nothing and raises no error.
        /// </summary>
        public void Update_AttachContent(string AttachGuid, byte[] Content, string strConnetcion)
        {
            Database database;
            database = isNeedDoFactory ? DatabaseFactory.CreateDatabase(strConnetcion, dbProviderFactory) : DatabaseFactory.CreateDatabase(strConnetcion);//兼容以前
            string sql = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "UPDATE Frame_AttachStorage SET Content=@Content WHERE  AttachGuid=@AttachGuid" : "UPDATE Frame_AttachStorage SET Content=:Content WHERE  AttachGuid=:AttachGuid"; //数据库类型为OracleClient 
            DbCommand dbcommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(dbcommand, "AttachGuid", System.Data.DbType.String, AttachGuid);
            database.AddInParameter(dbcommand, "Content", System.Data.DbType.Binary, Content);
            try
            {
                database.ExecuteNonQuery(dbcommand);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 获得附件配置信息
        /// </summary>
        /// <returns>包含附件配置信息的DataView</returns>
        public DataView GetAttachConfig()
        {
            // Returns only rows flagged IsNowUse=1. Nothing in the query limits the result to one
            // row.
            string strSql = " select * from Frame_AttachConfig where IsNowUse=1";

            return DB.ExecuteDataView(strSql);
        }

        /// <summary>
        /// 根据附件数据库连接名称,获得附件配置信息
        /// </summary>
        /// <returns>包含附件配置信息的DataView</returns>
        public DataView GetAttachConfigByConName(string AttachConName)
        {
            // Only the name value is escaped. The whole row is returned so callers can read
            // Attach_ConnectionString from it.
            string strSql = "select * from Frame_AttachConfig where Attach_ConnectionStringName='" + EscapeSqlValue(AttachConName) + "'";
            return DB.ExecuteDataView(strSql);
        }
        /// <summary>
        /// 删除指定表数据，用于删除AttachInfo表
        /// </summary>
        /// <param name="TableName">数据表名</param>
        /// <param name="ColumnName">字段名</param>
        /// <param name="ColumnValue">值</param>
        /// <param name="otherCondition">其他查询条件</param>
        public void Delete_AttathFile(string TableName, string ColumnName, string ColumnValue, string otherCondition)
        {
            // TableName and ColumnName are placed into the statement as given, so callers must
            // pass exact identifiers; only ColumnValue is quoted. With no otherCondition, every
            // row whose column equals the value is deleted.
            string strSql = "Delete from " + TableName + " where " + ColumnName + "='" + EscapeSqlValue(ColumnValue) + "'";

            if (null != otherCondition && !"".Equals(otherCondition))
            {
                strSql += otherCondition;
            }

            DB.ExecuteNonQuery(strSql);
        }


        /// <summary>
        /// Streams attachment content into Frame_AttachStorage without building the full SQL Server
        /// payload in memory. On SQL Server it inserts a row with a one-byte placeholder, takes a
        /// text pointer to Content, and appends the stream in 1 MB chunks with UPDATETEXT. On
        /// Oracle it reads the whole stream into memory and inserts it as a single Blob.
        /// </summary>
        public void Insert_AttachStorage_Chunk(string AttachGuid, string AttachFileName, string ContentType, Stream fs, string CliengTag, string CliengGuid, string DocumentType, string strConnetcion)
        {
            // A null stream skips both branches and instead inserts a row with null Content
            // through Insert_AttachStorage.
            if (fs != null)
            {
                // Reads AttachDatabaseType directly rather than using dbProviderFactory, so
                // assigning that public field does not change which branch runs.
                if (ApplicationOperate.GetConfigValueByName("AttachDatabaseType", "1") == "1")
                {
                    BinaryReader br = new BinaryReader(fs);
                    // SqlClient is forced here because TEXTPTR and UPDATETEXT are SQL Server
                    // statements.
                    Database database = DatabaseFactory.CreateDatabase(strConnetcion, "System.Data.SqlClient");
                    SqlConnection sqlCon = (SqlConnection)database.CreateConnection();
                    try
                    {
                        const int chunkSize = 1048576; //1Mb
                        string sql = "SET NOCOUNT ON;";//不返回影响的行数

                        // Content starts as 0x0, a single byte, so that TEXTPTR has a non-null
                        // value to point at. The first UPDATETEXT below deletes that byte. NOCOUNT
                        // keeps the batch from returning row counts.
                        sql += "INSERT INTO Frame_AttachStorage(AttachGuid,AttachFileName,ContentType,Content,CliengTag,CliengGuid,DocumentType) VALUES(@AttachGuid,@AttachFileName,@ContentType,0x0,@CliengTag,@CliengGuid,@DocumentType)";
                        // The pointer is returned in the @Pointer output parameter and reused for
                        // every chunk on the same open connection.
                        sql += "SELECT @Pointer=TEXTPTR(Content) FROM Frame_AttachStorage WHERE AttachGuid=@AttachGuid"; //声明指针变量及其位置
                        SqlCommand cmd = new SqlCommand(sql, sqlCon);
                        cmd.Parameters.AddWithValue("@AttachGuid", AttachGuid ?? string.Empty);
                        cmd.Parameters.AddWithValue("@AttachFileName", AttachFileName ?? string.Empty);
                        cmd.Parameters.AddWithValue("@ContentType", ContentType ?? string.Empty);
                        cmd.Parameters.AddWithValue("@CliengTag", CliengTag ?? string.Empty);
                        cmd.Parameters.AddWithValue("@CliengGuid", CliengGuid ?? string.Empty);
                        cmd.Parameters.AddWithValue("@DocumentType", DocumentType ?? string.Empty);
                        // Declared as VarBinary of 100 for output; each loop pass copies it into
                        // the Binary(16) parameter of the append command.
                        SqlParameter pointer = cmd.Parameters.Add("@Pointer", SqlDbType.VarBinary, 100);//参数声明
                        pointer.Direction = ParameterDirection.Output; //将指针参数声明为输出参数
                        sqlCon.Open();
                        cmd.ExecuteNonQuery();//运行Transact-SQL
                        // UPDATETEXT writes @Bytes at @Offset after removing @Delete bytes there.
                        // WITH LOG makes each write logged.
                        SqlCommand appendText = new SqlCommand("UPDATETEXT Frame_AttachStorage.Content @Pointer @Offset @Delete WITH LOG @Bytes", sqlCon); //声明添加命令
                        SqlParameter pPointer = appendText.Parameters.Add("@Pointer", SqlDbType.Binary, 16); //@Pointer 参数
                        SqlParameter pOffset = appendText.Parameters.Add("@Offset", SqlDbType.Int); //@Offset 参数
                        SqlParameter pDelete = appendText.Parameters.Add("@Delete", SqlDbType.Int); //@Delete 参数
                        // Only the first call deletes one byte, which replaces the 0x0
                        // placeholder. The loop then sets @Delete to 0, so later calls only
                        // append.
                        pDelete.Value = 1;
                        SqlParameter pBytes = appendText.Parameters.Add("@Bytes", SqlDbType.Binary, chunkSize); //@Bytes 参数
                        int totalBytes = 0; //附件总字节数
                        pOffset.Value = totalBytes;
                        // ReadBytes returns a shorter array for the last chunk and an empty array
                        // once the stream is exhausted, which ends the loop. An empty stream
                        // therefore leaves Content as the single placeholder byte.
                        byte[] buf = br.ReadBytes(chunkSize);
                        while (buf.Length != 0)
                        {
                            pPointer.Value = pointer.Value; //分配指针
                            pBytes.Value = buf; //块值
                            appendText.ExecuteNonQuery(); // 运行 Transact-SQL
                            pDelete.Value = 0;
                            totalBytes = totalBytes + buf.Length; //统计附件字节数
                            // Worked example: for a 2,621,440-byte file the offsets are 0, 1048576
                            // and 2097152, and the last chunk carries 524288 bytes.
                            pOffset.Value = totalBytes; //偏移=总字节数
                            buf = br.ReadBytes(chunkSize);
                        }
                    }
                    catch (SqlException exc)
                    {
                        throw exc;
                    }
                    finally
                    {
                        // The caller's stream is closed here on both success and failure, so the
                        // caller cannot reuse it after this call.
                        br.Close();
                        fs.Close();
                        sqlCon.Close();
                    }
                }
                else
                {
                    StringBuilder strB = new StringBuilder();
                    // Here strConnetcion is passed through Conn.GetConnectionString before the
                    // Oracle connection is created.
                    OracleConnection strCon = new OracleConnection(Conn.GetConnectionString(strConnetcion));
                    OracleCommand strCmd = new OracleCommand();
                    strCmd.Connection = strCon;
                    strB.Append("INSERT INTO Frame_AttachStorage(AttachGuid,AttachFileName,ContentType,Content,CliengTag,CliengGuid,DocumentType) VALUES(:AttachGuid,:AttachFileName,:ContentType,:Content,:CliengTag ,:CliengGuid,:DocumentType )");
                    strCmd.CommandText = strB.ToString();
                    // Reading fs.Length requires a stream that reports its length.
                    long totalBytes = fs.Length; //附件总字节数
                    // The whole stream is held in one array sized by fs.Length, which
                    // Convert.ToInt32 requires to fit in an int.
                    byte[] buf = new byte[totalBytes];
                    fs.Read(buf, 0, Convert.ToInt32(totalBytes));
                    // Content is bound as a Blob whose Size equals the byte count read above.
                    OracleParameter Content = new OracleParameter("Content", OracleType.Blob);
                    Content.Value = buf;
                    Content.Size = Convert.ToInt32(totalBytes);
                    strCmd.Parameters.Add(Content);
                    strCmd.Parameters.Add(new OracleParameter("AttachGuid", OracleType.NVarChar)).Value = AttachGuid;
                    strCmd.Parameters.Add(new OracleParameter("AttachFileName", OracleType.NVarChar)).Value = AttachFileName;
                    strCmd.Parameters.Add(new OracleParameter("ContentType", OracleType.NVarChar)).Value = ContentType;
                    strCmd.Parameters.Add(new OracleParameter("CliengTag", OracleType.NVarChar)).Value = CliengTag;
                    strCmd.Parameters.Add(new OracleParameter("CliengGuid", OracleType.NVarChar)).Value = CliengGuid;
                    strCmd.Parameters.Add(new OracleParameter("DocumentType", OracleType.NVarChar)).Value = DocumentType;
                    try
                    {
                        strCon.Open();
                        strCmd.ExecuteNonQuery();
                    }
                    catch (Exception exc)
                    {
                        // Oracle errors are rewrapped in a plain Exception whose message carries
                        // the original exception text after an error-code label.
                        throw new Exception("错误代码为： " + exc.ToString());
                    }
                    finally
                    {
                        // The stream is closed on this path too, so both database branches leave
                        // the caller's stream closed.
                        fs.Close();
                        strCon.Close();
                    }
                }
            }
            else
                Insert_AttachStorage(AttachGuid, AttachFileName, ContentType, null, CliengTag, CliengGuid, DocumentType, strConnetcion);

        }


    }
}
