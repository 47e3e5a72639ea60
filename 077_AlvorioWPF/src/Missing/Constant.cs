// Own code written for the build: the info-price (信息价) colour table that 089's XxjColorConverter looks a
// code up in. No part fills it: it starts empty, so every code gets no colour as the converter says.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class Constant
    {
        /// <summary>The colour (Value) of each info-price code (Key).</summary>
        public static List<JfDmItem> JfDm = new List<JfDmItem>();
    }

    public class JfDmItem
    {
        public decimal Key { get; set; }
        public string Value { get; set; }
    }
}
