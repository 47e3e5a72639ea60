/*
 * Stores a code, name, unit and decimal amount in private fields set by the constructor.
 */
namespace Ledger
{
    class LedgerEntry
    {
        private string code;
        private string name;
        private string unit;
        private decimal amount;
        /// <summary>
        /// Arguments are stored as given, with no null or range checks.
        /// </summary>
        public LedgerEntry(string code, string name, string unit, decimal amount)
        {
            this.code = code;
            this.name = name;
            this.unit = unit;
            this.amount = amount;
        }
    }
}
