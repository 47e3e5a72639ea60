// Written for TorveRex.Bizlogic: the name of a qualification (资质) category code of
// BasicDB.ZiZhiCodes, for 052's ScanFileImport tree. The code-to-name table is not in the sources:
// the code is the name shown.
namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The shown name of the qualification category code (the code itself: the names are not in the sources).</summary>
        public virtual string GetZiZhiNameByCode(string code)
        {
            return code;
        }
    }
}
