// Hidden strings: some 081 files keep their own texts in obfuscated string tables that are not in
// the repository (missing own code). Nothing is decoded and no text is guessed: each lookup returns
// its key as text. (l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto is the shared lib/l2vD8Fitdl8qSVEp19.)
namespace TorveRex.Pro.Component
{
    /// <summary>String table of CtrKZJResult: returns the key as text.</summary>
    internal static class StringResources
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }

    /// <summary>String table of FuncMiniControl and OneFuctionItem6T7: returns the key as text.</summary>
    internal static class StringTable
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }

    /// <summary>String table of OneFileInfoItemT3 and OneFileInfoItemT7: returns the key as text.</summary>
    internal static class ProtectedStrings
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }
}

namespace StringProtection
{
    /// <summary>String table of CtrQBResult.Designer: returns the key as text.</summary>
    internal static class StringStore
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }
}
