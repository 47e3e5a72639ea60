/*
 * Holds one unit's data: key/value details in DicData, row lists for each section, and links to
 * its parent, children and owning XmData. The text and total properties read fixed keys from
 * DicData. Only ListFbfx and ListRcjhzMx carry ProtoMember tags, so DataOperate packs and restores
 * only those two lists through binaryArr. With SkipConstructor, neither the constructor nor the
 * field initializers run when an object is deserialized.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using ProtoBuf;

namespace DataBaseInterFace.Model
{
    /// <summary>
    /// 一个单位工程中的数据
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    public partial class Dwgc : IDicData
    {
        /// <summary>
        /// 是否是匹配用的数据对象
        /// </summary>
        public bool isMatch;

        public int Level;

        /// <summary>
        /// Set by the constructor; DataOperate packs and unpacks binary data only when it equals 3.
        /// </summary>
        public int Lb;

        /// <summary>
        /// Created empty by the constructor.
        /// </summary>
        public Dictionary<string, decimal> Qfblb;

        /// <summary>
        /// 展开之后再进行匹配时
        /// </summary>
        public bool hasInitial = true;

        /// <summary>
        /// 二进制数据，用于补充XML中无法传入，清标完成后再转化到实体对象
        /// </summary>
        public byte[] binaryArr;

        /// <summary>
        /// 清标子集
        /// </summary>
        public List<QingBiaoData> ListQtxx;

        /// <summary>
        /// 转换函数
        /// </summary>
        public Func<string, decimal> str2decimal;
        /// <summary>
        /// Created on the first read of DicData, so DicData never returns null.
        /// </summary>
        private Dictionary<string, string> _dic;
        /// <summary>
        /// Every list property is created here, so a constructed Dwgc has no null list;
        /// deserialized objects skip this step.
        /// </summary>
        public Dwgc(int lb)
        {
            this.Lb = lb;
            ListFbfx = new List<QingBiaoData>();

            ListCsxm = new List<QingBiaoData>();
            ListDwhz = new List<QingBiaoData>();
            ListGfsj = new List<QingBiaoData>();
            ListQtxmEx = new List<QingBiaoData>();
            ListQtxm = new List<QingBiaoData>();
            ListRcjhzMx = new List<QingBiaoData>();

            ListJjcx = new List<QingBiaoData>();
            ListQtxx = new List<QingBiaoData>();

            Qfblb = new Dictionary<string, decimal>();
        }
        /// <summary>
        /// 单位工程基本信息
        /// </summary>
        public Dictionary<string, string> DicData
        {
            get
            {
                if (_dic == null)
                {
                    _dic = new Dictionary<string, string>();
                }
                return _dic;
            }
        }

        /// <summary>
        /// 父节点 单位工程为xm
        /// </summary>
        public XmData xmParent { get; set; }
        public Dwgc Parent;
        private List<Dwgc> _children;
        /// <summary>
        /// 子节点
        /// </summary>
        public List<Dwgc> Children
        {
            // Created on first access, so callers can add children without a null check.
            get
            {
                if (_children == null)
                {
                    _children = new List<Dwgc>();
                }
                return _children;
            }
        }

        int zzj = -1;
        /// <summary>
        /// 总造价
        /// </summary>
        public decimal Zzj
        {
            get
            {
                decimal _zgs = 0;
                if (str2decimal != null)
                {
                    // When str2decimal is set it is used in place of decimal.TryParse; a missing
                    // "Zzj" key throws from the dictionary before either runs. For example,
                    // "1200.50" gives 1200.50m, and "abc" with no str2decimal throws with the raw
                    // text in the message.
                    _zgs = str2decimal(DicData["Zzj"]);
                }
                else if (!decimal.TryParse(DicData["Zzj"], out _zgs))
                {
                    throw new Exception("数值转化失败" + DicData["Zzj"]);
                }
                return _zgs;
            }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string Bh => DicData["Bh"];

        /// <summary>
        /// 名称
        /// </summary>
        public string Mc => DicData["Mc"];

        /// <summary>
        /// Like the other DicData-backed properties, reading it throws KeyNotFoundException when
        /// the key is absent.
        /// </summary>
        public string SoftNum => DicData["SoftNum"];

        public string SoftName => DicData["SoftName"];  // read by the ImportDB plug-in's CheckDataSoftNum

        // Read by the CreatePdf plug-in's StartCreatePdf_Config: the units it prints. Nothing in the repo deselects one.
        public bool IsSelected { get; set; } = true;

        public string MachineKey => DicData["MachineKey"];

        public string DogNum => DicData["DogNum"];

        public string Zy => DicData["Zy"];

        /// <summary>
        /// 建筑参数
        /// </summary>
        public List<QingBiaoData> ListJjcx { get; set; }
        /// <summary>
        /// 费用分析
        /// </summary>
        [ProtoMember(1)]
        public List<QingBiaoData> ListFbfx { get; set; }
        /// <summary>
        /// 措施
        /// </summary>
        public List<QingBiaoData> ListCsxm { get; set; }
        /// <summary>
        /// 单位汇总
        /// </summary>
        public List<QingBiaoData> ListDwhz { get; set; }
        /// <summary>
        /// 规费
        /// </summary>
        public List<QingBiaoData> ListGfsj { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public List<QingBiaoData> ListQtxm { get; set; }
        /// <summary>
        /// 其他（初始导入未分经费）
        /// </summary>
        public List<QingBiaoData> ListQtxmEx { get; set; }
        /// <summary>
        /// 人材机
        /// </summary>
        [ProtoMember(2)]
        public List<QingBiaoData> ListRcjhzMx { get; set; }
    }
}
