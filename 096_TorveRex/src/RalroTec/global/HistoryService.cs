/*
 * Adds and deletes file-open history rows in the FileOpenRecords table of a SQLite file under the
 * user's local application data folder. Both public methods build named parameters and hand their
 * SQL to one private helper, which opens the database at the computed path and logs any exception
 * instead of rethrowing.
 */
using Alvorio.Data;
using System;
using System.Collections.Generic;
using System.IO;

namespace RalroTec.global
{
    /// <summary>
    /// 历史记录服务类，用于插入和删除历史记录
    /// </summary>
    public class HistoryService
    {
        private const string ConnectionString = "Data Source={0};Version=3;";

        /// <summary>
        /// 将文件打开记录插入数据库
        /// </summary>
        /// <param name="filePath">文件完整路径</param>
        public static void InsertFileOpenRecord(string filePath)
        {
            // OpenTime is stored as local-time text with zero-padded, 24-hour fields, so sorting
            // the strings also sorts by time.
            var parameters = new Dictionary<string, object>
            {
                { "@FilePath", filePath },
                { "@OpenTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }
            };

            string insertSql = "INSERT INTO FileOpenRecords (FilePath, OpenTime) VALUES (@FilePath, @OpenTime)";
            ExecuteNonQuery(insertSql,parameters);
        }

        /// <summary>
        /// 根据文件完整路径删除文件打开记录
        /// </summary>
        /// <param name="filePath">文件完整路径</param>
        public static void RemoveFileOpenRecord(string filePath)
        {
            var parameters = new Dictionary<string, object>
            {
                { "@FilePath", filePath }
            };
            // Every row with exactly this path is deleted, so repeated opens of one file are
            // removed together.
            string sql = "DELETE FROM FileOpenRecords WHERE FilePath = @FilePath";
            ExecuteNonQuery(sql, parameters);
        }
        /// <summary>
        /// 获取 record.db 的完整路径
        /// </summary>
        internal static string GetRecordDBPath()
        {
            string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // This yields, for example, LocalAppData\Alvorio\EpData\record.db.
            return Path.Combine(baseDir, RecordDBDirectory);
        }
        private static void ExecuteNonQuery(string sql, Dictionary<string, object> parameters)
        {
            try
            {
                DB recordDb = new DB(GetRecordDBPath(), "", ProviderType.Sqlite);

                recordDb.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                // A failed insert or delete is only logged, so callers cannot detect it.
                TorveRex.Bizlogic.Golobal.Log.Info("record.db入库失败",ex);
            }
        }

        private const string RecordDBDirectory = "Alvorio\\EpData\\record.db";
    }
}
