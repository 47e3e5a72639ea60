// Written for TorveRex.Bizlogic: chooses the database kind of project files before
// BasicDB loads (app setting DataBaseType: Sqlite or Access2007; Sqlite when unset).
using System;
using Alvorio.Data;

namespace TorveRex.Bizlogic.@global
{
    public static class UniversalTool
    {
        public static ProviderType DataBaseType { get; set; } = ProviderType.Sqlite;

        public static void InitDataBaseType()
        {
            string value = System.Configuration.ConfigurationManager.AppSettings["DataBaseType"];
            if (!string.IsNullOrEmpty(value) && Enum.TryParse(value, true, out ProviderType type))
            {
                DataBaseType = type;
            }
        }
    }
}
