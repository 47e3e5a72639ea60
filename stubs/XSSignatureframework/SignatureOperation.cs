// Stands in for XSSignatureframework.SignatureOperation, a vendor PDF signature-merge engine. The
// engine is not available here, so this is a plain stand-in: nothing is merged and the merge
// reports failure (false).
namespace XSSignatureframework
{
    public static class SignatureOperation
    {
        public static bool MergeRealSignature(string fileName, string signInfo)
        {
            return false;
        }
    }
}
