/*
 * Abstract source of license bytes; subclasses decide where the bytes come from, with no arguments
 * given.
 */
using System.Runtime.CompilerServices;

namespace SelveMex.selvemex.license.baseimpl
{
    public abstract class LicenseFileStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LicenseFileStrategy()
        {
        }

        public abstract byte[] parseLicenseFile();
    }
}
