/*
 * Holds one row of a tree of steel and quantity data that can be stored with protobuf-net or,
 * through [Serializable], the .NET binary serializer. Each row links to its Parent and a Children
 * list, and the contract's reference tracking keeps those links pointing at shared objects after a
 * round trip. Expand walks that tree to open or close a row and everything under it.
 */
using Alvorio.WPF.ZaoJia.Common;
using GclZaojiaAPI.ServiceManager;
using GclZaojiaAPIV2.ServiceManager;
using GclZaojiaAPIV3.ServiceManager;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    [ProtoContract(AsReferenceDefault = true)]
    public partial class ZaoJia_GC_Gcljss : ModelBase, IEvdebexGroupRow
    {
        /// <summary>
        /// 主键
        /// </summary>
        [ProtoMember(15)]
        public Guid Id;

        /// <summary>
        /// 原始数量
        /// </summary>
        [ProtoMember(16)]
        public decimal OriginalSl;

        /// <summary>
        /// 钢筋品种
        /// </summary>
        [ProtoMember(17)]
        private string _SteelName;
        public string SteelName
        {
            get { return _SteelName; }
            set { _SteelName = value; }
        }

        /// <summary>
        /// 钢筋牌号
        /// </summary>
        [ProtoMember(18)]
        private string _SteelGrade;
        public string SteelGrade
        {
            get { return _SteelGrade; }
            set { _SteelGrade = value; }
        }

        /// <summary>
        /// 钢筋直径
        /// </summary>
        [ProtoMember(19)]
        private decimal _SteelDiameter;
        public decimal SteelDiameter
        {
            get { return _SteelDiameter; }
            set { _SteelDiameter = value; }
        }

        /// <summary>
        /// Tags 1 to 21 are taken and identify fields in stored data, so a new member needs an
        /// unused number, and changing an existing one makes old data load into the wrong field.
        /// </summary>
        [ProtoMember(20)]
        private decimal _Length;
        public decimal Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        [ProtoMember(21)]
        private decimal _Weight;
        public decimal Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }

        [ProtoMember(1)]
        private string _Bh;
        public string Bh
        {
            get { return _Bh; }
            set { _Bh = value; }
        }

        [ProtoMember(2)]
        private string _Wz;
        public string Wz
        {
            get { return _Wz; }
            set { _Wz = value; }
        }

        [ProtoMember(3)]
        private string _Lc;
        public string Lc
        {
            get { return _Lc; }
            set { _Lc = value; }
        }

        [ProtoMember(4)]
        private string _Mc;
        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }

        [ProtoMember(5)]
        private string _Jss;
        public string Jss
        {
            get { return _Jss; }
            set { _Jss = value; }
        }

        [ProtoMember(6)]
        private double _Xtsl;
        public double Xtsl
        {
            get { return _Xtsl; }
            set { _Xtsl = value; }
        }

        [ProtoMember(7)]
        private decimal _Sl;
        public decimal Sl
        {
            get { return _Sl; }
            set { _Sl = value; }
        }

        /// <summary>
        /// IsRequired forces a false value to be written. Otherwise false is skipped as the
        /// default, and on reading the initializer's true would remain.
        /// </summary>
        [ProtoMember(8, IsRequired = true)]
        private bool _IsZjj = true;
        public bool IsZjj
        {
            get { return _IsZjj; }
            set { _IsZjj = value; }
        }

        [ProtoMember(9, IsRequired = true)]
        private bool _IsBt = true;
        public bool IsBt
        {
            get { return _IsBt; }
            set { _IsBt = value; }
        }

        [ProtoMember(10)]
        private ZaoJia_GC_Gcljss _parent;
        /// <summary>
        /// Reference tracking stores this as a link to the same object listed in the parent's
        /// Children, not as a copy.
        /// </summary>
        public ZaoJia_GC_Gcljss Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }


        private List<ZaoJia_GC_Gcljss> _children;
        /// <summary>
        /// A null or empty list marks a leaf for Expand.
        /// </summary>
        [ProtoMember(11, AsReference = true)]
        public List<ZaoJia_GC_Gcljss> Children
        {
            get { return _children; }
            set { _children = value; }
        }

        [ProtoMember(12)]
        private int _width = 0;
        /// <summary>
        /// It has no tag, so protobuf-net neither writes nor restores it. Count is the same.
        /// </summary>
        public object property { get; set; }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Count { get; set; }

        [ProtoMember(13)]
        private bool _isexpand = true;

        public bool IsExpand
        {
            get { return _isexpand; }
            set { _isexpand = value; }
        }

        /// <summary>
        /// Sets IsExpand on data, then recurses depth first into every child. For a root with two
        /// children that each have one child, five rows are set. The as cast is not checked, so
        /// data must be a ZaoJia_GC_Gcljss. The method reads only data, never this.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            data.IsExpand = IsExpand;
            var temp = data as ZaoJia_GC_Gcljss;
            if (temp.Children != null && temp.Children.Count > 0)
            {
                foreach (var item in temp.Children)
                {
                    Expand(item, IsExpand);
                }
            }
        }

        [ProtoMember(14, IsRequired = true)]
        private bool _isvisible = true;
        public bool IsVisible
        {
            get { return _isvisible; }
            set { _isvisible = value; }
        }

        /// <summary>
        /// This flag has no tag and is marked [NonSerialized], as are IsChecked and IsRight, so
        /// none of them is kept by either serializer and each is false after loading.
        /// </summary>
        [NonSerialized]
        private bool _isNotSearch;

        public bool IsNotSearch
        {
            get { return _isNotSearch; }
            set { _isNotSearch = value; }
        }
        [NonSerialized]
        public bool IsChecked;


        [NonSerialized]
        private bool _IsRight;

        public bool IsRight
        {
            get { return _IsRight; }
            set { _IsRight = value; }
        }


        /// <summary>
        /// protobuf-net runs this constructor by default, so the true initializers are applied
        /// before stored values.
        /// </summary>
        public ZaoJia_GC_Gcljss()
        { }
        /// <summary>
        /// Accepts every property, whatever o is.
        /// </summary>
        private bool IsPropertyIncluded(PropertyInfo o)
        {
            return true;
        }
    }
}
