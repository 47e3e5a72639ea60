/*
 * Holds one System.Windows.Visibility value per option, so view elements can bind their Visibility
 * straight to these properties without a converter. The class has no logic: each member is a plain
 * auto-property that callers fill and read, and no property depends on another. An unassigned
 * property keeps the enum's default, Visibility.Visible, so an option shows unless something sets
 * it to Hidden or Collapsed. Setting a property raises no change notification, so a bound element
 * sees a new value only when its binding is re-evaluated or a different instance is supplied.
 */
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config
{
    /// <summary>
    /// 默认关联配置文件中配置功能显示较易
    /// </summary>
    public class EvdebexVisible
    {
        /// <summary>
        /// Collapsed removes the bound element from layout, while Hidden keeps its space reserved,
        /// so choose Collapsed where neighbouring controls should close the gap.
        /// </summary>
        public Visibility EvdebexCzzt { get; set; }
        /// <summary>
        /// 备注标志
        /// </summary>
        public Visibility IsBeiZhu { get; set; }
        public Visibility IsGlDe { get; set; }
        public Visibility IsCgDw { get; set; }
        /// <summary>
        /// 魔板钢筋/其他资料导入
        /// </summary>
        public Visibility IsMbGj { get; set; }
        /// <summary>
        /// 换算功能
        /// </summary>
        public Visibility IsHuansuan { get; set; }
        /// <summary>
        /// 清单自带换算功能
        /// </summary>
        public Visibility IsHuansuanQD { get; set; }
        /// <summary>
        /// 刷油
        /// </summary>
        public Visibility IsShuaYou { get; set; }
        /// <summary>
        /// 主交叉计算表
        /// </summary>
        public Visibility IsZhuJiaoBan { get; set; }
        /// <summary>
        /// 自动定额
        /// </summary>
        public Visibility IsAutoDingE { get; set; }
        /// <summary>
        /// 生成清单
        /// </summary>
        public Visibility IsAutoQingDan { get; set; }
        /// <summary>
        /// IsAutoInsertBlankQD and IsAutoInsertBlank on the next line are separate values; setting
        /// one leaves the other unchanged.
        /// </summary>
        public Visibility IsAutoInsertBlankQD { get; set; }
        public Visibility IsAutoInsertBlank { get; set; }
        public Visibility IsAutoDeSl { get; set; }
        public Visibility IsJsshJscClear { get; set; }
        public Visibility IsZcXf { get; set; }
        public Visibility IsAutoInsetFb { get; set; }
        /// <summary>
        /// 新增工程自动插入其可插入的分部
        /// </summary>
        public Visibility IsAutoSelfFb { get; set; }
        public Visibility IsAnGuiFan { get; set; }
        public Visibility GclDigital { get; set; }
        /// <summary>
        /// 生成清单时自动生成字母编号
        /// </summary>
        public Visibility IsZimuAuto { get; set; }
        public Visibility UndoRedos { get; set; }
        public Visibility IsQingDanDjTiShi { get; set; }
        public Visibility IsBzjTz { get; set; }
        /// <summary>
        /// 用一级菜单代替ribbon顶级菜单
        /// </summary>
        public Visibility RibbonFlag { get; set; }
        /// <summary>
        /// XxjCity and XxjYear below are also separate, so showing one does not show the other.
        /// </summary>
        public Visibility WinShow { get; set; }
        public Visibility XxjCity { get; set; }
        public Visibility XxjYear { get; set; }
        public Visibility AdShow { get; set; }
        /// <summary>
        /// 显示主题
        /// </summary>
        public Visibility Theme { get; set; }
        /// <summary>
        /// 工具条按钮是否为复杂模式（其它模式）
        /// </summary>
        public Visibility ToolbarStyle { get; set; }
        /// <summary>
        /// 工料机是否显示算术表
        /// </summary>
        public Visibility IsGlSj { get; set; }
        /// <summary>
        /// 是否显示子项添加规费
        /// </summary>
        public Visibility ShowZcxf { get; set; }
        /// <summary>
        /// 是否显示定额工程量表中的大列工程量
        /// </summary>
        public Visibility DwgcNum { get; set; }
        /// <summary>
        /// 清单已有定额自动定额
        /// </summary>
        public Visibility QdAutoDe { get; set; }
        /// <summary>
        /// Visibility is a value type, so reading any of these properties never yields null; checks
        /// should compare against Visible, Hidden or Collapsed.
        /// </summary>
        public Visibility IsScrollView { get; set; }
        public Visibility IsQingDanAutoBZJ { get; set; }
        /// <summary>
        /// 引入时保留引入工程量
        /// </summary>
        public Visibility CopyKeepQ { get; set; }
        public Visibility AutoDelBlankRow { get; set; }
        public Visibility NotAutoDlfMc { get; set; }
        public Visibility IsInsertDeByLongName { get; set; }
        public Visibility CheckJe { get; set; }
        /// <summary>
        /// 定额提升(仅福建)
        /// </summary>
        public Visibility DjUp { get; set; }
        /// <summary>
        /// 子目提升(仅福建)
        /// </summary>
        public Visibility ZjUp { get; set; }
        /// <summary>
        /// 结算选择时提示(仅福建)
        /// </summary>
        public Visibility IsTjfsSelNotified { get; set; }
        /// <summary>
        /// 从别的项目复制
        /// </summary>
        public Visibility CopyGcl { get; set; }
        /// <summary>
        /// 引用清单保存预算
        /// </summary>
        public Visibility CopyKeepYssj { get; set; }
        public Visibility DeAddMode { get; set; }
        /// <summary>
        /// 已完成工程量清单冻结列
        /// </summary>
        public Visibility QdFrozenCol { get; set; }
        /// <summary>
        /// 已完成工程量子目冻结列
        /// </summary>
        public Visibility CsFrozenCol { get; set; }
        /// <summary>
        /// Adding an option only needs another property here, since no member of the class lists or
        /// counts the others.
        /// </summary>
        public Visibility ShowGghs { get; set; }
    }
}
