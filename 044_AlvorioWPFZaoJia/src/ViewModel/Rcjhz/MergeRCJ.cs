/*
 * Holds the settings for one merge entry: a number string, two flags that both start as true, and
 * the CostLineItem the entry refers to. Each setter only stores its value and calls no other
 * method.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class MergeRCJ : ModelBase
    {
        /// <summary>
        /// 自编编号
        /// </summary>
        private string _mergeBh;
        public string MergeBh
        {
            get
            {
                return _mergeBh;
            }
            set
            {
               _mergeBh = value; 
            }
        }
        /// <summary>
        /// 是否合并
        /// </summary>
        private bool _isHb = true;
        /// <summary>
        /// Starts as true, so a new entry counts as chosen for merging until a caller sets it to
        /// false.
        /// </summary>
        public bool IsHb
        {
            get
            {
                return _isHb;
            }
            set
            {
                _isHb = value;
            }
        }
        /// <summary>
        /// 是否合并后删除材料
        /// </summary>
        private bool _isHbhCl = true;
        public bool IsHbhCl
        {
            get
            {
                return _isHbhCl;
            }
            set
            {
                _isHbhCl = value;
            }
        }
        /// <summary>
        /// This class never assigns it, so it stays null until a caller sets the item.
        /// </summary>
        public CostLineItem rcj { get; set; }

    }
}
