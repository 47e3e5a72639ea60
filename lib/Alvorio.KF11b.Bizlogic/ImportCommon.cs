// Alvorio.KF11b.Bizlogic.Util.ImportCommon (own class not in the repo), written from its caller
// (009's TempFileOperate.GetDB2Path): puts a blank import database at the path. SQLite opens an
// empty file as an empty database, which the area import plug-ins then fill.
using System.IO;

namespace Alvorio.KF11b.Bizlogic.Util
{
    public class ImportCommon
    {
        public static void CopyDB2(string db2Path)
        {
            string dir = Path.GetDirectoryName(db2Path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllBytes(db2Path, new byte[0]);
        }
    }
}
