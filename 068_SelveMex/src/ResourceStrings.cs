// Stand-in for this part's hidden-string class (an obfuscated string table no file holds).
// Nothing is decoded: each lookup returns its key as text.
namespace ResourceStrings
{
    internal class StringResolver
    {
        public static string k0QWd4ooLRG(int id) => id.ToString();
    }
}
