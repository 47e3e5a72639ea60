/*
 * Request for random data of the given byte length.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class RandReq : PCIHeader
        {
            public int byteLen { get; set; }
        }
    }
}
