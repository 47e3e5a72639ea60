/*
 * Request carrying two generic strings and one integer on top of the header.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class CspCtrlReq : PCIHeader
        {
            public string paramA { get; set; }
            public int paramB { get; set; }
            public string paramC { get; set; }
        }
    }
}
