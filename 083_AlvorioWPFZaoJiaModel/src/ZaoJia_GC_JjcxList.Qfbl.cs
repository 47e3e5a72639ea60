// Own code written for the build: the fee-rate rows (取费比例, ZaoJia_GC_Qfblb) a pricing procedure (计价程序) carries,
// and the ratio it is limited to, as the province's JjcxFunctions_Hun (065) reads and sets them; the row's ratio,
// name and bidder code; and the project and tender codes of the unit work it compares them with.
using System;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_JjcxList
    {
        /// <summary>The fee ratio the procedure's rates are limited to; null or 0: any.</summary>
        public decimal? emqfzdbfb { get; set; }

        public ObservableCollection<ZaoJia_GC_Qfblb> ListQfb { get; set; } = new ObservableCollection<ZaoJia_GC_Qfblb>();
    }

    public partial class ZaoJia_GC_Qfblb
    {
        public decimal? FLOAT_RATIO { get; set; }
        public string KEY_NAME { get; set; }
        public string TBJZG_CODE { get; set; }
    }

    public partial class ZaoJia_Property
    {
        public string PROJECT_CODE { get; set; }
        public string TENDER_CODE { get; set; }
    }
}
