// Two more names of ActiveX wrappers whose source this part holds.
// AxDECRYPTAXLib.AxDeCryptAx is the decrypt control (CLSID F87E0652-...) that
// NorvoBex.SCCFCA.AxDeCryptAxLib wraps; AxJITDSIGNLib_JXCA.AxJITDSign is the JITDSign control
// that AxJITDSIGNLib wraps. Joined to those wrappers, not copied.
namespace AxDECRYPTAXLib
{
    public class AxDeCryptAx : NorvoBex.SCCFCA.AxDeCryptAxLib.AxDeCryptAx
    {
    }
}

namespace AxJITDSIGNLib_JXCA
{
    public class AxJITDSign : AxJITDSIGNLib.AxJITDSign
    {
    }
}
