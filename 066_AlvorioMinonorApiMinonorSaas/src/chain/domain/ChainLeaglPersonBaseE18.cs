/*
 * Keeps ten string values in private fields, each exposed through a getter that returns the stored
 * reference and a setter that overwrites it. Nothing is validated or transformed, and no accessor
 * depends on another, so fields can be filled in any order. Every accessor is marked NoInlining,
 * so the JIT compiles each one as a separate method and never inlines it into callers.
 */
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    /// <summary>
    /// With no constructor declared, a new instance has all ten fields null. Object equality is by
    /// reference, since Equals is not overridden.
    /// </summary>
    public class ChainLeaglPersonBaseE18
    {
        private string legalName;

        private string legalCode;

        private string zhuceAddress;

        private string legalContact;

        private string legalContactPhone;

        private string sbrName;

        private string sbrMobile;

        /// <summary>
        /// field1 is declared between sbrMobile and danweiType. Its accessors use the mixed-case
        /// name Field1, unlike the upper-case names of the other accessors, so both spellings
        /// matter when searching for callers.
        /// </summary>
        private string field1;

        private string danweiType;

        private string industryName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_NAME()
        {
            return legalName;
        }

        /// <summary>
        /// Null, empty or any other string is stored unchanged, and each call replaces the previous
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_NAME(string lEGAL_NAME)
        {
            this.legalName = lEGAL_NAME;
        }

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

        /// <summary>
        /// The accessor name ZHUCEADDRESS does not match the field zhuceAddress exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getZHUCEADDRESS()
        {
            return zhuceAddress;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setZHUCEADDRESS(string zHUCEADDRESS)
        {
            this.zhuceAddress = zHUCEADDRESS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_CONTACT()
        {
            return legalContact;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_CONTACT(string lEGAL_CONTACT)
        {
            this.legalContact = lEGAL_CONTACT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_CONTACT_PHONE()
        {
            return legalContactPhone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_CONTACT_PHONE(string lEGAL_CONTACT_PHONE)
        {
            this.legalContactPhone = lEGAL_CONTACT_PHONE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSBR_NAME()
        {
            return sbrName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSBR_NAME(string sBR_NAME)
        {
            this.sbrName = sBR_NAME;
        }

        /// <summary>
        /// This pair is spelled SBR_MOBLIE in the method names and sbrMobile in the field; callers
        /// must use the method spelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSBR_MOBLIE()
        {
            return sbrMobile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSBR_MOBLIE(string sBR_MOBLIE)
        {
            this.sbrMobile = sBR_MOBLIE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getField1()
        {
            return field1;
        }

        /// <summary>
        /// The parameter shadows the field, so the this qualifier is what makes this assignment
        /// write the field instead of the parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setField1(string field1)
        {
            this.field1 = field1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getDANWEITYPE()
        {
            return danweiType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDANWEITYPE(string dANWEITYPE)
        {
            this.danweiType = dANWEITYPE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getINDUSTRYNAME()
        {
            return industryName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setINDUSTRYNAME(string iNDUSTRYNAME)
        {
            this.industryName = iNDUSTRYNAME;
        }
    }
}
