/*
 * Groups per-area check settings: lists of check items, skip-check entries, decompression entries,
 * XSD check entries and license entries, plus an Instance, a current license and a display list of
 * check items. QingBiao_Set_DQCheckInfo nests QingBiao_Set_DQCheckInfoMx items under an area
 * string, and the same item type fills showDQCheckInfo. Several entry types carry their own
 * AreaCode string, but no lookup by it is done in these classes. Every property passes straight
 * through to its field, and only four of QingBiao_Set's lists are created by its constructor.
 */
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 青标配置信息类
    /// </summary>
    public class QingBiao_Set
    {
        /// <summary>
        /// Backing lists for the public list properties. The getters return these same instances,
        /// so changes made through a getter's result are seen by every other reader.
        /// </summary>
        private List<QingBiao_Set_DQCheckInfo> listDQCheckInfoField;
        private List<QingBiao_Set_NewDBCheckInfo> listNewDBCheckInfoField;
        private List<QingBiao_Set_DQDecompress> listDQDecompressField;
        private List<QingBiao_Set_XsdCheck> listDQXsdCheckField;
        private List<ZLGL_Set_LicenseID> listLicenseIDField;
        // 服务端提供的实例
        private Instance instanceField;
        // 当前使用的授权
        private ZLGL_Set_LicenseID licenseIDField;
        // 青标检查配置显示
        private List<QingBiao_Set_DQCheckInfoMx> showDQCheckInfoField;

        /// <summary>
        /// 构造方法
        /// </summary>
        public QingBiao_Set()
        {
            // Only listDQCheckInfo, listNewDBCheckInfo, listDQDecompress and listLicenseID get
            // empty lists here. listDQXsdCheck and showDQCheckInfo stay null, as do Instance and
            // LicenseID, until assigned, so calling Add on those two lists needs an assignment
            // first.
            this.listDQCheckInfo = new List<QingBiao_Set_DQCheckInfo>();
            this.listNewDBCheckInfo = new List<QingBiao_Set_NewDBCheckInfo>();
            this.listDQDecompress = new List<QingBiao_Set_DQDecompress>();
            this.listLicenseID = new List<ZLGL_Set_LicenseID>();
        }

        /// <summary>
        /// 青标检查配置
        /// </summary>
        public List<QingBiao_Set_DQCheckInfo> listDQCheckInfo
        {
            get
            {
                return this.listDQCheckInfoField;
            }
            set
            {
                this.listDQCheckInfoField = value;
            }
        }

        /// <summary>
        /// 跳过校验集合，满足条件：配置xml与qdf文件相同数据库编码地区编码且同时满足相同标段⇒跳过该校验否则进行该校验
        /// </summary>
        public List<QingBiao_Set_NewDBCheckInfo> listNewDBCheckInfo
        {
            get
            {
                return this.listNewDBCheckInfoField;
            }
            set
            {
                this.listNewDBCheckInfoField = value;
            }
        }

        /// <summary>
        /// 青标解压后文件格式类型
        /// </summary>
        public List<QingBiao_Set_DQDecompress> listDQDecompress
        {
            get
            {
                return this.listDQDecompressField;
            }
            set
            {
                this.listDQDecompressField = value;
            }
        }

        /// <summary>
        /// 青标XSD文件检查
        /// </summary>
        public List<QingBiao_Set_XsdCheck> listDQXsdCheck
        {
            get
            {
                return this.listDQXsdCheckField;
            }
            set
            {
                this.listDQXsdCheckField = value;
            }
        }

        /// <summary>
        /// license ID配置信息
        /// </summary>
        public List<ZLGL_Set_LicenseID> listLicenseID
        {
            get
            {
                return this.listLicenseIDField;
            }
            set
            {
                this.listLicenseIDField = value;
            }
        }

        /// <summary>
        /// 服务端提供的实例
        /// </summary>
        public Instance Instance
        {
            get
            {
                return this.instanceField;
            }
            set
            {
                // Stored as given: the object is not copied or checked, and null is allowed.
                this.instanceField = value;
            }
        }

        /// <summary>
        /// 当前使用的授权
        /// </summary>
        public ZLGL_Set_LicenseID LicenseID
        {
            get
            {
                return this.licenseIDField;
            }
            set
            {
                // Not checked against listLicenseID, so the current license may be an object
                // absent from that list.
                this.licenseIDField = value;
            }
        }

        /// <summary>
        /// 需要展示的青标配置信息
        /// </summary>
        public List<QingBiao_Set_DQCheckInfoMx> showDQCheckInfo
        {
            get
            {
                return this.showDQCheckInfoField;
            }
            set
            {
                // Holds QingBiao_Set_DQCheckInfoMx items, the same type nested inside
                // listDQCheckInfo entries. Filling one list does not fill the other, and putting
                // the same objects in both shares them by reference.
                this.showDQCheckInfoField = value;
            }
        }
    }

    /// <summary>
    /// 青标配置信息
    /// </summary>
    public class QingBiao_Set_DQCheckInfo
    {
        /// <summary>
        /// The nested list has no initializer and the class has no constructor, so
        /// QingBiao_Set_DQCheckInfoMxLst reads null until assigned.
        /// </summary>
        private string xiaQu;
        private List<QingBiao_Set_DQCheckInfoMx> qingBiao_Set_DQCheckInfoMxLst;

        /// <summary>
        /// 地区
        /// </summary>
        public string XiaQu
        {
            get { return this.xiaQu; }
            set { this.xiaQu = value; }
        }

        /// <summary>
        /// 青标某个表检查信息
        /// </summary>
        public List<QingBiao_Set_DQCheckInfoMx> QingBiao_Set_DQCheckInfoMxLst
        {
            get { return this.qingBiao_Set_DQCheckInfoMxLst; }
            set { this.qingBiao_Set_DQCheckInfoMxLst = value; }
        }
    }

    /// <summary>
    /// One check item: number and name strings, a visibility flag, an area code, a table name, a
    /// grouping tag and a source string. Xh is a string, so ordering by it compares text rather
    /// than numbers: "10" sorts before "2".
    /// </summary>
    public class QingBiao_Set_DQCheckInfoMx
    {
        /// <summary>
        /// 序号
        /// </summary>
        private string xh;

        /// <summary>
        /// 项目名称
        /// </summary>
        private string mc;

        /// <summary>
        /// 是否显示
        /// </summary>
        private bool isVisibility;

        /// <summary>
        /// 地区编码
        /// </summary>
        private string areaCode;

        private string table;

        /// <summary>
        /// 数据来源
        /// </summary>
        private string itemFrom;

        public string Xh
        {
            get
            {
                return this.xh;
            }
            set
            {
                this.xh = value;
            }
        }

        public string Mc
        {
            get
            {
                return this.mc;
            }
            set
            {
                this.mc = value;
            }
        }

        /// <summary>
        /// Reads false on a newly built item unless set to true.
        /// </summary>
        public bool IsVisibility
        {
            get
            {
                return this.isVisibility;
            }
            set
            {
                this.isVisibility = value;
            }
        }

        public string AreaCode
        {
            get
            {
                return this.areaCode;
            }
            set
            {
                this.areaCode = value;
            }
        }

        /// <summary>
        /// Held as a plain name string; nothing here confirms that such a table exists.
        /// </summary>
        public string Table
        {
            get { return this.table; }
            set { this.table = value; }
        }

        /// <summary>Tag of the check title the point is listed under (081's bill-check result tree groups the points by it).</summary>
        public string ClasraTag { get; set; }

        public string ItemFrom
        {
            get { return this.itemFrom; }
            set { this.itemFrom = value; }
        }
    }

    /// <summary>
    /// One entry of the skip list held in QingBiao_Set.listNewDBCheckInfo. Its three values are
    /// plain fields, and this class does no matching against file data itself.
    /// </summary>
    public class QingBiao_Set_NewDBCheckInfo
    {
        private bool isNewQb;
        private string areaCode;
        private string dataFrom;
        /// <summary>
        /// 是否是新标书
        /// </summary>
        public bool IsNewQb
        {
            get
            {
                return this.isNewQb;
            }
            set
            {
                this.isNewQb = value;
            }
        }
        /// <summary>
        /// 地区编码
        /// </summary>
        public string AreaCode
        {
            get
            {
                return this.areaCode;
            }
            set
            {
                this.areaCode = value;
            }
        }

        /// <summary>
        /// Free text with no fixed set of values; null until assigned.
        /// </summary>
        public string DataFrom
        {
            get
            {
                return this.dataFrom;
            }
            set
            {
                this.dataFrom = value;
            }
        }
    }

    /// <summary>
    /// Pairs a flag with an area code and a menu setting. QingBiao_Set in this file holds no member
    /// of this type.
    /// </summary>
    public class QingBiao_Set_AdvancedQbInfo
    {

        /// <summary>
        /// 是否建筑主管部门
        /// </summary>
        private bool isAdvanced;

        /// <summary>
        /// 建筑主管部门编码
        /// </summary>
        private string areaCode;

        /// <summary>
        /// 菜单是否显示 报方建报价 按钮
        /// </summary>
        private string isShowBFJBJ;

        /// <summary>
        /// 是否建筑主管部门
        /// </summary>
        public bool IsAdvanced
        {
            get
            {
                return this.isAdvanced;
            }
            set
            {
                this.isAdvanced = value;
            }
        }

        /// <summary>
        /// 建筑主管部门编码
        /// </summary>
        public string AreaCode
        {
            get
            {
                return this.areaCode;
            }
            set
            {
                this.areaCode = value;
            }
        }

        /// <summary>
        /// 菜单是否显示 报方建报价 按钮
        /// </summary>        
        public string IsShowBFJBJ
        {
            // Held as a string, not a bool, so callers decide how to read it; nothing here parses
            // or restricts the text.
            get
            {
                return this.isShowBFJBJ;
            }
            set
            {
                this.isShowBFJBJ = value;
            }
        }
    }

    /// <summary>
    /// 清单解压后算法标识
    /// </summary>
    public class QingBiao_Set_DQDecompress
    {
        /// <summary>
        /// 被解压的文件的后缀
        /// </summary>
        private string suffix;

        /// <summary>
        /// 处理清单文件的算法标识下拉菜单的选择index
        /// </summary>
        private int jmfs;

        /// <summary>
        /// 地区编码
        /// </summary>
        private string areaCode;

        /// <summary>
        /// 被解压的文件的后缀
        /// </summary>
        public string Suffix
        {
            // Stored as given, so whether it includes a leading dot, and its letter case, are
            // whatever the caller supplied.
            get
            {
                return this.suffix;
            }
            set
            {
                this.suffix = value;
            }
        }

        /// <summary>
        /// 处理清单文件的算法标识下拉菜单的选择index
        /// </summary>
        public int Jmfs
        {
            // An int with no range check; a new instance holds 0 until assigned.
            get
            {
                return this.jmfs;
            }
            set
            {
                this.jmfs = value;
            }
        }

        /// <summary>
        /// 地区编码
        /// </summary>
        public string AreaCode
        {
            get
            {
                return this.areaCode;
            }
            set
            {
                this.areaCode = value;
            }
        }
    }

    /// <summary>
    /// 标准XSD检查配置信息
    /// </summary>
    public class QingBiao_Set_XsdCheck
    {

        /// <summary>
        /// xsd检查编码
        /// </summary>
        private string xsdCodeField;

        /// <summary>
        /// 接口文件
        /// </summary>
        private string interfaceField;

        /// <summary>
        /// 地区编码
        /// </summary>
        private string areaCodeField;

        /// <summary>
        /// 小项目类型
        /// </summary>
        private string projectTypeField;

        /// <summary>
        /// xsd检查编码
        /// </summary>
        public string xsdCode
        {
            get
            {
                return this.xsdCodeField;
            }
            set
            {
                this.xsdCodeField = value;
            }
        }

        /// <summary>
        /// 接口文件
        /// </summary>
        public string Interface
        {
            // Only the name or path string is kept; this class neither opens the interface file
            // nor runs any XSD validation.
            get
            {
                return this.interfaceField;
            }
            set
            {
                this.interfaceField = value;
            }
        }

        /// <summary>
        /// 地区编码
        /// </summary>
        public string AreaCode
        {
            get
            {
                return this.areaCodeField;
            }
            set
            {
                this.areaCodeField = value;
            }
        }

        /// <summary>
        /// 小项目类型
        /// </summary>
        public string projectType
        {
            // Kept as free text with no fixed set of values, and read back unchanged.
            get
            {
                return this.projectTypeField;
            }
            set
            {
                this.projectTypeField = value;
            }
        }
    }
}
