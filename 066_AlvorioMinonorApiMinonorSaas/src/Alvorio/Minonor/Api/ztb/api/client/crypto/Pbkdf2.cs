/*
 * Implements PBKDF2 key derivation over a BouncyCastle HMAC. DeriveKey builds the HMAC from the
 * given digest, then fills the output one MAC-sized block at a time through ComputeBlock,
 * numbering the blocks from 1 with WriteBlockIndex, and cuts the result to the requested length.
 * The hmac field is state they share, so ComputeBlock works only after DeriveKey has set it.
 */
using System;
using System.Runtime.CompilerServices;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Macs;

namespace Alvorio.Minonor.Api.ztb.api.client.crypto
{
    internal class Pbkdf2
    {
        private IMac hmac;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeBlock(byte[] password, byte[] salt, int iterations, byte[] blockIndex, byte[] output, int offset)
        {
            // Holds the running HMAC output. DoFinal overwrites it each round, so every round
            // hashes the previous round's result.
            var state = new byte[hmac.GetMacSize()];
            var keyParameter = new Org.BouncyCastle.Crypto.Parameters.KeyParameter(password);
            hmac.Init(keyParameter);

            // A null salt is skipped, so the first round then hashes only the block index.
            if (salt != null)
            {
                hmac.BlockUpdate(salt, 0, salt.Length);
            }

            hmac.BlockUpdate(blockIndex, 0, blockIndex.Length);
            hmac.DoFinal(state, 0);
            Array.Copy(state, 0, output, offset, state.Length);

            // The first round has already run above, so iterations of 1 yields just that first
            // HMAC. Each later round XORs its result into this block's slice of the output.
            for (var iteration = 1; iteration != iterations; iteration++)
            {
                hmac.Init(keyParameter);
                hmac.BlockUpdate(state, 0, state.Length);
                hmac.DoFinal(state, 0);

                for (var index = 0; index != state.Length; index++)
                {
                    output[offset + index] ^= state[index];
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteBlockIndex(byte[] buffer, int value)
        {
            // Writes the block number big-endian, so block 1 becomes 00 00 00 01.
            buffer[0] = (byte)(value >> 24);
            buffer[1] = (byte)(value >> 16);
            buffer[2] = (byte)(value >> 8);
            buffer[3] = (byte)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] DeriveKey(byte[] password, byte[] salt, int iterations, int length, IDigest digest)
        {
            hmac = new HMac(digest);
            var macSize = hmac.GetMacSize();
            // Rounds up to whole blocks. With a 32-byte MAC and a length of 48, blockCount is
            // (48+31)/32 = 2, the output is 64 bytes, and the last 16 bytes are dropped. A length
            // of 0 gives no blocks and an empty result.
            var blockCount = (length + macSize - 1) / macSize;
            var blockIndex = new byte[4];
            var output = new byte[blockCount * macSize];

            for (var block = 1; block <= blockCount; block++)
            {
                WriteBlockIndex(blockIndex, block);
                ComputeBlock(password, salt, iterations, blockIndex, output, (block - 1) * macSize);
            }

            var result = new byte[length];
            Buffer.BlockCopy(output, 0, result, 0, length);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pbkdf2()
        {
            hmac = null;
        }
    }
}
