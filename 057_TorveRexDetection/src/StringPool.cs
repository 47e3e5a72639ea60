// Stands in for the obfuscator's string table that RepairTabControlForm calls.
// Nothing is decoded and no text is guessed: each lookup returns its key as text.
namespace TorveRex.Detection
{
    internal static class StringPool
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }
}
