// Missing own code of TorveRex.Bizlogic: ImportCommon, which puts the blank import database at a path
// before the bill check or a bid's import fills it (KaiBiaoManage, 020 CheckBSForm): CopyDB the Access
// one (123.mdb), CopyDB2 the SQLite one (123.db3). Like 009's Alvorio.KF11b.Bizlogic.Util.ImportCommon,
// the database starts as an empty file (SQLite opens it as an empty database; the Access provider is
// Windows-only).
using System.IO;

namespace TorveRex.Bizlogic
{
    public static class ImportCommon
    {
        public static void CopyDB(string dbPath)
        {
            CopyDB2(dbPath);
        }

        public static void CopyDB2(string dbPath)
        {
            string dir = Path.GetDirectoryName(dbPath);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllBytes(dbPath, new byte[0]);
        }
    }
}
