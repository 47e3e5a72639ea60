/*
 * Holds a flat set of integer decimal-place settings, one private int field behind each public
 * property, with getters and setters that only read or store that field. Nothing is checked or
 * derived: each value starts at 0 when the object is constructed and keeps whatever a caller last
 * assigned, including negative numbers. The three static methods at the end read none of these
 * settings and return 0 for any argument. Properties can be set and read in any order, since none
 * depends on another.
 */
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class SoftInfo_Precision
    {
        #region 单价计算
        /// <summary>
        /// Backing field for LaborCodePrecision. Like every field in this class it is an int at the
        /// default 0 until its setter runs, and no property here reads or writes another property's
        /// field.
        /// </summary>
        int laborCodePrecision;

        //预算单价【主材】费用明细表小数设置
        public int LaborCodePrecision
        {
            get
            {   
                return laborCodePrecision;
            }
            set
            {   
                // Stores the value unchanged, with no clamp to a range, so 0, negative and very
                // large counts are all kept and returned exactly as given; for example, setting -3
                // and then reading returns -3.
                laborCodePrecision = value;
            }
        }

        /// <summary>
        /// Kept separate from laborCodePrecision so the two fee detail columns can carry different
        /// place counts; changing one leaves the other untouched.
        /// </summary>
        int laborCodeExtraPrecision;

        //预算单价【材料】费用明细表小数设置
        public int LaborCodeExtraPrecision
        {
            get
            {   
                return laborCodeExtraPrecision;
            }
            set
            {   
                laborCodeExtraPrecision = value;
            }
        }

        /// <summary>
        /// Independent of the price settings around it, so a quantity can be given more or fewer
        /// places than the prices it is multiplied with.
        /// </summary>
        int laborQuantityPrecision;

        //预算单价【数量】费用明细表小数设置
        public int LaborQuantityPrecision
        {
            get
            {   
                return laborQuantityPrecision;
            }
            set
            {   
                laborQuantityPrecision = value;
            }
        }

        int managementFeePrecision;

        //预算单价【管理费率】费用明细表小数设置
        public int ManagementFeePrecision
        {
            get
            {   
                return managementFeePrecision;
            }
            set
            {   
                managementFeePrecision = value;
            }
        }

        /// <summary>
        /// Belongs to the same budget unit price group as the fields above, though its name lacks
        /// the Precision suffix; it is used exactly like the others.
        /// </summary>
        int preDejs;

        //预算单价【基数】费用明细表小数设置
        public int PreDejs
        {
            get
            {   
                return preDejs;
            }
            set
            {   
                preDejs = value;
            }
        }

        int comprehensiveFeePrecision;

        //预算单价【主材合价】费用明细表小数设置
        public int ComprehensiveFeePrecision
        {
            get
            {   
                return comprehensiveFeePrecision;
            }
            set
            {   
                comprehensiveFeePrecision = value;
            }
        }

        /// <summary>
        /// Last setting of the budget unit price group; the fields that follow move on to item fee
        /// ratio, item summary, unit summary, list compilation and other edit settings.
        /// </summary>
        int workerPrecision;

        //预算单价【主材占比】小数设置
        public int WorkerPrecision
        {
            get
            {   
                return workerPrecision;
            }
            set
            {   
                workerPrecision = value;
            }
        }

        /// <summary>
        /// ItemSubtotalPrecision and ItemComprehensivePrecision make up the item fee ratio pair,
        /// one for the base and one for the combined total.
        /// </summary>
        int itemSubtotalPrecision;

        //清单费比【基数】小数设置
        public int ItemSubtotalPrecision
        {
            get
            {   
                return itemSubtotalPrecision;
            }
            set
            {   
                itemSubtotalPrecision = value;
            }
        }

        int itemComprehensivePrecision;

        //清单费比【组合合价】小数设置
        public int ItemComprehensivePrecision
        {
            get
            {   
                return itemComprehensivePrecision;
            }
            set
            {   
                itemComprehensivePrecision = value;
            }
        }

        /// <summary>
        /// ProfitRatePrecision and OtherItemPrecision form the item summary pair, one for the ratio
        /// and one for the amount, each set on its own.
        /// </summary>
        int profitRatePrecision;

        //清单汇总【比例】小数设置
        public int ProfitRatePrecision
        {
            get
            {   
                return profitRatePrecision;
            }
            set
            {   
                profitRatePrecision = value;
            }
        }

        int otherItemPrecision;

        //清单汇总【金额】小数设置
        public int OtherItemPrecision
        {
            get
            {   
                return otherItemPrecision;
            }
            set
            {   
                otherItemPrecision = value;
            }
        }

        int unitSummaryPrecision;

        //单位汇总【单价】小数设置
        public int UnitSummaryPrecision
        {
            get
            {   
                return unitSummaryPrecision;
            }
            set
            {   
                unitSummaryPrecision = value;
            }
        }

        /// <summary>
        /// The setter applies no sign test to this value or to the amounts it is meant for; the int
        /// is stored as given, like every other setting here.
        /// </summary>
        int safetyPrecision;

        //清单编制【组合合价】【允许负数】小数设置
        public int SafetyPrecision
        {
            get
            {   
                return safetyPrecision;
            }
            set
            {   
                safetyPrecision = value;
            }
        }

        /// <summary>
        /// Place count for the specified calculation percentage on the other edit screen, held as a
        /// whole number like the rest.
        /// </summary>
        int prePercent;

        //其它编辑【指定计算%】小数设置      
        public int PrePercent
        {
            get
            {   
                return prePercent;
            }
            set
            {   
                prePercent = value;
            }
        }

        /// <summary>
        /// Starts the Pb-prefixed budget group, which runs to pbSubtotalPrecision: a total and a
        /// detail setting for measures, then a unit price and a single-item setting for labor,
        /// material and machine entries.
        /// </summary>
        int pbLaborCodePrecision;

        //【              预算              】单价【              措施              】合价     ---------【        小数点设置      】
        public int PbLaborCodePrecision
        {
            get
            {
                return pbLaborCodePrecision;
            }set
            {
                pbLaborCodePrecision = value;
            }
        }

        int pbLaborCodeExtraPrecision;

        //【              预算              】单价【              措施              】明细     ---------【        小数点设置      】
        public int PbLaborCodeExtraPrecision
        {
            get
            {
                return pbLaborCodeExtraPrecision;
            }
            set
            {
                pbLaborCodeExtraPrecision = value;
            }
        }

        int pbUnitPricePrecision;

        //【              预算              】单价【              人材机              】单价     ---------【        小数点设置      】
        public int PbUnitPricePrecision
        {
            get
            {
                return pbUnitPricePrecision;
            }
            set
            {   
                pbUnitPricePrecision = value;
            }
        }

        int pbSubtotalPrecision;

        //【              预算              】单价【              人材机              】单项     ---------【        小数点设置      】     
        public int PbSubtotalPrecision
        {
            get
            {
                return pbSubtotalPrecision;
            }
            set
            {   
                pbSubtotalPrecision = value;
            }
        }

        /// <summary>
        /// Starts the settings for the description readings of employer-supplied items.
        /// LaborDetailMaterialPrecision and LaborDetailPrecision give the same kind of total
        /// separate counts for the detail table and the summary.
        /// </summary>
        int laborDetailMaterialPrecision;

        //【              预算              】描述      【        甲供人材料读取情况明细       】合计     ---------【        小数点设置      】
        public int LaborDetailMaterialPrecision 
        {
            get
            {
                return laborDetailMaterialPrecision;
            }
            set
            {
                laborDetailMaterialPrecision = value;
            }
        }

        int laborDetailPrecision;

        //【              预算              】描述      【        甲供人材料读取情况      】合计     ---------【        小数点设置      】
        public int LaborDetailPrecision
        {
            get
            {
                return laborDetailPrecision;
            }
            set
            {
                laborDetailPrecision = value;
            }
        }

        /// <summary>
        /// OtherFeeMaterialPrecision and OtherFeePrecision repeat the detail and summary split for
        /// the employer-supplied adjustment fee totals.
        /// </summary>
        int otherFeeMaterialPrecision;

        //【              预算              】描述     【        甲供权调费明细      】合计     ---------【        小数点设置      】
        public int OtherFeeMaterialPrecision 
        {
            get
            {
                return otherFeeMaterialPrecision;
            }
            set
            {
                otherFeeMaterialPrecision = value;
            }
        }

        int otherFeePrecision;

        //【              预算              】描述      【        甲供权调费      】合计     ---------【        小数点设置      】
        public int OtherFeePrecision
        {
            get
            {
                return otherFeePrecision;
            }
            set
            {
                otherFeePrecision = value;
            }
        }

        /// <summary>
        /// TaxUnitPricePrecision and TaxSubtotalPrecision cover the unit price and single-item
        /// columns of the employer-supplied reading table.
        /// </summary>
        int taxUnitPricePrecision;

        //【              预算              】描述     【        甲供人材料读取情况     】单价     ---------【        小数点设置      】
        public int TaxUnitPricePrecision
        {
            get
            {
                return taxUnitPricePrecision;
            }
            set
            {
                taxUnitPricePrecision = value;
            }
        }

        int taxSubtotalPrecision;

        //【              预算              】描述     【        甲供人材料读取情况     】单项     ---------【        小数点设置      】
        public int TaxSubtotalPrecision
        {
            get
            {
                return taxSubtotalPrecision;
            }
            set
            {   
                taxSubtotalPrecision = value;
            }
        }

        /// <summary>
        /// CalculationPrecision and AmountPrecision give the employer-supplied base quantity total
        /// and amount total their own counts.
        /// </summary>
        int calculationPrecision;

        //【               预算              】描述     【        甲供   计算基数量    】合计    ---------【        小数点设置      】
        public int CalculationPrecision
        {
            get
            {
                return calculationPrecision;
            }
            set
            {   
                calculationPrecision = value;
            }
        }

        int amountPrecision;

        //【               预算              】描述     【        甲供   金额    】合计    ---------【        小数点设置      】
        public int AmountPrecision
        {
            get
            {
                return amountPrecision;
            }
            set
            {
                amountPrecision = value;
            }
        }

        /// <summary>
        /// MaterialUnitPricePrecision, MachineUnitPricePrecision and TaxFeeUnitPricePrecision make
        /// a unit-price triple. The Subtotal fields below repeat the same three prefixes, and the
        /// Conversion fields add TaxConversionPrecision to make four, giving ten independent
        /// settings in total.
        /// </summary>
        int materialUnitPricePrecision;

        //【               预算              】描述     【        人工   单价    】合计    ---------【        小数点设置      】
        public int MaterialUnitPricePrecision
        {
            get
            {
                return materialUnitPricePrecision;
            }
            set
            {
                materialUnitPricePrecision = value;
            }
        }

        int machineUnitPricePrecision;

        //【               预算              】描述     【        材料   单价    】合计    ---------【        小数点设置      】
        public int MachineUnitPricePrecision
        {
            get
            {
                return machineUnitPricePrecision;
            }
            set
            {
                machineUnitPricePrecision = value;
            }
        }

        int taxFeeUnitPricePrecision;

        //【               预算              】描述     【        甲供读取费   单价    】单项    ---------【        小数点设置      】
        public int TaxFeeUnitPricePrecision
        {
            get
            {
                return taxFeeUnitPricePrecision;
            }
            set
            {
                taxFeeUnitPricePrecision = value;
            }
        }

        /// <summary>
        /// Subtotal triple with the same prefixes as the unit-price triple above; each field is set
        /// on its own, so matching counts across the triples only hold if a caller assigns them.
        /// </summary>
        int materialSubtotalPrecision;

        //【               预算              】描述     【        人工   单项    】单项    ---------【        小数点设置      】
        public int MaterialSubtotalPrecision
        {
            get
            {
                return materialSubtotalPrecision;
            }
            set
            {
                materialSubtotalPrecision = value;
            }
        }

        int machineSubtotalPrecision;

        //【               预算              】描述     【        材料   单项    】单项    ---------【        小数点设置      】
        public int MachineSubtotalPrecision
        {
            get
            {
                return machineSubtotalPrecision;
            }
            set
            {
                machineSubtotalPrecision = value;
            }
        }

        int taxFeeSubtotalPrecision;

        //【               预算              】描述     【        甲供读取费   单项    】单项    ---------【        小数点设置      】
        public int TaxFeeSubtotalPrecision
        {
            get
            {
                return taxFeeSubtotalPrecision;
            }
            set
            {
                taxFeeSubtotalPrecision = value;
            }
        }

        /// <summary>
        /// Conversion group of four: Material, Machine, Tax and TaxFee, each holding the place
        /// count for a loss-difference total.
        /// </summary>
        int materialConversionPrecision;

        //【               预算              】描述     【        人工   合价差损    】合计    ---------【        小数点设置      】    
        public int MaterialConversionPrecision
        {
            get
            {
                return materialConversionPrecision;
            }
            set
            {
                materialConversionPrecision = value;
            }
        }

        int machineConversionPrecision;

        //【               预算              】描述     【        材料   合价差损    】合计    ---------【        小数点设置      】    
        public int MachineConversionPrecision
        {
            get
            {
                return machineConversionPrecision;
            }
            set
            {
                machineConversionPrecision = value;
            }
        }

        /// <summary>
        /// The only Tax-prefixed field in the Conversion group; it has no unit-price or subtotal
        /// counterpart under this prefix.
        /// </summary>
        int taxConversionPrecision;

        //【               预算              】描述     【        甲供合   价差损    】合计    ---------【        小数点设置      】    
        public int TaxConversionPrecision
        {
            get
            {
                return taxConversionPrecision;
            }
            set
            {
                taxConversionPrecision = value;
            }
        }

        int taxFeeConversionPrecision;

        //【               预算              】描述     【        甲供读取费   合价差损    】合计    ---------【        小数点设置      】    
        public int TaxFeeConversionPrecision
        {
            get
            {
                return taxFeeConversionPrecision;
            }
            set
            {
                taxFeeConversionPrecision = value;
            }
        }

        //统一返回小数位数
        public static int GetPreHsCs(int RcjLb, int RcjLbMx)
        {
            // Returns 0 for every RcjLb and RcjLbMx pair without reading either argument. Being
            // static, it cannot reach the instance settings above; for example, GetPreHsCs(1, 2)
            // yields 0.
            return 0;
        }

        //统一返回小数位数
        public static int GetPreZCDj(int RcjLb, int RcjLbMx)
        {
            // Same result as GetPreHsCs: 0 for any input, with no dependence on the arguments or
            // on any setting.
            return 0;
        }

        //统一返回小数位数
        public static int GetLaborSubtotalPrecision(int RcjLb, int RcjLbMx)
        {
            // Also returns 0 for any RcjLb and RcjLbMx, so callers always get zero decimal places
            // from this method.
            return 0;
        }

        #endregion
    }
}
