// Written for TorveRex.Bizlogic: ComFunction.GetChineseFirstSpell, the initial 081's
// frmChoosePlatform sorts and groups the platforms by (one header per initial). Written from that
// caller: the pinyin initial of the text's first character, read from its place in GB2312's
// first-level table (sorted by pinyin); a Latin letter is its own initial.
using System.Text;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        static readonly int[] SpellStarts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        const string SpellLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>The upper-case initial of the text's first character ("" for an empty text; the character itself when it has none).</summary>
        public static string GetChineseFirstSpell(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            char c = text[0];
            if (c < 128)
            {
                return c.ToString().ToUpperInvariant();
            }
            byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(c.ToString());
            if (bytes.Length == 2)
            {
                int code = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < SpellLetters.Length; i++)
                {
                    if (code >= SpellStarts[i] && code < SpellStarts[i + 1])
                    {
                        return SpellLetters[i].ToString();
                    }
                }
            }
            return c.ToString();
        }
    }
}
