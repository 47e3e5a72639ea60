/*
 * Gives comparer-style Equals and GetHashCode for cost line items. Equals returns false for every
 * pair.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class RcjXxjComparer
    {
        public bool Equals(CostLineItem x, CostLineItem y)
        {
            return false;
        }

        public int GetHashCode(CostLineItem obj)
        {
            // The hash comes from the value of Rcfl1 alone.
            return obj.Rcfl1.Value.GetHashCode();
        }
    }
}
