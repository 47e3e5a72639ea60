/*
 * Plain data row for one summary line, built from auto-properties. It holds an order number, a
 * name, a code, a unit and a specification, plus the Jjyj string and three decimal amounts Xxj, Sl
 * and Xhj.
 */
using System;

using ActiproSoftware.Windows;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Print
{
    public class XmRcjhz
    {

        #region 属性与赋值

        /// <summary>
        /// 顺序号
        /// </summary>
        public int Lb
        {
            // Lb reads 0 until assigned, and the string properties read null until assigned.
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Mc
        {
            get;
            set;
        }
        /// <summary>
        /// 单价
        /// </summary>
        public string Jjyj
        {
            // Jjyj is held as a string, unlike the decimal amounts, so any arithmetic with it
            // needs parsing first.
            get;
            set;
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string Bh
        {
            get;
            set;
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Dw
        {
            get;
            set;
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string Gg
        {
            get;
            set;
        }

        /// <summary>
        /// 限制价
        /// </summary>
        public Decimal Xxj
        {
            // Decimal defaults to 0, so an unset Xxj, Sl or Xhj reads as zero and gives no sign
            // that it is missing.
            get;
            set;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Sl
        {
            get;
            set;
        }
        /// <summary>
        /// 小计
        /// </summary>
        public Decimal Xhj
        {
            // Xhj is not derived from Sl or any other value here, so whoever fills the row must
            // set it alongside them.
            get;
            set;
        }
        #endregion
    }
}
