/*
 * Chooses the database provider from a path's extension: exactly ".cbwdb" (a case-sensitive match)
 * selects Sqlite, and any other extension, or none, selects Access2007.
 */
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
using System.IO;

namespace Alvorio.FuZhu.PingBiao.Core.DB.DBHelper
{
    public class DBTypeCheck
    {
        /// <param name="DBPath"></param>
        /// <returns></returns>
        public ProviderType ServiceSwitch(string DBPath)
        {
            string fileExt = Path.GetExtension(DBPath);
            return fileExt == ".cbwdb" ? ProviderType.Sqlite : ProviderType.Access2007;
        }
    }
}
