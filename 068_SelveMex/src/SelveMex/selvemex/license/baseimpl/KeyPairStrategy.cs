/*
 * Abstract pluggable step that maps source bytes and public-key bytes to a new byte array;
 * subclasses implement decode.
 */
using System;
using System.Runtime.CompilerServices;
using SelveMex.selvemex.license.entity;

namespace SelveMex.selvemex.license.baseimpl
{
    public abstract class KeyPairStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected KeyPairStrategy()
        {
        }

        public abstract byte[] decode(byte[] sourceData, Byte[] publicKey);
    }
}
