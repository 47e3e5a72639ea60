/*
 * Keeps three strings and a decimal in private fields, all set once by the constructor.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace ElvaLio
{
    internal class RcjHzRecord
    {
        private string RcjId ;
        private string Mc ;
        private string Dw ;
        private decimal dj ;
        public RcjHzRecord(string rcjId, string mc, string dw, decimal dj)
        {
            RcjId =rcjId ;
            Mc = mc;
            Dw = dw;
            // The parameter shadows the field of the same name, so this is needed.
            this.dj = dj;
        }
    }
}
