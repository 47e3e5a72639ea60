// Stands in for the Hebca SVS client library (Hebca.Svs.Client.SvsClient and its Transfer,
// SignType and VerifyFlag types), which asks a signature-verification server to verify a signature.
// Its protocol is not available here, so this is a plain stand-in that verifies nothing: every
// verification answers the error code NotVerified, and GetErrorMessage explains it.
namespace Hebca.Svs.Client
{
    public enum SignType { AttachP7 }

    public enum VerifyFlag { VerifyNone }

    public class SvsClient
    {
        /// <summary>The answer to every verification: the signature was not verified.</summary>
        public const int NotVerified = -1;

        private readonly Transfer.TcpTransfer transfer;

        public SvsClient(Transfer.TcpTransfer transfer) { this.transfer = transfer; }

        public int VerifyCertSign(SignType type, byte[] source, string signCert, string signature, VerifyFlag flag)
        {
            return NotVerified;
        }

        public string GetErrorMessage(int error)
        {
            return error == NotVerified ? "SVS client stand-in: no verification server (" + transfer.Host + ":" + transfer.Port + ")" : "error " + error;
        }
    }
}

namespace Hebca.Svs.Client.Transfer
{
    public class TcpTransfer
    {
        public string Host { get; private set; }
        public int Port { get; private set; }

        public TcpTransfer(string host, int port) { Host = host; Port = port; }
    }
}
