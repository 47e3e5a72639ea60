// Own code of TorveRex.Pro written for the build: the file-type codes of the documents RejectBidderCheckForm reads
// (the ChangFa and Decision documents, as Word files), handed to BasicDB.GetAllFileFilter, which
// takes a lower-case code as a file extension. The names give the extensions; nothing gives other values.
namespace TorveRex.Pro.ProForm
{
    public static class TenderHouseCode
    {
        public const string ChangFaDoc = "doc";
        public const string ChangFaDocx = "docx";
        public const string DecisionDoc = "doc";
        public const string DecisionDocx = "docx";
    }
}
