// Written for TorveRex.Bizlogic: the names of the bill nodes that KuaiTouHelper stores and reads
// (TBFiles.RealName). The values are chosen (no part gives them): each differs from its sibling and
// names its node.
namespace TorveRex.Bizlogic.Helper
{
    public static class NodeEvdebex
    {
        /// <summary>The bid bill (投标清单) node.</summary>
        public const string TBQDFile = "TBQDFile";
        /// <summary>The node of the bill files the quick-bid (快投) tool made.</summary>
        public const string KuaiTouQDFile = "KuaiTouQDFile";
    }
}
