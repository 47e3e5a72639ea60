// Written for TorveRex.Bizlogic: the hash helper 061's CheckZaiJian signs its province
// database query with (CheckHashQD.Sha1 of the ID number and salt).
namespace TorveRex.Bizlogic
{
    public static class CheckHashQD
    {
        /// <summary>SHA-1 of the UTF-8 text, lower-case hex (NorvoBex's HashString).</summary>
        public static string Sha1(string text)
        {
            return NorvoBex.ComFunction.HashString(text);
        }
    }
}
