/*
 * Treats two QDCompareInfo records as equal when seven of their fields match, and hashes them
 * through their ToString text.
 */
using TorveRex.Bizlogic.global;
using System.Collections.Generic;

namespace TorveRex.Pro.Component
{
    public class MyQBComparer : IEqualityComparer<QDCompareInfo>
    {
        public bool Equals(QDCompareInfo x, QDCompareInfo y)
        {
            return x.DanweiGCNo == y.DanweiGCNo && x.DanweiGCName == y.DanweiGCName && x.QingDanNo == y.QingDanNo && x.QingDanName == y.QingDanName && x.ErrorType == y.ErrorType && x.CompareErr == y.CompareErr && x.A == y.A;
        }

        public int GetHashCode(QDCompareInfo obj)
        {
            // Records that Equals calls equal must give the same ToString text, or hash-based
            // lookups will miss matches.
            return obj.ToString().GetHashCode();
        }
    }
}
