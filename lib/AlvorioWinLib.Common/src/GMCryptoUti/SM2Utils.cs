using System;
using System.Text;
using Org.BouncyCastle.Asn1.GM;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;

namespace AlvorioWinLib.Common.GMCryptoUti
{
    /// <summary>
    /// SM2 public-key encryption on the sm2p256v1 curve (written from its
    /// callers), done by BouncyCastle. Keys are raw: the public key an uncompressed point
    /// ("04" + X + Y), the private key the number D. Ciphertext is hex, "04"-prefixed C1 first.
    /// </summary>
    public class SM2Utils
    {
        private static readonly X9ECParameters Curve = GMNamedCurves.GetByName("sm2p256v1");
        private static readonly ECDomainParameters Domain = new ECDomainParameters(Curve.Curve, Curve.G, Curve.N, Curve.H);

        /// <summary>Ciphertext C1C2C3, as upper-case hex.</summary>
        public static string Encrypt(byte[] publicKey, byte[] data)
        {
            return Hex.ToHexString(Run(true, SM2Engine.Mode.C1C2C3, publicKey, data)).ToUpper();
        }

        /// <summary>Plain bytes of a C1C2C3 ciphertext.</summary>
        public static byte[] Decrypt(byte[] privateKey, byte[] encryptedData)
        {
            return Run(false, SM2Engine.Mode.C1C2C3, privateKey, encryptedData);
        }

        /// <summary>The UTF-8 text encrypted in the current standard's order C1C3C2, as hex.</summary>
        public static string EncryptNew(string data, string publicKeyHex)
        {
            return Hex.ToHexString(Run(true, SM2Engine.Mode.C1C3C2, Hex.Decode(publicKeyHex), Encoding.UTF8.GetBytes(data)));
        }

        private static byte[] Run(bool encrypt, SM2Engine.Mode mode, byte[] key, byte[] data)
        {
            SM2Engine engine = new SM2Engine(mode);
            if (encrypt)
            {
                ECPublicKeyParameters pub = new ECPublicKeyParameters(Curve.Curve.DecodePoint(key), Domain);
                engine.Init(true, new ParametersWithRandom(pub, new SecureRandom()));
            }
            else
            {
                engine.Init(false, new ECPrivateKeyParameters(new BigInteger(1, key), Domain));
            }
            return engine.ProcessBlock(data, 0, data.Length);
        }
    }
}
