/*
 * Carries the currently selected CostLineItem and two bool arrays, one for which price types are
 * ticked and one for which are enabled. Both arrays start with 22 false entries, and the setters
 * swap in any array without checking its length.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class BulkAdjustInfo : ModelBase
    {
        /// <summary>
        /// Each default array is written as four rows of five plus two, giving 22 entries, so valid
        /// indexes into the defaults run from 0 to 21.
        /// </summary>
        private bool[] _arrayChecked = {false, false, false, false, false,
                                false, false, false, false, false,
                                false, false, false, false, false,
                                false, false, false, false, false,
                                false, false};

        /// <summary>
        /// 当前选中的人材机汇总明细
        /// </summary>
        public CostLineItem SelRcj
        {
            get;
            set;
        }
        /// <summary>
        /// 人材机价格类型勾选情况
        /// </summary>
        public bool[] ArrayChecked
        {
            get { return this._arrayChecked; }
            set { this._arrayChecked = value; }
        }
        private bool[] _arrayEnable = { false, false, false, false, false,
                                false, false, false, false, false,
                                false, false, false, false, false,
                                false, false, false, false, false,
                                false, false };
        /// <summary>
        /// 人材机价格类型可用情况
        /// </summary>
        public bool[] ArrayEnable
        {
            get { return this._arrayEnable; }
            set { this._arrayEnable = value; }
        }
    }
}
