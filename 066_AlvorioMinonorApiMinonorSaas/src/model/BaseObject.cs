/*
 * Holds two strings, a validity term and a leave value, which are reached only through their get
 * and set methods.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class BaseObject
    {
        /// <summary>
        /// Leaves both fields null; use the two-argument constructor or the setters to fill them.
        /// </summary>
        public BaseObject()
        {

        }
        /// <summary>
        /// Takes the values in field order: the validity term first, then leave.
        /// </summary>
        public BaseObject(string termofvalidity, string leave)
        {
            this.termofvalidity = termofvalidity;
            this.leave = leave;
        }
        private string termofvalidity;
        private string leave;
        public string getTermofvalidity()
        {
            return termofvalidity;
        }

        public void setTermofvalidity(string termofvalidity)
        {
            this.termofvalidity = termofvalidity;
        }

        public string getLeave()
        {
            return leave;
        }

        public void setLeave(string leave)
        {
            this.leave = leave;
        }
    }
}
