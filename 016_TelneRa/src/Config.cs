/*
 * Holds process-wide settings in static fields behind plain get/set properties, so all callers
 * share one copy and a value set anywhere is seen everywhere. The static constructor runs before
 * first use and sets the database, login, server and zip password strings to empty strings, so
 * readers get "" rather than null until something assigns them; IsDebug starts false by the bool
 * default. AppPath comes from the Windows Forms startup folder. The error logger builds its log
 * path from AppPath and reads IsDebug to decide how much detail to record.
 */
namespace TelneRa
{
    public class Config
    {
        private static string _connectionString;

        private static string _dbName;

        private static string _dbPassword;

        private static string _dbProviderName;

        private static string _dbServerName;

        private static string _dbType;

        private static string _dbUserId;

        private static bool _isDebug;

        private static string _loginUserCode;

        private static string _serverUrl;

        /// <summary>
        /// Public fields with no property wrapper; AppPath is the folder under which the error log
        /// directory is created.
        /// </summary>
        public static string AppPath;

        /// <summary>
        /// Given a fixed non-empty value in the static constructor, unlike the other string
        /// settings.
        /// </summary>
        public static string DESKeyCode;

        public static string ZipPassword;
        public static string ConnectionString
        {
            get
            {
                return Config._connectionString;
            }
            set
            {
                Config._connectionString = value;
            }
        }

        public static string DbName
        {
            get
            {
                return Config._dbName;
            }
            set
            {
                Config._dbName = value;
            }
        }

        public static string DbPassword
        {
            get
            {
                return Config._dbPassword;
            }
            set
            {
                Config._dbPassword = value;
            }
        }

        public static string DbProviderName
        {
            get
            {
                return Config._dbProviderName;
            }
            set
            {
                Config._dbProviderName = value;
            }
        }

        public static string DbServerName
        {
            get
            {
                return Config._dbServerName;
            }
            set
            {
                Config._dbServerName = value;
            }
        }

        public static string DbType
        {
            get
            {
                return Config._dbType;
            }
            set
            {
                Config._dbType = value;
            }
        }

        public static string DbUserId
        {
            get
            {
                return Config._dbUserId;
            }
            set
            {
                Config._dbUserId = value;
            }
        }

        /// <summary>
        /// False until set; when true, the Error class adds call-stack locations or SQL text to the
        /// messages it logs and returns.
        /// </summary>
        public static bool IsDebug
        {
            get
            {
                return Config._isDebug;
            }
            set
            {
                Config._isDebug = value;
            }
        }

        public static string LoginUserCode
        {
            get
            {
                return Config._loginUserCode;
            }
            set
            {
                Config._loginUserCode = value;
            }
        }

        public static string ServerUrl
        {
            get
            {
                return Config._serverUrl;
            }
            set
            {
                Config._serverUrl = value;
            }
        }

        /// <summary>
        /// Every member is static, so an instance holds no state of its own.
        /// </summary>
        public Config()
        {
        }

        /// <summary>
        /// Runs once, before the first access to any Config member, so AppPath is fixed to the
        /// startup folder when Config is first touched.
        /// </summary>
        static Config()
        {
            Config._connectionString = "";
            Config._dbName = "";
            Config._dbPassword = "";
            Config._dbProviderName = "";
            Config._dbServerName = "";
            Config._dbType = "";
            Config._dbUserId = "";
            Config._loginUserCode = "";
            Config._serverUrl = "";
            Config.AppPath = System.Windows.Forms.Application.StartupPath;
            Config.DESKeyCode = "私钥";
            Config.ZipPassword = "";
        }

        /// <summary>
        /// Each member has an explicit value, so code that stores or compares the number keeps
        /// working even if members are reordered.
        /// </summary>
        public enum SelectDbType : int
        {
            Oracle = 0,
            MsSql = 1,
            Access = 2,
            MySql = 3,
            SQLite = 4,
            DB2 = 5,
            FoxPro = 6,
            SqlServerCe = 7,
        }

        /// <summary>
        /// Names are kept as they stand; values 0 to 4 are fixed explicitly.
        /// </summary>
        public enum SelectTableType : int
        {
            表 = 0,
            视图 = 1,
            过程 = 2,
            函数 = 3,
            触发器 = 4,
        }
    }
}
