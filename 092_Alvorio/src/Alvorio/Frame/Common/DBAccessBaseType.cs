/*
 * Reports which database product a connection targets, and works out the major version of a SQL
 * Server database once per connection string name. Every read of ConnectionStringName resolves the
 * stored key again through DatabaseOperate. SQLServerVersion checks a process-wide cache keyed by
 * that name. On a miss it calls GetSQLServerVersion, which runs a stored procedure and parses the
 * leading number of a version value. Whatever that call returns, including its fallback, stays
 * cached for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Resources;

namespace Alvorio.Frame.Common
{
    public class DBAccessBaseType
    {
        private string strConnectionKey;

        private bool isOracle;

        private bool isSQLServer;

        private bool isMysql;

        /// <summary>
        /// Shared by all instances and threads. Every read and write goes through the lock taken in
        /// SQLServerVersion.
        /// </summary>
        private static Dictionary<string, int> DictSQLServerVersion;

        static DBAccessBaseType()
        {
            DBAccessBaseType.DictSQLServerVersion = new Dictionary<string, int>();
        }

        public string ConnectionStringName
        {
            get
            {
                return DatabaseOperate.GetConnectionStringName(this.strConnectionKey);
            }
        }

        public bool IsOracle
        {
            get
            {
                return this.isOracle;
            }
        }

        public bool IsSQLServer
        {
            get
            {
                return this.isSQLServer;
            }
        }

        public bool IsMySql
        {
            get
            {
                return this.isMysql;
            }
        }

        public int SQLServerVersion
        {
            get
            {
                int version;
                try
                {
                    // The lock covers the check, the add and the read together. Without it, two
                    // threads missing on the same name could both call Add, and the second would
                    // throw on the duplicate key.
                    Monitor.Enter(DictSQLServerVersion);
                    if (!DBAccessBaseType.DictSQLServerVersion.ContainsKey(this.ConnectionStringName))
                    {
                        DBAccessBaseType.DictSQLServerVersion.Add(this.ConnectionStringName, this.GetSQLServerVersion());
                    }
                    version = DBAccessBaseType.DictSQLServerVersion[this.ConnectionStringName];
                }
                finally
                {
                    Monitor.Exit(DictSQLServerVersion);
                }
                return version;
            }
        }

        private int GetSQLServerVersion()
        {
            // Oracle connections skip the query and report 0.
            if (this.IsOracle)
            {
                return 0;
            }
            int result;
            try
            {
                Database database = DatabaseFactory.CreateDatabase(this.ConnectionStringName);
                DbCommand storedProcCommand = database.GetStoredProcCommand(StringLookup.whypibP9yf(16726), new object[0]);
                DataView dataView = database.ExecuteDataView(storedProcCommand);
                dataView.RowFilter = StringLookup.whypibP9yf(16746);
                if (dataView.Count > 0)
                {
                    string s = dataView[0][StringLookup.whypibP9yf(16792)].ToString();
                    // Keeps only the part before the first dot, so a value of "10.50.1600" gives
                    // 10.
                    result = NumericOperate.ConvertToInt(s.Split(new char[] { '.' })[0]);
                }
                else
                {
                    // Returns 1 when no row passes the filter. The catch below also returns 1 on
                    // any failure, so a failed lookup is cached just like a real version.
                    result = 1;
                }
            }
            catch
            {
                result = 1;
            }
            return result;
        }
    }
}
