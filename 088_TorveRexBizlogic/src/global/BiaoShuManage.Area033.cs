// Written for TorveRex.Bizlogic: the economic-bid MD5 check (BasicDB.EnableEconFileHashCheck,
// "是否进行 经济标MD5验证") that 033's BiaoShuManage runs on the bill it packs. Written from that caller:
// what the hash is held against is not in the sources; here it is the project's stored economic files
// (TBFiles types 330 and 990, the ones the caller writes out), so a bill that is not one of them stops
// the build.
using System.Data;
using System.IO;
using System.Security.Cryptography;

namespace TorveRex.Bizlogic.@global
{
    public partial class BiaoShuManage
    {
        /// <summary>Throws NorvoBexException when the bill at econFile is not, by its MD5, one of the project's economic files.</summary>
        protected virtual void CheckEconEhash(string econFile)
        {
            using (MD5 md5 = MD5.Create())
            {
                string hash = System.Convert.ToBase64String(md5.ComputeHash(File.ReadAllBytes(econFile)));
                foreach (DataRowView row in TBContext.ProjectFileInfo.ExecuteDataView("select BinFile from TBFiles where FileType in ('330','990')"))
                {
                    byte[] bts = row["BinFile"] as byte[];
                    if (bts != null && System.Convert.ToBase64String(md5.ComputeHash(bts)) == hash)
                    {
                        return;
                    }
                }
            }
            throw new TorveRex.Bizlogic.Common.NorvoBexException("经济标文件MD5校验不通过，请重新导入经济标文件！");
        }
    }
}
