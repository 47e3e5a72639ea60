// Stands in for Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings, with the
// suite's CmdSwitch: the callers give every SQL text in a SQL Server form (@name parameters) and an
// Oracle form (:name), and CmdSwitch picks the one for the configured database. As in the library, it
// is also the "dataConfiguration" section whose defaultDatabase names the default connection string.
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Configuration
{
    public class DatabaseSettings : ConfigurationSection
    {
        public const string SectionName = "dataConfiguration";

        [ConfigurationProperty("defaultDatabase")]
        public string DefaultDatabase
        {
            get { return (string)this["defaultDatabase"]; }
            set { this["defaultDatabase"] = value; }
        }

        /// <summary>
        /// The Oracle form when the configured connection strings name an Oracle provider, else the
        /// SQL Server form.
        /// </summary>
        public static string CmdSwitch(string sqlServerCommand, string oracleCommand)
        {
            return IsOracle() ? oracleCommand : sqlServerCommand;
        }

        private static bool IsOracle()
        {
            foreach (ConnectionStringSettings settings in ConfigurationManager.ConnectionStrings)
            {
                if (!string.IsNullOrEmpty(settings.ProviderName) && settings.ProviderName.IndexOf("Oracle", System.StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }
    }
}
