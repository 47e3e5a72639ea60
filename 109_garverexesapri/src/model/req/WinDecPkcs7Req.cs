/*
 * Same fields as SkfDecPkcs7Req: several store names, with input and output each a type code plus
 * parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinDecPkcs7Req : PCIHeader
        {
            public string[] certStoreNames { get; set; }
            public int inType { get; set; }
            public string inParam { get; set; }
            public int outType { get; set; }
            public string outParam { get; set; }
        }
    }
}
