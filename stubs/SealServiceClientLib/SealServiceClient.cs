// Stands in for SealServiceClientLib, the client of a remote seal-merge service. Its protocol is
// not available here, so this is a plain stand-in that merges nothing: every call returns no bytes,
// which the caller treats as a failed merge.
namespace SealServiceClientLib
{
    public interface ISealServiceClient
    {
        byte[] CallServiceMergeSeal(string url, byte[] document, string param, int type);
    }

    public class SealServiceClientFactory : ISealServiceClient
    {
        public static ISealServiceClient Instance { get; } = new SealServiceClientFactory();

        public byte[] CallServiceMergeSeal(string url, byte[] document, string param, int type)
        {
            return new byte[0];
        }
    }
}
