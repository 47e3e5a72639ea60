using SelveMex.selvemex.bean;

namespace SelveMex.selvemex.api
{
    /// <summary>
    /// What the host supplies to the signing actions (Default2OutImpl is the sample): the PDF bytes,
    /// where the signed PDF goes, the signer's certificate and seal, and the signature of a digest.
    /// </summary>
    public interface OutImplAPI
    {
        byte[] getPDF(Pdf pdf);
        void dealPDF(Pdf pdf, byte[] file);
        string createToken();
        string getSignCert(string devicenum);
        string getSealImg(string unitorgnum);
        string dealDegist(Pdf pdf, string degist);
        SignResult getSignedVal(Pdf pdf, string degistid);
        string GetCertSN();
        void dealSignInfo(Pdf pdf, string signinfo);
        void dealSealInfo(Pdf pdf, string sealInfo);
    }
}
