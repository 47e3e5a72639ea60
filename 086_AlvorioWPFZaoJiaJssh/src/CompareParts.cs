// Own code written for the build: what the contract/settlement comparison (CompareHTDataView and its view model)
// names and no part holds. The comparison row's contract and settled totals and its budget row stand in
// CompareThreeParty under the names ContractTotal, SettledTotal and ShenHe; the view model names them Qdprice,
// Sxprice and Gczt.
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class CompareThreeParty
    {
        public ZaoJia_GC_Zhys Gczt { get { return ShenHe; } set { ShenHe = value; } }

        /// <summary>The contract (清单) total.</summary>
        public decimal Qdprice { get { return ContractTotal; } set { ContractTotal = value; } }

        /// <summary>The submitted settlement (送审) total.</summary>
        public decimal Sxprice { get { return SettledTotal; } set { SettledTotal = value; } }

        private decimal rqh;
        /// <summary>Contract less settlement (差额).</summary>
        public decimal RQH { get { return rqh; } set { rqh = value; OnPropertyChanged("RQH"); } }

        private string showItemColor;
        public string ShowItemColor { get { return showItemColor; } set { showItemColor = value; OnPropertyChanged("ShowItemColor"); } }

        private bool isShowItem;
        public bool IsShowItem { get { return isShowItem; } set { isShowItem = value; OnPropertyChanged("IsShowItem"); } }
    }

    public partial class CompareHTDataViewModel
    {
        /// <summary>The contract's budget rows, as the view's tree shows them.</summary>
        public ObservableCollection<ZaoJia_GC_Zhys> ocZhys { get; private set; }

        /// <summary>The contract side of a comparison: the unit project and its contract rows; CompareJSDate adds the settlement.</summary>
        public void LoadData(ZaoJia_Property currentGc, ObservableCollection<ZaoJia_GC_Zhys> ocHtZhys)
        {
            CurrentGc = currentGc;
            ocZhys = ocHtZhys;
        }
    }

    public partial class CompareHTDataView
    {
        /// <summary>Compares the loaded contract rows with the settlement rows, item by item of LstZhys.</summary>
        private void CompareJSDate(CompareHTDataViewModel model, ObservableCollection<ZaoJia_GC_Zhys> ocJsZhys, ObservableCollection<ZaoJia_GC_Zhys> LstZhys)
        {
            model.LoadData(model.SelectedGc, model.ocZhys, ocJsZhys, LstZhys);
        }
    }

    /// <summary>A row of the comparison grid.</summary>
    public class JsFlexGridRow : BoundRow
    {
        public JsFlexGridRow(object dataItem) : base(dataItem) { }
    }

    /// <summary>Grid settings kept between openings of a grid.</summary>
    public static class CommandBufferFlexgrid_Model
    {
        /// <summary>Applies the kept settings to a grid; nothing in the repo keeps any, so the grid keeps its own.</summary>
        public static void ApplyBufferToFlexgrid(C1FlexGrid grid)
        {
        }

        /// <summary>Lets go of the settings kept for a grid when its window closes; none are kept.</summary>
        public static void CancelBufferToFlexgrid(C1FlexGrid grid)
        {
        }
    }
}
