/*
 * Holds five string values of one record in private fields, exposed through get/set method pairs
 * that store and return each value unchanged.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    public class ChainCreditEvaluation
    {
        private string lEGAL_CODE;
        /// <summary>
        /// The date is kept as a string, not a DateTime, so no parsing or format check happens
        /// here. Any text, including null or an empty string, is stored and returned as given.
        /// </summary>
        private string eVALUATION_DATE;
        private string eVALUATION_AGENCY;
        /// <summary>
        /// Like the other fields here, an unset result reads back as null, since no constructor
        /// assigns a starting value.
        /// </summary>
        private string eVALUATION_RESULT;
        private string cOMPLY_CREDIT;

        public  string getLEGAL_CODE() {
            return this.lEGAL_CODE;
        }

        public  void setLEGAL_CODE(string lEGAL_CODE) {
            this.lEGAL_CODE = lEGAL_CODE;
        }

        public  string getEVALUATION_DATE() {
            return this.eVALUATION_DATE;
        }

        public  void setEVALUATION_DATE(string eVALUATION_DATE) {
            this.eVALUATION_DATE = eVALUATION_DATE;
        }

        public  string getEVALUATION_AGENCY() {
            return this.eVALUATION_AGENCY;
        }

        public  void setEVALUATION_AGENCY(string eVALUATION_AGENCY) {
            this.eVALUATION_AGENCY = eVALUATION_AGENCY;
        }

        public  string getEVALUATION_RESULT() {
            return this.eVALUATION_RESULT;
        }

        public  void setEVALUATION_RESULT(string eVALUATION_RESULT) {
            this.eVALUATION_RESULT = eVALUATION_RESULT;
        }

        public  string getCOMPLY_CREDIT() {
            return this.cOMPLY_CREDIT;
        }

        public  void setCOMPLY_CREDIT(string cOMPLY_CREDIT) {
            this.cOMPLY_CREDIT = cOMPLY_CREDIT;
        }

    }

}
