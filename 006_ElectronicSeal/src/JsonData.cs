using System;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1.GM;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;

namespace ElectronicSeal
{
    /// <summary>
    /// Written from its callers (phElectronicSeal): the SM2 envelope for the seal service's encrypted interface.
    /// genSM2Json makes the client key pair. The envelope format of the encrypted interface (genEncReqJson /
    /// genDecReqJson) is not in the sources, so those set flag to -1 and the callers take their own way for that
    /// case: the plain interface (HttpPostCall).
    /// </summary>
    public class JsonData
    {
        /// 0: the last envelope call worked
        public int flag = 0;

        /// {"pubkey": hex of the uncompressed point, "prikey": hex of d}
        public string genSM2Json()
        {
            X9ECParameters sm2 = GMNamedCurves.GetByName("sm2p256v1");
            ECDomainParameters domain = new ECDomainParameters(sm2.Curve, sm2.G, sm2.N, sm2.H);
            ECKeyPairGenerator gen = new ECKeyPairGenerator();
            gen.Init(new ECKeyGenerationParameters(domain, new SecureRandom()));
            AsymmetricCipherKeyPair kp = gen.GenerateKeyPair();
            JObject o = new JObject();
            o.Add("pubkey", Hex.ToHexString(((ECPublicKeyParameters)kp.Public).Q.GetEncoded(false)));
            o.Add("prikey", Hex.ToHexString(((ECPrivateKeyParameters)kp.Private).D.ToByteArrayUnsigned()));
            return o.ToString(Newtonsoft.Json.Formatting.None);
        }

        public string genEncReqJson(string message, string appType, string url, string pubkey, string prikey)
        {
            flag = -1;
            return "";
        }

        public string genDecReqJson(string resJsonEnc, string sign, string pubkey, string prikey)
        {
            flag = -1;
            return "";
        }

        /// the named field of the encrypted interface's reply ("" when it has none)
        public string ParseResEncJson(string json, string key)
        {
            return Field(json, key);
        }

        public string ParseResDecJson(string json, string key)
        {
            return Field(json, key);
        }

        private static string Field(string json, string key)
        {
            try
            {
                JToken t = JObject.Parse(json)[key];
                return t == null ? "" : (t.Type == JTokenType.String ? (string)t : t.ToString(Newtonsoft.Json.Formatting.None));
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
