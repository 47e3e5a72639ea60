/*
 * Defines a serializable row record for a pricing model; its print captions label it as a labour,
 * material and machinery (人材机) item. It holds codes, names, units, quantities, quota and current
 * prices, tax-inclusive and tax-exclusive prices, supplier details and many flags. It also holds
 * references to other rows of the same type and to a PricingBasis, plus grid-row members such as
 * Width, Count, IsExpand and IsVisible. The data is written two ways: by protobuf-net through
 * ProtoMember tags, and by .NET binary serialization through [Serializable], [NonSerialized] and
 * [OptionalField]. Each member's attributes therefore decide separately what each format keeps.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    using Alvorio.WPF.ZaoJia.Common;
    using Alvorio.WPF.ZaoJia.Common.Attributes;
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// [Serializable] lets the binary formatter write every instance field not marked
    /// NonSerialized. [ProtoContract] makes protobuf-net write only members that carry a
    /// ProtoMember tag, so a field can travel in one format and not the other.
    /// </summary>
    [Serializable, ProtoContract]
    public class ZaoJia_GC_Dezc_Old : ModelBase, IEvdebexGroupRow, IKey, IDezc_Old
    {
        /// <summary>
        /// Holds this class's own instance fields, public and non-public, read once by reflection.
        /// DeclaredOnly keeps ModelBase's fields out of the array.
        /// </summary>
        private static FieldInfo[] m_fields;
        /// <summary>
        /// Protobuf tags identify members on the wire, so a tag already in use must never be
        /// renumbered or reused. Each number from 1 to 74 appears exactly once in this class, on a
        /// field or on a property.
        /// </summary>
        [ProtoMember(1)]
        private string bh;
        [ProtoMember(2)]
        private string mc;
        [ProtoMember(3)]
        private string gg;
        [ProtoMember(4)]
        private string dw;
        [ProtoMember(5)]
        private decimal dej;
        [ProtoMember(6)]
        private int rcjlb;
        [ProtoMember(7)]
        private int rcjlbMx;
        /// <summary>
        /// This field carries no tag. Tag 8 sits on the FlBh property, so protobuf-net reads and
        /// writes through that property's accessors.
        /// </summary>
        private string flBh;
        [ProtoMember(9)]
        private int perLb;
        [ProtoMember(10)]
        private bool isPb;
        [ProtoMember(11)]
        private int pbLb;
        [ProtoMember(12)]
        private int scBj;
        [ProtoMember(13)]
        private bool isChaiFen;
        [ProtoMember(14)]
        private decimal desl;
        [ProtoMember(15)]
        private decimal sl;
        /// <summary>
        /// Marked both ProtoIgnore and NonSerialized, so neither serializer writes this value and
        /// it comes back as zero after loading.
        /// </summary>
        [ProtoIgnore, NonSerialized]
        private decimal xstz;
        /// <summary>
        /// This field is untagged; protobuf tag 16 belongs to the Ysid property.
        /// </summary>
        private int ysid;
        [ProtoMember(17)]
        private int _RcjID;
        /// <summary>
        /// This field is untagged; protobuf tag 18 belongs to the RcjID_pb property.
        /// </summary>
        private int rcjID_pb;
        [ProtoMember(19)]
        private bool isFu;
        [ProtoMember(20)]
        private bool isPbfz;
        /// <summary>
        /// This value is kept out of both formats, so after loading it is false.
        /// </summary>
        [ProtoIgnore, NonSerialized]
        private bool _IsCollapsed;
        /// <summary>
        /// These row references have neither a tag nor NonSerialized. The binary formatter
        /// therefore writes them together with the objects they reach, while protobuf-net skips
        /// them. The same holds for pbParent, children and lstChildren.
        /// </summary>
        private ZaoJia_GC_Dezc_Old forward;
        private ZaoJia_GC_Dezc_Old next;
        /// <summary>
        /// NonSerialized keeps the binary formatter from writing this reference. It has no tag
        /// either, so after loading it is null in both formats.
        /// </summary>
        [NonSerialized]
        private PricingBasis _DeParent;
        private ZaoJia_GC_Dezc_Old pbParent;
        private ZaoJia_GC_Dezc_Old children;
        private List<ZaoJia_GC_Dezc_Old> lstChildren;
        private int _width;
        private bool _isexpand;
        private bool _isvisible;
        /// <summary>
        /// Tags switch to hexadecimal from here; 0x15 is 21 and follows tag 20 above.
        /// </summary>
        [ProtoMember(0x15)]
        private decimal xxj;
        [ProtoMember(0x16)]
        private string gys;
        [ProtoMember(0x17)]
        private string cd;
        [ProtoMember(0x18)]
        private string pinpai;
        [ProtoMember(0x19)]
        private string zldj;
        [ProtoMember(0x1a)]
        private string bz;
        [ProtoMember(0x1b)]
        private string deliverymode;
        [ProtoMember(0x1c)]
        private string deliveryplace;
        [ProtoMember(0x1d)]
        private string pcsm;
        /// <summary>
        /// Decimal 30 sits between 0x1d (29) and 0x1f (31), so the sequence still has no gap.
        /// </summary>
        [ProtoMember(30)]
        private decimal scxs;
        [ProtoMember(0x1f)]
        private bool isZg;
        [ProtoMember(0x20)]
        private bool isJg;
        [ProtoMember(0x21)]
        private bool isJp;
        [ProtoMember(0x22)]
        private bool isZycl;
        [ProtoMember(0x23)]
        private bool isCetz;
        [ProtoMember(0x24)]
        private bool isZstz;
        [ProtoMember(0x25)]
        private string zszb_HlZC;
        [ProtoMember(0x26)]
        private string zszb_DjZC;
        /// <summary>
        /// OptionalField lets binary streams written before this field existed still load, leaving
        /// dsj at zero instead of failing. VersionAdded values of 1, 2, 3, 11, 12 and 13 mark later
        /// additions in the same way.
        /// </summary>
        [OptionalField(VersionAdded=1), ProtoMember(0x27)]
        private decimal dsj;
        [OptionalField(VersionAdded=1), ProtoMember(40)]
        private string clID;
        [OptionalField(VersionAdded=2), ProtoMember(0x29)]
        private decimal dsjHj;
        [ProtoMember(0x2a)]
        private decimal dehj;
        [ProtoMember(0x2b)]
        private decimal xhj;
        [ProtoMember(0x2c)]
        private decimal sl_Pb;
        [ProtoMember(0x2d)]
        private decimal hj_Pb;
        [ProtoMember(0x2e)]
        private decimal sl_de;
        [ProtoMember(0x2f)]
        private decimal hj_De;
        /// <summary>
        /// ysid_Gl and sjxh have no tags. Tags 0x30 (48) and 0x31 (49) are on the Ysid_Gl and Sjxh
        /// properties.
        /// </summary>
        private int ysid_Gl;
        private double sjxh;
        [ProtoMember(50)]
        private decimal sl_beifen;
        [ProtoMember(0x33)]
        private bool _IsDel;
        [ProtoMember(0x34)]
        private int _EditFlag;
        private int shBj;
        /// <summary>
        /// Excluded from binary output, so after a binary load Key starts at zero and must be
        /// reassigned. It carries no protobuf tag either.
        /// </summary>
        [NonSerialized]
        private ulong _Key;
        private ulong hsKey;
        /// <summary>
        /// These two fields are public and tagged 0x36 (54) and 0x37 (55), so callers write them
        /// directly and both serializers include them.
        /// </summary>
        [ProtoMember(0x36), OptionalField(VersionAdded=1)]
        public decimal ybsjsl_huifu;
        [OptionalField(VersionAdded=1), ProtoMember(0x37)]
        public decimal sptsl_huifu;
        [ProtoMember(0x38), OptionalField(VersionAdded=3)]
        private bool _IsLock;
        [ProtoMember(0x39), OptionalField(VersionAdded=3)]
        private bool _IsLockHL;
        /// <summary>
        /// Untagged; tag 0x3a (58) is on the Fbcch property.
        /// </summary>
        private int fbcch;
        /// <summary>
        /// Tag 0x45 is 69. It is declared here, out of numeric order, which is harmless because
        /// protobuf-net matches members by tag and not by their position in the source.
        /// </summary>
        [ProtoMember(0x45), OptionalField(VersionAdded=11)]
        public string ZbclLx;
        /// <summary>
        /// These two backups have NonSerialized and no tag, so they live only in memory and read as
        /// zero after any load.
        /// </summary>
        [NonSerialized]
        private decimal _Sl_TzBeifen;
        [NonSerialized]
        private decimal _Xxj_TzBeifen;
        /// <summary>
        /// IsRequired=false, also the protobuf-net default, allows a member holding its default
        /// value, such as 0m, to be left out of the written stream. A reader then fills in the
        /// default.
        /// </summary>
        [ProtoMember(0x3b, IsRequired=false)]
        private decimal shanghai;
        /// <summary>
        /// Tags here run 60, 0x3e (62), 0x3d (61) in source order; what matters is that each number
        /// stays bound to its own field.
        /// </summary>
        [ProtoMember(60, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal xxjHs;
        [ProtoMember(0x3e, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal xxjCs;
        [ProtoMember(0x3d, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal tzxs;
        [ProtoMember(0x3f, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal yTzxs;
        [ProtoMember(0x40, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal bgxs;
        [ProtoMember(0x41, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal djHs;
        [ProtoMember(0x42, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal djCs;
        [ProtoMember(0x43, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal dsjHs;
        [ProtoMember(0x44, IsRequired=false), OptionalField(VersionAdded=12)]
        private decimal dsjCs;
        /// <summary>
        /// From this field on, the binary fields are marked as added in version 13. The last tag,
        /// 0x4a (74), is the highest in the class, so a new member would take 75.
        /// </summary>
        [ProtoMember(70, IsRequired=false), OptionalField(VersionAdded=13)]
        private decimal jxsdj;
        [OptionalField(VersionAdded=13), ProtoMember(0x47, IsRequired=false)]
        private decimal jxshj;
        [OptionalField(VersionAdded=13), ProtoMember(0x48, IsRequired=false)]
        private decimal _Qtjc;
        [ProtoMember(0x49, IsRequired=false), OptionalField(VersionAdded=13)]
        private decimal _QfFy;
        [ProtoMember(0x4a, IsRequired=false), OptionalField(VersionAdded=13)]
        private decimal _DjhsHj;
        /// <summary>
        /// Untagged and not NonSerialized, so only the binary formatter writes it.
        /// </summary>
        private string memberMark;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ZaoJia_GC_Dezc_Old()
        {
            // Runs once per AppDomain, before first use of the type. BindingFlags.Instance with
            // Public and NonPublic gathers private fields such as bh as well as the public
            // ybsjsl_huifu, sptsl_huifu and ZbclLx; static fields like m_fields itself are
            // excluded.
            m_fields = typeof(ZaoJia_GC_Dezc_Old).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZaoJia_GC_Dezc_Old()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ZaoJia_GC_Dezc_Old(SerializationInfo info, StreamingContext stream)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetObjectData(SerializationInfo info, StreamingContext stream)
        {
        }

        /// <summary>
        /// PrintSource takes a caption and the property's own name, followed by 2 and 0; every
        /// PrintSource in this class repeats the property name as its second argument.
        /// </summary>
        [PrintSource("人材机编号", "Bh", 2, 0)]
        public string Bh { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.bh; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.bh = value; } }

        [PrintSource("人材机名称", "Mc", 2, 0)]
        public string Mc { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.mc; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.mc = value; } }

        [PrintSource("人材机规格", "Gg", 2, 0)]
        public string Gg { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.gg; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.gg = value; } }

        [PrintSource("人材机单位", "Dw", 2, 0)]
        public string Dw { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dw; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dw = value; } }

        [PrintSource("定额价", "Dej", 2, 0)]
        public decimal Dej { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int RcjLb { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int RcjLbMx { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Tagging the property rather than a field means protobuf-net calls this getter when
        /// writing and this setter when reading, under tag 8.
        /// </summary>
        [ProtoMember(8)]
        public string FlBh { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int PerLB { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsPb { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int PbLb { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int ScBj { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsChaiFen { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [PrintSource("定额数量", "Desl", 2, 0)]
        public decimal Desl { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.desl; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.desl = value; } }

        [PrintSource("数量", "Sl", 2, 0)]
        public decimal Sl { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.sl; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.sl = value; } }

        [PrintSource("系数调整", "Xstz", 2, 0)]
        public decimal Xstz { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Tag 0x10 (16) is written through this property's accessors.
        /// </summary>
        [ProtoMember(0x10)]
        public int Ysid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int RcjID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Tag 0x12 (18) is written through this property's accessors.
        /// </summary>
        [ProtoMember(0x12)]
        public int RcjID_pb { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsFu { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsPbfz { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsCollapsed { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public ZaoJia_GC_Dezc_Old Forward { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public ZaoJia_GC_Dezc_Old Next { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public PricingBasis DeParent { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public ZaoJia_GC_Dezc_Old PbParent { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public ZaoJia_GC_Dezc_Old Children { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public List<ZaoJia_GC_Dezc_Old> LstChildren { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public object property { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int Width { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsExpand { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }

        public bool IsVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [PrintSource("现行价", "Xxj", 2, 0)]
        public decimal Xxj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.xxj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.xxj = value; } }

        [PrintSource("供应商", "Gys", 2, 0)]
        public string Gys { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.gys; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.gys = value; } }

        [PrintSource("产地", "Cd", 2, 0)]
        public string Cd { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.cd; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.cd = value; } }

        [PrintSource("品牌", "Pinpai", 2, 0)]
        public string Pinpai { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.pinpai; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.pinpai = value; } }

        [PrintSource("质量等级", "Zldj", 2, 0)]
        public string Zldj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.zldj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.zldj = value; } }

        [PrintSource("备注", "Bz", 2, 0)]
        public string Bz { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.bz; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.bz = value; } }

        [PrintSource("交货方式", "DeliveryMode", 2, 0)]
        public string DeliveryMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.deliverymode; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.deliverymode = value; } }

        [PrintSource("送达地点", "DeliveryPlace", 2, 0)]
        public string DeliveryPlace { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.deliveryplace; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.deliveryplace = value; } }

        [PrintSource("偏差说明", "PcSm", 2, 0)]
        public string PcSm { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.pcsm; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.pcsm = value; } }

        [PrintSource("三材系数", "Scxs", 2, 0)]
        public decimal Scxs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.scxs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.scxs = value; } }

        public bool IsZg { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isZg; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isZg = value; } }

        public bool IsJg { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isJg; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isJg = value; } }

        public bool IsJp { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isJp; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isJp = value; } }

        public bool IsZycl { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isZycl; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isZycl = value; } }

        public bool IsCetz { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isCetz; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isCetz = value; } }

        public bool IsZstz { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isZstz; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isZstz = value; } }

        public string Zszb_HlZC { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.zszb_HlZC; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.zszb_HlZC = value; } }

        public string Zszb_DjZC { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.zszb_DjZC; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.zszb_DjZC = value; } }

        public decimal Dsj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dsj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dsj = value; } }

        public string ClID { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.clID; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.clID = value; } }

        public decimal DsjHj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dsjHj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dsjHj = value; } }

        [PrintSource("定额合计", "DeHj", 2, 0)]
        public decimal DeHj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dehj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dehj = value; } }

        /// <summary>
        /// This is the only PrintSource in the class that sets TotalCondition, here to the string
        /// "true".
        /// </summary>
        [PrintSource("现合计", "XHj", 2, 0, TotalCondition="true")]
        public decimal XHj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.xhj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.xhj = value; } }

        public decimal Sl_Pb { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public decimal Hj_Pb { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public decimal Sl_De { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public decimal Hj_De { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Tag 0x30 (48) is read and written through this property.
        /// </summary>
        [ProtoMember(0x30)]
        public int Ysid_Gl { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Tag 0x31 (49) holds a double, unlike the decimal amounts elsewhere in the class.
        /// </summary>
        [ProtoMember(0x31)]
        public double Sjxh { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public decimal Sl_Beifen { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsDel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int EditFlag { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Tag 0x35 (53) is read and written through this property.
        /// </summary>
        [ProtoMember(0x35)]
        public int ShBj { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public ulong Key { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public ulong HsKey { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsLock { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsLockHL { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Tag 0x3a (58) is read and written through this property; IsRequired=false lets a zero
        /// value be left out of the stream.
        /// </summary>
        [ProtoMember(0x3a, IsRequired=false)]
        public int Fbcch { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public decimal Sl_TzBeifen { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public decimal Xxj_TzBeifen { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// ProtoAfterDeserialization makes protobuf-net call this method on each instance once it
        /// has filled that instance's tagged members from a stream.
        /// </summary>
        [ProtoAfterDeserialization, MethodImpl(MethodImplOptions.NoInlining)]
        private void AfterDeser()
        {
        }

        /// <summary>
        /// The captions from here to DjCs all carry the 营改增用 suffix. These properties wrap the
        /// version-12 fields tagged 60 to 0x44.
        /// </summary>
        [PrintSource("含税价（营改增用）", "XxjHs", 2, 0)]
        public decimal XxjHs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.xxjHs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.xxjHs = value; } }

        [PrintSource("除税价（营改增用）", "XxjCs", 2, 0)]
        public decimal XxjCs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.xxjCs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.xxjCs = value; } }

        [PrintSource("调整系数（营改增用）", "Tzxs", 2, 0)]
        public decimal Tzxs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.tzxs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.tzxs = value; } }

        [PrintSource("原调整系数（出厂税率）（营改增用）", "YTzxs", 2, 0)]
        public decimal YTzxs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.yTzxs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.yTzxs = value; } }

        [PrintSource("保管费系数（营改增用）", "Bgxs", 2, 0)]
        public decimal Bgxs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.bgxs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.bgxs = value; } }

        [PrintSource("单价含税（营改增用）", "DjHs", 2, 0)]
        public decimal DjHs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.djHs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.djHs = value; } }

        [PrintSource("单价除税（营改增用）", "DjCs", 2, 0)]
        public decimal DjCs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.djCs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.djCs = value; } }

        public decimal DsjHs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dsjHs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dsjHs = value; } }

        public decimal DsjCs { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dsjCs; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dsjCs = value; } }

        /// <summary>
        /// JxsDj, JxsHj, Qtjc, QfFy and DjhsHj wrap the version-13 fields tagged 70 to 0x4a (74).
        /// </summary>
        public decimal JxsDj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.jxsdj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.jxsdj = value; } }

        public decimal JxsHj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.jxshj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.jxshj = value; } }

        public decimal Qtjc { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._Qtjc; } [MethodImpl(MethodImplOptions.NoInlining)] set { this._Qtjc = value; } }

        public decimal QfFy { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._QfFy; } [MethodImpl(MethodImplOptions.NoInlining)] set { this._QfFy = value; } }

        public decimal DjhsHj { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._DjhsHj; } [MethodImpl(MethodImplOptions.NoInlining)] set { this._DjhsHj = value; } }

        public string MemberMark { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
