/*
 * Certificate request generation parameters: mode, subject, provider name and type, container, key
 * spec, and key and hash algorithm codes, plus the opation integer.
 */
namespace garverex.esa.pri.model.req
{
    namespace skf
    {
        internal class SkfGenCsrReq : PCIHeader
        {
            public int mode { get; set; }
            public string subject { get; set; }
            public string provName { get; set; }
            public int provType { get; set; }
            public string containerName { get; set; }
            public int keySpec { get; set; }
            public int keyAlg { get; set; }
            public int hashAlg { get; set; }
            public int opation { get; set; }
        }
    }
}
