// Stand-in for the COM type library's event (source) interface XTXAppCOMLib._IXTXAppEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace XTXAppCOMLib
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IXTXAppEvents
    {
        void OnUsbkeyChange();
        void OnUsbkeyInsert();
        void OnUsbkeyRemove();
    }
}
