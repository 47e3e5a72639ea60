/*
 * Presents a unit project's descriptive fields as properties for a property grid, all in one
 * category that the class-level attribute ranks first, ordered within it by odd SortOrder values.
 * Each property is backed by the base class keyed store rather than a field: the getter calls
 * GetValue with its own numeric string key and the setter calls SetValue, raising notifications
 * only when that call returns true. Enum properties are kept in the store as strings and converted
 * through EnumTools in both directions, and the floor area is kept as its ToString text.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using System.ComponentModel;
using Resources.Sorting;
namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
     [CategorySortOrder("工程信息",1)]//分类的显示顺序
    public partial class UnitRecord:ModelBase
    {

        /// <summary>
        /// Public map from a string key to lists of _Property entries, empty on construction.
        /// </summary>
        public Dictionary<string, List<_Property>> DicProperty = new Dictionary<string, List<_Property>>();

        #region 工程基本信息

        /// <summary>
        /// These private fields are only declared here; the properties below read and write the
        /// keyed store instead.
        /// </summary>
        private string _GcMc = "";
        private string _DwBh = "";
        private string _DwMc = "";
        private string _Jglx = "";
       
        #endregion

        #region " 信息属性"

        [CategoryAttribute("工程信息"),//属性分类
       DisplayName("工程名称"),//属性显示名
       Description("工程名称必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符"),//属性的描述
         SortOrder(1)]

        public string GcMc
        {
            get
            {
                return GetValue("1");
            }
            set
            {
                // Both notifications fire only when SetValue returns true; on a false result
                // listeners are not told.
                if (SetValue("1", value) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
            }
        }
        [CategoryAttribute("工程信息"),//属性分类
        DisplayName("单位工程编号"),//属性显示名
        Description("生成招投标文件时必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标"),
        SortOrder(3)]//属性的描述

        public string DwBh
        {

            get
            {
                return GetValue("2");
            }
            set
            {
                if (SetValue("2", value) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
            }

        }



        [CategoryAttribute("工程信息"),//属性分类
         DisplayName("单位工程名称"),//属性显示名
         Description("生成招投标文件时必须填写，不能包含  \\ / : * ? \" < > | '  等特殊字符\r投标时请谨慎修改，可能会引起废标"),
         SortOrder(5)]//属性的描述

        public string DwMc
        {
            get { return GetValue("3"); }
            set
            {

                if (SetValue("3", value) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
                
            }

        }

        [CategoryAttribute("工程信息"),//属性分类
        DisplayName("结构类型"),//属性显示名
        Description("结构类型不能包含  \\ / : * ? \" < > | '  等特殊字符"),
        SortOrder(7)]//属性的描述

        public string Jglx
        {
            get { return GetValue("4"); }
            set
            {
                if (SetValue("4", value) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
                
            }
        }
        

        [CategoryAttribute("工程信息"),//属性分类
        DisplayName("建筑面积（m2）"),//属性显示名
        Description("建筑面积数值范围：0~999999999999.999"),
        Editor(typeof(MyDoublePropertyEditor),typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor)),
        SortOrder(9)]
        public double Jzmj
        {
            get
            {
                return Convert.ToDouble(GetValue("5"));
            }
            set
            {
                // Unlike the text properties, this setter raises only OnPropertyChanged, not
                // OnPropertyChanged2.
                if (SetValue("5", value.ToString()) == true)
                {
                    OnPropertyChanged();
                }
            }
        }

        [CategoryAttribute("工程信息")]//属性分类
        [DisplayName("专业类别"),//属性显示名
        Description("专业类别"),//属性的描述
        SortOrder(11)]
        public EnumZYLB Zylb
        {
            get {

                // Reads key "6", its own, next to the floor area's "5". The enum is
                // converted from its stored string form.
                return Alvorio.WPF.ZaoJia.Common.EnumTools.HardStringToEnum<Alvorio.WPF.ZaoJia.Model.EnumZYLB>(GetValue("6"));
            }
            set {

                // HardEnumToString turns the enum into its stored string before the write,
                // matching the getter, which converts back with HardStringToEnum.
                if (SetValue("6", Alvorio.WPF.ZaoJia.Common.EnumTools.HardEnumToString<Alvorio.WPF.ZaoJia.Model.EnumZYLB>(value)) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
            }
        }


        /// <summary>
        /// Browsable(false) hides this property from grids that honour BrowsableAttribute, yet it
        /// stays readable and writable in code.
        /// </summary>
        [CategoryAttribute("工程信息")]//属性分类
        [DisplayName("工程类别"),//属性显示名
        Description("工程类别"),//属性的描述
         Browsable(false),
        SortOrder(13)]
        public EnumGclb Gclb
        {
            get {

                // Read from key "8"; key "7" is not used in this class.
                return Alvorio.WPF.ZaoJia.Common.EnumTools.HardStringToEnum<EnumGclb>(GetValue("8"));

            }
            set
            {
                if (SetValue("8", EnumTools.HardEnumToString<EnumGclb>(value)) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
                
            }
        }

        [CategoryAttribute("工程信息")]//属性分类
        [DisplayName("校审意见"),//属性显示名
        Description("校审意见"),//属性的描述
        SortOrder(15)]
        public string JiaoshenXx
        {
            get
            {
                return GetValue("9");
            }
            set
            {
                // Review notes are stored as plain text under key "9", with the same
                // notify-on-true rule as the other text fields.
                if (SetValue("9", value) == true)
                {
                    OnPropertyChanged();
                    OnPropertyChanged2();
                }
                
            }
        }

        #endregion

    }
}
