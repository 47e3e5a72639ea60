/*
 * Holds one row comparing a control price with contract and settled quantities, unit prices and
 * totals, along with a ZaoJia_GC_Zhys reference and two integers, DivisionIndex and Ysid. Each
 * property stores its value in a private field and then calls RaisePropertyChanged from ModelBase
 * with a lambda naming that property. Rows nest through Children, so a list of them forms a tree
 * of any depth. No property is computed from another, so the totals are whatever the caller
 * assigns.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Jssh
{
   public partial class CompareThreeParty:ModelBase
    {
        private string xh;
        public string SerialNo
        {
            get { return xh; }
            set
            {
                // Every setter here stores first and notifies second, with no equality check, so
                // assigning an unchanged value still raises a notification.
                xh = value;
                RaisePropertyChanged(() => SerialNo);
            }
        }
        /// <summary>
        /// Starts as true, so a newly constructed row reports isDel as true until a caller clears
        /// it.
        /// </summary>
        private bool is_Del=true;
        public bool isDel
        {
            get { return is_Del; }
            set
            {
                is_Del = value;
                RaisePropertyChanged(() => isDel);
            }
        }
        private string bh;
        public string Code
        {
            get { return bh; }
            set 
            {
                bh = value;
                RaisePropertyChanged(() => Code);
            }
        }
        private string mc;
        public string Name
        {
            get { return mc; }
            set 
            {
                mc = value;
                RaisePropertyChanged(() => Name);
            }
        }
        private decimal kzj;
        public decimal ControlPrice
        {
            get { return kzj; }
            set 
            {
                kzj = value;
                RaisePropertyChanged(() => ControlPrice);
            }
        }
        private decimal htsl;
        public decimal ContractQuantity
        {
            get { return htsl; }
            set 
            {
                htsl = value;
                RaisePropertyChanged(() => ContractQuantity);
            }
        }
        private decimal htdj;
        public decimal ContractUnitPrice
        {
            get { return htdj; }
            set 
            {
                htdj = value;
                RaisePropertyChanged(() => ContractUnitPrice);
            }
        }
        private decimal hthj;
        /// <summary>
        /// Not derived from ContractQuantity and ContractUnitPrice; any agreement between the three
        /// is left to whoever sets them.
        /// </summary>
        public decimal ContractTotal
        {
            get { return hthj; }
            set 
            {
                hthj = value;
                RaisePropertyChanged(() => ContractTotal);
            }
        }
        private decimal jssl;
        public decimal SettledQuantity
        {
            get { return jssl; }
            set 
            {
                jssl = value;
                RaisePropertyChanged(() => SettledQuantity);
            }
        }
        private decimal jsdj;
        public decimal SettledUnitPrice
        {
            get { return jsdj; }
            set 
            {
                jsdj = value;
                RaisePropertyChanged(() => SettledUnitPrice);
            }
        }
        private decimal jshj;
        /// <summary>
        /// Likewise stored as given, independent of SettledQuantity and SettledUnitPrice.
        /// </summary>
        public decimal SettledTotal
        {
            get { return jshj; }
            set 
            {
                jshj = value;
                RaisePropertyChanged(() => SettledTotal);
            }
        }
        /// <summary>
        /// Replacing the reference notifies ShenHe; changes made inside the referenced object are
        /// not relayed by this class.
        /// </summary>
        private ZaoJia_GC_Zhys shenHe;
        public ZaoJia_GC_Zhys ShenHe
        {
            get { return shenHe; }
            set 
            {
                shenHe = value;
                RaisePropertyChanged(() => ShenHe);
            }
        }
        private int fbcch;
        public int DivisionIndex
        {
            get { return fbcch; }
            set 
            {
                fbcch = value;
                RaisePropertyChanged(() => DivisionIndex);
            }
        }
        private int ysid;
        public int Ysid
        {
            get { return ysid; }
            set 
            {
                ysid = value;
                RaisePropertyChanged(() => Ysid);
            }
        }
        /// <summary>
        /// Null until assigned, since the class creates no list. List&lt;T&gt; has no change
        /// events, so adding or removing items raises nothing; only assigning a new list notifies
        /// Children.
        /// </summary>
        private List<CompareThreeParty> children;
        public List<CompareThreeParty> Children
        {
            get { return children; }
            set 
            {
                children = value;
                RaisePropertyChanged(() => Children);
            }
        }
    }
}
