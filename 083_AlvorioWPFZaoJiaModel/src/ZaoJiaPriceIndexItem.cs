/*
 * Models one price index entry as a serializable object with change notification. It holds
 * identifying strings, the weight Qz_B, the base index JbJ_F0 and the current index Xxj_Ft. Each
 * setter ignores unchanged values, then raises OnPropertyChanging, stores the value, calls its
 * partial hook and raises OnPropertyChanged. Strings other than Xh and the dictionary are compared
 * by reference, while decimals and booleans are compared by value. Fields added later are marked
 * optional so older serialized data still loads.
 */
using Alvorio.WPF.ZaoJia.Common.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class ZaoJiaPriceIndexItem : ModelBase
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
                // Reference comparison: an equal string held in a different instance still raises
                // both events.
                if (!Object.ReferenceEquals(this._Bh, value))
                {
                    // Changing fires before the store and Changed after the hook, so listeners see
                    // the old value and then the new one.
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
        /// <summary>
        /// Only stored here. The class does no arithmetic with this weight or the two index fields.
        /// </summary>
        private decimal _Qz_B;
        /// <summary>
        /// 编制权重B
        /// </summary>
        [PrintSource("编制权重B", "QzB", 2, 3)]
        public decimal Qz_B
        {
            get { return this._Qz_B; }
            set
            {
                // Decimals are compared by value, so 2.0 replacing 2.00 raises nothing.
                if (!Object.Equals(this._Qz_B, value))
                {
                    OnPropertyChanging("Qz_B");
                    this._Qz_B = value;

                    // 调用修改之后的方法
                    OnQz_BChanged();
                    OnPropertyChanged("Qz_B");
                }
            }
        }
        private decimal _JbJ_F0;
        /// <summary>
        /// 基本价格指数F0
        /// </summary>
        [PrintSource("基本价格指数F0", "JbJF0", 2, 3)]
        public decimal JbJ_F0
        {
            get { return this._JbJ_F0; }
            set
            {
                if (!Object.Equals(this._JbJ_F0, value))
                {
                    OnPropertyChanging("JbJ_F0");
                    this._JbJ_F0 = value;

                    // 调用修改之后的方法
                    OnJbJ_F0Changed();
                    OnPropertyChanged("JbJ_F0");
                }
            }
        }
        private decimal _Xxj_Ft;
        /// <summary>
        /// 现行价格指数Ft
        /// </summary>
        [PrintSource("现行价格指数Ft", "XxjFt", 2, 3)]
        public decimal Xxj_Ft
        {
            get { return this._Xxj_Ft; }
            set
            {
                if (!Object.Equals(this._Xxj_Ft, value))
                {
                    OnPropertyChanging("Xxj_Ft");
                    this._Xxj_Ft = value;

                    // 调用修改之后的方法
                    OnXxj_FtChanged();
                    OnPropertyChanged("Xxj_Ft");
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
        /// Defaults to true for newly constructed items.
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
        /// OptionalField lets data saved before this field existed deserialize without it. xh then
        /// stays null.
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
                // instance raises no events.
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
        /// Also optional, so data from before this field existed leaves the dictionary null. Only a
        /// new reference counts as a change, so editing its entries in place raises no events.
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
        /// Hooks called by the setters after each store. With no body given in another part of the
        /// partial class, the calls do nothing.
        /// </summary>
        partial void OnBhChanged();

        partial void OnMcChanged();

        partial void OnGgChanged();

        partial void OnDwChanged();

        partial void OnQz_BChanged();

        partial void OnJbJ_F0Changed();

        partial void OnXxj_FtChanged();

        partial void OnBzChanged();

        partial void OnValueExpandChanged();
    }
}
