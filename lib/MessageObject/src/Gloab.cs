// MessageObject's process-wide values set by the mobile-certificate scan (095 CheckCertificates).
namespace MessageObject
{
    public static class Gloab
    {
        public static string MobileCertSign = "";
        public static string MobileCertEnc = "";
        /// <summary>Serial number of the scanned signing certificate.</summary>
        public static string BztDogNum = "";
    }

    /// <summary>The two certificates of a key pair, named in the getCert message.</summary>
    public enum CertType
    {
        Sign,
        Encrypt
    }

    /// <summary>Keys of DetectionContext.Controls.</summary>
    public static class DetectID
    {
        /// <summary>Name of the CA hardware key in use (e.g. one containing "SECURID").</summary>
        public const string CA_HARDWARE_KEY = "CA_HARDWARE_KEY";
    }
}
