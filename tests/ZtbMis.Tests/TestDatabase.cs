using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace ZtbMis.Tests
{
    /// <summary>Oracle's decode(value, search, result, default): the frame's settings queries use it.</summary>
    [SQLiteFunction(Name = "decode", Arguments = 4, FuncType = FunctionType.Scalar)]
    public class DecodeFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return Equals(Convert.ToString(args[0]), Convert.ToString(args[1])) ? args[2] : args[3];
        }
    }

    /// <summary>The SQLite database of App.config, with the tables the tested jobs use.</summary>
    public class TestDatabase : IDisposable
    {
        /// <summary>The port of the alliance REST listener (see CaiHongRestServiceTests).</summary>
        public static readonly int AlliancePort = FreePort();

        private static int FreePort()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ztbmis-" + Guid.NewGuid().ToString("N"));

        public TestDatabase()
        {
            Directory.CreateDirectory(Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder + Path.DirectorySeparatorChar);
            SQLiteFunction.RegisterFunction(typeof(DecodeFunction));
            Execute("create table frame_config (K_Name text, O_Value text, O_Memo text)");
            Execute("insert into frame_config values ('CONFIG_ID', 'v1', 'version marker')");
            // The alliance platform's REST address (a listener the tests open) and key pair.
            Execute("insert into frame_config values ('chlmRestUrl', 'http://127.0.0.1:" + AlliancePort + "/chlm/', 'alliance REST address')");
            Execute("insert into frame_config values ('CHLM_key', 'test-app;test-secret', 'alliance key pair')");
            Execute("create table ZHGL_PlatformReg (PlatformCode text, PlatformName text, PlatformType text, IsSelf text)");
            Execute("insert into ZHGL_PlatformReg values ('P99', '测试平台', 'P', '1')");
            Execute("create table jsgc_toubiaodanwei (RowGuid text, BiaoDuanGuid text, DanWeiName text, LianXiRen text, LiXiMobile text, PMName text, IsDecrypted text)");
            Execute("create table Sys_AutoNumber (NumberName text, NumberPrefix text, NumberValue text, SubSystemCode text, RowGuid text)");
            Execute("create table JSGC_BiaoDuanInfo (BiaoDuanGuid text, IsDecrypted text, ZhaoBiaoFangShi text)");
            Execute("create table JSGC_ZBFileAndBD (BeiAnGuid text, BiaoDuanGuid text)");
            Execute("create table ZHGL_EKey (EKey text, OutGuid text)");
            Execute("create table CaiWu_JieSuanDzLog (RowGuid text, DuiZhangDate datetime, ZhiFuMoney numeric, ZhiFuCount int, JSBankAMoney numeric, JSBankBMoney numeric, JSBankCMoney numeric, JSBankDMoney numeric, JieSuanMoney numeric, JieSuanResult text)");
            Execute("create table Sys_OperationLog (ProjectGuid text, XiaQuCode text, SubSystemCode text, FromIP text, UserType text, OperateType text, OperateContent text, UserGuid text, OperateUserName text, OperateUnit text, OperateTime datetime, RowGuid text, OperateStep text, ProjectName text, SafeLevel text, OrgGuid text)");
            Execute("create table Sys_ValidateLog (RowGuid text, VUrl text, VTime datetime, VIp text, VIp2 text, VMac text, VMac2 text, VUserGuid text, VUserName text, VMethod text, TableName text, IsInWhiteList text)");
        }

        public object Scalar(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(Folder, "ztbmis.db")))
            {
                con.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                    return cmd.ExecuteScalar();
            }
        }

        public void Execute(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(Folder, "ztbmis.db")))
            {
                con.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                    cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("database")]
    public class DatabaseCollection : ICollectionFixture<TestDatabase>
    {
    }
}
