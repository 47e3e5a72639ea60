// Missing hidden-string class, written from its callers in this part (Sense5). Nothing is decoded:
// each look-up returns its key as text.
namespace ak7jaPJDXpQMy67huh
{
    internal static class ieyI2gLtIxNZOSC6uU
    {
        public static string HQ3rJa7ctL(int id)
        {
            return id.ToString();
        }
    }
}
