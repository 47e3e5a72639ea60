/*
 * Reply with a long ret, a string and three integer fields, and with notBefore and notAfter as
 * int, unlike JMCert's long.
 */
using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace global
    {
        internal class PCResp : CoreResp
        {
            public long ret { get; set; }
            public string pci { get; set; }
            public int LV { get; set; }
            public int PI { get; set; }
            public int PV { get; set; }
            public int notBefore { get; set; }
            public int notAfter { get; set; }
        }
    }
}
