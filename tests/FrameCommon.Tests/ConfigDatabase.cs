using System;
using System.Data.SQLite;
using System.IO;
using System.Web.Hosting;
using Xunit;

namespace FrameCommon.Tests
{
    /// <summary>
    /// SQL's decode(value, search, result, default) as Oracle has it: the settings queries of
    /// ApplicationOperate use it on every provider but SQL Server.
    /// </summary>
    [SQLiteFunction(Name = "decode", Arguments = 4, FuncType = FunctionType.Scalar)]
    public class DecodeFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return Equals(Convert.ToString(args[0]), Convert.ToString(args[1])) ? args[2] : args[3];
        }
    }

    /// <summary>
    /// The frame_config settings table in a SQLite file, under the connection name App.config gives
    /// DbSessionFactory.DBCENTERORACLE.
    /// </summary>
    public class ConfigDatabase : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "frame-common-" + Guid.NewGuid().ToString("N"));

        /// <summary>A web site folder (web.config, bin) for the jobs that run inside a request.</summary>
        public string Site { get { return Path.Combine(Folder, "site"); } }

        public ConfigDatabase()
        {
            Directory.CreateDirectory(Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder + Path.DirectorySeparatorChar);
            SQLiteFunction.RegisterFunction(typeof(DecodeFunction));
            Execute("create table frame_config (K_Name text, O_Value text, O_Memo text)");
            Execute("insert into frame_config values ('CONFIG_ID', 'v1', 'version marker')");
            Execute("insert into frame_config values ('SYS_NAME', '招投标系统', 'system name')");
            Execute("insert into frame_config values ('VISITLOG', '1', 'visit log on')");
            Execute("insert into frame_config values ('IS_USINGCACHE', '1', 'cache on')");
            Execute("insert into frame_config values ('COMPLEXPASSWORD', '--nothing--', 'empty on purpose')");
            Execute("insert into frame_config values ('ALLOWFILE_LST', 'PDF;doc;zip', 'upload types')");

            // Mono's System.Web, once started, reads configuration as a web site's: the request
            // jobs run in an ASP.NET application domain of their own, on this site.
            Directory.CreateDirectory(Path.Combine(Site, "bin"));
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(Site, "bin", Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(Site, "web.config"),
                "<configuration><appSettings><add key=\"IS_USING_DISTRIBUTING_PROGRAM\" value=\"1\" /></appSettings>" +
                "<connectionStrings><add name=\"DBCENTERORACLE\" connectionString=\"Data Source=" + Path.Combine(Folder, "frame-config.db") +
                "\" providerName=\"System.Data.SQLite\" /></connectionStrings></configuration>");
        }

        /// <summary>An object of type T made in the web site's application domain.</summary>
        public T InWebSite<T>() where T : MarshalByRefObject
        {
            return (T)ApplicationHost.CreateApplicationHost(typeof(T), "/frame", Site);
        }

        public void Execute(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(Folder, "frame-config.db")))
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

    [CollectionDefinition("config database")]
    public class ConfigDatabaseCollection : ICollectionFixture<ConfigDatabase>
    {
    }
}
