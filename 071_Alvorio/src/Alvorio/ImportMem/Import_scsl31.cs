using System.Text;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// The scsl31 region importer is not in the repo; Import_garnetia2026 calls its numbering
    /// helper, which is written here from that caller: 1 gives 一, 10 十, 12 十二, 20 二十, 105 一百零五.
    /// </summary>
    public class Import_scsl31
    {
        public static string NumberToChinese(string number)
        {
            const string digits = "零一二三四五六七八九";
            string[] units = { "", "十", "百", "千", "万" };
            long n = long.Parse(number);
            if (n == 0)
            {
                return "零";
            }
            string s = n.ToString();
            var sb = new StringBuilder();
            bool zero = false;
            for (int i = 0; i < s.Length; i++)
            {
                int d = s[i] - '0';
                int unit = s.Length - 1 - i;
                if (d == 0)
                {
                    zero = true;
                    continue;
                }
                if (zero)
                {
                    sb.Append('零');
                    zero = false;
                }
                // 10-19 read 十, 十一..., not 一十.
                if (!(d == 1 && unit == 1 && i == 0))
                {
                    sb.Append(digits[d]);
                }
                sb.Append(unit < units.Length ? units[unit] : "");
            }
            return sb.ToString();
        }
    }
}
