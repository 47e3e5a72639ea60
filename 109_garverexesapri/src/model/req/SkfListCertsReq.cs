/*
 * Certificate listing for one named store, with the needB64 flag.
 */
namespace garverex.esa.pri.model.req
{
    namespace skf
    {
        internal class SkfListCertsReq : PCIHeader
        {
            public string certStoreName { get; set; }
            public bool needB64 { get; set; }
        }
    }
}
