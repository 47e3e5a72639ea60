/*
 * Holds one award record as private fields behind plain get/set pairs that store and return values
 * unchanged, with no validation. String fields read null until set, while the two DateTime fields
 * read DateTime.MinValue until set.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    public class ChainAwardInfo
    {
        private string uNIT_CODE;

        private string aWARDNAME;

        private string aWARDGRADE;

        private string aWARDDEPARTMENT;

        /// <summary>
        /// DateTime is a value type, so an unset award date reads DateTime.MinValue, not null, and
        /// callers cannot test for null to find a missing date.
        /// </summary>
        private DateTime aWARDDATE;

        private string aWARD_PROJECT;

        /// <summary>
        /// Separate from the award date; setting one leaves the other at whatever it held.
        /// </summary>
        private DateTime dATA_TIMESTAMP;
        private string jIANGCHENGTYPE;

        public string getUNIT_CODE()
        {
            return uNIT_CODE;
        }

        public void setUNIT_CODE(string uNIT_CODE)
        {
            this.uNIT_CODE = uNIT_CODE;
        }

        public string getAWARDNAME()
        {
            return aWARDNAME;
        }

        public void setAWARDNAME(string aWARDNAME)
        {
            this.aWARDNAME = aWARDNAME;
        }

        public string getAWARDGRADE()
        {
            return aWARDGRADE;
        }

        public void setAWARDGRADE(string aWARDGRADE)
        {
            this.aWARDGRADE = aWARDGRADE;
        }

        public string getAWARDDEPARTMENT()
        {
            return aWARDDEPARTMENT;
        }

        public void setAWARDDEPARTMENT(string aWARDDEPARTMENT)
        {
            this.aWARDDEPARTMENT = aWARDDEPARTMENT;
        }

        public DateTime getAWARDDATE()
        {
            return aWARDDATE;
        }

        /// <summary>
        /// Stores the DateTime as given, keeping its Kind; no conversion to UTC or local time
        /// happens here.
        /// </summary>
        public void setAWARDDATE(DateTime aWARDDATE)
        {
            this.aWARDDATE = aWARDDATE;
        }

        public string getAWARD_PROJECT()
        {
            return aWARD_PROJECT;
        }

        public void setAWARD_PROJECT(string aWARD_PROJECT)
        {
            this.aWARD_PROJECT = aWARD_PROJECT;
        }

        public DateTime getDATA_TIMESTAMP()
        {
            return dATA_TIMESTAMP;
        }

        public void setDATA_TIMESTAMP(DateTime dATA_TIMESTAMP)
        {
            this.dATA_TIMESTAMP = dATA_TIMESTAMP;
        }

        public string getJIANGCHENGTYPE()
        {
            return jIANGCHENGTYPE;
        }

        /// <summary>
        /// Stores the string as given; nothing checks it against any fixed set of values.
        /// </summary>
        public void setJIANGCHENGTYPE(string jIANGCHENGTYPE)
        {
            this.jIANGCHENGTYPE = jIANGCHENGTYPE;
        }
    }
}
