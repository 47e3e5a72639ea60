/*
 * Keeps a local SQLite history of opened file paths under LocalApplicationData. CopyRecordDB seeds
 * the database file from an embedded resource and should run before InsertFileOpenRecord and
 * RemoveFileOpenRecord, which both go through ExecuteNonQuery. Every method logs exceptions and
 * swallows them rather than throwing to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace TorveRex.Bizlogic.Service
{
    public class HistoryService
    {
        // 复制资源到 AppData
        public static void CopyRecordDB()
        {
            try
            {
                string targetPath = GetRecordDBPath();

                // An existing file is never overwritten, so history survives restarts and resource
                // updates.
                if (File.Exists(targetPath))
                    return;

                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                File.WriteAllBytes(targetPath, Properties.Resources.record);
            }
            catch (Exception ex)
            {
Golobal.Log.Info("Error", ex);
            }
        }

        // 插入记录
        public static void InsertFileOpenRecord(string filePath)
        {
            // OpenTime is stored as text in the current culture's "G" format, so the stored text
            // varies with the machine's culture settings.
            var parameters = new Dictionary<string, object>
            {
                { "@FilePath", filePath },
                { "@OpenTime", System.DateTime.Now.ToString("G") }
            };

            ExecuteNonQuery("INSERT INTO FileOpenHistory (FilePath, OpenTime) VALUES (@FilePath, @OpenTime)", parameters);
        }

        // 删除记录
        public static void RemoveFileOpenRecord(string filePath)
        {
            var parameters = new Dictionary<string, object>
            {
                { "@FilePath", filePath }
            };

            // Deletes every row with that exact path, duplicates included.
            ExecuteNonQuery("DELETE FROM FileOpenHistory WHERE FilePath = @FilePath", parameters);
        }

        // 数据库路径
        private static string GetRecordDBPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                "Alvorio\\zbtb\\BridgeService\\record.db");
        }

        // 通用执行方法（INSERT、DELETE）
        private static void ExecuteNonQuery(string sql, Dictionary<string, object> parameters)
        {
            try
            {
                // Each call opens and disposes its own connection, so nothing is shared between
                // calls.
                using (var conn = new SQLiteConnection($"Data Source={GetRecordDBPath()};Version=3;"))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        foreach (var kvp in parameters)
                        {
                            // Null values are sent as DBNull so the parameter is still bound.
                            cmd.Parameters.AddWithValue(kvp.Key, kvp.Value ?? DBNull.Value);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
Golobal.Log.Info("Error", ex);
            }
        }
    }
}
