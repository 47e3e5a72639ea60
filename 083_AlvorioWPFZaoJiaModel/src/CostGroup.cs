/*
 * Models a group row in a tree of installation fee groups and supplies the expand, width and
 * visibility state that IesIEvdebexGroupRow asks for. Groups link upward through Parent, and
 * Location walks that chain to build a path of names. The constructor starts every group visible,
 * expanded and taxed, with no parent or category. ValueExpand stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    // 安装费用类型
    [Serializable]
    public class CostGroup : ModelBase, IEvdebexGroupRow
    {
        public int GroupType;
        public CostGroup(string mc,int _azlb)
        {
            GroupType = _azlb;
            category = null;
            _Parent = null;
            sx = true;
            // Writes the backing field directly, so no FeeName notification is raised here.
            sy = mc;
            // A GUID string in the default format has 36 characters, so the starting width is
            // always 46.
            _width = Guid.NewGuid().ToString().Length + 10;
            _isexpand = true;
            _Tx = true;
        }

        CostGroup _Parent;
        public CostGroup Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }
        public List<CostGroup> Children;
        int _width;
        bool _isexpand;
        bool sx;

        /// <summary>
        /// Stores the flag on this group but ensures the passed row has a Children list. data must
        /// be a CostGroup, because a null cast result throws on the Children check.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            _isexpand = IsExpand;
            var temp = data as CostGroup;
            if (temp.Children == null)
                temp.Children = new List<CostGroup>();
        }

        /// <summary>
        /// Always reports 0. The property below always reads null and ignores writes.
        /// </summary>
        public int Count
        {
            get { return 0; }
        }
        public object property
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public int Width
        {
            get
            {
                return _width;

            }
            set
            {
                _width = value;
            }
        }
        public bool IsExpand
        {
            get
            {
                return _isexpand;
            }
            set
            {
                _isexpand = value;
            }
        }

        public bool IsVisible
        {
            get
            {
                return sx;
            }
            set
            {
                sx = value;
            }
        }

        bool _Tx;
        public bool IsTaxed
        {
            get
            {
                return _Tx;
            }
            set
            {
                _Tx = value;
            }
        }
        string sy;
        public string FeeName
        {
            get { return sy; }
            set { sy = value;Notify("FeeName"); }
        }

        //项目单位安装费用类型
        public FeeCategory category;
        /// <summary>
        /// Reads the Code of the current category, or null when there is none. Setting looks up
        /// categories by code with FeeCategory.GetATypesFromFyDm and keeps the first match,
        /// clearing category when nothing matches.
        /// </summary>
        public string CategoryName
        {
            get 
            {
                return category == null ? null : category.Code;
            }
            set
            {
                var lst=FeeCategory.GetATypesFromFyDm(value);
                if (lst.Count > 0)
                    category = lst[0];
                else
                    category = null;
            }
        }

        private PricingBasis _jqwz;
        public PricingBasis Basis
        {
            get { return _jqwz; }
            set { _jqwz = value; }
        }

        /// <summary>
        /// A root group has an empty location, and its own name is left out. For a chain A, B, C,
        /// group B gives "B" and group C gives "BC".
        /// </summary>
        public string Location
        {
            get
            {
                if (Parent == null)
                    return "";
                return Parent.Location + this.FeeName;
            }
        }


        /// <summary>
        /// Starts as "N". Status exposes it read-only, while the public field itself can be
        /// written.
        /// </summary>
        public String _isok = "N";
        public String Status
        {
            get
            {
                return _isok;
            }
        }

        private List<CostDetail> _list_azfymx;
        public List<CostDetail> list_azfymx
        {
            get { return _list_azfymx; }
        }

        private Dictionary<string, string> _ValueExpand;
        public Dictionary<string, string> ValueExpand
        {
            get { return _ValueExpand; }
            set { _ValueExpand = value; }
        }

    }
}
