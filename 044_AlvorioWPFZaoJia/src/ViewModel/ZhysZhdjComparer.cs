/*
 * Gives comparer-style Equals and GetHashCode for cost items. Equals returns false for any pair.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class ZhysZhdjComparer
    {
        public bool Equals(CostItem x, CostItem y)
        {
            return false;
        }

        public int GetHashCode(CostItem obj)
        {
            // The hash is taken from Zje's value only.
            return obj.Zje.Value.GetHashCode();
        }
    }
}
