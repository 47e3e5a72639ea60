/*
 * Holds nine string values for one record, each kept in a private field and reached only through
 * its own get/set method pair. A setter stores the argument as given, with no trimming, validation
 * or conversion, and the matching getter returns that same reference. There is no shared state and
 * no required call order. Every accessor is marked NoInlining, so the JIT keeps each one as a real
 * call instead of folding it into the caller.
 */
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    /// <summary>
    /// No constructor is declared, so the implicit parameterless one leaves every field null, and
    /// each getter returns null until its setter has run. Equals and GetHashCode are not
    /// overridden, so two instances holding identical values still compare unequal and hash
    /// differently.
    /// </summary>
    public class ChainLeaglPersonBaseE11
    {
        private string legalName;

        private string legalCode;

        private string zhuceAddress;

        private string legalContact;

        private string legalContactPhone;

        private string sbrName;

        private string sbrMobile;

        private string danweiType;

        private string industryName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_NAME()
        {
            return legalName;
        }

        /// <summary>
        /// Null and empty strings are stored like any other value, and a later call simply replaces
        /// the earlier one.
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
        /// The method name ZHUCEADDRESS differs from the field zhuceAddress in case and layout, so
        /// search by method name when tracing where this value is read or written.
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
        /// This accessor pair is spelled SBR_MOBLIE while the field is sbrMobile, so callers must
        /// use the method spelling exactly as written.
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
