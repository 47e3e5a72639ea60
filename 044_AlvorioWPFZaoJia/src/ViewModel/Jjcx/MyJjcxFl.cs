/*
 * Holds one row of fee settings keyed by Qfid and described by ProjectType, Category and FeeMode
 * strings. It carries the same six named decimal amounts as FeeSummary, followed by ten numbered
 * extra amounts. Each property only reads or writes its backing field, so nothing is computed,
 * summed or validated here; callers fill and read the values directly.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Jjcx
{
    public class MyJjcxFl : ModelBase
    {

        int Qfid_;

        public int Qfid
        {
            get { return Qfid_; }
            set { Qfid_ = value; }
        }

        /// <summary>
        /// The three descriptive strings are null until set, and no default or allowed set of
        /// values is enforced.
        /// </summary>
        string ProjectType_;

        public string ProjectType
        {
            get { return ProjectType_; }
            set { ProjectType_ = value; }
        }

        string Category_;

        public string Category
        {
            get { return Category_; }
            set { Category_ = value; }
        }

        string FeeMode_;

        public string FeeMode
        {
            get { return FeeMode_; }
            set { FeeMode_ = value; }
        }

        /// <summary>
        /// These six fees share their names and decimal type with FeeSummary, but the two classes
        /// are unrelated, so moving values between them means copying each property by hand.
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

        /// <summary>
        /// ExtraFee1 to ExtraFee10 are ten independent slots with no name beyond their number; each
        /// starts at 0, so an unused slot cannot be told apart from a zero amount.
        /// </summary>
        decimal ExtraFee1_;

        public decimal ExtraFee1
        {
            get { return ExtraFee1_; }
            set { ExtraFee1_ = value; }
        }

        decimal ExtraFee2_;

        public decimal ExtraFee2
        {
            get { return ExtraFee2_; }
            set { ExtraFee2_ = value; }
        }

        decimal ExtraFee3_;

        public decimal ExtraFee3
        {
            get { return ExtraFee3_; }
            set { ExtraFee3_ = value; }
        }

        decimal ExtraFee4_;

        public decimal ExtraFee4
        {
            get { return ExtraFee4_; }
            set { ExtraFee4_ = value; }
        }

        decimal ExtraFee5_;

        public decimal ExtraFee5
        {
            get { return ExtraFee5_; }
            set { ExtraFee5_ = value; }
        }

        decimal ExtraFee6_;

        public decimal ExtraFee6
        {
            get { return ExtraFee6_; }
            set { ExtraFee6_ = value; }
        }

        decimal ExtraFee7_;

        public decimal ExtraFee7
        {
            get { return ExtraFee7_; }
            set { ExtraFee7_ = value; }
        }

        decimal ExtraFee8_;

        public decimal ExtraFee8
        {
            get { return ExtraFee8_; }
            set { ExtraFee8_ = value; }
        }

        decimal ExtraFee9_;

        public decimal ExtraFee9
        {
            get { return ExtraFee9_; }
            set { ExtraFee9_ = value; }
        }

        /// <summary>
        /// ExtraFee10 is the last slot; this class keeps no collection of the slots, so adding one
        /// more means adding another field and property pair.
        /// </summary>
        decimal ExtraFee10_;

        public decimal ExtraFee10
        {
            get { return ExtraFee10_; }
            set { ExtraFee10_ = value; }
        }
    }
}
