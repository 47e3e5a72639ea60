/*
 * Stores a name and a price; each setter also sets the inherited bupdatetree flag to true.
 */
using MSTcl = Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    /// <summary>
    ///  加费用明细
    /// </summary>
    public class QuoteItem : MSTcl.ModelBase
    {
        private string _Name = null;
        /// <summary>
        /// The flag is set even when the new value equals the old one.
        /// </summary>
        public string Name { get { return _Name; } set { _Name = value; bupdatetree = true; } }
        private decimal _Price = 0m;
        public decimal Price { get { return _Price; } set { _Price = value; bupdatetree = true; } }

    }
}
