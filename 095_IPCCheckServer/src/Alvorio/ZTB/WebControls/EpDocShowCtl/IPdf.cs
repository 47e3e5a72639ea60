// Written from its callers: the PDF seal-control interface of the document-view assembly
// (Alvorio.ZTB.WebControls.EpDocShowCtl, declared nowhere; SignControl loads its implementation
// from Dll\Alvorio.ZTB.WebControls.dll by the SignatureCheckType setting). Only the members this
// program calls. 088, 096 and 100 name the same interface: it belongs in that assembly's own
// project once one exists, and this file then goes.
namespace Alvorio.ZTB.WebControls.EpDocShowCtl
{
    public interface IPdf
    {
        /// <summary>Signs the sample PDF with the key's seal; true when the seal was applied.</summary>
        bool SignCheck(string pdfFilePath, string pwd, string licenseKey);

        /// <summary>Number of seal images the key holds.</summary>
        int GetImgCnt(string licenseKey);
    }
}
