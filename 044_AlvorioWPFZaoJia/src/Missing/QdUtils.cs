// QdUtils.CheckDecrypt: the bill-file decryption that Decode (a decrypted temporary file's path) and ObraVan.qdEncrypt
// (the decrypted bytes) call. No part holds its cipher and nothing gives it, and by the owner's rule no decoder is
// written: it refuses, and both callers' own error paths (catch: "" or null) show.
using System;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public static class QdUtils
    {
        public static string CheckDecrypt(byte[] data)
        {
            throw new NotSupportedException("The bill-file decryption is not available in this build.");
        }
    }
}

namespace ObraVan
{
    public static class QdUtils
    {
        public static byte[] CheckDecrypt(byte[] data)
        {
            throw new NotSupportedException("The bill-file decryption is not available in this build.");
        }
    }
}
