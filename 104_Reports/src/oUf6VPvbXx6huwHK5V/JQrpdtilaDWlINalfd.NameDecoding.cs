using System.Data;
using System.Text.RegularExpressions;

namespace oUf6VPvbXx6huwHK5V
{
    // The rest of the bill-pricing XML export (its other piece is not in the repo): the data set the
    // rows are read from, the separator and pattern the static constructor sets, and the name decoding
    // that uses them.
    partial class JQrpdtilaDWlINalfd
    {
        /// <summary>The bill data set the export reads (its tables by name).</summary>
        private DataSet qhihDkMZ4H = new DataSet();

        private static string D3Yh8BVZwi;
        private static Regex t4DhW332UT;

        /// <summary>An item name with every match of the pattern replaced by the separator.</summary>
        private static string o6lhds7j0h(string value, string separator)
        {
            if (string.IsNullOrEmpty(value) || t4DhW332UT == null) return value;
            return t4DhW332UT.Replace(value, separator);
        }
    }
}
