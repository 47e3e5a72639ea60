// Own code written for the build: the constants that 046's RcjLbMxConverter (using ...Common) and 089's
// XxjColorConverter (using ...Core) read; one class in the namespace both sit under.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia
{
    public static partial class Constant
    {
        /// <summary>The two resource-category codes (人材机类别). Nothing gives their values: "01" and "02" (chosen, after their names).</summary>
        public const string RCJ_LB_01 = "01";
        public const string RCJ_LB_02 = "02";

        /// <summary>
        /// The colour (Value) of each info-price (信息价) code (Key). No part fills it: it starts empty, so every
        /// code gets no colour, as the converter says for an unknown code.
        /// </summary>
        public static List<JfDmItem> JfDm = new List<JfDmItem>();
    }

    public class JfDmItem
    {
        public decimal Key { get; set; }
        public string Value { get; set; }
    }
}
