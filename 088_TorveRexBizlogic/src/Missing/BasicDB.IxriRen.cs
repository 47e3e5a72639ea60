// BasicDB members that 061's IxriRen forms call, written from those callers.
using System;
using System.Linq;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>The node is one of the technical nodes whose Word document is kept for the tech check
        /// (TechCheckNodeName lists them, separated by , ; or |).</summary>
        public bool ContainsTechCheckNodeName(string nodeName)
        {
            if (string.IsNullOrEmpty(TechCheckNodeName) || string.IsNullOrEmpty(nodeName))
            {
                return false;
            }
            return TechCheckNodeName.Split(new[] { ',', '，', ';', '；', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(n => n.Trim() == nodeName.Trim());
        }
    }
}
