/*
 * Carries fourteen string values for one entry keyed by a legal code and a person's name and
 * identifier, with type, department, dates, reason, content and a remark. Each value sits in a
 * private field behind a NoInlining get/set pair, so every read and write stays a distinct
 * JIT-compiled call. Nothing is computed or checked: flags and dates are plain strings stored
 * exactly as set. The accessors are independent, with no shared state and no required call order.
 */
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    /// <summary>
    /// No constructor is declared, so all fourteen fields are null on a new instance and each
    /// getter returns null until its setter runs. Equals is not overridden, so instances compare by
    /// reference.
    /// </summary>
    public class ChainPunishinfoPerson
    {
        /// <summary>
        /// legalCode is an ordinary string here; nothing in this class ties it to any other object
        /// or checks its format.
        /// </summary>
        private string legalCode;

        private string peopleName;

        private string peopleIdcard;

        private string isInProvince;

        private string awardPunishType;

        private string awardPunishTypeName;

        private string isXianzhiBm;

        private string documentCode;

        private string awardPunishBeginDepartment;

        private string awardPunishBeginDate;

        private string awardPunishEndDate;

        private string awardPunishReason;

        private string awardPunishContent;

        private string remark;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_CODE()
        {
            return legalCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_CODE(string lEGAL_CODE)
        {
            this.legalCode = lEGAL_CODE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPEOPLE_NAME()
        {
            return peopleName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPEOPLE_NAME(string pEOPLE_NAME)
        {
            this.peopleName = pEOPLE_NAME;
        }

        /// <summary>
        /// The identifier string is kept verbatim, with no length, digit or checksum check, so any
        /// value, including null, passes through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPEOPLE_IDCARD()
        {
            return peopleIdcard;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPEOPLE_IDCARD(string pEOPLE_IDCARD)
        {
            this.peopleIdcard = pEOPLE_IDCARD;
        }

        /// <summary>
        /// The flag is a string, not a bool, so any text can be stored; code reading it has to
        /// compare strings itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getIS_INPROVINCE()
        {
            return isInProvince;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setIS_INPROVINCE(string iS_INPROVINCE)
        {
            this.isInProvince = iS_INPROVINCE;
        }

        /// <summary>
        /// The type and the type name are separate fields, so setting one never updates the other,
        /// and they can disagree unless callers set both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAWARD_PUNISH_TYPE()
        {
            return awardPunishType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAWARD_PUNISH_TYPE(string aWARD_PUNISH_TYPE)
        {
            this.awardPunishType = aWARD_PUNISH_TYPE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAWARD_PUNISH_TYPE_NAME()
        {
            return awardPunishTypeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAWARD_PUNISH_TYPE_NAME(string aWARD_PUNISH_TYPE_NAME)
        {
            this.awardPunishTypeName = aWARD_PUNISH_TYPE_NAME;
        }

        /// <summary>
        /// Like IS_INPROVINCE, this flag is held as free text with no restriction on its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getIS_XIANZHIBM()
        {
            return isXianzhiBm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setIS_XIANZHIBM(string iS_XIANZHIBM)
        {
            this.isXianzhiBm = iS_XIANZHIBM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getDOCUMENT_CODE()
        {
            return documentCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDOCUMENT_CODE(string dOCUMENT_CODE)
        {
            this.documentCode = dOCUMENT_CODE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAWARD_PUNISH_BEGIN_DEPARTMENT()
        {
            return awardPunishBeginDepartment;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAWARD_PUNISH_BEGIN_DEPARTMENT(string aWARD_PUNISH_BEGIN_DEPARTMENT)
        {
            this.awardPunishBeginDepartment = aWARD_PUNISH_BEGIN_DEPARTMENT;
        }

        /// <summary>
        /// Begin and end dates are strings with no parsing, so any format is accepted and nothing
        /// checks that the begin date comes before the end date. Comparing them as strings orders
        /// them by characters, not by time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAWARD_PUNISH_BEGIN_DATE()
        {
            return awardPunishBeginDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAWARD_PUNISH_BEGIN_DATE(string aWARD_PUNISH_BEGIN_DATE)
        {
            this.awardPunishBeginDate = aWARD_PUNISH_BEGIN_DATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAWARD_PUNISH_END_DATE()
        {
            return awardPunishEndDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAWARD_PUNISH_END_DATE(string aWARD_PUNISH_END_DATE)
        {
            this.awardPunishEndDate = aWARD_PUNISH_END_DATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAWARD_PUNISH_REASON()
        {
            return awardPunishReason;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAWARD_PUNISH_REASON(string aWARD_PUNISH_REASON)
        {
            this.awardPunishReason = aWARD_PUNISH_REASON;
        }

        /// <summary>
        /// Reason and content are separate free-text fields with no length limit applied here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAWARD_PUNISH_CONTENT()
        {
            return awardPunishContent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAWARD_PUNISH_CONTENT(string aWARD_PUNISH_CONTENT)
        {
            this.awardPunishContent = aWARD_PUNISH_CONTENT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREMARK()
        {
            return remark;
        }

        /// <summary>
        /// A setter call overwrites any earlier remark; null and empty values are stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREMARK(string rEMARK)
        {
            this.remark = rEMARK;
        }
    }
}
