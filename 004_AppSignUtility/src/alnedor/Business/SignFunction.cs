// Written from its callers (FormMain, FormSelectedPic, OcxTrustSignPDF*): the chosen way of
// signing. signFunctionNo 0 = normal seal, 1 = keyword seal, 2 = cross-page seal; crossType 1 right, 2 left-right,
// 3 left, 4 top-bottom; pages are 1-based (0 = not set).
namespace alnedor.Business
{
    public class SignFunction
    {
        public int signFunctionNo = 0;
        public bool isContinueSign = false;
        public string pdfSignKeyWord = "";
        public short crossType = 1;
        public int firstPage = 0;
        public int lastPage = 0;
        public float firstSize = 0;
        public float lastSize = 0;
        public double offSet = 0;
        public bool isPrintDouble = false;
    }
}
