// Stand-in for the COM type library's dispatch interface BellaLio._DGalsaToTool (the library is not in the sources):
// only the members the AxHost wrapper AxGalsaToTool.cs calls, with the signatures the wrapper gives them.
using System.Runtime.InteropServices;

namespace BellaLio
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DGalsaToTool
    {
        string MakeSeal(int index, string strlic);
        string ReadImgData(int index, string strlic);
        string GetSealXS(string strlic);
        string MakeSealExt(int index, string strImg, string strlic);
        string GetEndTime(int index, string strlic);
        string GetEndTimeXS(string strlic);
        string ModSeal(int index, string strImg, string strlic);
        string MakeNewSeal(int index, string struserinfo, string strsealinfo, string strlic);
    }
}
