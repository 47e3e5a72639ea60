/*
 * CSP listing request with a mode code and a parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinListCspReq : PCIHeader
        {
            public int mode { get; set; }
            public string param { get; set; }
        }
    }
}
