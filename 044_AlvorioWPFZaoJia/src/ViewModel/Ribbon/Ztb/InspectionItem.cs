/*
 * Holds one inspection item as a bindable record: the constructor copies fourteen strings into
 * properties, and each setter stores its value and then raises OnPropertyChanged with its property
 * name so bound views refresh. 检查内容 is a read-only view of memo. Source has no public setter and
 * is not assigned in this class, so it stays null unless a derived class sets it.
 */
using System;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb{
    /// <summary>
    /// 检查项目
    /// </summary>
    public class InspectionItem : ModelBase
    {

        /// <summary>
        /// Setting memo raises a notification named "memo" only, not one for this property, so
        /// anything bound here is not told about the change by this class.
        /// </summary>
        public string 检查内容
        {
            get { return memo; }
        }

        /// <summary>
        /// The parameters are taken by position, and _Lb goes to Category. Each assignment goes
        /// through its property setter, so a change notification is raised for each of the fourteen
        /// properties while the object is being built.
        /// </summary>
        public InspectionItem(string _GcGuid, string _Lb, string _Guid, string _memo, string _str1, string _str2, string _str3, string _str4, string _str5, string _str6, string _str7, string _str8, string _str9, string _str10)
        {
           
           
            GcGuid = _GcGuid;
            Category = _Lb;
            Guid = _Guid;
            memo = _memo;
            Text1 = _str1;
            Text2 = _str2;
            Text3 = _str3;
            Text4 = _str4;
            Text5 = _str5;
            Text6 = _str6;
            Text7 = _str7;
            Text8 = _str8;
            Text9 = _str9;
            Text10 = _str10;
        }

        #region 属性
        /// <summary>
        /// Every setter below follows the same pattern: it assigns without comparing to the old
        /// value, so a notification is raised even when the value does not change.
        /// </summary>
        private string _gcGuid;
        public string GcGuid
        {
            get { return _gcGuid; }
            set
            {
                _gcGuid = value;
                // The string passed must match the property name exactly. If a property is
                // renamed, its literal must be changed too, or listeners will be told about a name
                // that no longer exists.
                OnPropertyChanged("GcGuid");
            }
        }
        private string _guid;
        public string Guid
        {
            get { return _guid; }
            set
            {
                _guid = value;
                OnPropertyChanged("Guid");
            }
        }
        /// <summary>
        /// _lb backs Category, which is filled from the constructor's _Lb argument.
        /// </summary>
        private string _lb;
        public string Category
        {
            get { return _lb; }
            set
            {
                _lb = value;
                OnPropertyChanged("Category");
            }
        }
        /// <summary>
        /// The lower-case name memo is the name used in its notification, and 检查内容 reads from it.
        /// </summary>
        private string _memo;
        public string memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                OnPropertyChanged("memo");
            }
        }
        /// <summary>
        /// Text1 to Text10 take _str1 to _str10 in order and store them unchanged, with no parsing
        /// or trimming.
        /// </summary>
        private string _str1;
        public string Text1
        {
            get { return _str1; }
            set
            {
                _str1 = value;
                OnPropertyChanged("Text1");
            }
        }
        private string _str2;
        public string Text2
        {
            get { return _str2; }
            set
            {
                _str2 = value;
                OnPropertyChanged("Text2");
            }
        }
        private string _str3;
        public string Text3
        {
            get { return _str3; }
            set
            {
                _str3 = value;
                OnPropertyChanged("Text3");
            }
        }
        private string _str4;
        public string Text4
        {
            get { return _str4; }
            set
            {
                _str4 = value;
                OnPropertyChanged("Text4");
            }
        }
        private string _str5;
        public string Text5
        {
            get { return _str5; }
            set
            {
                _str5 = value;
                OnPropertyChanged("Text5");
            }
        }
        private string _str6;
        public string Text6
        {
            get { return _str6; }
            set
            {
                _str6 = value;
                OnPropertyChanged("Text6");
            }
        }
        private string _str7;
        public string Text7
        {
            get { return _str7; }
            set
            {
                _str7 = value;
                OnPropertyChanged("Text7");
            }
        }
        private string _str8;
        public string Text8
        {
            get { return _str8; }
            set
            {
                _str8 = value;
                OnPropertyChanged("Text8");
            }
        }
        private string _str9;
        public string Text9
        {
            get { return _str9; }
            set
            {
                _str9 = value;
                OnPropertyChanged("Text9");
            }
        }
        private string _str10;
        public string Text10
        {
            get { return _str10; }
            set
            {
                _str10 = value;
                OnPropertyChanged("Text10");
            }
        }

        /// <summary>
        /// Source has no change notification, unlike the other properties here.
        /// </summary>
        private object _source;
        public object Source
        {
            get { return _source; }
            // Only this class or a derived class can assign Source.
            protected set { _source = value; }
        }

        #endregion
    }

}
