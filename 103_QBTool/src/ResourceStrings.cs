// Stand-in for this part's hidden-string class (an obfuscated string table no file holds).
// Nothing is decoded: each lookup returns its key as text.
namespace ResourceStrings
{
    internal static class Strings
    {
        public static string vHhrPdKUJ(int id) => id.ToString();
    }
}
