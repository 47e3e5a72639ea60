/*
 * Models one bid material entry as a serializable object with change notification. Each setter
 * skips unchanged values, raises OnPropertyChanging, stores the value, calls its partial hook and
 * then raises OnPropertyChanged. Fields added after the type was first serialized are marked
 * optional, so older saved data still deserializes and leaves them at their defaults. Equals and
 * GetHashCode compare eleven of the fields by value, so separate items with the same content count
 * as one in hash-based collections.
 */
using Alvorio.WPF.ZaoJia.Common.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class ZaoJiaBidMaterialItem : ModelBase
    {
        private string _Bh;
        /// <summary>
        /// 编号
        /// </summary>
        [PrintSource("编号", "Bh", 2, 3)]
        public string Bh
        {
            get { return this._Bh; }
            set
            {
                // ReferenceEquals means a different string instance with the same text still
                // counts as a change and raises both events. Null to null is skipped.
                if (!Object.ReferenceEquals(this._Bh, value))
                {
                    // Changing is raised before the field is stored, so its handlers still read
                    // the old value. Changed comes only after the hook has run.
                    OnPropertyChanging("Bh");
                    this._Bh = value;

                    // 调用修改之后的方法
                    OnBhChanged();
                    OnPropertyChanged("Bh");
                }
            }
        }
        private string _Mc;
        /// <summary>
        /// 名称
        /// </summary>
        [PrintSource("名称", "Mc", 2, 3)]
        public string Mc
        {
            get { return this._Mc; }
            set
            {
                if (!Object.ReferenceEquals(this._Mc, value))
                {
                    OnPropertyChanging("Mc");
                    this._Mc = value;

                    // 调用修改之后的方法
                    OnMcChanged();
                    OnPropertyChanged("Mc");
                }
            }
        }
        private string _Gg;
        /// <summary>
        /// 规格
        /// </summary>
        [PrintSource("规格", "Gg", 2, 3)]
        public string Gg
        {
            get { return this._Gg; }
            set
            {
                if (!Object.ReferenceEquals(this._Gg, value))
                {
                    OnPropertyChanging("Gg");
                    this._Gg = value;

                    // 调用修改之后的方法
                    OnGgChanged();
                    OnPropertyChanged("Gg");
                }
            }
        }
        private string _Dw;
        /// <summary>
        /// 单位
        /// </summary>
        [PrintSource("单位", "Dw", 2, 3)]
        public string Dw
        {
            get { return this._Dw; }
            set
            {
                if (!Object.ReferenceEquals(this._Dw, value))
                {
                    OnPropertyChanging("Dw");
                    this._Dw = value;

                    // 调用修改之后的方法
                    OnDwChanged();
                    OnPropertyChanged("Dw");
                }
            }
        }
        private decimal _Sl;
        /// <summary>
        /// 数量
        /// </summary>
        [PrintSource("数量", "Sl", 2, 3)]
        public decimal Sl
        {
            get { return this._Sl; }
            set
            {
                // Object.Equals boxes both decimals and compares them by value, so 1.0 replacing
                // 1.00 raises no events.
                if (!Object.Equals(this._Sl, value))
                {
                    OnPropertyChanging("Sl");
                    this._Sl = value;

                    // 调用修改之后的方法
                    OnSlChanged();
                    OnPropertyChanged("Sl");
                }
            }
        }
        private decimal _TbDj;
        /// <summary>
        /// 投标单价
        /// </summary>
        [PrintSource("投标单价", "TbDj", 2, 3)]
        public decimal TbDj
        {
            get { return this._TbDj; }
            set
            {
                if (!Object.Equals(this._TbDj, value))
                {
                    OnPropertyChanging("TbDj");
                    this._TbDj = value;

                    // 调用修改之后的方法
                    OnTbDjChanged();
                    OnPropertyChanged("TbDj");
                }
            }
        }
        private decimal _JzDj;
        /// <summary>
        /// 基准单价
        /// </summary>
        [PrintSource("基准单价", "JzDj", 2, 3)]
        public decimal JzDj
        {
            get { return this._JzDj; }
            set
            {
                if (!Object.Equals(this._JzDj, value))
                {
                    OnPropertyChanging("JzDj");
                    this._JzDj = value;

                    // 调用修改之后的方法
                    OnJzDjChanged();
                    OnPropertyChanged("JzDj");
                }
            }
        }
        private decimal _Cgj;
        /// <summary>
        /// 采购价
        /// </summary>
        [PrintSource("采购价", "Cgj", 2, 3)]
        public decimal Cgj
        {
            get { return this._Cgj; }
            set
            {
                if (!Object.Equals(this._Cgj, value))
                {
                    OnPropertyChanging("Cgj");
                    this._Cgj = value;

                    // 调用修改之后的方法
                    OnCgjChanged();
                    OnPropertyChanged("Cgj");
                }
            }
        }
        private decimal _Qrj;
        /// <summary>
        /// 确认价（发承包人）
        /// </summary>
        [PrintSource("确认价（发承包人）", "Qrj", 2, 3)]
        public decimal Qrj
        {
            get { return this._Qrj; }
            set
            {
                if (!Object.Equals(this._Qrj, value))
                {
                    OnPropertyChanging("Qrj");
                    this._Qrj = value;

                    // 调用修改之后的方法
                    OnQrjChanged();
                    OnPropertyChanged("Qrj");
                }
            }
        }

        private decimal _Fxxs;
        /// <summary>
        /// 风险系数
        /// </summary>
        [PrintSource("风险系数", "Fxxs", 2, 3)]
        public decimal Fxxs
        {
            get { return this._Fxxs; }
            set
            {
                if (!Object.Equals(this._Fxxs, value))
                {
                    OnPropertyChanging("Fxxs");
                    this._Fxxs = value;

                    // 调用修改之后的方法
                    OnFxxsChanged();
                    OnPropertyChanged("Fxxs");
                }
            }
        }
        private string _Bz;
        /// <summary>
        /// 备注
        /// </summary>
        [PrintSource("备注", "Bz", 2, 3)]
        public string Bz
        {
            get { return this._Bz; }
            set
            {
                if (!Object.ReferenceEquals(this._Bz, value))
                {
                    OnPropertyChanging("Bz");
                    this._Bz = value;

                    // 调用修改之后的方法
                    OnBzChanged();
                    OnPropertyChanged("Bz");
                }
            }
        }

        /// <summary>
        /// Defaults to true for newly constructed items. It takes no part in Equals or GetHashCode.
        /// </summary>
        private bool _IsZbcl = true;
        public bool IsZbcl
        {
            get { return this._IsZbcl; }
            set
            {
                if (!Object.Equals(this._IsZbcl, value))
                {
                    OnPropertyChanging("IsZbcl");
                    this._IsZbcl = value;

                    // 调用修改之后的方法
                    OnBzChanged();
                    OnPropertyChanged("IsZbcl");
                }
            }
        }

        /// <summary>
        /// OptionalField lets data serialized before this field existed deserialize without it. xh
        /// then stays null.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        private string xh;

        /// <summary>
        /// 序号
        /// </summary>
        [PrintSource("序号", "Xh", 2, 3)]
        public string Xh
        {
            get { return this.xh; }
            set
            {
                // Object.Equals on strings compares text, so unlike Bh an equal string in a new
                // instance raises nothing.
                if (!Object.Equals(this.xh, value))
                {
                    OnPropertyChanging("Xh");
                    this.xh = value;

                    // 调用修改之后的方法
                    OnBzChanged();
                    OnPropertyChanged("Xh");
                }
            }
        }

        /// <summary>
        /// Same rule as xh: data from before this field existed leaves zbsl at its default.
        /// </summary>
        [OptionalField(VersionAdded = 16)]
        private decimal zbsl;
        public decimal Zbsl
        {
            get { return this.zbsl; }
            set
            {
                if (!Object.Equals(this.zbsl, value))
                {
                    OnPropertyChanging("Zbsl");
                    this.zbsl = value;

                    // 调用修改之后的方法
                    OnZbslChanged();
                    OnPropertyChanged("Zbsl");
                }
            }
        }

        /// <summary>
        /// Data from before this field existed leaves the dictionary null, so readers must allow
        /// for null. The setter compares by reference, so changing entries in the same dictionary
        /// raises no events.
        /// </summary>
        [OptionalField(VersionAdded = 17)]
        private Dictionary<string, string> _ValueExpand;
        public Dictionary<string, string> ValueExpand
        {
            get { return this._ValueExpand; }
            set
            {
                if (!Object.ReferenceEquals(this._ValueExpand, value))
                {
                    OnPropertyChanging("ValueExpand");
                    this._ValueExpand = value;

                    // 调用修改之后的方法
                    OnValueExpandChanged();
                    OnPropertyChanged("ValueExpand");
                }
            }
        }

        /// <summary>
        /// Combines the same eleven fields that Equals compares, starting from 17 and multiplying
        /// by 31 for each field. unchecked makes the arithmetic wrap instead of throwing, even
        /// under overflow checking. A null string adds 0. Example: with Bh and Mc null, the value
        /// is 17*31 = 527, then 527*31 = 16337 before Gg is added.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (this.Bh == null ? 0 : this.Bh.GetHashCode());
                hash = hash * 31 + (this.Mc == null ? 0 : this.Mc.GetHashCode());
                hash = hash * 31 + (this.Gg == null ? 0 : this.Gg.GetHashCode());
                hash = hash * 31 + (this.Dw == null ? 0 : this.Dw.GetHashCode());
                // Decimal hashes agree for equal values such as 1.0 and 1.00, which matches the ==
                // test in Equals.
                hash = hash * 31 + this.Sl.GetHashCode();
                hash = hash * 31 + this.TbDj.GetHashCode();
                hash = hash * 31 + this.JzDj.GetHashCode();
                hash = hash * 31 + this.Cgj.GetHashCode();
                hash = hash * 31 + this.Qrj.GetHashCode();
                hash = hash * 31 + this.Fxxs.GetHashCode();
                hash = hash * 31 + (this.Bz == null ? 0 : this.Bz.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// Compares Bh through Bz by content: string == and decimal ==. IsZbcl, Xh, Zbsl and
        /// ValueExpand are ignored, so items that differ only in those fields are equal. Null or an
        /// object that is not a ZaoJiaBidMaterialItem gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            ZaoJiaBidMaterialItem m = obj as ZaoJiaBidMaterialItem;
            if (m == null)
            {
                return false;
            }

            return this.Bh == m.Bh && this.Mc == m.Mc && this.Gg == m.Gg && this.Dw == m.Dw && this.Sl == m.Sl && this.TbDj == m.TbDj && 
                this.JzDj == m.JzDj && this.Cgj == m.Cgj && this.Qrj == m.Qrj && this.Fxxs == m.Fxxs && this.Bz == m.Bz;
        }

        /// <summary>
        /// Per-property hooks called from the setters. Each may get a body in another part of the
        /// partial class.
        /// </summary>
        partial void OnBhChanged();

        partial void OnMcChanged();

        partial void OnGgChanged();

        partial void OnDwChanged();

        partial void OnSlChanged();

        partial void OnTbDjChanged();

        partial void OnJzDjChanged();

        partial void OnCgjChanged();

        partial void OnQrjChanged();

        partial void OnFxxsChanged();

        partial void OnBzChanged();

        partial void OnZbslChanged();

        partial void OnValueExpandChanged();
    }
}
