/*
 * Abstract step that turns raw bytes into a LicenseEntity, given a public key as a string.
 */
using System.Runtime.CompilerServices;
using SelveMex.selvemex.license.entity;

namespace SelveMex.selvemex.license.baseimpl
{
    public abstract class  LicenseDataStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LicenseDataStrategy()
        {
        }

        /// <summary>
        /// The key-pair strategy is supplied on each call, not stored.
        /// </summary>
        public abstract LicenseEntity parseLicenseData(byte[] bytes, string publicKey, KeyPairStrategy keyPairStrategy);
    }
}
