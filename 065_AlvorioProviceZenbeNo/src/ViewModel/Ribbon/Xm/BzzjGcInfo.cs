/*
 * A node in a tree of project entries: each instance can hold child nodes in Items and point back
 * to its own node through Parent. It carries flags for visibility, expansion and selection that a
 * grouped row display reads. The class never creates or links nodes itself, so whoever builds the
 * tree must set both Items and Parent. Width and Count are plain stored values.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Xm
{
    public class BzzjGcInfo:ModelBase,IEvdebexGroupRow
    {
        /// <summary>
        /// Rows start visible, and the setter only stores the value.
        /// </summary>
        bool _IsVisible = true;
        public bool IsVisible
        {
            get { return _IsVisible; }
            set { _IsVisible = value; }
        }

        /// <summary>
        /// 是否展开
        /// </summary>
        private bool _IsExpand = true;
        /// <summary>
        /// Hidden from property browsers; rows start expanded.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsExpand
        {
            set { _IsExpand = value; }
            get { return _IsExpand; }
        }
        //展开此行
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }
        private int _Width = 0;
        [System.ComponentModel.Browsable(false)]
        public int Width
        {
            get { return _Width; }
            set
            {
                _Width = value;
            }
        }

        /// <summary>
        /// Returns 0 whatever the node holds.
        /// </summary>
        public int CharCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Setting Parent does not add this node to that parent's Items, and Items starts null
        /// until assigned.
        /// </summary>
        public BzzjGcInfo Parent { get; set; }
        /// <summary>
        /// 下属工程信息
        /// </summary>
        [PrintSource("下属工程信息", "Items", 1, 0, Available = new int[] { 6, 6, 6, 48, 48 })]
        public List<BzzjGcInfo> Items { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool? IsSelected { get; set; }

        /// <summary>
        /// 是否单体造价文件
        /// </summary>
        public bool? IsApproved { get; set; }


        /// <summary>
        /// The constructor does not assign this, so it stays null until set.
        /// </summary>
        public ZaoJia_Property GcInfo { get; set; }
        /// <summary>
        /// 专业
        /// </summary>
        public string Specialty
        {
            get
            {
                return "";
            }
        }
        [System.ComponentModel.Browsable(false)]
        public object property { get; set; }
        [System.ComponentModel.Browsable(false)]
        public int Count { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public BzzjGcInfo(ZaoJia_Property zjProp)
        {
            // IsApproved starts as false, while IsSelected stays null until set.
            IsApproved = false;
        }
    }
}
