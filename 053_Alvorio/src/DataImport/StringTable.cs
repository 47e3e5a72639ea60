// Hidden-string table of XmlDataImporter (Messages.StringTable). The table itself is not in the
// repo: nothing is decoded, each method returns its key as text.
namespace Messages
{
    internal static class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }

        public static string SCtrl(int id)
        {
            return id.ToString();
        }
    }
}
