using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MySql.Data.MySqlClient;

namespace QingBiaoPlugins.Tests
{
    /// <summary>
    /// The made test area (bin/Data/plugintest, written encrypted from the readable files in Area/ through the
    /// program's own AES, as the service reads them) and the MariaDB tables the ImportDB plug-in writes
    /// (database qingbiao_test, user qbtest on 127.0.0.1; another server through the variable QB_MYSQL_CONN).
    /// </summary>
    internal static class PluginArea
    {
        public const string Name = "plugintest";

        public static string Bin => Path.GetDirectoryName(typeof(QingBiao_Core.Controllers.ViewModel).Assembly.Location);
        public static string Folder => Path.Combine(Bin, "Data", Name);
        public static string File(string name) => Path.Combine(Bin, "Files", name);

        public static string ConnStr => Environment.GetEnvironmentVariable("QB_MYSQL_CONN")
            ?? "Server=127.0.0.1;Port=3306;Database=qingbiao_test;Uid=qbtest;Pwd=qbtest;CharSet=utf8mb4;";

        static readonly string[] ZbTables = { "QD_BiaoDuan", "QD_ZB_QiTaXx", "QD_ZB_DanWeiGc", "QD_ZB_FeiYongWj", "QD_ZB_GuiFeiSj",
            "QD_ZB_QingDanBt", "QD_ZB_QingDan", "QD_ZB_ZongJiaCs", "QD_ZB_ZongJiaCsBt", "QD_ZB_DanJiaCs", "QD_ZB_QiTaXm", "QD_ZB_ZanLieJe",
            "QD_ZB_CaiLiaoZg", "QD_ZB_ZhuanYeGczg", "QD_ZB_JiRiGbt", "QD_ZB_JiRiGmx", "QD_ZB_ZongChengBfwf", "QD_ZB_FaBaoRgycl",
            "QD_ZB_ChengBaoRzyclCef", "QD_ZB_ChengBaoRzyclZsf", "QD_ZB_JiaPingCl", "QD_ZB_QiTaXmEx" };

        static readonly string[] TbTables = { "QD_TB_DanWeiGc", "QD_TB_QiTaXx", "QD_TB_FeiYongWj", "QD_TB_GuiFeiSj", "QD_TB_QingDanBt",
            "QD_TB_QingDan", "QD_TB_QingDanDezj", "QD_TB_QingDanRcj", "QD_TB_QingDanDercj", "QD_TB_ZongJiaCs", "QD_TB_ZongJiaCsBt",
            "QD_TB_DanJiaCs", "QD_TB_DanJiaCsRcj", "QD_TB_DanJiaCsDezj", "QD_TB_DanJiaCsDercj", "QD_TB_QiTaXm", "QD_TB_ZanLieJe",
            "QD_TB_CaiLiaoZg", "QD_TB_ZhuanYeGczg", "QD_TB_JiRiGbt", "QD_TB_JiRiGmx", "QD_TB_ZongChengBfwf", "QD_TB_FaBaoRgycl",
            "QD_TB_ChengBaoRzyclCef", "QD_TB_ChengBaoRzyClZsf", "QD_TB_JiaPingCl", "QD_TB_RenCaiJhz", "QD_TB_JiJiaCx", "QD_TB_QiTaXmEx",
            "QD_TB_ZhiBiaoXx", "QD_TB_QDDeQuFeiMx", "QD_TB_CsDeQuFeiMx", "QD_FlTemplate" };

        // columns beyond the common ones (RowGuid, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName)
        static readonly Dictionary<string, string> Extra = new Dictionary<string, string>
        {
            { "QD_BiaoDuan", "XiangMuBm VARCHAR(50), XiangMuMc VARCHAR(200)" },
            { "QD_ZB_DanWeiGc", "GCType VARCHAR(10), Je DECIMAL(18,2)" },
            { "QD_TB_DanWeiGc", "GCType VARCHAR(10), Je DECIMAL(18,2)" },
            { "QD_ZB_QingDanBt", "Mc VARCHAR(200)" },
            { "QD_TB_QingDanBt", "Mc VARCHAR(200)" },
            { "QD_ZB_QingDan", "Qdbt VARCHAR(200), Qdbm VARCHAR(50), Mc VARCHAR(200), Dw VARCHAR(20), Sl DECIMAL(18,4)" },
            { "QD_TB_QingDan", "Qdbt VARCHAR(200), Qdbm VARCHAR(50), Mc VARCHAR(200), Dw VARCHAR(20), Sl DECIMAL(18,4), Zhdj DECIMAL(18,4), Hj DECIMAL(18,2)" },
        };

        static bool areaReady;
        static bool tablesReady;

        /// <summary>Writes the area folder once per test run.</summary>
        public static void Ensure()
        {
            if (areaReady)
            {
                return;
            }
            Directory.CreateDirectory(Folder);
            Type aes = typeof(DataBaseInterFace.ClassLog).Assembly.GetType("DataBaseInterFace.AES");
            object cipher = Activator.CreateInstance(aes, true);
            foreach (string plain in Directory.GetFiles(Path.Combine(Bin, "Area")))
            {
                string enc = (string)aes.GetMethod("AESEncrypt", new[] { typeof(string) }).Invoke(cipher, new object[] { System.IO.File.ReadAllText(plain) });
                System.IO.File.WriteAllText(Path.Combine(Folder, Path.GetFileName(plain)), enc);
            }
            areaReady = true;
        }

        /// <summary>Writes the area folder and makes the tables (and the schema version DBHelper checks) once per test run.</summary>
        public static void EnsureWithTables()
        {
            Ensure();
            if (tablesReady)
            {
                return;
            }
            using (var conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                Exec(conn, "CREATE TABLE IF NOT EXISTS QD_DBVersion (Row_ID INT AUTO_INCREMENT PRIMARY KEY, Version VARCHAR(20))");
                if (Convert.ToInt32(Scalar(conn, "SELECT COUNT(*) FROM QD_DBVersion WHERE Version = '1.23'")) == 0)
                {
                    Exec(conn, "DELETE FROM QD_DBVersion");
                    Exec(conn, "INSERT INTO QD_DBVersion (Version) VALUES ('1.23')");
                }
                var all = new List<string>(ZbTables);
                all.AddRange(TbTables);
                foreach (string t in all)
                {
                    string extra;
                    Extra.TryGetValue(t, out extra);
                    Exec(conn, "CREATE TABLE IF NOT EXISTS " + t + " (RowGuid VARCHAR(50), BiaoDuanGuid VARCHAR(50), DanWeiGuid VARCHAR(50), " +
                        "DanWeiName VARCHAR(100), DanWeiGCNo VARCHAR(50), DanWeiGCName VARCHAR(100)" + (extra == null ? "" : ", " + extra) + ")");
                }
                Exec(conn, "CREATE TABLE IF NOT EXISTS QD_Eval_Errors (RowGuid VARCHAR(50), BiaoDuanGuid VARCHAR(50), DanWeiGuid VARCHAR(50), " +
                    "DanWeiName VARCHAR(100), DanWeiGCNo VARCHAR(50), DanWeiGCName VARCHAR(100), Xh VARCHAR(100), Bh VARCHAR(100), Mc VARCHAR(200), " +
                    "Summary VARCHAR(500), StrError VARCHAR(500), StrRight VARCHAR(500), SubValue DECIMAL(18,4), ErrorCode VARCHAR(50), " +
                    "CheckType VARCHAR(100), NumA VARCHAR(100), NumB VARCHAR(100), IsOK INT, Bz VARCHAR(500), Bz2 VARCHAR(500))");
            }
            tablesReady = true;
        }

        /// <summary>Rows of a query with one parameter @p.</summary>
        public static DataTable Query(string sql, object p)
        {
            using (var conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                var cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@p", p);
                var dt = new DataTable();
                new MySqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        static void Exec(MySqlConnection conn, string sql)
        {
            new MySqlCommand(sql, conn).ExecuteNonQuery();
        }

        static object Scalar(MySqlConnection conn, string sql)
        {
            return new MySqlCommand(sql, conn).ExecuteScalar();
        }
    }
}
