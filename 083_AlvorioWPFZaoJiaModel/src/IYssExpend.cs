using Alvorio.WPF.ZaoJia.Model.UndoRedos;
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// Extension contract for quota item processing in the estimate.
    /// </summary>
    public interface IYssExpend
    {
        /// <summary>
        /// 替换特殊字符
        /// </summary>
        string DealDebh(string debh);

        /// <summary>
        /// 设置防得特殊系数
        /// </summary>
        void SetDingeBzglf(ZaoJia_GC_Zhys dinge, ZaoJia_Property gc);

        /// <summary>
        /// 设置诱导时的得而特殊系数明细
        /// </summary>
        bool SetDefultCzysmx(ZaoJia_GC_Zhys dinge);

        /// <summary>
        /// 判断防得是否为特殊系数
        /// </summary>
        bool IsCzysDe(ZaoJia_GC_Zhys dinge);

        /// <summary>
        /// 编辑全子指标
        /// </summary>
        /// <param name="SelZhys">选中的指标</param>
        /// <param name="CurrentGC">工程</param>
        /// <param name="cmd">外部UnDo命令</param>
        void EditQz(ZaoJia_GC_Zhys SelZhys, ZaoJia_Property CurrentGC, XmProject_Data CurrentXm, UndoRedoData cmd);
    }
}
