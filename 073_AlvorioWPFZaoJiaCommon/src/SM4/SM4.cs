/*
 * Exposes the SM4 block-cipher surface: mode constants, S-box, FK and CK tables, private word and
 * round helpers, and public key-setup and ECB/CBC methods that take an SM4_Context. As written, no
 * member reads or writes the three tables. The helpers return zero or null, and the void methods
 * do nothing. Both crypt methods return null for any input, so calling key setup before them has
 * no effect on the result.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Common.SM4
{
    public class SM4
    {
        /// <summary>
        /// No method in this class reads these mode flags, so callers alone decide what 1 and 0
        /// mean.
        /// </summary>
        public const int SM4_ENCRYPT = 1;
        public const int SM4_DECRYPT = 0;
        /// <summary>
        /// These arrays are public and never assigned here, so they stay null unless a caller sets
        /// them.
        /// </summary>
        public byte[] SboxTable;
        public UInt32[] FK;
        public UInt32[] CK;


        #region 方法

        private Int64 GET_ULONG_BE(byte[] b, int i)
        {
            return 0L;
        }

        private void PUT_ULONG_BE(long i, byte[] b, int k)
        {
        }

        private Int64 SHL(Int64 x, int n)
        {
            return 0L;
        }
        private Int64 ROTL(Int64 x, int n)
        {
            return 0L;
        }

        private void SWAP(long[] sk,int i)
        {
        }
        private byte sm4Sbox(byte inch)
        {
            return 0;
        }
        private Int64 sm4Lt(Int64 ka)
        {
            return 0L;
        }

        private Int64 sm4F(Int64 x0, Int64 x1, Int64 x2, Int64 x3, Int64 rk)
        {
            return 0L;
        }
        private Int64 sm4CalciRK(Int64 ka)
        {
            return 0L;
        }

        private void sm4_setkey(long[] SK, byte[] key)
        {
        }

        private void sm4_one_round(long[] sk, byte[] input, byte[] output)
        {
        }
        /// <summary>
        /// Returns null for any text and offset, so no padding length is ever produced.
        /// </summary>
        private byte[] addPKCS7Pad(byte[] text,int offset)
        {
            return null;
        }
        #endregion

        /// <param name="ctx">上下文</param>
        /// <param name="key">密钥</param>
        public void sm4_setkey_enc(SM4_Context ctx,byte[] key)
        {
        }
        /// <param name="ctx">上下文</param>
        /// <param name="key">密钥</param>
        public void sm4_setkey_dec(SM4_Context ctx, byte[] key)
        {
        }
        /// <param name="ctx">上下文</param>
        /// <param name="input">原始的字节数组</param>
        /// <returns></returns>
        public byte[] sm4_crypt_ecb(SM4_Context ctx,byte[] input)
        {
            return null;
        }
        /// <param name="ctx">上下文</param>
        /// <param name="iv">长度固定为16字节</param>
        /// <param name="input">数组</param>
        /// <returns></returns>
        public byte[] sm4_crypt_cbc(SM4_Context ctx,byte[] iv, byte[] input)
        {
            // Returns null for any IV length and input, including a null input.
            return null;
        }
        
    }
}
