/*
 * Holds one line of a material transport plan: a selection flag, parent and own ids, origin,
 * weight, distance, unit rate, loading count and fee, other fee, a stored transport total and the
 * method name. Each property is a plain get/set over a field (Id is auto-implemented) with no
 * validation or calculation, and the class does not implement IKey, so it carries no row key.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 材料运输方案Model
    /// </summary>
    [Serializable]
    public class TransportFee : ModelBase
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _IsCheck;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsCheck
        {
            // IsCheck defaults to false; selecting a line only flips this flag and changes no
            // other field.
            get { return _IsCheck; }
            set { _IsCheck = value; }
        }
        /// <summary>
        /// 父Id
        /// </summary>
        private string _ParentId;

        /// <summary>
        /// 父Id
        /// </summary>
        public string ParentId
        {
            // ParentId is a plain string; nothing here checks that it is non-null or that the
            // parent it names exists.
            get { return _ParentId; }
            set { _ParentId = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 起迄地点
        /// </summary>
        private string _Origin;

        /// <summary>
        ///起迄地点
        /// </summary>
        public string Origin
        {
            get { return _Origin; }
            set { _Origin = value; }
        }

        private decimal _Weight;

        public decimal Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }

        /// <summary>
        /// 图上运距
        /// </summary>
        private decimal _Distance;

        /// <summary>
        ///图上运距
        /// </summary>
        public decimal Distance
        {
            get { return _Distance; }
            set { _Distance = value; }
        }

        private decimal _UnitRate;

        public decimal UnitRate
        {
            get { return _UnitRate; }
            set { _UnitRate = value; }
        }

        /// <summary>
        /// 装卸车次
        /// </summary>
        private int _ZxNum;

        /// <summary>
        ///装卸车次
        /// </summary>
        public int ZxNum
        {
            // ZxNum is an int, so it holds whole loading counts only, while the fees beside it are
            // decimals.
            get { return _ZxNum; }
            set { _ZxNum = value; }
        }

        /// <summary>
        /// 装卸费单价
        /// </summary>
        private decimal _LoadingUnitFee;

        /// <summary>
        ///装卸费单价
        /// </summary>
        public decimal LoadingUnitFee
        {
            get { return _LoadingUnitFee; }
            set { _LoadingUnitFee = value; }
        }

        private decimal _OtherFee;

        public decimal OtherFee
        {
            get { return _OtherFee; }
            set { _OtherFee = value; }
        }

        /// <summary>
        /// 运费总价
        /// </summary>
        private decimal _TransportTotal;

        /// <summary>
        ///运费总价
        /// </summary>
        public decimal TransportTotal
        {
            // TransportTotal is not computed from Weight, Distance, UnitRate, ZxNum,
            // LoadingUnitFee or OtherFee here; it keeps whatever was last assigned.
            get { return _TransportTotal; }
            set { _TransportTotal = value; }
        }

        /// <summary>
        /// 运输方式
        /// </summary>
        private string _TransportMethod;

        /// <summary>
        ///运输方式
        /// </summary>
        public string TransportMethod
        {
            // TransportMethod is free text; no link to a TransportMode entry is enforced.
            get { return _TransportMethod; }
            set { _TransportMethod = value; }
        }
    }
}
