/*
 * Gathers the UI configuration for the information screens into one XtSet_UI container: a field
 * per screen section, plus Ribbon tabs, hidden print entries and help items. All are public fields
 * without initializers, so each is null until a caller assigns it, and the lists must be created
 * before items are added. RibbonItem pairs a tab's internal name with its displayed label through
 * simple get/set properties.
 */
using System.Collections.Generic;


using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    //信息界面的选项
    public class XtSet_UI
    {
        #region Ribbon选项卡的UI设置
        /// <summary>
        /// Null until assigned; the list keeps tabs in the order they are added.
        /// </summary>
        public List<RibbonItem> RibbonUI;
        #endregion

        #region 新建算量.工程信息UI配置
        /// <summary>
        /// Shares its region title with ProjectOverview below, but the two are separate fields of
        /// separate types.
        /// </summary>
        public ProjectInfoUI ProjectInfo;
        #endregion

        #region 新建算量.工程信息UI配置
        public ProjectOverviewUI ProjectOverview;
        #endregion

        #region 新建算量.造价计价模式UI配置
        public QueryPanel PriceQuery;
        #endregion

        #region 新建算量.清单信息UI配置
        public HiddenItemHolder ItemList;
        #endregion

        #region 新建算量.措施费信息UI配置
        public HiddenItemUi MeasureItem;
        #endregion

        #region 新建算量.定额信息UI配置
        public ColumnListUi ChargeItem;
        #endregion

        #region 新建算量.其他项目UI配置
        public EntryListHolder OtherItem;
        #endregion

        #region 新建算量.人材机汇总UI配置
        public TreeGridSettings LaborMaterialSummary;
        #endregion

        #region 新建算量.单位汇总UI配置
        public ItemListHolder UnitSummary;
        #endregion

        #region 打印配置的隐藏功能
        public List<HiddenItem> PrintHidden;
        #endregion

        public List<HelpItem> LstHelpItem; //帮助设置
    }

    /// <summary>
    /// Ribbon选项卡
    /// </summary>
    public class RibbonItem
    {
        /// <summary>
        /// Read and written only by Name and Label; both start null.
        /// </summary>
        private string nameField;
        private string labelField;

        /// <summary>
        /// 选项卡英文名
        /// </summary>
        public string Name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }
        /// <summary>
        /// 选项卡中文名
        /// </summary>
        public string Label
        {
            get
            {
                return labelField;
            }
            set
            {
                labelField = value;
            }
        }
    }

    /// <summary>
    /// 工程信息界面UI设置
    /// </summary>
    public class ProjectInfoUI
    {
    }

    /// <summary>
    /// 工程信息界面UI设置
    /// </summary>
    public class ProjectOverviewUI
    {
    }
}
