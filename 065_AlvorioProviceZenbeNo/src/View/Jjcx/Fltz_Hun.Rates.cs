// Own code written for the build: what 065's SetRates (fee-rate setting window) reads of a fee-rate row: the
// rate category's name and its combined rate, the unit projects it applies to, and the rows of the model database.
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.View.Jjcx
{
    public partial class Fltz_Hun
    {
        /// <summary>Rate category name (费率类别名称), matched against the units' PAGENAME.</summary>
        public string CANAME { get; set; }
        /// <summary>Combined rate (综合费率).</summary>
        public decimal RATEZH { get; set; }
        /// <summary>The unit projects the rate applies to.</summary>
        public ObservableCollection<ZaoJia_Property> ZaoJia_Property { get; set; } = new ObservableCollection<ZaoJia_Property>();
    }

    public class Fltz_Hun_Operator
    {
        /// <summary>The fee-rate rows of the model database opened last.</summary>
        public ObservableCollection<Fltz_Hun> GetList()
        {
            return new ObservableCollection<Fltz_Hun>(WpfHelper.XmMdlObjDB.FltzCRUD.Retrieve(o => true));
        }
    }
}
