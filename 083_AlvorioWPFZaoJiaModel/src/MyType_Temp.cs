using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// Whether the unit price or the total price is held fixed when values change.
    /// </summary>
    public enum CtrlChangeEnum
    {
        固定单价 = 0,
        固定总价 = 1
    }

    /// <summary>
    /// Categories that are backed up before adjustment, such as concrete, mortar and project-wide
    /// reductions.
    /// </summary>
    public enum EnumBackup
    {
        商品砼,
        预拌砂浆,
        含量调整,
        工程下浮_sl,
        工程下浮_xxj
    }

    #region 云储存的枚举
    /// <summary>
    /// Status of cloud pricing; the numbers are set explicitly, so keep them as they are.
    /// </summary>
    public enum EnumCloud
    {
        未处理 = 0,
        组价成功 = 1,
        待确认 = 2,
        组价失败 = 3,
    }
    #endregion 云储存的枚举

    /// <summary>
    /// The tax calculation method; 4 is a second input-tax deduction alongside 2.
    /// </summary>
    public enum EnumCsFs
    {
        调整系数 = 0,
        税率反算 = 1,
        扣减进项税 = 2,
        出厂税率计算 = 3,
        扣减进项税2 = 4
    }

    public enum EnumCzzt
    {
        招标,
        投标,
        招标控制,
        结算,
        审核
    }

    public enum EnumDBLX
    {
        支票 = 0,
        电汇 = 1,
        汇票 = 2,
        现金 = 3,
        保函 = 4,
        其他 = 5
    }

    public enum EnumInsertZhys
    {
        向前一行 = 0,
        插入 = 1,
        向后一行 = 2,
        同级之后 = 3,
        同级最后 = 4,
        新增 = 5
    }

    /// <summary>
    /// Values are not sequential: 2 and 0 are the national list methods, and the 100, 200 and 300
    /// ranges hold regional variants. Keep them stable.
    /// </summary>
    public enum EnumJJFF
    {
        GB13清单计价 = 2,
        GB08清单计价 = 0,
        定额计价 = 1,
        SD17清单计价 = 201,
        SD17定额计价 = 101,
        HB全费用清单计价 = 301,
        // Written for the build: the four pricing methods 044's ProjectInfoRecord maps the 3020 codes 01-04 to;
        // values chosen, apart from the others.
        清单计价 = 3,
        全费用综合单价计价 = 4,
        工料单价计价 = 5,
        // Written for the build: the kinds Settings keys column layouts by (OR-ed with 0, 1 or 3); their values
        // are not known, these keep clear of the low bits.
        清单 = 16,
        概算 = 32,
        其它 = 48
    }

    public enum EnumJglx
    {
        砖混结构,
        框架结构,
        排架结构,
        构筑物工程,
        零星工程,
        框架剪力墙,
        筒体机构,
        桁架结构,
        网架结构,
        拱式结构,
        悬索结构,
        薄壁空间结构,
    }

    /// <summary>
    /// Starts at 1, so the default value 0 names no member.
    /// </summary>
    public enum EnumJqfs
    {
        按13清单规范 = 1,
        协商定价,
        自定义公式
    }

    // 计算审核过程中发现BUG时跳转的节点
    public enum EnumJssh
    {
        /// <summary>
        /// Value 0 means no node to jump to.
        /// </summary>
        NULL = 0,
        无 = NULL,
        FirstNode = 1,
        结算审核_Dx = 2,
        标内清单 = 3,
        变更与缺项 = 4,
        现场签证 = 5,
        结算汇总 = 6,
        合同工程_Dx = 7,
        合同工程 = 8,
        // The members below are named by the settlement views and rows (044 QdCsItem, 086, 089 JjcxView);
        // nothing gives their values, so they are chosen, each distinct.
        工程核算 = 9,
        Jsgch = 10,
        Jssh1 = 11,
        JSSL = 12,
        JSFZ = 13,
        JSHJ = 14,
        GDZ = 15,
        JSDED = 16,
        JSXHL = 17,
        JSZS_ADD = 18,
        JSLR_ADD = 19,
        JSER = 20,
        JSSAN = 21,
        // The inspection modes of 065's RcjHzJiaoshenView_Hun; chosen values, each distinct.
        验槽 = 22,
        验槽台账 = 23,
        隐蔽工程 = 24,
        // The correction modes of 065's QtxmAccountView_Hun; chosen values, each distinct.
        更正项目添加 = 25,
        更正项目审核 = 26,
        更正项删除 = 27
    }

    /// <summary>
    /// 主材类型
    /// </summary>
    public enum EnumQzdyZbcl
    {
        /// <summary>
        /// Starts at 1, so 0 is not a valid type.
        /// </summary>
        暂估价材料 = 1,
        差额材料 = 2,
        指数材料 = 3,
    }

    public enum EnumRcjEqual
    {
        Defult,
        All,
        Base,
        SetDezcBh,
        InsertDe,
        InsertDeNoDej,
        Replace,
        // Named by 044's machinery-fee statistics (JxfTJViewModel: a quota line's price kinds); its value is chosen.
        GEGONGJI,
    }

    public enum EnumTzfs
    {
        造价信息差额调整法,
        价格指数差额调整法
    }

    //项目类别/专业类别
    public enum EnumZYLB
    {
        /// <summary>
        /// Starts at 1; later members count up in order, so inserting one shifts every later value.
        /// </summary>
        土建 = 1,
        装饰,
        安装,
        市政,
        园林,
        修缮,
        轨道,
        矿山,
        修缮土建,
        修缮安装,
        修缮加固,
        养护,
        民防,
        公用管线,
        大型土石方工程,
        仿古,
        园林绿化养护,
        古修,
        抗震加固,
        爆破,
        构筑物,
        环境卫生,
        安全文明,
        市政维护,
        城市地下综合管廊,
        管廊土建,
        管廊安装,
        冶金,
        人防
    }

    /// <summary>
    /// Explicit values from 0 to 11; keep them as they are.
    /// </summary>
    public enum EnumZhysRef
    {
        ShaJiangGl = 0,
        BShaJiangGl = 1,
        ShuaY = 2,
        ShuaYGl = 3,
        AzFyDe = 4,
        AzDe = 5,
        Zhujb = 6,
        ZhujbGl = 7,
        Hsgs = 8,
        HsgsGl = 9,
        Mbgjcg = 10,
        Hntcg = 11
    }

    public enum EnumZlcn
    {
        合格 = 0,
        优良 = 1,
        省优 = 2,
        市优 = 3
    }

    // A class, not an enum: its one user (CostGroup) reads Code, compares it with null and looks
    // categories up by fee code (GetATypesFromFyDm). The former members stand as its instances.
    [System.Serializable]
    public class FeeCategory
    {
        public string Code { get; private set; }

        private FeeCategory(string code)
        {
            Code = code;
        }

        public static readonly FeeCategory 子目费用 = new FeeCategory("0");
        public static readonly FeeCategory 清单费用 = new FeeCategory("1");
        public static readonly FeeCategory 措施费用 = new FeeCategory("2");
        public static readonly FeeCategory Null = new FeeCategory("3");
        public static readonly FeeCategory 子目费用_清单挑选 = new FeeCategory("4");
        public static readonly FeeCategory 分部费用 = new FeeCategory("5");

        private static readonly FeeCategory[] All = { 子目费用, 清单费用, 措施费用, Null, 子目费用_清单挑选, 分部费用 };

        /// <summary>The categories whose fee code is fydm (none for an unknown or null code). Each category's code
        /// is its value in the first commit's enum FeeCategory, as text; CostGroup.CategoryName's setter is handed
        /// what its getter gives (category.Code), so a group reads back the category it was given.</summary>
        public static System.Collections.Generic.List<FeeCategory> GetATypesFromFyDm(string fydm)
        {
            var lst = new System.Collections.Generic.List<FeeCategory>();
            foreach (var c in All)
                if (c.Code == fydm)
                    lst.Add(c);
            return lst;
        }
    }

    public enum SaveOptionalEnum
    {
        Save, SaveAs, SaveAsInThread, SaveWithOutSerialize,
        // Members the callers use (085, 046, 065, XmProject_Data.SetSaveAs: Enum1-3 are bits tested with &).
        Default = Save,
        AlwaysSaving = 4,
        全部保存 = 8,
        Enum1 = 0x10,
        Enum2 = 0x20,
        Enum3 = 0x40
    }

    public enum VersionType
    {
        /// <summary>
        /// Edition flags, with 0 for the full release.
        /// </summary>
        ZhengShi = 0x0,
        Study = 0x1,
        Beta = 0x2,
        Net = 0x3,
        CA = 0x4
    }

    public enum isOK
    {
        OK,
        未指定清单项,
        未指定措施项,
        Null
    }
}

namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    /// <summary>
    /// Whether a lookup matches by id or by code.
    /// </summary>
    public enum FanShi
    {
        //方式
        ByID,
        ByBh
    }

    //核心查询依据
    public enum FindDeCore
    {
        Bh,
        Mc,
        BhOrMc
    }

    //核心查询依据
    public enum FindQdCore
    {
        Bh,
        Mc,
        BhOrMc
    }

    //核心查询依据
    public enum FindRcjCore
    {
        /// <summary>
        /// Resource searches match the name or the specification together, unlike quota and bill
        /// searches.
        /// </summary>
        Bh,
        McOrGg,
        BhOrMcOrGg
    }
}
