/*
 * Exposes a single-item project's number, name and floor area as property-grid properties, with
 * the attributes giving each one its category, label, description and sort position. Values live
 * in the base class store under the keys "1" to "3" through GetValue and SetValue, and the setters
 * raise notifications only when SetValue returns true.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using System.ComponentModel;
using System.Windows.Controls;
using Resources.Sorting;
namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public partial class SubItemRecord:ModelBase
    {

        /// <summary>
        /// Public map from a string key to lists of _Property entries; each instance starts with an
        /// empty one.
        /// </summary>
        public Dictionary<string, List<_Property>> DicProperty = new Dictionary<string, List<_Property>>();

        #region 单项工程

        private string _DxBh = "";
        private string _DxMc = "";

        [CategoryAttribute("单项信息"),//属性分类
        DisplayName("单项工程编号"),//属性显示名
        Description("单项工程编号必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符"),//属性的描述
        SortOrder(1)]
        public string DxBh
        {
            get { return GetValue("1"); }
            set
            {
                // Also writes the number under the key "单项编号", before the key "1" write and
                // without checking the result.
                SetValue("单项编号", value);

                if (SetValue("1", value) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
                
                // The private field only mirrors the last assigned value; the getter still returns
                // the key "1" entry.
                _DxBh = value;
            }
        }
       
        [CategoryAttribute("单项信息"),//属性分类
        DisplayName("单项工程名称"),//属性显示名
        Description("单项工程名称必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符"),//属性的描述
         SortOrder(3)]
        public string DxMc
        {
            get { return GetValue("2"); }
            set
            {
                if (SetValue("2", value) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
                
                _DxMc = value;
            }
        }

        [CategoryAttribute("单项信息"),//属性分类
        DisplayName("建筑面积（m2）"),//属性显示名
        Description("建筑面积数值范围：0~999999999999.999"),
        Editor(typeof(MyDoublePropertyEditor),typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor)),
        SortOrder(5)]
        public double Jzmj
        {
            get { return Convert.ToDouble(GetValue("3")); }
            set
            {

                // The value is stored as current-culture ToString text, which the same culture
                // parses back; only OnPropertyChanged is raised here.
                if (SetValue("3", value.ToString()))
                {
                    OnPropertyChanged();
                }
            }
        }

        #endregion
    }
}
