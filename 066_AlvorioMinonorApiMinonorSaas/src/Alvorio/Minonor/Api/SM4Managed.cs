using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace Alvorio.Minonor.Api
{
    /// <summary>
    /// The SM4 block cipher (GB/T 32907, 128-bit key and block) as a SymmetricAlgorithm, the form
    /// SM4Util uses: Key, IV, Mode (ECB or CBC), PKCS7 (= pkcs5) padding. The cipher itself is
    /// Portable.BouncyCastle's SM4Engine.
    /// </summary>
    public class SM4Managed : SymmetricAlgorithm
    {
        public SM4Managed()
        {
            LegalBlockSizesValue = new[] { new KeySizes(128, 128, 0) };
            LegalKeySizesValue = new[] { new KeySizes(128, 128, 0) };
            BlockSizeValue = 128;
            KeySizeValue = 128;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.PKCS7;
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) => new Transform(true, rgbKey, rgbIV, Mode, Padding);

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) => new Transform(false, rgbKey, rgbIV, Mode, Padding);

        public override void GenerateIV()
        {
            IVValue = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(IVValue);
        }

        public override void GenerateKey()
        {
            KeyValue = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(KeyValue);
        }

        private sealed class Transform : ICryptoTransform
        {
            private readonly BufferedBlockCipher _cipher;

            public Transform(bool encrypt, byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
            {
                IBlockCipher engine = new SM4Engine();
                ICipherParameters parameters = new KeyParameter(key);
                if (mode == CipherMode.CBC)
                {
                    engine = new CbcBlockCipher(engine);
                    parameters = new ParametersWithIV(parameters, iv);
                }
                else if (mode != CipherMode.ECB)
                {
                    throw new CryptographicException("SM4: only ECB and CBC are supported");
                }
                _cipher = padding == PaddingMode.None
                    ? new BufferedBlockCipher(engine)
                    : new PaddedBufferedBlockCipher(engine, new Pkcs7Padding());
                _cipher.Init(encrypt, parameters);
            }

            public int InputBlockSize => 16;
            public int OutputBlockSize => 16;
            public bool CanTransformMultipleBlocks => true;
            public bool CanReuseTransform => false;

            public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
            {
                return _cipher.ProcessBytes(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
            }

            public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
            {
                return _cipher.DoFinal(inputBuffer, inputOffset, inputCount);
            }

            public void Dispose()
            {
            }
        }
    }
}
