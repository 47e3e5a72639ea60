/*
 * Derives a key of any requested length from a password and salt, using HMAC over a caller-chosen
 * digest in the PBKDF2 block-and-XOR scheme. GenerateDerivedKey builds the HMAC, asks F for each
 * numbered block, then trims the joined blocks.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Parameters;

namespace Alvorio.Minonor.Api
{
    class PBKDF2
    {
        /// <summary>
        /// Set by GenerateDerivedKey on every call and read by F, so F must only run after it.
        /// </summary>
        private IMac hMac = null;

        private void F(byte[] P, byte[] S, int c, byte[] iBuf, byte[] outBytes, int outOff)
        {
            byte[] state = new byte[hMac.GetMacSize()];
            ICipherParameters param = new KeyParameter(P);

            hMac.Init(param);
            if (S != null)
            {
                hMac.BlockUpdate(S, 0, S.Length);
            }
            hMac.BlockUpdate(iBuf, 0, iBuf.Length);
            hMac.DoFinal(state, 0);

            System.Array.Copy(state, 0, outBytes, outOff, state.Length);

            // Each pass MACs the previous output and XORs it into the block, so a c of 1 keeps
            // only the first MAC.
            for (int count = 1; count != c; count++)
            {
                hMac.Init(param);
                hMac.BlockUpdate(state, 0, state.Length);
                hMac.DoFinal(state, 0);

                for (int j = 0; j != state.Length; j++)
                {
                    outBytes[outOff + j] ^= state[j];
                }
            }
        }

        private void IntToOctet(byte[] Buffer, int i)
        {
            Buffer[0] = (byte)(i >> 24);
            Buffer[1] = (byte)(i >> 16);
            Buffer[2] = (byte)(i >> 8);
            Buffer[3] = (byte)i;
        }

        public byte[] GenerateDerivedKey(byte[] mPassword, byte[] mSalt, int mIterationCount, int dkLen, IDigest hash)
        {
            hMac = new HMac(hash);
            int hLen = hMac.GetMacSize(); ;
            // Ceiling division: a dkLen of 40 with a 32-byte MAC gives l = 2, a 64-byte buffer,
            // blocks at offsets 0 and 32, and the first 40 bytes returned.
            int l = (dkLen + hLen - 1) / hLen;
            byte[] iBuf = new byte[4];
            byte[] outBytes = new byte[l * hLen];
            byte[] dk;
            for (int i = 1; i <= l; i++)
            {
                IntToOctet(iBuf, i);
                F(mPassword, mSalt, mIterationCount, iBuf, outBytes, (i - 1) * hLen);
            }
            dk = new byte[dkLen];
            System.Buffer.BlockCopy(outBytes, 0, dk, 0, dkLen);
            return dk;
        }
    }
}
