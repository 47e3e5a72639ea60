/*
 * Extended key usage names numbered 0 to 19 in sequence; the values are plain ordinals, not the
 * usages' object identifiers.
 */
namespace garverex.esa.pub
{
    public enum GarverexExtKeyUsage
    {
        serverAuth = 0,
        clientAuth = 1,
        codeSigning = 2,
        emailProtection = 3,
        ipsecEndSystem = 4,
        ipsecTunnel = 5,
        ipsecUser = 6,
        timeStamping = 7,
        OCSPSigning = 8,
        dvcs = 9,
        sbgpCertAAServerAuth = 10,
        scvpResponder = 11,
        eapOverPPP = 12,
        eapOverLAN = 13,
        scvpServer = 14,
        scvpClient = 15,
        ipsecIKE = 16,
        capwapAC = 17,
        capwapWTP = 18,
        smartcardlogon = 19
    }
}
