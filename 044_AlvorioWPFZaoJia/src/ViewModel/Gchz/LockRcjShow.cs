/*
 * Pairs one cost line item and a list of them with two lock flags, both starting true, and a
 * quantity; each setter only stores its value.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public partial class LockRcjShow : Model.ModelBase
    {
        private bool _IsLockHL = true;

        public bool IsLockHL
        {
            get { return _IsLockHL; }
            set { _IsLockHL = value; }
        }
        private bool _IsLockDJ = true;

        public bool IsLockDJ
        {
            get { return _IsLockDJ; }
            set { _IsLockDJ = value; }
        }

        /// <summary>
        /// Quantity reads and writes this public field directly, so a change through either one
        /// shows in the other.
        /// </summary>
        public decimal QuantityRaw;

        public decimal Quantity
        {
            get { return QuantityRaw; }
            set { QuantityRaw = value; }
        }

        public Model.CostLineItem RcjSummary { get; set; }

        public List<Model.CostLineItem> RcjSummaryList { get; set; }

    }
}
