/*
 * Decides whether two CostLineItem objects are the same by comparing their Mc values after
 * Tools.NullToObject; matching values mean equal.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm
{
    //比较通用类，按名称判断是否相同。
    public class DezcCompare
    {

        public bool Equals(CostLineItem x, CostLineItem y)
        {
            // Null on either side returns false, so even two null items count as unequal.
            if (x == null || y == null)
            {
                return false;
            }
            if (Tools.NullToObject(x.Mc) == Tools.NullToObject(y.Mc))
        
           {
                return true;
            }
            else
            {
                return false;
            }
        }

        public int GetHashCode(CostLineItem obj)
        {
            return base.GetHashCode();
        }
    }
}
