/*
 * Holds a controls list, a status block and a custom2 block of two strings. The status class
 * declared here is also used by BaoHanDetail and BaoHanInfo.
 */
using System.Collections.Generic;

namespace TorveRex.UI.IxriRen.GetElecGuarantee
{
    public class DanWeiInfo
    {
        public List<string> controls { get; set; }

        public status status { get; set; }

        public custom2 custom { get; set; }
    }

    public class status
    {
        public string code { get; set; }

        public string state { get; set; }

        public string text { get; set; }

        public string top { get; set; }

        public string url { get; set; }
    }

    public class custom2
    {
        public string danweiname { get; set; }

        public string unitorgnum { get; set; }
    }
}
