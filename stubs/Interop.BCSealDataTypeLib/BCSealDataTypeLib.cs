// Stand-in for the COM type library BCSealDataTypeLib (interop assembly Interop.BCSealDataTypeLib): the types 094_BCStandardDataLib names.
// Their IIDs and members are not in the sources; nothing calls a member on them.
using System.Runtime.InteropServices;

namespace BCSealDataTypeLib
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISealInfo
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CTempSign
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISigningInfo
    {
    }

}
