/*
 * Checks whether recent update scripts have been applied to the Frame database by running the
 * check queries stored under the web root. CheckIsUpdateOk scans the folders DB_Frame_Update,
 * DB_OA_Update and DB_ZTB_Update, takes the newest Cnts numeric task folders in each, and runs
 * their check files on one open connection. Oracle and SQL Server are handled by two parallel
 * branches chosen from the connection string's provider name. A task is reported only when a check
 * query fails or throws, keyed by folder and task name. GetUpdateMsg flattens that dictionary into
 * one string, joining entries with the two characters backslash and n rather than a real line
 * break.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OracleClient;
using System.IO;
using System.Text;
using System.Web;
using Alvorio.Frame.UserManage2.DAO.DB;
using Alvorio.Frame.Common;
using Alvorio.ZtbMis.Bizlogic.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Linq;
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 数据库相关操作
    /// </summary>
    public class DB_Frame_DataBase
    {
        /// <summary>
        /// 检测脚本是否执行
        /// </summary>
        /// <param name="Cnts"></param>
        /// <returns></returns>
        public string GetUpdateMsg(int Cnts,string PlatformType)
        {
            // Entries come out in the order CheckUpdateIsOk added them, which is folder order,
            // then newest task first.
            string rs = "";
            Dictionary<string, string> info = CheckUpdateIsOk(Cnts, PlatformType);
            foreach (KeyValuePair<string, string> pair in info)
            {
                rs += pair.Key + " " + pair.Value + "\\n";
            }
            return rs;
        }
        /// <summary>
        /// 检测脚本执行情况
        /// </summary>
        /// <param name="Cnts"></param>
        /// <param name="PlatformType">界面类型(G 交投 E 国网 P 金盘)</param>
        /// <returns></returns>
        public Dictionary<string, string> CheckUpdateIsOk(int Cnts,string PlatformType)
        {
            // Folder names relative to the site root, scanned in this order; a folder that does
            // not exist is skipped.
            string[] UpdateFlod = new string[] { 
                "DB_Frame_Update",
                "DB_OA_Update",
                "DB_ZTB_Update"
            };
            // Folder names are appended to this path directly, so it has to end with a separator.
            string path = HttpContext.Current.Server.MapPath(@"~\");
            List<string> taskNames = new List<string>();
            Dictionary<string, string> Info = new Dictionary<string, string>();
            FileInfo[] fs;
            string conStr = "Frame_ConnectionString";
            // Outcome of the current check file: 1 when every check passed, 0 when a check
            // returned no positive count, -1 when a query threw.
            int res = 1;
            Database database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings[conStr].ConnectionString);
            // Only the provider "System.Data.OracleClient", compared case-insensitively, takes the
            // Oracle branch; every other provider takes the SqlClient branch and the connection is
            // cast to SqlConnection.
            if (ConfigurationManager.ConnectionStrings[conStr].ProviderName.ToLower().Trim() == "system.data.oracleclient")
            {
                using (OracleConnection con =(OracleConnection) database.CreateConnection())
                {
                    con.Open();
                    foreach (string fold in UpdateFlod)
                    {
                        if (!Directory.Exists(path + fold))
                        {
                            continue;
                        }
                        // Candidate task folders are filtered first by the wildcard pattern and
                        // then kept only if RegexMethod.IsNumber accepts their names.
                        DirectoryInfo[] dir = new DirectoryInfo(path + fold).GetDirectories("????????");
                        // The list is shared across the three folders and must be cleared;
                        // otherwise tasks from the previous folder would be checked under the
                        // wrong folder prefix.
                        taskNames.Clear();
                        foreach (DirectoryInfo item in dir)
                        {
                            if (RegexMethod.IsNumber(item.Name))//添加是数值类型的脚本
                            {
                                taskNames.Add(item.Name);
                            }
                        }
                        // For digit names of the same length, string order equals numeric order,
                        // so the last index holds the latest task.
                        taskNames.Sort();
                        for (int j = taskNames.Count - 1; j >= 0; j--)
                        {
                            // Walks from the newest task backwards and stops after Cnts tasks.
                            // With five tasks and Cnts = 2, j = 4 and j = 3 are checked, and at j
                            // = 2 the count 3 exceeds 2 and the loop breaks. Cnts of 0 or less
                            // checks nothing.
                            if (taskNames.Count - j > Cnts)
                            {
                                break;
                            }
                            string fileFlod = path + fold + @"\" + taskNames[j];
                            // Only Oracle check files are picked here, meaning names beginning
                            // with "ora" that contain "Check_" and end in .sql.
                            fs = new DirectoryInfo(fileFlod).GetFiles("ora*Check_*.sql");
                            foreach (FileInfo f in fs)
                            {
                                // Files tagged _E., _G. or _P. belong to one platform and run only
                                // when the tag equals PlatformType. With "G", oraCheck_a_G.sql
                                // runs, oraCheck_a_E.sql is skipped, and an untagged
                                // oraCheck_a.sql runs for every platform.
                                if (f.Name.Contains("_E.") || f.Name.Contains("_G.") || f.Name.Contains("_P."))
                                {
                                    if (!f.Name.Contains("_" + PlatformType + "."))
                                    {
                                        continue;
                                    }
                                }
                                res = 1;
                                // Each line is one command. Only lines starting with SELECT in any
                                // letter case are executed, and because the line is not trimmed, a
                                // line with leading spaces is ignored.
                                string[] Cmds = File.ReadAllLines(f.FullName, Encoding.Default);
                                foreach (string cmd in Cmds)
                                {
                                    if (cmd.ToUpper().StartsWith("SELECT"))
                                    {
                                        OracleCommand sqltrue = new OracleCommand(cmd, con);
                                        try
                                        {
                                            object obj = sqltrue.ExecuteScalar();
                                            // A check passes only when the scalar converts to an
                                            // integer above zero. Null, zero or a negative value
                                            // marks the script as not run and skips the file's
                                            // remaining lines. A DBNull or non-numeric result
                                            // makes Convert throw, so it is recorded as an error.
                                            if (obj != null && Convert.ToInt32(obj) > 0)
                                            {

                                            }
                                            else
                                            {
                                                res = 0;
                                                break;
                                            }
                                        }
                                        catch
                                        {
                                            // Any exception, whether from the query or from the
                                            // conversion, is treated as a check error and ends
                                            // this file.
                                            res = -1;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                // The ContainsKey guard keeps Add from throwing when a second
                                // check file in the same task also fails. Only the first failure
                                // for a task is reported, and passing files add nothing.
                                if (res == 0 && !Info.ContainsKey(fold + "/" + taskNames[j]))
                                {
                                    Info.Add(fold + "/" + taskNames[j], "脚本尚未执行!");
                                }
                                else if (res == -1 && !Info.ContainsKey(fold + "/" + taskNames[j]))
                                {
                                    Info.Add(fold + "/" + taskNames[j], "检测脚本出现Oracle错误!");
                                }
                                else
                                { }
                            }
                        }
                    }
                }
            }
            else
            {
                // Mirrors the Oracle branch step for step. It differs only in the sql file prefix,
                // the command type and the error message.
                using (SqlConnection con = (SqlConnection)database.CreateConnection())
                {
                    con.Open();
                    foreach (string fold in UpdateFlod)
                    {
                        if (!Directory.Exists(path + fold))
                        {
                            continue;
                        }
                        DirectoryInfo[] dir = new DirectoryInfo(path + fold).GetDirectories("????????");
                        taskNames.Clear();
                        foreach (DirectoryInfo item in dir)
                        {
                            if (RegexMethod.IsNumber(item.Name))//添加是数值类型的脚本
                            {
                                taskNames.Add(item.Name);
                            }
                        }
                        taskNames.Sort();
                        for (int j = taskNames.Count - 1; j >= 0; j--)
                        {
                            if (taskNames.Count - j > Cnts)
                            {
                                break;
                            }
                            string fileFlod = path + fold + @"\" + taskNames[j];
                            // The SQL Server branch picks files beginning with "sql" instead of
                            // "ora".
                            fs = new DirectoryInfo(fileFlod).GetFiles("sql*Check_*.sql");
                            foreach (FileInfo f in fs)
                            {
                                if (f.Name.Contains("_E.") || f.Name.Contains("_G.") || f.Name.Contains("_P."))
                                {
                                    if (!f.Name.Contains("_" + PlatformType + "."))
                                    {
                                        continue;
                                    }
                                }
                                res = 1;
                                string[] Cmds = File.ReadAllLines(f.FullName, Encoding.Default);
                                foreach (string cmd in Cmds)
                                {
                                    if (cmd.ToUpper().StartsWith("SELECT"))
                                    {
                                        SqlCommand sqltrue = new SqlCommand(cmd, con);
                                        try
                                        {
                                            object obj = sqltrue.ExecuteScalar();
                                            if (obj != null && Convert.ToInt32(obj) > 0)
                                            {

                                            }
                                            else
                                            {
                                                res = 0;
                                                break;
                                            }
                                        }
                                        catch
                                        {
                                            res = -1;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                if (res == 0 && !Info.ContainsKey(fold + "/" + taskNames[j]))
                                {
                                    Info.Add(fold + "/" + taskNames[j], "脚本尚未执行!");
                                }
                                else if (res == -1 && !Info.ContainsKey(fold + "/" + taskNames[j]))
                                {
                                    Info.Add(fold + "/" + taskNames[j], "检测脚本出现SQL错误!");
                                }
                                else
                                { }
                            }
                        }
                    }

                }
            }
            // An empty dictionary means either that every checked script passed, or that none of
            // the folders or matching files exist.
            return Info;
        }
    }
}
