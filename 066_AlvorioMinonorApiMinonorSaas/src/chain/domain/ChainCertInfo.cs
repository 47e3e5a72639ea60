/*
 * Carries eight values of one record in private fields with paired get/set methods. The setters
 * store their argument unchanged, null or empty strings included, and the getters return it as
 * stored. No code here compares the two dates or links any field to another.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    public class ChainCertInfo
    {
        private string lEGAL_CODE;
        private string lEGAL_NAME;
        private string cERT_NAME;
        private string cERT_NO;
        private string cERT_USE_DEP;
        /// <summary>
        /// Both DateTime fields start at DateTime.MinValue rather than null, so an unset start or
        /// end date still reads back as a real date.
        /// </summary>
        private DateTime cERT_USE_DATE;
        private DateTime cERT_END_DATE;
        private string dANWEITYPE;

        public  string getLEGAL_CODE() {
            return this.lEGAL_CODE;
        }

        public  void setLEGAL_CODE(string lEGAL_CODE) {
            this.lEGAL_CODE = lEGAL_CODE;
        }

        public  string getLEGAL_NAME() {
            return this.lEGAL_NAME;
        }

        public  void setLEGAL_NAME(string lEGAL_NAME) {
            this.lEGAL_NAME = lEGAL_NAME;
        }

        public  string getCERT_NAME() {
            return this.cERT_NAME;
        }

        public  void setCERT_NAME(string cERT_NAME) {
            this.cERT_NAME = cERT_NAME;
        }

        public  string getCERT_NO() {
            return this.cERT_NO;
        }

        public  void setCERT_NO(string cERT_NO) {
            this.cERT_NO = cERT_NO;
        }

        public  string getCERT_USE_DEP() {
            return this.cERT_USE_DEP;
        }

        public  void setCERT_USE_DEP(string cERT_USE_DEP) {
            this.cERT_USE_DEP = cERT_USE_DEP;
        }

        public  DateTime getCERT_USE_DATE() {
            return this.cERT_USE_DATE;
        }

        public  void setCERT_USE_DATE(DateTime cERT_USE_DATE) {
            this.cERT_USE_DATE = cERT_USE_DATE;
        }

        public  DateTime getCERT_END_DATE() {
            return this.cERT_END_DATE;
        }

        /// <summary>
        /// The end date is stored as given, with no check against cERT_USE_DATE, so an end date
        /// earlier than the use date is accepted and any ordering between the two is left to the
        /// caller.
        /// </summary>
        public  void setCERT_END_DATE(DateTime cERT_END_DATE) {
            this.cERT_END_DATE = cERT_END_DATE;
        }

        public  string getDANWEITYPE() {
            return this.dANWEITYPE;
        }

        public  void setDANWEITYPE(string dANWEITYPE) {
            this.dANWEITYPE = dANWEITYPE;
        }

    }

}
