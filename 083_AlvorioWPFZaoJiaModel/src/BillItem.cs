/*
 * BillItem holds one bill-of-quantities line: serial number, name, unit, quantity, unit price,
 * total, item category and change amount. Each property reads and writes its own private field
 * with no checks. Clone gives a field-by-field copy, so a line can be duplicated and edited
 * without touching the source.
 */
using System;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 清单项目
    /// </summary>
    [Serializable]
    public partial class BillItem : ModelBase, ICloneable
    {
        #region 成员变量

        /// <summary>
        /// Every backing field is marked optional from version 11, so deserializing a stream
        /// written before these fields existed leaves them at null or zero instead of failing.
        /// </summary>
        [OptionalField(VersionAdded = 11)]
        private string _Xh;
        [OptionalField(VersionAdded = 11)]
        private string _Mc;
        [OptionalField(VersionAdded = 11)]
        private string _Dw;
        [OptionalField(VersionAdded = 11)]
        private decimal _Sl;
        [OptionalField(VersionAdded = 11)]
        private decimal _Dj;
        [OptionalField(VersionAdded = 11)]
        private decimal _Hj;
        [OptionalField(VersionAdded = 11)]
        private int _Xmlb;
        [OptionalField(VersionAdded = 11)]
        private decimal _BdJe;
        #endregion
        #region 属性
        /// <summary>
        /// 序号
        /// 序号
        /// </summary>
        public string SerialNo
        {
            get { return this._Xh; }
            set { this._Xh = value; }
        }
        /// <summary>
        /// 名称
        /// 名称
        /// </summary>
        public string ItemName
        {
            get { return this._Mc; }
            set { this._Mc = value; }
        }
        /// <summary>
        /// 单位
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return this._Dw; }
            set { this._Dw = value; }
        }
        /// <summary>
        /// 数量
        /// 数量
        /// </summary>
        public decimal Quantity
        {
            get { return this._Sl; }
            set { this._Sl = value; }
        }
        /// <summary>
        /// 单价
        /// 单价
        /// </summary>
        public decimal UnitPrice
        {
            get { return this._Dj; }
            set { this._Dj = value; }
        }
        /// <summary>
        /// 合价
        /// 合价
        /// </summary>
        public decimal Total
        {
            // Total is stored, not computed, so changing Quantity or UnitPrice does not update it;
            // callers must set it themselves, for example 3 × 12.50 = 37.50.
            get { return this._Hj; }
            set { this._Hj = value; }
        }
        /// <summary>
        /// 项目类别
        /// 项目类别
        /// </summary>
        public int ItemCategory
        {
            get { return this._Xmlb; }
            set { this._Xmlb = value; }
        }

        /// <summary>
        /// 变动金额
        /// 变动金额
        /// </summary>
        public decimal ChangeAmount
        {
            get { return this._BdJe; }
            set { this._BdJe = value; }
        }
        #endregion

        #region Clone
        /// <summary>
        /// 浅复制
        /// 浅复制
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies every field as is, and the strings here are immutable, so the
            // copy's own fields are independent; any reference-type fields are shared between copy
            // and source.
            return this.MemberwiseClone() as BillItem;
        }
        #endregion
    }
}
