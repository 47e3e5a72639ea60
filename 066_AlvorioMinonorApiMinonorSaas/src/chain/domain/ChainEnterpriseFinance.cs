/*
 * Keeps three strings of one record in private fields behind get/set methods. The year is a
 * string, so setYEAR accepts any text without parsing, and unset fields read back as null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    public class ChainEnterpriseFinance
    {
        private string lEGAL_CODE;
        private string yEAR;
        private string rEMARK;

        public  string getLEGAL_CODE() {
            return this.lEGAL_CODE;
        }

        public  void setLEGAL_CODE(string lEGAL_CODE) {
            this.lEGAL_CODE = lEGAL_CODE;
        }

        public  string getYEAR() {
            return this.yEAR;
        }

        public  void setYEAR(string yEAR) {
            this.yEAR = yEAR;
        }

        public  string getREMARK() {
            return this.rEMARK;
        }

        public  void setREMARK(string rEMARK) {
            this.rEMARK = rEMARK;
        }

    }

}
