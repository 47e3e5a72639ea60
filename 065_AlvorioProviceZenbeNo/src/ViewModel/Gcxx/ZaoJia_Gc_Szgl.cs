/*
 * Holds the fields of a utility-tunnel cost project as properties. The properties carry display
 * metadata: DisplayName, Category, Description, SortOrder and, on some, ReadOnly. They also carry
 * key/code accessors that read and write values through a shared object. The class-level
 * attributes rank five categories, and each property's SortOrder ranks it within its own category.
 * Every property is a plain auto-property that stores only what is assigned to it. GetValue,
 * GetDoubleValue and SetValue instead go through CommonMethod.GetMethod(), and after a successful
 * write SetValue signals a change through CommonModel.GetModel().
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using Caliburn.Micro;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Resources.Sorting;
using Stimulsoft.Report;
using System;
using System.ComponentModel;
using System.Reflection;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    /// <summary>
    /// The numbers give the category ranks, not the order these attributes are written in: 请先选择工程类型
    /// is 1, 项目介绍 is 2, 计价依据 is 3, 工程概况 is 4 and 工程特征 is 5. Each string matches the Category
    /// attribute text used on the properties character for character.
    /// </summary>
    [CategorySortOrder("项目介绍", 2)]
    [CategorySortOrder("请先选择工程类型", 1)]
    [CategorySortOrder("计价依据", 3)]
    [CategorySortOrder("工程特征", 5)]
    [CategorySortOrder("工程概况", 4)]
    
    public class ZaoJia_Gc_Szgl : ModelBase
    {
        #region 个性化属性
        /// <summary>
        /// 根据key 和编码获取value
        /// </summary>
        public string GetValue(string key, string bm)
        {

            // Nothing is parsed or cached here; the text comes straight from the object
            // CommonMethod.GetMethod() returns, which is the same accessor SetValue writes
            // through.
            return CommonMethod.GetMethod().GetValue(key, bm);
        }

        /// <summary>
        /// Reads the same key/code value as text and turns it into a number, with anything that
        /// cannot be parsed mapped to zero.
        /// </summary>
        public double GetDoubleValue(string key, string bm)
        {
            string _value = GetValue(key, bm);
            double result = 0;
            // double.TryParse uses the current culture and leaves result at 0 when it fails. So
            // null, an empty string or "abc" all yield 0 instead of throwing, while "12.5" yields
            // 12.5. The caller cannot tell a stored 0 from an unparsable value.
            double.TryParse(_value,out result);

            return result;

        }



        /// <summary>
        /// 根据key 和 编码赋值
        /// </summary>
        public bool SetValue(string key, string bm, string value)
        {
            // Any exception from the write or from the change notification is swallowed and turned
            // into a false result.
            try
            {
                CommonMethod.GetMethod().SetValue(key, bm, value);

                // This runs only if the write returned without throwing, so a failed write sends
                // no notification. If the notification itself throws, the method returns false
                // even though the value has already been written.
                CommonModel.GetModel().OpenGcmbValueChanged();
            }
            catch
            {
                return false;
            }

            // True means both the write and the notification completed.
            return true;
        }
        #endregion
        #region 自定义相关系数

        #region 工程类型
        /// <summary>
        /// Sits alone in the category ranked first. Its description lists four project types, but
        /// as a string it accepts any text.
        /// </summary>
        [DisplayName("工程类型")]
        [Category("请先选择工程类型")]
        [SortOrder(1)]
        [Description("建筑工程、市政道路工程、市政桥梁工程、市政综合管廊工程")]
        public string ZszbGcLx
        {
            get;
            set;
        }

        #endregion
        #region 项目介绍
        /// <summary>
        /// SortOrder in 项目介绍 runs from 2 to 13; the numbering is per category, so it is separate
        /// from the 1 on ZszbGcLx.
        /// </summary>
        [SortOrder(2)]
        [DisplayName("填报人")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbTbr
        {
            get;
            set;
        }

        [SortOrder(3)]
        [DisplayName("项目负责人姓名")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbFzrXm
        {
            get;
            set;
        }

        [SortOrder(4)]
        [DisplayName("项目负责人注册证号")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbFzrZcZh
        {
            get;
            set;
        }

        [SortOrder(5)]
        [DisplayName("填报单位")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbTbDw
        {
            get;
            set;
        }

        [SortOrder(6)]
        [DisplayName("联系电话")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbLxDh
        {
            get;
            set;
        }

        [DisplayName("工程名称")]
        [Category("项目介绍")]
        [Description("")]
        [SortOrder(7)]
        public string ZszbGcMc
        {
            get;
            set;
        }

        [SortOrder(8)]
        [DisplayName("工程地点")]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbGcDd
        {
            get;
            set;
        }

        [DisplayName("工程编码")]
        [SortOrder(9)]
        [Category("项目介绍")]
        [Description("")]
        public string ZszbGcBm
        {
            get;
            set;
        }

        /// <summary>
        /// ReadOnly(true) marks this as not editable for a grid that honours System.ComponentModel
        /// metadata, yet the public setter still lets code assign it. The unit is 万元 (ten thousand
        /// yuan), unlike the per-unit prices in 工程概况, which are in 元.
        /// </summary>
        [ReadOnly(true)]
        [DisplayName("工程造价(万元)")]
        [Category("项目介绍")]
        [Description("")]
        [SortOrder(10)]
        public double ZszbGcZj
        {
            get;
            set;
        }


        /// <summary>
        /// Free text: the description lists the expected regions, but nothing in this class checks
        /// the value against them. The same holds for ZszbGcNsFf and ZszbZjLx below.
        /// </summary>
        [DisplayName("工程所在地区")]
        [Category("项目介绍")]
        [Description("长沙、株洲、湘潭、常德、衡阳、岳阳、益阳、邵阳、怀化、郴州、永州、娄底、张家界、自治州")]
        [SortOrder(11)]
        public string ZszbGcDq
        {
            get;
            set;
        }

        [DisplayName("纳税方法")]
        [Description("一般计税法、简易计税法")]
        [SortOrder(12)]
        [Category("项目介绍")]
        public string ZszbGcNsFf
        {
            get;
            set;
        }

        [DisplayName("造价类型")]
        [Description("概算价、招标控制价、合同价（预算价）、结算价")]
        [SortOrder(13)]
        [Category("项目介绍")]
        public string ZszbZjLx
        {
            get;
            set;
        }

        #endregion
        #region 计价依据



        /// <summary>
        /// SortOrder restarts at 1 in 计价依据, and all five fields here are free-text strings.
        /// </summary>
        [DisplayName("计价方式")]
        [Description("清单计价、定额计价")]
        [Category("计价依据")]
        [SortOrder(1)]
        public string ZszbJjFs
        {
            get;
            set;
        }

        [Description("《建设工程工程量清单计价规范2013版》、《湖南省消耗量标准2014版》")]
        [SortOrder(2)]
        [DisplayName("清单/定额依据")]
        [Category("计价依据")]
        public string ZszbQdDeYj
        {
            get;
            set;
        }

        [Description("《XX期刊》XX年第X期")]
        [SortOrder(3)]
        [DisplayName("材料价格依据")]
        [Category("计价依据")]
        public string ZszbClYj
        {
            get;
            set;
        }

        [Description("执行工资依据文号和工资单价")]
        [DisplayName("人工工资依据")]
        [SortOrder(4)]
        [Category("计价依据")]
        public string ZszbRgYj
        {
            get;
            set;
        }

        [DisplayName("其他计价依据")]
        [Category("计价依据")]
        [SortOrder(5)]
        [Description("取费依据")]
        public string ZszbQtJjYj
        {
            get;
            set;
        }
        #endregion
        #region 工程概况

        /// <summary>
        /// Shown read-only like ZszbGcZj, but its unit is 元 per square metre rather than 万元.
        /// </summary>
        [ReadOnly(true)]
        [Description("")]
        [Category("工程概况")]
        [DisplayName("平方米造价(元/m2)")]
        [SortOrder(1)]
        public double ZszbPfZj
        {
            get;
            set;
        }

        /// <summary>
        /// By its description this is ZszbGcZj divided by ZszbGLSJCD, and the units differ.
        /// ZszbGcZj is in 万元, so 3000 万元 over 1500 m is 30,000,000 / 1500 = 20,000 元/m.
        /// </summary>
        [Category("工程概况")]
        [DisplayName("管廊延米造价(元/m)")]
        [ReadOnly(true)]
        [Description("指工程造价/管廊实际长度")]
        [SortOrder(2)]
        public double ZszbYMZJ
        {
            get;
            set;
        }

        [DisplayName("合同类型")]
        [Description("固定总价合同、固定单价合同、可调价合同、其他")]
        [Category("工程概况")]
        [SortOrder(3)]
        public string ZszbHtLx
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime is a value type, so until a value is assigned this holds DateTime.MinValue, not
        /// null. An unset date therefore looks like that value. The same applies to ZszbJgRq.
        /// </summary>
        [DisplayName("开工时间")]
        [Description("开工时间:XX年X月X日")]
        [SortOrder(4)]
        [Category("工程概况")]
        public DateTime ZszbKgRq
        {
            get;
            set;
        }

        [DisplayName("竣工时间")]
        [Description("竣工时间:XX年X月X日")]
        [SortOrder(5)]
        [Category("工程概况")]
        public DateTime ZszbJgRq
        {
            get;
            set;
        }

        [DisplayName("结构形式")]
        [Description("现浇钢筋混凝土、装配式钢筋混凝土（含现场预制）")]
        [Category("工程概况")]
        [SortOrder(6)]
        public string ZszbJGXS
        {
            get;
            set;
        }

        [DisplayName("舱数情况")]
        [Category("工程概况")]
        [Description("单舱、双舱、三舱、四舱等,(一个项目若同时具备几种舱时，需按实填报)")]
        [SortOrder(7)]
        public string ZszbCSQK
        {
            get;
            set;
        }

        [DisplayName("舱位名称")]
        [Category("工程概况")]
        [Description("名称应体现所容纳管线名称(给水、中水、天然气、热力、电力、通信、污水、雨水等，格式为(xx+xx+xx)舱+xx舱+xx舱")]
        [SortOrder(8)]
        public string ZszbCWMC
        {
            get;
            set;
        }

        /// <summary>
        /// The description asks for width by height per cabin. The value is stored as a single
        /// double.
        /// </summary>
        [DisplayName("标准段内空尺寸(m)")]
        [Category("工程概况")]
        [Description("内净宽X内净高，格式为(xx+xx+...)*x")]
        [SortOrder(9)]
        public double ZszbBZDNKCC
        {
            get;
            set;
        }

        /// <summary>
        /// By its description this is length times standard width, leaving out node roofs and any
        /// node widening beyond the standard width. For example, 1500 m by 10 m gives 15,000 ㎡.
        /// </summary>
        [DisplayName("管廊面积(㎡)")]
        [Description("管廊长x标准宽，不考虑节点的顶层面积，也不考虑节点拓出标准宽的面积")]
        [Category("工程概况")]
        [SortOrder(10)]
        public double ZszbGLMJ
        {
            get;
            set;
        }

        /// <summary>
        /// This is the design chainage length, which is distinct from ZszbGLSJCD below.
        /// </summary>
        [DisplayName("管廊路段长度(m)")]
        [Category("工程概况")]
        [Description("管廊桩号设计长度")]
        [SortOrder(11)]
        public double ZszbGLLDCD
        {
            get;
            set;
        }


        /// <summary>
        /// Adds vertical and plan slope lengths and cross-tunnel lengths to the centreline length.
        /// This is the length named in ZszbYMZJ's description, not ZszbGLLDCD.
        /// </summary>
        [DisplayName("管廊实际长度(m)")]
        [Category("工程概况")]
        [Description("指管廊中心线计算长度，包括竖向斜长、平面斜长及横管管廊长度的总净长")]
        [SortOrder(12)]
        public double ZszbGLSJCD
        {
            get;
            set;
        }


        [DisplayName("管廊覆土深度(m)")]
        [Category("工程概况")]
        [Description("指标准覆土深度")]
        [SortOrder(13)]
        public double ZszbGLFTSD
        {
            get;
            set;
        }

        /// <summary>
        /// By its description this sums the lengths of every cabin except the rainwater cabin, so
        /// it can differ from both tunnel lengths above.
        /// </summary>
        [DisplayName("管舱长度(m)")]
        [Category("工程概况")]
        [Description("指各种舱位长度合计,不含雨水舱")]
        [SortOrder(14)]
        public double ZszbGCCD
        {
            get;
            set;
        }

        /// <summary>
        /// Free text naming the construction method; the description offers cast-in-place open cut
        /// or prefabricated assembly.
        /// </summary>
        [DisplayName("施工方法")]
        [Category("工程概况")]
        [Description("明挖现浇法、预制拼装法(标准段预制、节点现浇)")]
        [SortOrder(15)]
        public string ZszbSGFF
        {
            get;
            set;
        }

        #endregion
        #region 工程特征

        /// <summary>
        /// Each 工程特征 property is a free-text string ranked 1 to 27. Its description states which
        /// quantities and specifications the text should cover.
        /// </summary>
        [DisplayName("管廊土建_土石方工程")]
        [Description("土（石）方数量，运距")]
        [Category("工程特征")]
        [SortOrder(1)]
        public string ZszbSzGlTsFgC
        {
            get;
            set;
        }

        [DisplayName("管廊土建_基坑支护工程")]
        [Description("防护材料、面积；锚杆规格、长度；土丁规格、长度;止水帷幕桩径、间距、均长、布设长度、水泥浆比例；排水沟做法、长度")]
        [Category("工程特征")]
        [SortOrder(2)]
        public string ZszbSzGlJKZH
        {
            get;
            set;
        }

        /// <summary>
        /// 管廊土建_结构主体工程
        /// </summary>
        [DisplayName("管廊土建_结构主体工程")]
        [Description("各种舱位数的长度(如单舱长，双舱长)；各种舱位数的标准段总长，所占管廊长度比例，不同舱数标准段应分别填写；节点段总段数、类型(人员出入口、逃生口、吊装口、进风口、排风口、管线分支口、端部井、分变电所、交叉口)及段数；伸缩缝做法；抗浮锚杆规格、根数、均长")]
        [Category("工程特征")]
        [SortOrder(3)]
        public string ZszbJGZT
        {
            get;
            set;
        }

        [DisplayName("管廊土建_外防水工程")]
        [Description("材料、做法")]
        [Category("工程特征")]
        [SortOrder(4)]
        public string ZszbWFS
        {
            get;
            set;
        }

        [DisplayName("管廊土建_外装修工程")]
        [Description("主要指突出地面结构装修，装饰面材料")]
        [Category("工程特征")]
        [SortOrder(5)]
        public string ZszbWZX
        {
            get;
            set;
        }

        [DisplayName("管廊土建_内装修工程")]
        [Category("工程特征")]
        [Description("指地面素砼厚度；防火墙墙面装饰")]
        [SortOrder(6)]
        public string ZszbNZX
        {
            get;
            set;
        }

        [DisplayName("管廊土建_其他建筑工程")]
        [Description("防火墙砌体及门、管道安装预埋铁件、钢管栏杆、钢爬梯、吊装口盖板等")]
        [Category("工程特征")]
        [SortOrder(7)]
        public string ZszbQTJZ
        {
            get;
            set;
        }

        /// <summary>
        /// The properties from here through 18 use DisplayName prefixes joined by underscores to
        /// group the ancillary installation items. Only the Category attribute sets the grid
        /// category, so all of them remain under 工程特征.
        /// </summary>
        [DisplayName("管廊本体附属设施安装工程_支架工程")]
        [Description("使用的专业(管廊自用、电力、通信)及各自托臂套数；支架规格、材质、管廊纵向间距")]
        [Category("工程特征")]
        [SortOrder(8)]
        public string ZszbZJGC
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_桥架工程")]
        [Description("使用的专业(管廊自用、电力自用、通信)及各自道数；桥架规格、材质")]
        [Category("工程特征")]
        [SortOrder(9)]
        public string ZszbQJGC
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_消防工程")]
        [Description("灭火系统类型、规格、间距、舱位")]
        [Category("工程特征")]
        [SortOrder(10)]
        public string ZszbXFGC
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_排水工程")]
        [Description("集水井盖板个数、排水泵规格及数量")]
        [Category("工程特征")]
        [SortOrder(11)]
        public string ZszbPSGC
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_通风工程")]
        [Description("风机规格、数量")]
        [Category("工程特征")]
        [SortOrder(12)]
        public string ZszbTFGC
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_供电及照明工程")]
        [Description("分变电数量；电缆规格、配电箱数量、灯具规格")]
        [Category("工程特征")]
        [SortOrder(13)]
        public string ZszbGDZM
        {
            get;
            set;
        }

        /// <summary>
        /// The four 监控及报警系统 entries, ranked 14 to 17, each expect 有 or 无 according to their
        /// descriptions. As strings, they accept any text.
        /// </summary>
        [DisplayName("管廊本体附属设施安装工程_监控及报警系统_环境与设备监控系统")]
        [Description("环境与设备监控系统：有、无（下拉菜单）")]
        [Category("工程特征")]
        [SortOrder(14)]
        public string ZszbJKBJHj
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_监控及报警系统_安全防护系统")]
        [Description("安全防护系统：有、无（下拉菜单）")]
        [Category("工程特征")]
        [SortOrder(15)]
        public string ZszbJKBJAqFf
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_监控及报警系统_通信系统")]
        [Description("通信系统：有、无（下拉菜单）")]
        [Category("工程特征")]
        [SortOrder(16)]
        public string ZszbJKBJTx
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_监控及报警系统_预警与报警系统")]
        [Description("预警与报警系统：有、无")]
        [Category("工程特征")]
        [SortOrder(17)]
        public string ZszbJKBJYj
        {
            get;
            set;
        }

        [DisplayName("管廊本体附属设施安装工程_标识")]
        [Description("类型(导向、管理、专业管道、警示)、材质")]
        [Category("工程特征")]
        [SortOrder(18)]
        public string ZszbBZGC
        {
            get;
            set;
        }

        /// <summary>
        /// Entries 19 and 20 cover reserved pipe work. Their descriptions ask for counts,
        /// categories and specifications, all entered as text.
        /// </summary>
        [DisplayName("专业管线预留管工程_穿墙管")]
        [Description("防水密封组件个数、穿墙套管个数")]
        [Category("工程特征")]
        [SortOrder(19)]
        public string ZszbCQG
        {
            get;
            set;
        }

        [DisplayName("专业管线预留管工程_过路套管")]
        [Description("专业类别(给水、中水、天然气、电力、通信)、规格、材质及长度、包裹方式")]
        [Category("工程特征")]
        [SortOrder(20)]
        public string ZszbGLTG
        {
            get;
            set;
        }


        /// <summary>
        /// Entries 21 to 26 describe the individual pipeline trades. The descriptions repeat the
        /// same pattern of diameter range, total length and support details.
        /// </summary>
        [DisplayName("专业管线工程_给水工程")]
        [Description("管径范围、总长；支墩和镇墩做法、个数")]
        [Category("工程特征")]
        [SortOrder(21)]
        public string ZszbJSGC
        {
            get;
            set;
        }

        [DisplayName("专业管线工程_中水工程")]
        [Description("管径范围、总长；支墩和镇墩做法、个数")]
        [Category("工程特征")]
        [SortOrder(22)]
        public string ZszbZSGC
        {
            get;
            set;
        }

        [DisplayName("专业管线工程_天然气工程")]
        [Description("管径范围、总长、支墩和镇墩做法、个数")]
        [Category("工程特征")]
        [SortOrder(23)]
        public string ZszbTRQ
        {
            get;
            set;
        }

        [DisplayName("专业管线工程_电力工程")]
        [Description("电缆规格、根数")]
        [Category("工程特征")]
        [SortOrder(24)]
        public string ZszbDLGC
        {
            get;
            set;
        }

        [DisplayName("专业管线工程_通信工程")]
        [Description("使用单位(城通、电信、军缆)；光缆规格及根数；布管或桥架规格、材质及根数")]
        [Category("工程特征")]
        [SortOrder(25)]
        public string ZszbTXGC
        {
            get;
            set;
        }


        [DisplayName("专业管线工程_污水工程")]
        [Description("管径范围（主干管）、材质及总长；支墩和镇墩做法、个数")]
        [Category("工程特征")]
        [SortOrder(26)]
        public string ZszbWSGC
        {
            get;
            set;
        }

        /// <summary>
        /// Ranked 27, the last number in 工程特征, so it sorts to the end of the fifth-ranked category.
        /// </summary>
        [DisplayName("其他工程")]
        [Description("路面恢复、管线迁改等")]
        [Category("工程特征")]
        [SortOrder(27)]
        public string ZszbQTGC
        {
            get;
            set;
        }
        #endregion

        #endregion
    }
}
