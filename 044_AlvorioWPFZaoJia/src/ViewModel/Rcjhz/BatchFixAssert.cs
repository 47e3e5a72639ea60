/*
 * A plain settings holder for a batch-fix dialog. It carries a combo-box item list with its
 * selected text, five check flags, and a coefficient. It also carries two value ranges, each with
 * its own correction coefficient and enable flag, plus a public MessageBoxResult field for the
 * dialog's answer. Every property setter only assigns its backing field, so no range or flag is
 * validated or kept consistent here.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// There are no methods, and no member reads another, so any rule linking the flags, the ranges
    /// and the coefficients has to be kept by the code that fills or reads this object.
    /// </summary>
    public class BatchFixAssert : ModelBase
    {
        /// <summary>
        /// 对话框返回值
        /// </summary>
        public MessageBoxResult ret;
        /// <summary>
        /// 组合下拉框元素
        /// </summary>
        private List<string> _listComb = null;
        /// <summary>
        /// 组合下拉框勾选元素
        /// </summary>
        private string _strCombSel = "";
        /// <summary>
        /// 修编价
        /// </summary>
        private bool _chkXhj = false;
        /// <summary>
        /// 修编价指标
        /// </summary>
        private bool _chkXhjZB = false;
        /// <summary>
        /// 修编价分析
        /// </summary>
        private bool _chkXhjSort = false;
        /// <summary>
        /// 修下价
        /// </summary>
        private bool _chkXxj;
        /// <summary>
        /// 主次设备
        /// </summary>
        private bool _chkZcSb = false;
        /// <summary>
        /// 系数
        /// </summary>
        private decimal _decXS = -100;
        /// <summary>
        /// 取值1上限
        /// </summary>
        private decimal _decUpperOne = 100;
        /// <summary>
        /// 取值1下限
        /// </summary>
        private decimal _decLowerOne = 0;
        /// <summary>
        /// 取值2上限
        /// </summary>
        private decimal _decUpperTwo = 0;
        /// <summary>
        /// 取值2下限
        /// </summary>
        private decimal _decLowerTwo = 0;
        /// <summary>
        /// 取值1修正系数
        /// </summary>
        private decimal _decXSOne = 0;
        /// <summary>
        /// 取值2修正系数
        /// </summary>
        private decimal _decXSTwo = 0;
        /// <summary>
        /// 取值1
        /// </summary>
        private bool _chkOne = false;
        /// <summary>
        /// 取值2
        /// </summary>
        private bool _chkTwo = false;
        /// <summary>
        /// 组合下拉框元素
        /// </summary>
        public List<string> ListComb
        {
            // Hands back the list reference itself, and the field starts as null, so anything
            // binding to or looping over ListComb must allow for null until a list is assigned.
            get { return _listComb; }
            set { _listComb = value; }
        }
        public string strCombSel
        {
            // Starts as an empty string rather than null, so reading it before any selection
            // yields "".
            get { return _strCombSel; }
            set { _strCombSel = value; }
        }
        public bool chkXhj
        {
            get { return _chkXhj; }
            set { _chkXhj = value; }
        }
        public bool chkXhjZB
        {
            get { return _chkXhjZB; }
            set { _chkXhjZB = value; }
        }
        public bool chkXhjSort
        {
            get { return _chkXhjSort; }
            set { _chkXhjSort = value; }
        }
        public bool chkXxj
        {
            // The backing field has no initializer, but as a bool field it starts false like the
            // other flags.
            get { return _chkXxj; }
            set { _chkXxj = value; }
        }
        public bool chkZcSb
        {
            get { return _chkZcSb; }
            set { _chkZcSb = value; }
        }


        //取值范围

        /// <summary>
        /// 系数
        /// </summary>
        public decimal decXS
        {
            // Defaults to -100, which lies outside range one's default span of 0 to 100, and the
            // setter stores any decimal unchecked.
            get { return _decXS; }
            set { _decXS = value; }
        }
        public decimal decUpperOne
        {
            // Range one defaults to 0..100, but nothing keeps the upper bound at or above
            // decLowerOne, so a lower bound of 50 and an upper bound of 20 would be stored as
            // given.
            get { return _decUpperOne; }
            set { _decUpperOne = value; }
        }
        /// <summary>
        /// 取值1下限
        /// </summary>
        public decimal decLowerOne 
        { 
            get { return _decLowerOne; } 
            set { _decLowerOne = value; } 
        }
        public decimal decUpperTwo
        {
            // Range two starts as 0..0, with decXSTwo also 0 and chkTwo false.
            get { return _decUpperTwo; }
            set { _decUpperTwo = value; }
        }
        public decimal decLowerTwo
        {
            get { return _decLowerTwo; }
            set { _decLowerTwo = value; }
        }
        public decimal decXSOne
        {
            get { return _decXSOne; }
            set { _decXSOne = value; }
        }
        public decimal decXSTwo
        {
            get { return _decXSTwo; }
            set { _decXSTwo = value; }
        }
        public bool chkOne
        {
            // Toggling chkOne or chkTwo only stores the flag and leaves the matching bounds and
            // correction coefficient untouched.
            get { return _chkOne; }
            set { _chkOne = value; }
        }
        public bool chkTwo
        {
            get { return _chkTwo; }
            set { _chkTwo = value; }
        }
    }
}
