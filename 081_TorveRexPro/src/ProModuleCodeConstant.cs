// Own code of TorveRex.Pro written for the build: the module codes FrmViewProject opens a project file and makes a new
// one under (ProModuleCodeConstant.PROJECTMC, PROJECTEXPORT). No part gives their values: each holds its
// name as text (they only need to differ, and to match between the window's two uses).
namespace TorveRex.Pro
{
    public static class ProModuleCodeConstant
    {
        public const string PROJECTMC = "PROJECTMC";
        public const string PROJECTEXPORT = "PROJECTEXPORT";
    }
}
