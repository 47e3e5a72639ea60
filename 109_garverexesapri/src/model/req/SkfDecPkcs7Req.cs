/*
 * Decryption request over several named stores; input and output are each a type code plus
 * parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace skf
    {
        internal class SkfDecPkcs7Req : PCIHeader
        {
            public string[] certStoreNames { get; set; }
            public int inType { get; set; }
            public string inParam { get; set; }
            public int outType { get; set; }
            public string outParam { get; set; }
        }
    }
}
