// Own code written for the build: the members of the measure-fee apportionment view model
// (CsflViewModel, Gcgl_Gcndwbldjsfpxz_ViewModel.cs) that its file reads and no part holds.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class CsflViewModel
    {
        /// <summary>The budget-sheet rows the apportionment is chosen from; CurrentGC looks the selected one up here.</summary>
        public List<CostItem> LstZhys = new List<CostItem>();

        /// <summary>The selected budget-sheet row.</summary>
        public CostItem SelZhys;

        /// <summary>Tells bound views that the named property changed.</summary>
        protected void NotifyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
