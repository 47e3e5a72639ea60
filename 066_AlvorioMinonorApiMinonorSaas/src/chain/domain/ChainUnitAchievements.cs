/*
 * Holds twenty-seven values as a plain mutable object, with one private field behind each get/set
 * method pair and no constructor or logic beyond the assignment. Callers populate an instance
 * through setters in any order and read it back through getters. No field is derived from or
 * checked against another. Of the fields, twenty-two are strings, four are DateTime and one is a
 * double. Unset strings read as null, unset dates read as DateTime.MinValue, and an unset double
 * reads as 0.0. Amounts, flags and one date are stored as text, so any parsing, comparison or
 * arithmetic on them is left to the callers.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    /// <summary>
    /// The class has no Equals or GetHashCode override, so instances compare by reference. Two
    /// objects with the same id text are unequal under == and would both be kept in a HashSet.
    /// </summary>
    public class ChainUnitAchievements
    {
        private string unitCode;

        private string unitName;

        private string sectionNo;

        private string bidSectionCode;

        private string sectionName;

        private string tenderNo;

        private string tenderName;

        private string pName;

        /// <summary>
        /// Held as a string rather than a bool, so no fixed set of values is enforced. Null, an
        /// empty string and any other text are all stored and returned unchanged. The same applies
        /// to isGetMoneyOnTime.
        /// </summary>
        private string isNowNotIn;

        private string isGetMoneyOnTime;

        /// <summary>
        /// The only double field. It defaults to 0.0, so a value that was never set cannot be told
        /// apart from a real zero. As a binary floating-point number it may not hold decimal
        /// fractions exactly; for example, 0.1 is stored as the nearest double.
        /// </summary>
        private double marginReceiveTime;

        /// <summary>
        /// bidAmount, tbPrice and contractPrice are strings, so no parsing, rounding or conversion
        /// happens here. For example, "1000" and "1,000.00" are kept as different texts and compare
        /// unequal with string equality.
        /// </summary>
        private string bidAmount;

        private string tradeType;

        /// <summary>
        /// currency, moneyUnit, priceUnit and otherMoneyUnit are independent strings. Setting one
        /// never updates another, so keeping each amount paired with the right unit is up to the
        /// callers.
        /// </summary>
        private string currency;

        private string moneyUnit;

        /// <summary>
        /// Defaults to DateTime.MinValue until set. Nothing keeps it earlier or later than the
        /// other three DateTime fields.
        /// </summary>
        private DateTime contractSignDate;

        private DateTime hetongCompleteDate;

        private DateTime zhongbiaoDate;

        private DateTime dataTimestamp;

        private string tbPrice;

        private string source;

        /// <summary>
        /// Nothing generates or checks this value. It stays null until setID is called, and any
        /// number of instances may hold the same text.
        /// </summary>
        private string id;

        /// <summary>
        /// Unlike the four DateTime fields, this is a string. It is stored without parsing, so no
        /// format, calendar or time-zone handling applies, and sorting it sorts text rather than
        /// moments.
        /// </summary>
        private string auditDate;

        private string contractPrice;

        private string priceUnit;

        private string otherMoneyUnit;

        /// <summary>
        /// Stored as a string, so it is never checked to be numeric or positive.
        /// </summary>
        private string biaoduanSize;

        /// <summary>
        /// Each accessor is marked NoInlining, so the JIT keeps it as a separate call instead of
        /// merging it into the caller. This changes code generation and stack frames, not the value
        /// read or written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getUNIT_CODE()
        {
            return unitCode;
        }

        /// <summary>
        /// Overwrites the previous value without a check. Null or empty text is stored as given.
        /// </summary>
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
        public string getSECTION_NO()
        {
            return sectionNo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSECTION_NO(string sECTION_NO)
        {
            sectionNo = sECTION_NO;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getBID_SECTION_CODE()
        {
            return bidSectionCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setBID_SECTION_CODE(string bID_SECTION_CODE)
        {
            bidSectionCode = bID_SECTION_CODE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSECTION_NAME()
        {
            return sectionName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSECTION_NAME(string sECTION_NAME)
        {
            sectionName = sECTION_NAME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getTENDER_NO()
        {
            return tenderNo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTENDER_NO(string tENDER_NO)
        {
            tenderNo = tENDER_NO;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getTENDER_NAME()
        {
            return tenderName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTENDER_NAME(string tENDER_NAME)
        {
            tenderName = tENDER_NAME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPNAME()
        {
            return pName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPNAME(string pNAME)
        {
            pName = pNAME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getISNOWNOTIN()
        {
            return isNowNotIn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setISNOWNOTIN(string iSNOWNOTIN)
        {
            isNowNotIn = iSNOWNOTIN;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getISGETMONEYONTIME()
        {
            return isGetMoneyOnTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setISGETMONEYONTIME(string iSGETMONEYONTIME)
        {
            isGetMoneyOnTime = iSGETMONEYONTIME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double getMARGIN_RECEIVE_TIME()
        {
            return marginReceiveTime;
        }

        /// <summary>
        /// A NaN or infinity passed here is stored and later returned unchanged, because the setter
        /// performs no range or finiteness check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setMARGIN_RECEIVE_TIME(double mARGIN_RECEIVE_TIME)
        {
            marginReceiveTime = mARGIN_RECEIVE_TIME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getBID_AMOUNT()
        {
            return bidAmount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setBID_AMOUNT(string bID_AMOUNT)
        {
            bidAmount = bID_AMOUNT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getTRADE_TYPE()
        {
            return tradeType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTRADE_TYPE(string tRADE_TYPE)
        {
            tradeType = tRADE_TYPE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCURRENCY()
        {
            return currency;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCURRENCY(string cURRENCY)
        {
            currency = cURRENCY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getMONEY_UNIT()
        {
            return moneyUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setMONEY_UNIT(string mONEY_UNIT)
        {
            moneyUnit = mONEY_UNIT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getCONTRACT_SIGN_DATE()
        {
            return contractSignDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCONTRACT_SIGN_DATE(DateTime cONTRACT_SIGN_DATE)
        {
            contractSignDate = cONTRACT_SIGN_DATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getHETONGCOMPLETEDATE()
        {
            return hetongCompleteDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setHETONGCOMPLETEDATE(DateTime hETONGCOMPLETEDATE)
        {
            hetongCompleteDate = hETONGCOMPLETEDATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getZHONGBIAODATE()
        {
            return zhongbiaoDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setZHONGBIAODATE(DateTime zHONGBIAODATE)
        {
            zhongbiaoDate = zHONGBIAODATE;
        }

        /// <summary>
        /// Returns the DateTime with whatever Kind it was set with. No conversion to UTC or local
        /// time is done, so two instances may hold the same moment under different Kinds.
        /// </summary>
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
        public string getTBPRICE()
        {
            return tbPrice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTBPRICE(string tBPRICE)
        {
            tbPrice = tBPRICE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSOURCE()
        {
            return source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSOURCE(string sOURCE)
        {
            source = sOURCE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getID()
        {
            return id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setID(string iD)
        {
            id = iD;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAUDITDATE()
        {
            return auditDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAUDITDATE(string aUDITDATE)
        {
            auditDate = aUDITDATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCONTRACT_PRICE()
        {
            return contractPrice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCONTRACT_PRICE(string cONTRACT_PRICE)
        {
            contractPrice = cONTRACT_PRICE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPRICE_UNIT()
        {
            return priceUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPRICE_UNIT(string pRICE_UNIT)
        {
            priceUnit = pRICE_UNIT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getOTHER_MONEY_UNIT()
        {
            return otherMoneyUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setOTHER_MONEY_UNIT(string oTHER_MONEY_UNIT)
        {
            otherMoneyUnit = oTHER_MONEY_UNIT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getBIAODUANSIZE()
        {
            return biaoduanSize;
        }

        /// <summary>
        /// Like every other setter in the class, it replaces the stored value unconditionally and
        /// gives no feedback. The last call wins when the same field is set twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setBIAODUANSIZE(string bIAODUANSIZE)
        {
            biaoduanSize = bIAODUANSIZE;
        }
    }
}
