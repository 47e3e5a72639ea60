/*
 * Declares a writer of tagged blocks taken from a slice of an array.
 */
using Org.BouncyCastle.Asn1;

namespace y1EeG9p2yXQC6kGm35P
{
    internal interface IBlockWriter
    {
        void WriteBlock(int tag, byte[] data, int offset, int length);
    }
}
