/*
 * Carries the stored amounts for one record: an integer Qfid, a project-type string and a long set
 * of decimal fee, insurance, tax and profit figures. Every property only stores and returns its
 * backing field. Nothing here validates, sums or derives one amount from another, and no setter
 * raises a change notification. Until set, each decimal reads 0, ProjectType reads null and Qfid
 * reads 0, so an unfilled summary is all zeros rather than missing.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Jjcx
{
    public class SaveSummary : ModelBase
    {
        /// <summary>
        /// An int default of 0 means a new summary carries Qfid 0 until the caller assigns one.
        /// </summary>
        private int qfid;

        public int Qfid
        {
            get { return qfid; }
            set { qfid = value; }
        }
        /// <summary>
        /// Free text with no fixed set of values checked here; null until assigned.
        /// </summary>
        private string gclx;

        public string ProjectType
        {
            get { return gclx; }
            set { gclx = value; }
        }
        /// <summary>
        /// Profit is stored as given and is never computed from the fees below.
        /// </summary>
        private decimal lr;

        public decimal Profit
        {
            get { return lr; }
            set { lr = value; }
        }
        /// <summary>
        /// These amounts use decimal, which is base-10, so a value such as 0.1 is kept exactly
        /// instead of being rounded as a double would be.
        /// </summary>
        private decimal djsg;

        public decimal UnitFee
        {
            get { return djsg; }
            set { djsg = value; }
        }
        private decimal yujsg;

        public decimal PrepaidFee
        {
            get { return yujsg; }
            set { yujsg = value; }
        }
        private decimal yejsg;

        public decimal BalanceFee
        {
            get { return yejsg; }
            set { yejsg = value; }
        }
        private decimal gysg;

        public decimal SupplyFee
        {
            get { return gysg; }
            set { gysg = value; }
        }
        private decimal fssg;

        public decimal SendFee
        {
            get { return fssg; }
            set { fssg = value; }
        }
        private decimal yhsg;

        public decimal DiscountFee
        {
            get { return yhsg; }
            set { yhsg = value; }
        }
        private decimal xcgr;

        public decimal SmallPayment
        {
            get { return xcgr; }
            set { xcgr = value; }
        }
        private decimal aqsg;

        public decimal SafetyFee
        {
            get { return aqsg; }
            set { aqsg = value; }
        }
        private decimal lsss;

        public decimal RetailFee
        {
            get { return lsss; }
            set { lsss = value; }
        }
        private decimal gdzy;

        public decimal FixedAsset
        {
            get { return gdzy; }
            set { gdzy = value; }
        }
        private decimal sgfz;

        public decimal ConstructionCost
        {
            get { return sgfz; }
            set { sgfz = value; }
        }
        /// <summary>
        /// The five insurance and fund amounts that start here are separate fields, and the class
        /// keeps no total of them; any sum must be built by the caller.
        /// </summary>
        private decimal yanglbx;

        public decimal PensionInsurance
        {
            get { return yanglbx; }
            set { yanglbx = value; }
        }
        private decimal sybx;

        public decimal UnemploymentInsurance
        {
            get { return sybx; }
            set { sybx = value; }
        }
        private decimal yilbx;

        public decimal MedicalInsurance
        {
            get { return yilbx; }
            set { yilbx = value; }
        }
        private decimal zfgj;

        public decimal HousingFund
        {
            get { return zfgj; }
            set { zfgj = value; }
        }
        private decimal gsbx;

        public decimal InjuryInsurance
        {
            get { return gsbx; }
            set { gsbx = value; }
        }
        private decimal jbfy;

        public decimal BasicFee
        {
            get { return jbfy; }
            set { jbfy = value; }
        }
        /// <summary>
        /// The property keeps the name Spys, matching its field, and like the others is a plain
        /// stored decimal.
        /// </summary>
        private decimal spys;

        public decimal Spys
        {
            get { return spys; }
            set { spys = value; }
        }
        private decimal zgtq;

        public decimal EmployeeBonus
        {
            get { return zgtq; }
            set { zgtq = value; }
        }
        private decimal zgqn;

        public decimal EmployeeWelfare
        {
            get { return zgqn; }
            set { zgqn = value; }
        }
        private decimal cwfy;

        public decimal FinanceFee
        {
            get { return cwfy; }
            set { cwfy = value; }
        }
        private decimal fzscjj;

        public decimal AuxiliaryCost
        {
            get { return fzscjj; }
            set { fzscjj = value; }
        }
        /// <summary>
        /// Tax is stored as assigned and is not derived from any rate or base in this class.
        /// </summary>
        private decimal sj;

        public decimal Tax
        {
            get { return sj; }
            set { sj = value; }
        }
        /// <summary>
        /// PreparedAmount is the last stored figure, and the class adds no total or check across
        /// these figures.
        /// </summary>
        private decimal yczl;

        public decimal PreparedAmount
        {
            get { return yczl; }
            set { yczl = value; }
        }
    }
}
