/*
 * Holds display switches that always read true; each setter discards the assigned value, so
 * setting a switch changes nothing.
 */
namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class DisplayFlags
    {
        public bool bolbm { get { return true; } set { } }
        public bool ShowSummary { get { return true; } set { } }
        public bool bolgg { get { return true; } set { } }
        public bool boldw { get { return true; } set { } }

        public bool IsUseDwpp { get { return true; } set { } }

        public bool IsUnitPriceVisible { get { return true; } set { } }
    }
}
