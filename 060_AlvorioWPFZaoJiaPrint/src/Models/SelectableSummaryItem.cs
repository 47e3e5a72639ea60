/*
 * Pairs a ZaoJia_GC_Zhys value in Dezm with a selection flag so the record carries a selected
 * state. IsSel starts true, and Dezm stays at its default until assigned.
 */
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public partial class SelectableSummaryItem : ModelBase
    {
        /// <summary>
        /// Defaults to true, matching SelectableBillItem, so new items start out selected.
        /// </summary>
        private bool issel = true;
        private ZaoJia_GC_Zhys dezm;
        /// <summary>
        /// 选择
        /// </summary>
        public bool IsSel
        {
            get
            {
                return issel;
            }
            set
            {
                issel = value;
            }
        }

        public ZaoJia_GC_Zhys Dezm
        {
            get
            {
                return dezm;
            }
            set
            {
                dezm = value;
            }
        }
    }
}
