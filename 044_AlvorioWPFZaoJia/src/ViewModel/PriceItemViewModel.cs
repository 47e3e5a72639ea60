/*
 * Holds the bindable state for one estimate line: a unit-price object, three lists, a remark, a
 * selection flag and two rates. Remark, IsSel, MbgjRate and YsRate call OnPropertyChanged with
 * their own names when set, so views bound to them refresh. UnitPrice and the three lists only
 * store what they are given and raise no notice.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.ExtensionCore.Bll;
using Alvorio.WPF.ZaoJia.ViewModel.Extention;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// 目标估价
    /// </summary>
    public class PriceItemViewModel : ModelBase
    {
        /// <summary>
        /// 单位工价
        /// </summary>
        private CostUnitPrice unitPrice;
        public CostUnitPrice UnitPrice
        {
            get { return unitPrice; }
            set { unitPrice = value; }
        }

        /// <summary>
        /// The list reference is stored as given rather than copied, so edits made through the
        /// caller's reference show up here too.
        /// </summary>
        private List<string> bzCodes;
        public List<string> BzCodes
        {
            get { return bzCodes; }
            set { bzCodes = value; }
        }

        private List<decimal> bzPrices;
        public List<decimal> BzPrices
        {
            get { return bzPrices; }
            set { bzPrices = value; }
        }

        private List<int> bzIndexes;
        public List<int> BzIndexes
        {
            get { return bzIndexes; }
            set { bzIndexes = value; }
        }

        private string remark;
        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                // The string passed must match the property name exactly, so renaming the property
                // without changing the string leaves bound views stale.
                OnPropertyChanged("Remark");
            }
        }

        private bool isSel;
        public bool IsSel
        {

            get
            {
                return true;
            }
            set
            {
                isSel = value;
                OnPropertyChanged("IsSel");
            }
        }
        private decimal mbgjRate;
        public decimal MbgjRate
        {
            get { return mbgjRate; }
            // Notifies on every set, even when the new rate equals the old one.
            set { mbgjRate = value; OnPropertyChanged("MbgjRate"); }
        }
        private decimal ysRate;
        public decimal YsRate
        {
            get { return ysRate; }
            set { ysRate = value; OnPropertyChanged("YsRate"); }
        }
    }
}
