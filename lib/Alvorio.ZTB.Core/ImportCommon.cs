// Alvorio.ZTB.Core's ImportCommon, written from its callers (033 names it so, 062 loads it from Alvorio.ZTB.Core.dll),
// which puts the blank import database at a path before the bill check or a bid's import fills it
// (KaiBiaoManage, 009 TempFileOperate, 020/031/033 CheckBSForm): CopyDB the Access one (123.mdb), CopyDB2
// the SQLite one (123.db3). The database starts as an empty file (SQLite opens it as an empty database;
// the Access provider is Windows-only).
using System.IO;

namespace Alvorio.ZTB.Core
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
