namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// Request of CustomActions: the PDF path and, for getKeyWordPage, the keyword.
    /// </summary>
    public class CustomActionReq
    {
        public string pdfpath;
        public string keyword;
    }
}
