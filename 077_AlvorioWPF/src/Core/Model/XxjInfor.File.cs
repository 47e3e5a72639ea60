// Own code written for the build: an opened price file (.xxj) as 044's UserInfoViewModel reads it (no part holds
// these members): the city it is for, its year, its head (path, name, cipher text, checksum) and its rows.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public partial class XxjInfor
    {
        public string cityName { get; set; }
        public string year { get; set; }
        public XxjFileHead file { get; set; } = new XxjFileHead();
        public List<XxjFileRow> lstFileContent { get; set; } = new List<XxjFileRow>();
    }

    /// <summary>A price file's head: item1 its path, item2 its name ("city_kind.xxj"), item3 its content in the
    /// price-file cipher, item4 that content DES-encrypted, item5 its date, item6 item4's checksum.</summary>
    public class XxjFileHead
    {
        public string itempath { get; set; }
        public string item1 { get; set; }
        public string item2 { get; set; }
        public string item3 { get; set; }
        public string item4 { get; set; }
        public string item5 { get; set; }
        public string item6 { get; set; }
    }

    /// <summary>A price file's row: item1 the file it came from, item2/item20 the name, item3 the code, item4 the mark,
    /// item5 the rate, item7 the base price, item8 the rate as stored, item13 the adjusted price, item21 the number of
    /// the change that set it (empty while unchanged).</summary>
    public class XxjFileRow
    {
        public string item1 { get; set; }
        public string item2 { get; set; }
        public string item3 { get; set; }
        public string item4 { get; set; }
        public decimal item5 { get; set; }
        public string item7 { get; set; } = string.Empty;
        public string item8 { get; set; }
        public string item13 { get; set; }
        public string item20 { get; set; }
        public string item21 { get; set; } = string.Empty;
    }
}
