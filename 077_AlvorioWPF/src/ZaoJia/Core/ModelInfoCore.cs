// Own code written for the build: the core's shared model information that WgcfzBoundRowEx reads, the regional
// amounts of bill rows keyed by their DqmxID. Only the members it calls.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core
{
    public class ModelInfoCore
    {
        public static ModelInfoCore Inst { get; } = new ModelInfoCore();

        /// <summary>The regional amount of each bill row, by the row's DqmxID.</summary>
        public Dictionary<string, DqJe> DqJeDict { get; } = new Dictionary<string, DqJe>();
    }

    /// <summary>A bill row's regional amount (WgcfzBoundRowEx hides the row when its TFBDJ is 0).</summary>
    public class DqJe
    {
        public decimal TFBDJ { get; set; }
    }
}
