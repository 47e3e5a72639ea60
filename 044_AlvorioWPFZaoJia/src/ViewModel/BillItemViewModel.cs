/*
 * Wraps one bill row for the view: a cost unit price, the bill item, its supplement and a
 * selection flag, each kept in a private field that its getter returns directly. Every setter
 * hands its field by reference, the new value and the public property's name to the inherited
 * SetProperty, so all changes go through one ModelBase routine.
 */
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    using Alvorio.WPF.ZaoJia.Model;
    using System.Runtime.CompilerServices;

    public class BillItemViewModel : ModelBase
    {
        private CostUnitPrice unitRate;
        private BillItemModel billItem;
        private BillItemSupplementModel billItemSupplement;
        private bool isSelected;

        /// <summary>
        /// The MethodImpl attribute here and on every accessor tells the JIT not to inline these
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BillItemViewModel()
        {
        }

        public CostUnitPrice UnitRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return unitRate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.SetProperty<CostUnitPrice>(ref unitRate, value, "UnitRate");
            }
        }

        public BillItemModel BillItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return billItem;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.SetProperty<BillItemModel>(ref billItem, value, "BillItem");
            }
        }

        public BillItemSupplementModel BillItemSupplement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return billItemSupplement;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.SetProperty<BillItemSupplementModel>(ref billItemSupplement, value, "BillItemSupplement");
            }
        }

        public bool IsSel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isSelected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The name string is the public property name IsSel, not the field name
                // isSelected; renaming the property means changing this literal too.
                base.SetProperty<bool>(ref this.isSelected, value, "IsSel");
            }
        }
    }
}
