// Written for TorveRex.Bizlogic.Generater: the options of the bid-file encryption that 024's
// GenTouBiaoFile passes to TBCABase.CreateTBFile as numbers ("CryptType", "EncryMode", "Digest",
// "EnvelopeAlgorithm"). Written from that caller; the numbers follow the ones the other areas write
// for the same options (019 and 035: "CryptType" 4 for a lowest-price project; NorvoBex.AlvorioCAType:
// "EncryMode"/"EnvelopeAlgorithm" 1, or 3 with the SM algorithm; "Digest" 3 for SM3).
namespace TorveRex.Bizlogic.Generater
{
    public enum CryptType
    {
        /// <summary>Symmetric RSA/DES ("EncryMode").</summary>
        ZBB_RSA_ZBR_DES = 1,
        /// <summary>Symmetric SM4 with SM2 ("EncryMode").</summary>
        ZBB_SM4_ZBR_SM2 = 3,
        /// <summary>Digest based on SM3 ("Digest").</summary>
        OutAndInDecrypt_BasedSM3 = 3,
        /// <summary>Session key of a lowest-price (pre-qualification) project ("CryptType").</summary>
        MinPrice = 4
    }

    /// <summary>Certificate checks of the bid-file generation.</summary>
    public class CheckZLH
    {
        /// <summary>Algorithm of a certificate ("EnvelopeAlgorithm").</summary>
        public enum CertAlgorithmProperty
        {
            RSA = 1,
            SM2 = 3
        }
    }
}
