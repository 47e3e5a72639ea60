/*
 * Data classes for a response made of a controls list, a status2 block and a custom3 block, with
 * every custom3 value held as a string.
 */
using System.Collections.Generic;

namespace TorveRex.UI.IxriRen.GetElecGuarantee
{
    public class BZJInfo
    {
        public List<string> controls { get; set; }

        public status2 status { get; set; }

        public custom3 custom { get; set; }
    }

    /// <summary>
    /// Has the same five string properties as status in DanWeiInfo.cs, but is a separate type.
    /// </summary>
    public class status2
    {
        public string code { get; set; }

        public string state { get; set; }

        public string text { get; set; }

        public string top { get; set; }

        public string url { get; set; }
    }

    public class custom3
    {
        public string biaoduanno { get; set; }

        public string biaoduanname { get; set; }

        /// <summary>
        /// Held as text, so it must be parsed before any counting or arithmetic.
        /// </summary>
        public string bzjcount { get; set; }

        public string zbr { get; set; }

        public string zbrorgnum { get; set; }

        public string xiaqucode { get; set; }

        /// <summary>
        /// No date format is enforced here.
        /// </summary>
        public string bzjenddate { get; set; }

        public string kaibiaodate { get; set; }

        public string biaoduanguid { get; set; }

        public string platformname { get; set; }
    }
}
