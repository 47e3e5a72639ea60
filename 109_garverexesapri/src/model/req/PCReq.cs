/*
 * Request with a string, a long operation code and a parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class PCReq : PCIHeader
        {
            public string pcp { get; set; }
            public long op { get; set; }
            public string param { get; set; }
        }
    }
}
