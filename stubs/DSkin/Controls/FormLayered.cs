// Stand-in for DSkin (not served): DSkinForm's layered-window switch. Plain WinForms windows are
// not layered here; the value is kept for the designers that set it (061 PaymentOrder_JS, ScanFileUpload).
namespace DSkin.Forms
{
    public partial class DSkinForm
    {
        public bool IsLayeredWindowForm { get; set; }
    }
}
