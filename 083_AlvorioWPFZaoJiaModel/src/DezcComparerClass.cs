/*
 * Equality comparer for ZaoJia_GC_Dezc that treats two items as equal only when both are non-null,
 * both have a Dw of "%", and their Bh and Desl match; two nulls also count as equal.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class DezcComparerClass : IEqualityComparer<ZaoJia_GC_Dezc>
    {
        #region IEqualityComparer<ZaoJia_GC_Dezc> 成员

        public bool Equals(ZaoJia_GC_Dezc a, ZaoJia_GC_Dezc b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else if (a != null && b != null)
            {
                if (a.Bh == b.Bh && a.Dw == b.Dw && a.Dw== "%" && a.Desl == b.Desl)
                {
                    return true;
                }
            }
            return false;
        }

        public int GetHashCode(ZaoJia_GC_Dezc a)
        {
            // Hashes Bh and Dw joined together, so equal items always share a hash; for example,
            // Bh "A1" with Dw "%" hashes the string "A1%".
            return (a.Bh + a.Dw).GetHashCode();
        }

        #endregion
    }
}
