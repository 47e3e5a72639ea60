/*
 * Holds twenty-two values as a plain mutable object, with one private field behind each get/set
 * method pair and no constructor, validation or logic beyond the assignment. Callers fill an
 * instance by calling setters in any order and read it back through the getters. Nothing ties one
 * field to another. A caller may set the dates in any order relative to each other, or leave any
 * field unset. The seventeen string fields start as null, and the five DateTime fields start as
 * DateTime.MinValue until they are set.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    /// <summary>
    /// The class has no Equals, GetHashCode or ToString override, so instances compare by
    /// reference. Two objects holding the same idCard text are still unequal under == and Equals.
    /// </summary>
    public class ChainQualiPersonBase
    {
        /// <summary>
        /// Stored exactly as passed to setID_CARD. Nothing trims the text, checks its length or
        /// rejects null or empty strings, so any format rule must be applied before the setter is
        /// called.
        /// </summary>
        private string idCard;

        private string idCardType;

        private string personName;

        private string gender;

        /// <summary>
        /// DateTime is a value type, so if setBIRTHDATE was never called, getBIRTHDATE returns
        /// DateTime.MinValue rather than null. Callers that need to tell an unset value from a real
        /// one must compare against DateTime.MinValue.
        /// </summary>
        private DateTime birthDate;

        private string regionCode;

        private string personEdu;

        /// <summary>
        /// Kept as a string, so leading zeros, spaces or a plus sign are returned exactly as they
        /// were set. No digit or length check is made.
        /// </summary>
        private string personPhone;

        private string unitCode;

        private string unitName;

        private string onJob;

        private string job;

        private string techTitle;

        private string ziYeZiGe;

        private DateTime workStartDate;

        private string workingExperience;

        /// <summary>
        /// Independent of workStartDate, since each has its own setter. Nothing keeps the two
        /// ordered or equal.
        /// </summary>
        private DateTime startDate;

        private string graduateInstitutions;

        private DateTime graduateDate;

        private string qualType;

        /// <summary>
        /// The class never stamps the current time itself. The value is either whatever the caller
        /// passed to setDATA_TIMESTAMP or DateTime.MinValue.
        /// </summary>
        private DateTime dataTimestamp;

        private string qualification;

        /// <summary>
        /// Every accessor carries MethodImplOptions.NoInlining, which tells the JIT to keep it as a
        /// real call rather than merging its body into the caller. The attribute affects code
        /// generation and stack frames, not the value returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getID_CARD()
        {
            return idCard;
        }

        /// <summary>
        /// Overwrites any previous value without a check. Passing null stores null, and getID_CARD
        /// then returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setID_CARD(string iD_CARD)
        {
            idCard = iD_CARD;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getID_CARD_TYPE()
        {
            return idCardType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setID_CARD_TYPE(string iD_CARD_TYPE)
        {
            idCardType = iD_CARD_TYPE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPERSON_NAME()
        {
            return personName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPERSON_NAME(string pERSON_NAME)
        {
            personName = pERSON_NAME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getGENDER()
        {
            return gender;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setGENDER(string gENDER)
        {
            gender = gENDER;
        }

        /// <summary>
        /// Returns a copy of the stored DateTime struct, so only setBIRTHDATE can change the stored
        /// birth date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getBIRTHDATE()
        {
            return birthDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setBIRTHDATE(DateTime bIRTHDATE)
        {
            birthDate = bIRTHDATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREGION_CODE()
        {
            return regionCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREGION_CODE(string rEGION_CODE)
        {
            regionCode = rEGION_CODE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPERSON_EDU()
        {
            return personEdu;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPERSON_EDU(string pERSON_EDU)
        {
            personEdu = pERSON_EDU;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPERSON_PHONE()
        {
            return personPhone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPERSON_PHONE(string pERSON_PHONE)
        {
            personPhone = pERSON_PHONE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getUNIT_CODE()
        {
            return unitCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setUNIT_CODE(string uNIT_CODE)
        {
            unitCode = uNIT_CODE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getUNIT_NAME()
        {
            return unitName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setUNIT_NAME(string uNIT_NAME)
        {
            unitName = uNIT_NAME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getON_JOB()
        {
            return onJob;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setON_JOB(string oN_JOB)
        {
            onJob = oN_JOB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getJOB()
        {
            return job;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setJOB(string jOB)
        {
            job = jOB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getTECH_TITLE()
        {
            return techTitle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTECH_TITLE(string tECH_TITLE)
        {
            techTitle = tECH_TITLE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getZIYEZIGE()
        {
            return ziYeZiGe;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setZIYEZIGE(string zIYEZIGE)
        {
            ziYeZiGe = zIYEZIGE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getWORK_START_DATE()
        {
            return workStartDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setWORK_START_DATE(DateTime wORK_START_DATE)
        {
            workStartDate = wORK_START_DATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getWORKING_EXPERIENCE()
        {
            return workingExperience;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setWORKING_EXPERIENCE(string wORKING_EXPERIENCE)
        {
            workingExperience = wORKING_EXPERIENCE;
        }

        /// <summary>
        /// Accessor names do not always split words the way field names do (STARTDATE for
        /// startDate, ZIYEZIGE for ziYeZiGe). A text search for one form may miss the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getSTARTDATE()
        {
            return startDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSTARTDATE(DateTime sTARTDATE)
        {
            startDate = sTARTDATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getGRADUATEINSTITUTIONS()
        {
            return graduateInstitutions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setGRADUATEINSTITUTIONS(string gRADUATEINSTITUTIONS)
        {
            graduateInstitutions = gRADUATEINSTITUTIONS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getGRADUATEDATE()
        {
            return graduateDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setGRADUATEDATE(DateTime gRADUATEDATE)
        {
            graduateDate = gRADUATEDATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getQUAL_TYPE()
        {
            return qualType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setQUAL_TYPE(string qUAL_TYPE)
        {
            qualType = qUAL_TYPE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getDATA_TIMESTAMP()
        {
            return dataTimestamp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDATA_TIMESTAMP(DateTime dATA_TIMESTAMP)
        {
            dataTimestamp = dATA_TIMESTAMP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getQUALIFICATION()
        {
            return qualification;
        }

        /// <summary>
        /// Like every other setter here, it accepts any string, including null or empty, and
        /// returns nothing. A caller gets no signal that a value was unusual.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setQUALIFICATION(string qUALIFICATION)
        {
            qualification = qUALIFICATION;
        }
    }
}
