// Missing class, named by DataAccess2.OracleDatabase's constructors: the obfuscator's run-time
// start-up call (it readies the hidden-string tables). Strings are not decoded here (see
// Resources.StringLookup), so there is nothing to set up.
namespace Bootstrap
{
    internal static class Bootstrapper
    {
        public static void MaHaHpIzkfyJ8()
        {
        }
    }
}
