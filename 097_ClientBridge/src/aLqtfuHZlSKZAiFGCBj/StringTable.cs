// Stands in for the obfuscator's string table of this program. Nothing is
// decoded and no text is guessed: each lookup returns its key as text.
namespace aLqtfuHZlSKZAiFGCBj
{
    internal static class StringTable
    {
        public static string sIkYuIaqii(int id)
        {
            return id.ToString();
        }
    }
}
