// Missing rest of the COM interop source this part includes (the wrapper and event-provider
// source is here, the interfaces were not): interfaces with the members the wrapper calls.
namespace NorvoBex.SCCFCA.DeCryptAxLib
{
    /// <summary>Dispatch interface of the control, with the members its wrapper calls.</summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DDeCryptAx
    {
        string GetCertFromTwiceEncryptedSK(string bstrEncryptedTwiceSymKey);
        string GetDeCryptSK(string strEncryptedSK);
        string GetLastError();
    }

    /// <summary>Event interface of the control; the wrapper handles no events.</summary>
    public interface _DDeCryptAxEvents { }

    public interface _DDeCryptAxEvents_Event { }
}

namespace DECRYPTAXLib.DYCA
{
    /// <summary>Event interfaces for DYCA's copy of the decrypt control's event provider.</summary>
    public interface _DDeCryptAxEvents { }

    public interface _DDeCryptAxEvents_Event { }
}
