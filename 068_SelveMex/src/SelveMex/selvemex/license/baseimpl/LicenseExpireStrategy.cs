/*
 * Abstract pair of callbacks that return nothing: one takes no input, the other receives an
 * Exception.
 */
using System;
using System.Runtime.CompilerServices;

namespace SelveMex.selvemex.license.baseimpl
{
    public abstract class LicenseExpireStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LicenseExpireStrategy()
        {
        }

        public abstract void expire();
        public abstract void invalid(Exception e);
    }
}
