namespace SelveMex.selvemex.sdf
{
    /// <summary>
    /// Digest names PDFMergeUtil.degist4PDFSign takes.
    /// </summary>
    public class SDF
    {
        public const string HASH_METHOD_SM3 = "SM3";
        public const string HASH_METHOD_SHA1 = "SHA1";
        public const string HASH_METHOD_SHA256 = "SHA256";
    }
}
