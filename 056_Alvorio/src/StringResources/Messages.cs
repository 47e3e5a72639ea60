// Missing hidden-string class, written from its callers in this part. Nothing is decoded: each
// look-up returns its key as text.
namespace StringResources
{
    internal static class Messages
    {
        public static string I4CbRlxdo9(int id)
        {
            return id.ToString();
        }
    }
}
