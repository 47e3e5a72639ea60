// Hidden-string classes that 043's files call: the string table behind them is not in the repo.
// Nothing is decoded: each method returns its key as text.
namespace Resources
{
    internal static class NativeCryptoHelper
    {
        public static string DecryptPayloadText(int id) { return id.ToString(); }
    }

    internal static class StringLookup
    {
        public static string Localize(int id) { return id.ToString(); }
    }
}

namespace TextResources
{
    internal static class StringLookup
    {
        public static string rAExFuysQl(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace StringResources
{
    internal static class StringResources
    {
        public static string mBu62wsqmt(int id) { return id.ToString(); }
    }
}

namespace AGl8yXvW02Wev9P3wRO
{
    internal static class StringTable
    {
        public static string AioakhsemS(int id) { return id.ToString(); }
    }
}

internal static class StringTable
{
    public static string AioakhsemS(int id) { return id.ToString(); }
    public static string Get(int id) { return id.ToString(); }
}

namespace StringLookup
{
    internal static class LookupTable
    {
        public static string yEODoJmbSI(int id) { return id.ToString(); }
    }
}
