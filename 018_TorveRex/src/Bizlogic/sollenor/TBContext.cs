/*
 * Replaces the inherited TBContext title with a fixed label followed by the BasicDB.BanBenHao
 * value.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using Alvorio.Data;

namespace TorveRex.Bizlogic.sollenor
{
    public class TBContext : TorveRex.Bizlogic.@global.TBContext
    {
        public override string ChangeTitle()
        {
            return "中国节能投标文件制作软件" + BasicDB.BanBenHao;
        }
    }
}
