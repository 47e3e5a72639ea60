// Own code written for the build: rows and records the view models (044) show and that no part holds. Each has
// only the members its callers use.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>A conversion record of a quota item (换算记录).</summary>
    [Serializable]
    public partial class HszRecord : ModelBase { }

    /// <summary>A project template (工程模板) offered when a unit project is added.</summary>
    [Serializable]
    public partial class MubanList : ModelBase
    {
        public int ID { get; set; }
        public string Title { get; set; }
    }

    /// <summary>A row of the user's own material library to add to (我的材料库).</summary>
    [Serializable]
    public partial class Clk_RcjHz : CostLineItem { }

    /// <summary>A draft section row of the previous project (往期工程).</summary>
    [Serializable]
    public partial class SectionDraft : ModelBase { }

    /// <summary>A mix material of the user's library (我的材料 配比).</summary>
    [Serializable]
    public partial class MyCl_PbCl : ModelBase { }

    /// <summary>An information-price issue (信息价) of a region and period.</summary>
    [Serializable]
    public partial class XxjInfo : ModelBase { }

    /// <summary>A bill row shown in the weight-setting dialog (权重定义).</summary>
    [Serializable]
    public partial class QdShow : ModelBase { }

    /// <summary>A weight-setting combination (权重定义 组合).</summary>
    [Serializable]
    public partial class QzdyZhInfo : ModelBase { }

    /// <summary>A province entry of the market-price list.</summary>
    [Serializable]
    public partial class Infolist : ModelBase { }

    /// <summary>A main material by consumption (含量 主材).</summary>
    [Serializable]
    public partial class HlZcItem : ModelBase { }

    /// <summary>A main material by unit price (单价 主材).</summary>
    [Serializable]
    public partial class DjZcItem : ModelBase { }

    /// <summary>A price-index row (材价指数).</summary>
    [Serializable]
    public partial class Cjzs_All : ModelBase { }

    /// <summary>A node of the price-index tree.</summary>
    [Serializable]
    public partial class Cjzs_Tree : ModelBase { }

    /// <summary>The project information of a quota item (定额 工程信息).</summary>
    [Serializable]
    public partial class DezcGcxx : ModelBase { }

    /// <summary>A unit-match rule (单位匹配).</summary>
    [Serializable]
    public partial class Dwpp : ModelBase { }

    /// <summary>The unit-match rules as stored (单位匹配数据).</summary>
    [Serializable]
    public partial class DwppData : ModelBase { }

    /// <summary>A bill item as the bill dialog edits it.</summary>
    [Serializable]
    public partial class BillItemModel : ModelBase { }

    /// <summary>The supplement of a bill item.</summary>
    [Serializable]
    public partial class BillItemSupplementModel : ModelBase { }

    /// <summary>The answer of the user-information service.</summary>
    [Serializable]
    public partial class UserInfoResult { }

    public enum MyEnumCzzt { 新增工程, 修改预算, 导入预算, 导出预算 }

    public enum MyEnumYgzJsfs { 一般计税办法, 简易计税办法, 扣除税金, 不考虑税金, 甲供材料不采用 }

    public enum MyEnumCalMode { 新造价计算, 老造价计算 }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>An installation-fee calculation rule of the quota library (安装费用计算).</summary>
    [System.Serializable]
    public partial class ZaoJia_De_AzFyjs : ModelBase { }
}
