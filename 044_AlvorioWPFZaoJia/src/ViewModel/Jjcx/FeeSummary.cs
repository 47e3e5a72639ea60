/*
 * Holds one row of fee figures for an item: a name, the Qfid key and six decimal amounts. Each
 * property only reads or writes its backing field, with no checks, rounding or conversion.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Jjcx
{
    public class FeeSummary:ModelBase
    {
        /// <summary>
        /// ItemName is null until a caller sets it.
        /// </summary>
        string ItemName_;

        public string ItemName
        {
            get { return ItemName_; }
            set { ItemName_ = value; }
        }

        /// <summary>
        /// Qfid defaults to 0, and nothing here checks it against any other record.
        /// </summary>
        int Qfid_;

        public int Qfid
        {
            get { return Qfid_; }
            set { Qfid_ = value; }
        }

        /// <summary>
        /// All six decimal amounts start at 0 until assigned, so an unset fee reads as zero rather
        /// than as missing.
        /// </summary>
        decimal ManagementFee_;

        public decimal ManagementFee
        {
            get { return ManagementFee_; }
            set { ManagementFee_ = value; }
        }

        decimal Profit_;

        public decimal Profit
        {
            get { return Profit_; }
            set { Profit_ = value; }
        }

        decimal RiskFee_;

        public decimal RiskFee
        {
            get { return RiskFee_; }
            set { RiskFee_ = value; }
        }

        decimal MaterialRiskFee_;

        public decimal MaterialRiskFee
        {
            get { return MaterialRiskFee_; }
            set { MaterialRiskFee_ = value; }
        }

        decimal MachineRiskFee_;

        public decimal MachineRiskFee
        {
            get { return MachineRiskFee_; }
            set { MachineRiskFee_ = value; }
        }

        decimal ComprehensiveFee_;

        public decimal ComprehensiveFee
        {
            get { return ComprehensiveFee_; }
            set { ComprehensiveFee_ = value; }
        }
    }
}
