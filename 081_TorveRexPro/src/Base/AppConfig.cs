// Own code of TorveRex.Pro written for the build: the file kinds BSCheckFileBase (the bill check's file chooser)
// names. RELATEDTYPE is the slot a chosen file goes to, with the codes its ShowSelectFileView
// switches on ("11" tender file, "12" bid file, "18" section bill). AppConfig holds the file
// extensions (lower case: the chooser compares them with a lower-cased file name) of the tender
// files and of the packed files, each in its new and old form; nothing gives them: chosen.
namespace TorveRex.Pro.Base
{
    public static class RELATEDTYPE
    {
        public const string ZBFlie = "11";
        public const string TBFile = "12";
        public const string QDFile = "18";
    }

    public static class AppConfig
    {
        public const string ZBEXT = ".zbf";
        public const string ZBEXTOLD = ".zbfile";
        public const string SZEXT = ".szf";
        public const string SZEXTOLD = ".szfile";
    }
}
