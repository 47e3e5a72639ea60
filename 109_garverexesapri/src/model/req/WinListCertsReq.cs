/*
 * Certificate listing over several stores, unlike SkfListCertsReq's single store, with the needB64
 * flag.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinListCertsReq : PCIHeader
        {
            public string[] certStoreNames { get; set; }
            public bool needB64 { get; set; }
        }
    }
}
