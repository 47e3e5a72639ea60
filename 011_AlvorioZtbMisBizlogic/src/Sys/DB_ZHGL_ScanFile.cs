/*
 * Maintains the scan-file catalogue (ZHGL_ScanFileInfo) and its per-task links
 * (ZHGL_ScanFileAndTask), keyed by TaskCode plus FileGuid. Reads join the two tables or query
 * View_ZHGL_ScanFileAndTask, and some also count matching rows in ZHGL_AttachInfo_YeWu for a
 * client. Reads and DeleteAll build SQL text with values escaped by SqlText and run it on
 * MisBizLogic2.DB. The other writes and SelectCount create a Database from the
 * AlvorioMis_ConnectionString setting and bind parameters, taking the @ or : placeholder form from
 * CmdSwitch. Delete also calls two other data classes before removing the task row itself.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.Common;
using AlvorioBid_Constant.Params;
using AlvorioBid_Constant;
using Alvorio.Frame.Bizlogic;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 数据库操作类DB_ZHGL_ScanFile
    /// </summary>
    public class DB_ZHGL_ScanFile
    {    
        /// <summary>
        /// Doubles single quotes so a value stays one quoted SQL literal; null comes back as null,
        /// and string concatenation then adds nothing, so the filter compares against ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        ///小类扫描信息

        /// <summary>
        /// 根据任务Code获取小类信息与小类扫描信息和小类扫描信息
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <returns></returns>
        public DataView Select_ScanFileAndTask(string TaskCode)
        {
            // TaskCode sits in the ON clause, not in WHERE, so every catalogue row comes back and
            // the b columns are null for file types not linked to the task; moving it into WHERE
            // would drop those rows.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" Select a.FileCode,a.FileName,a.FileToolTip,a.FileType,a.DoCell,a.RowGuid,a.FileGuid,a.AllowEx,");
            sbSql.Append("          b.*");
            sbSql.Append(" FROM ZHGL_ScanFileInfo a");
            sbSql.Append(" LEFT JOIN ZHGL_ScanFileAndTask b ON a.FileGuid = b.FileGuid");
            sbSql.Append("         AND b.TaskCode='" + SqlText(TaskCode) + "' Order By Sort Desc");
            return MisBizLogic2.DB.ExecuteDataView(sbSql.ToString());
        }

        public DataView Select(string FileCode)
        {
            // Returns every catalogue column for the code; if the code is not unique, several rows
            // come back.
            string sbsql = " Select a.* From ZHGL_ScanFileInfo a Where FileCode='" + SqlText(FileCode) + "'";
            return MisBizLogic2.DB.ExecuteDataView(sbsql);
        }



        /// <summary>
        /// 根据任务Code获取文件类别及其数量
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <returns></returns>
        public DataView Select_ScanFileAndTaskCount(string TaskCode, string ClientGuid)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" Select a.*,");
            // Cnt is a correlated count of the client's attachments whose ClientType equals the
            // row's FileCode, so a file type with no upload still appears, with 0.
            sbSql.Append(" ( SELECT    COUNT(*) FROM      ZHGL_AttachInfo_YeWu b WHERE     b.ClientType = a.FileCode AND b.ClientGuid = '" + SqlText(ClientGuid) + "') As Cnt");
            sbSql.Append(" FROM View_ZHGL_ScanFileAndTask a");
            sbSql.Append(" Where a.TaskCode='" + SqlText(TaskCode) + "' Order By Sort Desc");
            return MisBizLogic2.DB.ExecuteDataView(sbSql.ToString());
        }


        /// <summary>
        /// 根据任务Code获取PDF文件及其数量（备注：为了保险判断PDF文件）
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <returns></returns>
        public int Select_PDFCountByTaskCode(string TaskCode, string ClientGuid)
        {
            // Extra extensions come from the Bid_PDF其他后缀名 setting, separated by ';'. With
            // "PDF;pdfa" the filter becomes ( AttachFileName LIKE '%.pdf' or AttachFileName LIKE
            // '%.PDF' or AttachFileName LIKE '%.pdfa' ). An empty setting, or a trailing ';',
            // yields an empty entry and so a LIKE '%.' term.
            string OtherAllowPdfEx = Frame_Config.GetConfigValue("Bid_PDF其他后缀名", "");
            string exs = "( AttachFileName LIKE '%.pdf' ";
            foreach (string ex in OtherAllowPdfEx.Split(new char[] { ';' }))
            {
                // Each extension is escaped before it is placed inside the LIKE pattern; wildcard
                // characters in the setting are not escaped and keep their LIKE meaning.
                exs += string.Format(" or AttachFileName LIKE '%.{0}' ", SqlText(ex));
            }
            exs += ")";
            // A row counts only when all four tests hold: its ClientType is a file code linked to
            // the task, it belongs to the client, its ContentType is application/pdf and its name
            // ends in one of the extensions.
            return MisBizLogic2.DB.ExecuteToInt("SELECT COUNT(1) FROM ZHGL_AttachInfo_YeWu WHERE ClientType IN (SELECT FileCode from View_ZHGL_ScanFileAndTask  WHERE TaskCode = '" + SqlText(TaskCode) + "') AND ClientGuid = '" + SqlText(ClientGuid) + "' AND ContentType='application/pdf' AND " + exs);
        }



        /// <summary>
        /// 返回小类扫描信息
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <param name="FileCode"></param>
        /// <returns></returns>
        public DataView Select_ScanFileInfo(string TaskCode, string FileCode)
        {
            // Unlike Select_ScanFileAndTask, TaskCode is tested in WHERE, so catalogue rows with
            // no link to the task are filtered out and the LEFT JOIN returns only linked rows,
            // with the link's flags and Sort.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" Select a.FileCode,a.FileName,a.FileToolTip,a.FileType,a.DoCell,a.RowGuid,a.FileGuid,a.PrintDirection,a.Width,a.Height,a.AllowEx,");
            sbSql.Append("          b.IsMustNeed,b.IsMustSignature,b.Sort,b.IsCanPrint");
            sbSql.Append(" FROM ZHGL_ScanFileInfo a");
            sbSql.Append(" LEFT JOIN ZHGL_ScanFileAndTask b ON a.FileGuid = b.FileGuid");
            sbSql.Append(" WHERE b.TaskCode='" + SqlText(TaskCode) + "' And a.FileCode='" + SqlText(FileCode) + "'");
            return MisBizLogic2.DB.ExecuteDataView(sbSql.ToString());
        }

        //ZHGL_ScanFileAndTask

        /// <summary>
        /// 根据任务Code获取小类信息与小类扫描信息(返回VIEW)
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <returns></returns>
        public DataView Select_ScanFileAndTaskForView(string TaskCode)
        {
            StringBuilder sbSql = new StringBuilder();
            // The view supplies the columns, so what comes back changes with the view definition;
            // rows are ordered by Sort descending.
            sbSql.Append(" Select * From View_ZHGL_ScanFileAndTask");
            sbSql.Append(" WHERE TaskCode='" + SqlText(TaskCode) + "' Order By Sort Desc");
            return MisBizLogic2.DB.ExecuteDataView(sbSql.ToString());
        }

        /// <summary>
        /// 根据任务Code与类别编码获取小类信息与小类扫描信息(返回VIEW)
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <returns></returns>
        public DataView Select_ScanFileAndTaskForView(string TaskCode, string FileCode)
        {
            // Any comma switches to an IN list, so one code with a stray trailing comma still goes
            // this way.
            if (FileCode.Contains(","))
            {
                // Example: "A,B," is trimmed to "A,B", escaped, and then becomes 'A','B'. Escaping
                // runs before the commas are replaced, so the quotes added here are not doubled.
                // An inner empty item such as "A,,B" becomes ''.
                FileCode = "'" + SqlText(FileCode.Trim(',')).Replace(",", "','") + "'";
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" Select * From View_ZHGL_ScanFileAndTask");
                sbSql.Append(" WHERE TaskCode='" + SqlText(TaskCode) + "' and FileCode In ("+FileCode+") Order By Sort Desc");
                return MisBizLogic2.DB.ExecuteDataView(sbSql.ToString());
            }
            else
            {
                // A single code is matched by equality. A null FileCode has already thrown at
                // Contains above.
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" Select * From View_ZHGL_ScanFileAndTask");
                sbSql.Append(" WHERE TaskCode='" + SqlText(TaskCode) + "' and FileCode='" + SqlText(FileCode) + "' Order By Sort Desc");
                return MisBizLogic2.DB.ExecuteDataView(sbSql.ToString());
            }
        }
        /// <summary>
        /// 插入ZHGL_ScanFileAndTask小类扫描信息与任务关联
        /// </summary>
        /// <param name="RowGuid"></param>
        /// <param name="TaskCode"></param>
        /// <param name="FileGuid"></param>
        /// <param name="IsMustNeed"></param>
        /// <param name="IsMustSignature"></param>
        /// <param name="IsCanPrint"></param>
        /// <param name="Sort"></param>
        public void Insert_ScanFileAndTask(string RowGuid, string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature, string IsCanPrint, int Sort)
        {
            // Each call creates its own Database from the configured connection string. CmdSwitch
            // gets the same INSERT with @ and with : placeholders, and parameters are added by
            // bare name.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,IsCanPrint,Sort) VALUES(@RowGuid,@TaskCode,@FileGuid,@IsMustNeed,@IsMustSignature,@IsCanPrint,@Sort) ", "INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,IsCanPrint,Sort) VALUES(:RowGuid,:TaskCode,:FileGuid,:IsMustNeed,:IsMustSignature,:IsCanPrint,:Sort)");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);            
            	db.AddInParameter(sp, "RowGuid", DbType.String, RowGuid);
	db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
	db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
	db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
	db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
	db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
	// Sort is the only numeric column; every flag is bound as a string exactly as passed in.
	db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.ExecuteNonQuery(sp);
        }

        /// <summary>
        /// 插入ZHGL_ScanFileAndTask小类扫描信息与任务关联
        /// </summary>
        /// <param name="RowGuid"></param>
        /// <param name="TaskCode"></param>
        /// <param name="FileGuid"></param>
        /// <param name="IsMustNeed"></param>
        /// <param name="IsMustSignature"></param>
        /// <param name="IsCanPrint"></param>
        /// <param name="Sort"></param>
        public void Insert_ScanFileAndTask(string RowGuid, string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature, string IsCanPrint,string IsNeedSignature, int Sort)
        {
            // Same insert as the overload above, plus IsNeedSignature. Columns an overload leaves
            // out of its column list get whatever the table supplies for unset columns.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,IsCanPrint,IsNeedSignature,Sort) VALUES(@RowGuid,@TaskCode,@FileGuid,@IsMustNeed,@IsMustSignature,@IsCanPrint,@IsNeedSignature,@Sort) ", "INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,IsCanPrint,IsNeedSignature,Sort) VALUES(:RowGuid,:TaskCode,:FileGuid,:IsMustNeed,:IsMustSignature,:IsCanPrint,:IsNeedSignature,:Sort)");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);  
                db.AddInParameter(sp, "RowGuid", DbType.String, RowGuid);
	 db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
	 db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
	 db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
	 db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
	 db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
     db.AddInParameter(sp, "IsNeedSignature", DbType.String, IsNeedSignature);
	 db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.ExecuteNonQuery(sp);
        }


        /// <summary>
        /// Adds IsNotTuiSong. Every flag parameter is a string, so swapping two arguments still
        /// compiles and writes the values into the wrong columns.
        /// </summary>
        public void Insert_ScanFileAndTask(string RowGuid, string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature, string IsCanPrint, string IsNeedSignature,string IsNotTuiSong, int Sort)
        {
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,IsCanPrint,IsNeedSignature,IsNotTuiSong,Sort) VALUES(@RowGuid,@TaskCode,@FileGuid,@IsMustNeed,@IsMustSignature,@IsCanPrint,@IsNeedSignature,@IsNotTuiSong,@Sort) ", "INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,IsCanPrint,IsNeedSignature,IsNotTuiSong,Sort) VALUES(:RowGuid,:TaskCode,:FileGuid,:IsMustNeed,:IsMustSignature,:IsCanPrint,:IsNeedSignature,:IsNotTuiSong,:Sort)");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);  
                db.AddInParameter(sp, "RowGuid", DbType.String, RowGuid);
	 db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
	 db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
	 db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
	 db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
	 db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
     db.AddInParameter(sp, "IsNeedSignature", DbType.String, IsNeedSignature);
     db.AddInParameter(sp, "IsNotTuiSong", DbType.String, IsNotTuiSong);
	 db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.ExecuteNonQuery(sp);
        }

        /// <summary>
        /// Adds NoNeedSignatures between IsMustSignature and IsCanPrint. Compared with the
        /// nine-argument overload, every later string argument therefore moves one place, and
        /// callers switching overloads must re-check the order.
        /// </summary>
        public void Insert_ScanFileAndTask(string RowGuid, string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature,string NoNeedSignatures, string IsCanPrint, string IsNeedSignature, string IsNotTuiSong, int Sort)
        {
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,NoNeedSignatures,IsCanPrint,IsNeedSignature,IsNotTuiSong,Sort) VALUES(@RowGuid,@TaskCode,@FileGuid,@IsMustNeed,@IsMustSignature,@NoNeedSignatures,@IsCanPrint,@IsNeedSignature,@IsNotTuiSong,@Sort) ", "INSERT INTO ZHGL_ScanFileAndTask(RowGuid,TaskCode,FileGuid,IsMustNeed,IsMustSignature,NoNeedSignatures,IsCanPrint,IsNeedSignature,IsNotTuiSong,Sort) VALUES(:RowGuid,:TaskCode,:FileGuid,:IsMustNeed,:IsMustSignature,:NoNeedSignatures,:IsCanPrint,:IsNeedSignature,:IsNotTuiSong,:Sort)");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "RowGuid", DbType.String, RowGuid);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
            db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
            db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
            db.AddInParameter(sp, "NoNeedSignatures", DbType.String, NoNeedSignatures);
            db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
            db.AddInParameter(sp, "IsNeedSignature", DbType.String, IsNeedSignature);
            db.AddInParameter(sp, "IsNotTuiSong", DbType.String, IsNotTuiSong);
            db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.ExecuteNonQuery(sp);
        }

        /// <summary>
        /// 删除ZHGL_ScanFileAndTask小类扫描信息与任务关联
        /// </summary>
        /// <param name="TaskCode"></param>
        public void Delete_ScanFileAndTask(string TaskCode)
        {
            // Removes every link of the task at once. The catalogue rows in ZHGL_ScanFileInfo are
            // left as they are.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("DELETE FROM ZHGL_ScanFileAndTask WHERE  TaskCode=@TaskCode ", "DELETE FROM ZHGL_ScanFileAndTask WHERE  TaskCode=:TaskCode ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.ExecuteNonQuery(sp);
        }

        /// <summary>
        /// 删除ZHGL_ScanFileAndTask小类扫描信息与任务关联
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <param name="FileGuid"></param>
        public void Delete_ScanFileAndTask(string TaskCode, string FileGuid)
        {
            // Removes one link, matched on both TaskCode and FileGuid; when nothing matches, no
            // row changes and no error is raised.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("DELETE FROM ZHGL_ScanFileAndTask WHERE  TaskCode=@TaskCode AND FileGuid=@FileGuid ", "DELETE FROM ZHGL_ScanFileAndTask WHERE  TaskCode=:TaskCode AND FileGuid=:FileGuid ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
            db.ExecuteNonQuery(sp);
        }

        /// <summary>
        /// 修改ZHGL_ScanFileAndTask小类扫描信息与任务关联
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <param name="FileGuid"></param>
        /// <param name="IsMustNeed"></param>
        /// <param name="IsMustSignature"></param>
        /// <param name="IsCanPrint"></param>
        /// <param name="Sort"></param>
        public void Update_ScanFileAndTask(string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature, string IsCanPrint, int Sort)
        {
            // Changes only a link that already exists for the TaskCode and FileGuid. When there is
            // none, nothing is written and no row is inserted. Columns outside the SET list, such
            // as IsNeedSignature here, keep their stored values.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=@IsMustNeed,IsMustSignature=@IsMustSignature,IsCanPrint=@IsCanPrint,Sort=@Sort WHERE  TaskCode=@TaskCode AND FileGuid=@FileGuid ", "UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=:IsMustNeed,IsMustSignature=:IsMustSignature,IsCanPrint=:IsCanPrint,Sort=:Sort WHERE  TaskCode=:TaskCode AND FileGuid=:FileGuid ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
            db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
            db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
            db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
            db.ExecuteNonQuery(sp);
        }


        /// <summary>
        /// 修改ZHGL_ScanFileAndTask小类扫描信息与任务关联
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <param name="FileGuid"></param>
        /// <param name="IsMustNeed"></param>
        /// <param name="IsMustSignature"></param>
        /// <param name="IsCanPrint"></param>
        /// <param name="Sort"></param>
        public void Update_ScanFileAndTask(string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature, string IsCanPrint, string IsNeedSignature, int Sort)
        {
            // Same update plus IsNeedSignature; IsNotTuiSong and NoNeedSignatures are left
            // unchanged.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=@IsMustNeed,IsMustSignature=@IsMustSignature,IsCanPrint=@IsCanPrint,IsNeedSignature=@IsNeedSignature,Sort=@Sort WHERE  TaskCode=@TaskCode AND FileGuid=@FileGuid ", "UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=:IsMustNeed,IsMustSignature=:IsMustSignature,IsCanPrint=:IsCanPrint,IsNeedSignature=:IsNeedSignature,Sort=:Sort WHERE  TaskCode=:TaskCode AND FileGuid=:FileGuid ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
            db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
            db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
            db.AddInParameter(sp, "IsNeedSignature", DbType.String, IsNeedSignature);
            db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
            db.ExecuteNonQuery(sp);
        }


        /// <summary>
        /// Adds IsNotTuiSong to the SET list; NoNeedSignatures is still left unchanged.
        /// </summary>
        public void Update_ScanFileAndTask(string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature, string IsCanPrint, string IsNeedSignature, string IsNotTuiSong, int Sort)
        {
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=@IsMustNeed,IsMustSignature=@IsMustSignature,IsCanPrint=@IsCanPrint,IsNeedSignature=@IsNeedSignature,IsNotTuiSong=@IsNotTuiSong,Sort=@Sort WHERE  TaskCode=@TaskCode AND FileGuid=@FileGuid ", "UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=:IsMustNeed,IsMustSignature=:IsMustSignature,IsCanPrint=:IsCanPrint,IsNeedSignature=:IsNeedSignature,IsNotTuiSong=:IsNotTuiSong,Sort=:Sort WHERE  TaskCode=:TaskCode AND FileGuid=:FileGuid ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
            db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
            db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
            db.AddInParameter(sp, "IsNeedSignature", DbType.String, IsNeedSignature);
            db.AddInParameter(sp, "IsNotTuiSong", DbType.String, IsNotTuiSong);
            db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
            db.ExecuteNonQuery(sp);
        }


        /// <summary>
        /// Writes every flag column the table has among these overloads; as with the matching
        /// insert, NoNeedSignatures comes before IsCanPrint in the arguments.
        /// </summary>
        public void Update_ScanFileAndTask(string TaskCode, string FileGuid, string IsMustNeed, string IsMustSignature,string NoNeedSignatures, string IsCanPrint, string IsNeedSignature, string IsNotTuiSong, int Sort)
        {
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=@IsMustNeed,IsMustSignature=@IsMustSignature,NoNeedSignatures=@NoNeedSignatures,IsCanPrint=@IsCanPrint,IsNeedSignature=@IsNeedSignature,IsNotTuiSong=@IsNotTuiSong,Sort=@Sort WHERE  TaskCode=@TaskCode AND FileGuid=@FileGuid ", "UPDATE ZHGL_ScanFileAndTask SET IsMustNeed=:IsMustNeed,IsMustSignature=:IsMustSignature,NoNeedSignatures=:NoNeedSignatures,IsCanPrint=:IsCanPrint,IsNeedSignature=:IsNeedSignature,IsNotTuiSong=:IsNotTuiSong,Sort=:Sort WHERE  TaskCode=:TaskCode AND FileGuid=:FileGuid ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "IsMustNeed", DbType.String, IsMustNeed);
            db.AddInParameter(sp, "IsMustSignature", DbType.String, IsMustSignature);
            db.AddInParameter(sp, "NoNeedSignatures", DbType.String, NoNeedSignatures);
            db.AddInParameter(sp, "IsCanPrint", DbType.String, IsCanPrint);
            db.AddInParameter(sp, "IsNeedSignature", DbType.String, IsNeedSignature);
            db.AddInParameter(sp, "IsNotTuiSong", DbType.String, IsNotTuiSong);
            db.AddInParameter(sp, "Sort", DbType.Int32, Sort);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
            db.ExecuteNonQuery(sp);
        }


        /// <summary>
        /// 根据任务Code与小类GUID获取Count
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <param name="FileGuid"></param>
        /// <returns></returns>
        public int SelectCount(string TaskCode, string FileGuid)
        {
            // Counts links on the same TaskCode plus FileGuid key that the updates and the
            // two-argument delete match.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("SELECT  Count(*) FROM ZHGL_ScanFileAndTask WHERE  TaskCode=@TaskCode AND FileGuid=@FileGuid ", "SELECT Count(*) FROM ZHGL_ScanFileAndTask WHERE  TaskCode=:TaskCode AND FileGuid=:FileGuid ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "TaskCode", DbType.String, TaskCode);
            db.AddInParameter(sp, "FileGuid", DbType.String, FileGuid);
            // ExecuteScalar returns the COUNT value, which is 0 when there is no link, and
            // Convert.ToInt32 makes it an int.
            return Convert.ToInt32(db.ExecuteScalar(sp));
        }


        /// <summary>
        /// 根据父类RowGuid删除其底下的目录
        /// </summary>
        /// <param name="ParentRowGuid">父类RowGuid</param>
        public void DeleteByParentRowGuid(string ParentRowGuid)
        {
            // Deletes only the direct children of the parent in ZHGL_ScanFileInfo. The parent row,
            // deeper descendants and the ZHGL_ScanFileAndTask links of the removed rows all
            // remain.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("delete FROM ZHGL_ScanFileInfo WHERE  ParentRowGuid=@ParentRowGuid  ", "delete FROM ZHGL_ScanFileInfo WHERE  ParentRowGuid=:ParentRowGuid   ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "ParentRowGuid", DbType.String, ParentRowGuid);
            db.ExecuteNonQuery(sp);
        }

        /// <summary>
        /// 删除小类分类以及其子小类扫描信息
        /// </summary>
        /// <param name="RowGuid"></param>
        public void DeleteAll(string RowGuid)
        {
            // An empty key returns before any SQL runs.
            if (RowGuid == "") return;
            // Links are deleted first because this subquery finds the children through
            // ZHGL_ScanFileInfo; running the catalogue delete first would leave the children's
            // links behind. Only the row itself and its direct children are covered.
            string sSql = "DELETE FROM ZHGL_ScanFileAndTask WHERE FileGuid='" + SqlText(RowGuid) + "' Or FileGuid in (select FileGuid From ZHGL_ScanFileInfo Where ParentRowGuid='" + SqlText(RowGuid) + "')";
            MisBizLogic2.DB.ExecuteNonQuery(sSql);
            // The two statements are separate calls with no shared transaction here, so if this
            // one fails the links are already gone.
            sSql = "delete FROM ZHGL_ScanFileInfo WHERE  ParentRowGuid='" + SqlText(RowGuid) + "' Or RowGuid='" + SqlText(RowGuid) + "'";
            MisBizLogic2.DB.ExecuteNonQuery(sSql);
        }

        /// <summary>
        /// 根据任务Code删除PDF文件信息，并删除任务信息
        /// </summary>
        /// <param name="TaskGuid"></param>
        /// <param name="TaskCode"></param>
        public static void Delete(string TaskGuid, string TaskCode)
        {
            //根据任务Code删除PDF文件信息表
            new DB_ZHGL_ScanFileSingle().DeleteByTaskCode(TaskCode);
            //删除任务表
            new DB_Sys_Task_Workflow_Custom().Delete(TaskGuid);

            // Runs after the PDF file rows and the workflow helper's delete, removing the
            // Sys_Task_Workflow row for TaskGuid last. Each step is its own call, so a failure
            // part way leaves the earlier deletes in place.
            var db = DatabaseFactory.CreateDatabase(MisBizLogic2.Conn.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQLCOMMAND = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("DELETE FROM Sys_Task_Workflow WHERE  TaskGuid=@TaskGuid ", "DELETE FROM Sys_Task_Workflow WHERE  TaskGuid=:TaskGuid ");
            DbCommand sp = db.GetSqlStringCommand(SQLCOMMAND);
            db.AddInParameter(sp, "TaskGuid", DbType.String, TaskGuid);
            db.ExecuteNonQuery(sp);
        }
    }
}
