// Own code written for the build: FileManager.GlobalConfigXml, the program's global settings file (beside the program)
// in which CtrHomeLoginMiniBase keeps the enterprise the user signs with. Its name is not in the sources:
// the value is chosen. It stands in the namespace the caller's using line names.
namespace TorveRex.Bizlogic.@global.File
{
    public static class FileManager
    {
        public const string GlobalConfigXml = "GlobalConfig.xml";
    }
}
