// Stand-in for the COM type library's dispatch interface ObroTro._DEpH5Tool (the library is not in the sources):
// only the members the AxHost wrapper AxEpH5Tool.cs calls, with the signatures the wrapper gives them.
using System.Runtime.InteropServices;

namespace ObroTro
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DEpH5Tool
    {
        string ReadImgData(int index, string strlic);
        int CheckPin(int catype, string strpwd);
        string GetSignCert();
        string SignData(string data);
        int VerifyData(string data, string cert, string ds);
        string GetSealData(int catype);
        string DecSealData(string sealdata);
        string DecLicense(string lic);
        string GetDevSealData(int pDFType, string licenseKey);
        string GetSealXS(string strlic);
        string GetSealTG();
        string CertYouXiaoQi();
        string DecAsnSeal(string sealdata);
        string GetSealInfo(string index);
        string GetQZTime(int pDFType, string licenseKey);
    }
}
