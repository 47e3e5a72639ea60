// Missing hidden-string class, written from its callers in this part. Nothing is decoded: each
// look-up returns its key as text.
namespace StringResolver
{
    internal static class StringLookup
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
