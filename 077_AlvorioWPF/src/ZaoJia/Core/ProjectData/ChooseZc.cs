using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    #region 选择定额子厂实体
    /// <summary>
    /// 选择定额子厂实体（包括批量替换时的实体）
    /// </summary>
    public class ChooseZc
    {
        /// <summary>
        /// 选择定额子厂时选择的（厂名和系数）的集合
        /// </summary>
        public List<Alvorio.WPF.ZaoJia.Model.CostItem> ZcList;

        /// <summary>
        /// 切换材料价格时选择的厂家，工料机存价的ID
        /// </summary>
        public EnumTz Category;
        /// <summary>
        /// 工程项目发生改变，未保存
        /// </summary>
        public string change;
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal PriceInYss;
    }
    #endregion
}
