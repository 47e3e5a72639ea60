// Stands in for CryptoKitLib.CryptoAgent, the CryptoKit ActiveX crypto agent (a COM class). App_EncryptUtility
// only creates one and calls no member, so this is a plain class.
namespace CryptoKitLib
{
    public class CryptoAgent
    {
    }
}
