using System.Collections.Generic;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// 造价基础数据类型
    /// </summary>
    public enum JmbLx
    {
        /// <summary>
        /// Members pair one-to-one with RggzLx by value, so keep the numbering aligned when adding
        /// types.
        /// </summary>
        Xxj = 0, //详细价   未安装设备费基础单价类型：招标，清单默认使用此
        TbqXxj = 1,//投标期工料机价格类型
        JsqXxj = 2//结算期工料机价格类型
    }

    /// <summary>
    /// 人工费定额类型
    /// </summary>
    public enum RggzLx
    {
        Xxj = 0,//详细价
        TbqXxj = 1,//投标期人工价格类型
        JsqXxj = 2//结算期人工价格类型
    }

    /// <summary>
    /// Shared display contract for both combo box kinds; only the selection callback differs
    /// between them.
    /// </summary>
    public interface IComboBoxItemBase
    {
        /// <summary>
        /// 选中的序号
        /// </summary>
        int SelIndex { get; }

        /// <summary>
        ///  ComboBoxItem 的宽度
        /// </summary>
        int Width { get; }

        /// <summary>
        ///  ComboBoxItem 的内容
        /// </summary>
        List<object> lstContent { get; }

        /// <summary>
        ///  ComboBoxItem 图片
        /// </summary>
        List<ImageSource> lstImages { set; get; }

        /// <summary>
        /// 动态 工具提示
        /// </summary>
        object ScreenTipDescription { get; }
    }


    public interface IComboBoxItemCommon : IComboBoxItemBase
    {
        /// <summary>
        /// Receives the index and its content item along with the unit-project data and price type.
        /// </summary>
        void OnSelChanged(int index, object data, ZaoJia_Property dwgc, JmbLx lx);
    }


    /// <summary>
    /// Used for labour items, so the callback also carries the material category and labour price
    /// type.
    /// </summary>
    public interface IComboBoxItemRggz : IComboBoxItemBase
    {
        void OnSelChanged(int index, object data, ZaoJia_Property dwgc, RcjLeibie lb, RggzLx lx);
    }
}
