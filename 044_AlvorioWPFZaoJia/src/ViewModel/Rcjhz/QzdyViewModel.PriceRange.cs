// Own code written for the build: what 089's PriceRangeView sets and calls on the weighting view model
// (the coefficient the user entered, and the refresh of the summary the report shows). No part holds them.
namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class QzdyViewModel
    {
        /// <summary>The coefficient entered in the price-range window, rounded to the settings' digits.</summary>
        public double InPutNxs { get; set; }

        /// <summary>Tells the bound report that the coefficient and the summary it reads have changed.</summary>
        public void RefreshReport()
        {
            RaisePropertyChanged("InPutNxs");
            RaisePropertyChanged("SummaryItem");
        }
    }
}
