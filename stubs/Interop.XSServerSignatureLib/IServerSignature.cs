// Stands in for XSServerSignatureLib.IServerSignature, the COM interface of the server-side PDF
// signature merge component (created by the caller from CLSID DE87EF62-...). Only the interface
// is needed: the caller creates the COM object itself; where the component is not registered
// (e.g. on Linux) that creation fails in the caller.
namespace XSServerSignatureLib
{
    public interface IServerSignature
    {
        string XSCalcHash(string filePath);
        void XSAddMergeDataFromFileEx(string mergeDataFile, string drsFile);
        int XSMergeSignatureEx(string pdfPath, string password);
        void RemoveAll();
        void AddMergeData(string data);
        int MergeFile(string pdfPath, string password);
    }
}
