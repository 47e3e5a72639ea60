/*
 * Integer algorithm identifiers running from 0 (unknown) to 24. The groups are symmetric ciphers,
 * then asymmetric keys, hashes, hash-with-signature pairs and SM4 block modes.
 */
namespace garverex.esa.pub
{
    public enum GarverexAlg
    {
        UNKNOWNALG = 0,
        SM1 =   1,
        SM4 =   2,
        DES =   3,
        DES3 =  4,
        AES =   5,
        RC4 =   6,

        /*非对称*/
        SM2 = 7,
        RSA1024 = 8,
        RSA2048 = 9,
        RSA4096 = 10,
        /*哈希*/
        SHA1 = 11,
        SHA256 = 12,
        SHA384 = 13,
        SHA512 = 14,
        SM3 = 15,
        MD5 = 16,

        /*组合*/
        SM3withSM2 = 17,
        SHA1withRSA = 18,
        SHA256withRSA = 19,
        SHA384withRSA = 20,
        SHA512withRSA = 21,

        /*分组算法的模式*/
        /*SM4*/
        SM4_CBC = 22,
        SM4_CFB = 23,
        SM4_OFB = 24,

    }
}
