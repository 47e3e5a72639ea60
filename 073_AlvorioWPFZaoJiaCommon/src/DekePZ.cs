// Own code written for the build: the quota-library list (定额库配置) that 089's DekMcConvert turns a library
// code into a name with. No part fills it: it starts empty, so an unknown code shows blank as the converter says.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Common
{
    public class DekePZ
    {
        /// <summary>The quota libraries, code and name.</summary>
        public static List<DekePZ> obList = new List<DekePZ>();

        /// <summary>The library's code.</summary>
        public int value { get; set; }

        /// <summary>The library's name.</summary>
        public string xmmc { get; set; }
    }
}
