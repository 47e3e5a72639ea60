/*
 * Provider listing request with a mode code and a parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace skf
    {
        internal class SkfListProvReq : PCIHeader
        {
            public int mode { get; set; }
            public string param { get; set; }
        }
    }
}
