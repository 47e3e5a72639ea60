namespace Alvorio.WPF.ZaoJia.Model
{
    //对象模型-基本类
    public class XtSet_SoftInfo
    {
        /// <summary>
        /// These are public fields, not properties. A new instance leaves both null, so callers
        /// must assign them before reading through them. WPF data binding resolves properties only,
        /// so it cannot reach these two.
        /// </summary>
        public SoftInfo_BasicInfo BasicInfo;
        /// <summary>
        /// Set independently of BasicInfo. Either one may be null while the other holds a value.
        /// </summary>
        public SoftInfo_Precision Precision;
    }
    //对象模型-基本信息类
    public class SoftInfo_BasicInfo : ModelBase
    {
        #region 属性
        /// <summary>
        /// 地区名称
        /// </summary>
        public string Area { get; private set; }
        /// <summary>
        /// 计算保存库文件
        /// </summary>
        public string DllPath { get; private set; }
        /// <summary>
        /// 类名
        /// </summary>
        public string ClassName { get; private set; }
        /// <summary>
        /// 是否启用初始化下拉菜单
        /// </summary>
        public bool BSMenu { get; private set; }
        /// <summary>
        /// 软件原始建项文件扩展名
        /// </summary>
        public string XmFileExt { get; private set; }
        /// <summary>
        /// 软件原始造价文件扩展名
        /// </summary>
        public string GcFileExt { get; private set; }
        /// <summary>
        /// VB写的软件原始建项文件扩展名
        /// </summary>
        public string VBXmFileExt { get; private set; }
        /// <summary>
        /// vB写的软件文件扩展名
        /// </summary>
        public string VBGcFileExt { get; private set; }
        /// <summary>
        /// 项目树是否分多级
        /// </summary>
        public bool XmTreeMultiLevel { get; private set; }
        /// <summary>
        /// 清单项目是否分多级
        /// </summary>
        public bool QtxmMultiLevel { get; private set; }
        /// <summary>
        /// 清单自动反填清单定额组价
        /// </summary>
        public bool QdAutoDe { get; private set; }
        /// <summary>
        /// 措施项目规则1是否可带组价定额
        /// </summary>
        public bool Csxm1CanDe { get; private set; }
        /// <summary>
        /// 项目是否包含分项.false不包含；true包含
        /// </summary>
        public bool HasFxf { get; private set; }
        /// <summary>
        /// 费用表不显示费用比例
        /// </summary>
        public bool FyBlDis { get; private set; }
        /// <summary>
        /// 计价程序是否包含同步功能【Excel接口同步用，true需要(默认)；false不需要，若该值不存在或为空，行为与true时相同（不同地区配置不同，有的地区界面有有同步和不同步之分，该值来控制）】
        /// </summary>
        public bool JjcxTongbu { get; private set; }
        /// <summary>
        /// 耗用不含量标识
        /// </summary>
        public int DebhFlag { get; set; }
        /// <summary>
        /// 人材机编码取用原则
        /// </summary>
        public int RcjBmRule { get; set; }
        /// <summary>
        /// 有折扣系数
        /// </summary>
        public bool HasBjz { get; set; }

        /// <summary>
        /// This setter is public, like the ones from DebhFlag onward, so any caller may change it
        /// after the object is built. The options from Area to JjcxTongbu have private setters and
        /// can be assigned only inside this class.
        /// </summary>
        public bool PbInPbf { get; set; }

        /// <summary>
        /// Auto-property. Assigning it raises no change notification from this class itself.
        /// </summary>
        public bool AllowInput { get; set; }

        public bool CheckBoxIsEnable { get; set; }
        /// <summary>
        /// 暂估价和价格相互覆盖
        /// </summary>
        public bool ZgJgMutex { get; set; }

        /// <summary>
        /// 自动调整行高额外参数
        /// </summary>
        public int AutoSizeRowsExtra { get; set; }

        /// <summary>
        /// 计价程序显示分类
        /// </summary>
        public bool BoolJjcxfl { get; set; }

        /// <summary>
        /// 项目分类，自动插入计价程序菜单
        /// </summary>
        public bool BoolXmflToJjcx { get; set; }

        /// <summary>
        /// 工料机打开类型（1 小界面， 2 大界面）
        /// </summary>
        public int OpenType { get; set; }

        /// <summary>
        /// 几毛几【预算书界面】
        /// </summary>
        public int YssUI { get; set; }

        /// <summary>
        /// 计价程序界面是否可编辑
        /// </summary>
        public int JjcxEdit { get; set; }

        /// <summary>
        /// 浏览方式垂直模式
        /// </summary>
        public int RowMode { get; set; }

        /// <summary>
        /// 费比表分部-超出定额章层规则
        /// \r\n0-不可插入，章费标准取用定额章上一级；\r\n1-可插入，章费标准取用于新插入的章
        /// </summary>
        public int FbcchOfDezcCanInsert { get; set; }

        /// <summary>
        /// 定额换算里显示调整方式标志
        /// </summary>
        public bool ShowGlDeTzfs { get; set; }
        #endregion
    }
}
