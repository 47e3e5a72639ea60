// MessageObject's file names of the detection tools (057 ReportBuilder, RepairTool), declared
// nowhere in the first commit. Their texts are not known: each holds its own name. The callers
// append EPCA_SERVER_DLL_FILENAME and DICFILE straight to the program folder, so those carry the
// leading separator; EPDRIVER_HTML is joined with Path.Combine and then gets the driver version.
using System.IO;

namespace MessageObject
{
    public static class Util
    {
        public static readonly string EPCA_SERVER_DLL_FILENAME = Path.DirectorySeparatorChar + "EPCA_SERVER_DLL_FILENAME";
        public const string EPDRIVER_HTML = "EPDRIVER_HTML";
    }

    public static class DicFile
    {
        public static readonly string DICFILE = Path.DirectorySeparatorChar + "DICFILE";
    }
}
