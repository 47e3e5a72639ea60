/*
 * Declares a factory contract whose single method returns an IDekData.
 */
namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    public interface IFactory
    {
        /// <summary>
        /// 创建项目数据实例
        /// </summary>
        /// <returns></returns>
        IDekData CreatDbEntity();
    }

  
}
