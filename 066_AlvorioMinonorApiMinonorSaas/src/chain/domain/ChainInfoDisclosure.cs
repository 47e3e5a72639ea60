/*
 * Pairs two strings of one record, each in a private field behind a get/set method pair that
 * stores and returns the value unchanged, with null as the value before any set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    public class ChainInfoDisclosure
    {
        private string lEGAL_CODE;
        private string iNFORMATION_DISCLOSURE;

        public  string getLEGAL_CODE() {
            return this.lEGAL_CODE;
        }

        public  void setLEGAL_CODE(string lEGAL_CODE) {
            this.lEGAL_CODE = lEGAL_CODE;
        }

        public  string getINFORMATION_DISCLOSURE() {
            return this.iNFORMATION_DISCLOSURE;
        }

        public  void setINFORMATION_DISCLOSURE(string iNFORMATION_DISCLOSURE) {
            this.iNFORMATION_DISCLOSURE = iNFORMATION_DISCLOSURE;
        }

    }

}
