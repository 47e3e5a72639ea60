/*
 * Plain serializable data holder for one quantity row used in price adjustment, with a child list
 * so rows can nest and a string dictionary for extra conditions; it has no logic, so callers fill
 * and read every member.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 流水调价 工程量
    /// </summary>
    [Serializable]
    public class BillItem2
    {
        private int _ysid;
        private decimal _yssl;
        private string _bh;
        private int _qdlb;
        private string _mc;
        private string _newYssl;
        private bool _isChanged;
        private decimal _deference;
        /// <summary>
        /// Public field, not a property, holding nested rows of the same type; null until a caller
        /// assigns it.
        /// </summary>
        public List<BillItem2> items;
        public Dictionary<string, string> DicConditon;

        public int Ysid
        {
            get;
            set;
        }

        public decimal ReckonedQuantity
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        public int ListCategory
        {
            get;
            set;
        }

        public string ItemTitle
        {
            get;
            set;
        }

        public string NewYssl
        {
            get;
            set;
        }

        public bool IsChanged
        {
            get;
            set;
        }

        public decimal Deference
        {
            get;
            set;
        }
    }
}
