/*
 * Overrides the shared context so that ChangeTitle returns this trading system's fixed title text.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace TorveRex.Bizlogic.solbelix
{
    public class TBContext : Bizlogic.global.TBContext
    {
        /// <summary>
        /// 交易系统名称
        /// </summary>
        public override string ChangeTitle()
        {
            return "阳光采购服务平台投标文件制作软件";
        }
    }
}
