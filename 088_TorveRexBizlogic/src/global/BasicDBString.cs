// Written for TorveRex.Bizlogic: the seal-type codes H5SmartPDFSignHelper.ReadSavedSealIndexData
// keeps from a saved seal selection. Their values are not in the sources: chosen as the CA seal codes
// PreSmartSignShowCtl reads ("1" company seal, "2" legal representative, "4" handwriting).
namespace TorveRex.Bizlogic.@global
{
    public static class BasicDBString
    {
        public const string caSealType_public = "1";
        public const string caSealType_legalRepresentative = "2";
        public const string caSealType_handWriting = "4";
    }
}
