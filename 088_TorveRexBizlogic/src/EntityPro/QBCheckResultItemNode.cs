/*
 * Leaf of the tree QBCheckResult, then anbiaoformat, then sites, then nodes: one checked node with
 * its code, name, value and outcome strings.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    public class QBCheckResultItemNode
    {
        private string _NodeCode;
        private string _NodeName;
        private string _NodeValue;
        /// <summary>
        /// Held as a string rather than a bool, so its allowed values are set by whatever code
        /// fills it.
        /// </summary>
        private string _isRenGong;
        private string _CheckResult;
        private string _OptimizeResult;

        public string NodeCode
        {
            get { return _NodeCode; }
            set { _NodeCode = value; }
        }

        /// <summary>Kind of the node's finding in the check result ("error" for a fault; 081's result panel counts those).</summary>
        public string ntype { get; set; }

        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        public string NodeValue
        {
            get { return _NodeValue; }
            set { _NodeValue = value; }
        }

        public string isRenGong
        {
            get { return _isRenGong; }
            set { _isRenGong = value; }
        }

        /// <summary>
        /// The name matches the CheckResult type that BSCheckResult uses, but here it is a plain
        /// string.
        /// </summary>
        public string CheckResult
        {
            get { return _CheckResult; }
            set { _CheckResult = value; }
        }

        public string OptimizeResult
        {
            get { return _OptimizeResult; }
            set { _OptimizeResult = value; }
        }
    }
}
