/*
 * Wraps one CostLineItem for binding, exposing several of its decimal fields rounded to two places
 * on read and writing assigned values back unrounded. Every getter passes CostRecord and a field
 * selector to GetValue, and every setter is skipped when no record is attached. Assigning
 * CostRecord only stores the reference, so the properties read whichever record is current.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class CostSummaryViewModel : ModelBase
    {
        private CostLineItem costRecord;
        public CostLineItem CostRecord
        {
            get { return costRecord; }
            set
            {
                costRecord = value;
            }
        }

        public decimal InfoPrice
        {
            // Rounding applies only on read: setting 3.456 stores 3.456 in XinXiJia, while this
            // getter returns 3.46. Decimal Math.Round rounds halves to even, so 12.345 reads as
            // 12.34 and 12.355 reads as 12.36.
            get { return GetValue<decimal>(CostRecord, n => Math.Round(n.XinXiJia, 2)); }
            set
            {
                if (CostRecord != null)
                {
                    CostRecord.XinXiJia = value;
                }
            }
        }

        // 信价小计 合价
        public decimal InfoPriceLimit
        {
            get
            {
                return GetValue<decimal>(CostRecord, n => Math.Round(n.XinXiJiaCs, 2));
            }
            set
            {
                if (CostRecord != null)
                {
                    // Writing through the field is equivalent to using CostRecord, because that
                    // property's getter returns the same field.
                    costRecord.XinXiJiaCs = value;
                }
            }
        }

        // 投资系数
        public decimal AdjustmentFactor
        {
            get
            {
                return GetValue<decimal>(CostRecord, n => Math.Round(n.Tzxs, 2));
            }
            set
            {
                if (CostRecord != null)
                {
                    CostRecord.Tzxs = value;
                }
            }
        }

        public decimal PreviousAdjustmentFactor
        {
            get
            {
                return GetValue<decimal>(CostRecord, n => Math.Round(n.YTzxs, 2));
            }
            set
            {
                if (CostRecord != null)
                {
                    CostRecord.YTzxs = value;
                }
            }
        }

        public decimal ChangeFactor
        {
            get
            {
                return GetValue<decimal>(CostRecord, n => Math.Round(n.BgYSsj, 2));
            }
            set
            {
                if (CostRecord != null)
                {
                    CostRecord.BgYSsj = value;
                }
            }
        }

        public string Remark
        {
            get
            {
                // The text is returned as stored, with no rounding or trimming.
                return GetValue<string>(CostRecord, n => (n.Bz));
            }

            set
            {
                if (CostRecord != null)
                {
                    CostRecord.Bz = value;
                }
            }
        }
    }
}
