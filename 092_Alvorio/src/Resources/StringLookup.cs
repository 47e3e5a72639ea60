// Missing hidden-string class, written from its callers in this part. Nothing is decoded: each
// string look-up returns its key as text.
//
// FJFpshJLXt(int) is not a string look-up but a yes/no check that guards the body of fourteen
// data-access methods in DataAccess2.OracleDatabase and DataAccess3.OleDbHelper (some run their
// body when it answers true, others when it answers false). It answers, for each key, the value
// under which its caller runs its body, read from those callers.
using System.Collections.Generic;

namespace Resources
{
    internal static class StringLookup
    {
        // Keys whose callers run their body on true: OleDbHelper 140, 144, 160; OracleDatabase 172,
        // 180, 184, 188. All other callers run their body on false.
        private static readonly HashSet<int> TrueKeys = new HashSet<int> { 140, 144, 160, 172, 180, 184, 188 };

        public static string whypibP9yf(int id)
        {
            return id.ToString();
        }

        public static bool FJFpshJLXt(int id)
        {
            return TrueKeys.Contains(id);
        }
    }
}
