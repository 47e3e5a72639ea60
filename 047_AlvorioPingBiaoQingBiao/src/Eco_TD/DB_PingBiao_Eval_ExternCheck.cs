/*
 * Declares the same empty entity class as the Eco namespace does, but under the Eco_TD namespace.
 */
namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    using Alvorio.PingBiao.QingBiao;

    /// <summary>
    /// 
    ///					[外部专家复核-复核信息表] [DB_PingBiao_Eval_ExternCheck] => [E_PingBiao_Eval_ExternCheck] 实体类
    /// 
    /// </summary>
    public class DB_PingBiao_Eval_ExternCheck: QingBiaoBase {
        public DB_PingBiao_Eval_ExternCheck()
        {
        }

        /// <summary>
        /// Has an empty body, so on this class a call leaves the object as it was.
        /// </summary>
        public virtual void Reset()
        {
        }
    }
}
