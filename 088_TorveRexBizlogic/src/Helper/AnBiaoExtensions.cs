// Written for TorveRex.Bizlogic: helpers of the format/technical checks. CreateDbWithPassword
// opens a result database the check component writes; the password of those files is not in the
// sources, so they are opened without one (a file that has one fails to open with its own error).
// ProcessJsonByVersion ("处理环境 json 参数，临时适配") adapts the parameter JSON to the component's
// version; no version rule is in the sources, so the JSON goes unchanged.
using Alvorio.Data;

namespace TorveRex.Bizlogic.Helper
{
    public static class AnBiaoExtensions
    {
        public static DB CreateDbWithPassword(this string dbPath, ProviderType providerType = ProviderType.Sqlite)
        {
            return new DB(dbPath, "", providerType);
        }

        public static string ProcessJsonByVersion(this string json)
        {
            return json;
        }
    }
}
