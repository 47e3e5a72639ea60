/*
 * Locates a private key by provider name, type and device type, application and container, with a
 * signing-key flag.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMPrikeyinfo
    {
        public string providerName { get; set; }
        public long providerType { get; set; }
        public long providerDevType { get; set; }

        public string appName { get; set; }
        public string containerName { get; set; }

        public bool isSignKey { get; set; }
    }
}
