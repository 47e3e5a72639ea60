/*
 * Holds one record of nine values, each in a private field behind a Java-style get/set method pair
 * rather than C# properties. No method checks, trims or converts its input, so each setter stores
 * exactly what it is given, null included, and each getter returns the last stored value. Nothing
 * in the class ties one field to another or needs calls in a set order.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    public class ChainBlackList
    {
        private string uNIT_CODE;
        private string aWARDNAME;
        private string aWARDGRADE;
        private string aWARDDEPARTMENT;
        /// <summary>
        /// DateTime is a value type, so until setAWARDDATE runs this reads as default(DateTime),
        /// 0001-01-01 00:00:00, and never null. Callers that need to tell an unset date apart can
        /// compare it against DateTime.MinValue.
        /// </summary>
        private DateTime aWARDDATE;
        private string aWARD_PROJECT;
        private string rEMARK;
        /// <summary>
        /// This has the same default as the award date: an instance that never had
        /// setDATA_TIMESTAMP called reports DateTime.MinValue.
        /// </summary>
        private DateTime dATA_TIMESTAMP;
        private string jIANGCHENGTYPE;

        public  string getUNIT_CODE() {
            return this.uNIT_CODE;
        }

        public  void setUNIT_CODE(string uNIT_CODE) {
            this.uNIT_CODE = uNIT_CODE;
        }

        public  string getAWARDNAME() {
            return this.aWARDNAME;
        }

        public  void setAWARDNAME(string aWARDNAME) {
            this.aWARDNAME = aWARDNAME;
        }

        public  string getAWARDGRADE() {
            return this.aWARDGRADE;
        }

        public  void setAWARDGRADE(string aWARDGRADE) {
            this.aWARDGRADE = aWARDGRADE;
        }

        public  string getAWARDDEPARTMENT() {
            return this.aWARDDEPARTMENT;
        }

        public  void setAWARDDEPARTMENT(string aWARDDEPARTMENT) {
            this.aWARDDEPARTMENT = aWARDDEPARTMENT;
        }

        public  DateTime getAWARDDATE() {
            return this.aWARDDATE;
        }

        public  void setAWARDDATE(DateTime aWARDDATE) {
            this.aWARDDATE = aWARDDATE;
        }

        public  string getAWARD_PROJECT() {
            return this.aWARD_PROJECT;
        }

        public  void setAWARD_PROJECT(string aWARD_PROJECT) {
            this.aWARD_PROJECT = aWARD_PROJECT;
        }

        public  string getREMARK() {
            return this.rEMARK;
        }

        public  void setREMARK(string rEMARK) {
            this.rEMARK = rEMARK;
        }

        public  DateTime getDATA_TIMESTAMP() {
            return this.dATA_TIMESTAMP;
        }

        public  void setDATA_TIMESTAMP(DateTime dATA_TIMESTAMP) {
            this.dATA_TIMESTAMP = dATA_TIMESTAMP;
        }

        public  string getJIANGCHENGTYPE() {
            return this.jIANGCHENGTYPE;
        }

        public  void setJIANGCHENGTYPE(string jIANGCHENGTYPE) {
            this.jIANGCHENGTYPE = jIANGCHENGTYPE;
        }

    }

}
