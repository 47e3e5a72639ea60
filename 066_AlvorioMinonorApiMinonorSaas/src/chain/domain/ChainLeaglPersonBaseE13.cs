/*
 * Stores nine string values, each in a private field with one getter and one setter. Values pass
 * through unchanged: nothing is parsed, checked or derived from them. Each accessor is independent
 * of the others, so the fields can be set in any order and read at any time. Every accessor
 * carries NoInlining, which stops the JIT from inlining it, so each read or write stays a separate
 * method call.
 */
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    /// <summary>
    /// Only the implicit parameterless constructor exists, so all nine fields start as null and
    /// stay null until their setters are called. Equality is the reference equality inherited from
    /// object, because no Equals override is present.
    /// </summary>
    public class ChainLeaglPersonBaseE13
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
        /// Any string is accepted here, including null or empty; repeated calls overwrite the field
        /// without keeping the earlier value.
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
        /// The getter name ZHUCEADDRESS does not match the field name zhuceAddress letter for
        /// letter, so a text search for one name will not find the other.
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
        /// Methods here use the spelling SBR_MOBLIE, which differs from the field sbrMobile that
        /// they read and write.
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
