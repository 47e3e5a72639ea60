/*
 * Holds an entity class that adds nothing of its own to what it inherits from QingBiaoBase.
 */
namespace Alvorio.PingBiao.QingBiao.Eco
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
        /// Does nothing here, but because it is virtual a subclass may override it to clear its own
        /// state.
        /// </summary>
        public virtual void Reset()
        {
        }
    }
}
