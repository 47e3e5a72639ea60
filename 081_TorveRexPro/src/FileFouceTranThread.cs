// Own code of TorveRex.Pro written for the build: FileFouceTranThread's file extensions, with which ZBAnalysisForm
// builds its file filter (BasicDB.GetAllFileFilter takes extensions). No part declares the class;
// written from that caller, each value the extension its name says.
namespace TorveRex.Pro
{
    public static class FileFouceTranThread
    {
        public const string dotExcel = ".xls";
        public const string dotExcelx = ".xlsx";
        public const string dotWord = ".doc";
        public const string dotWordx = ".docx";
    }
}
