/*
 * Holds the description of one report data source for binding: a string-keyed dictionary of
 * PrintField entries plus the source's name, text, id, form name, info and category. Every
 * property stores its value through ModelBase's SetProperty rather than assigning the field
 * directly. The constructor fills the fields, text, name and id. FormName, Info and Category stay
 * null until a caller sets them.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    /// <summary>
    /// 显示报表数据源信息
    /// </summary>
    public class ReportSourceInfo : ModelBase
    {
        /// <summary>
        /// Maps a key string to the PrintField it describes. The key is whatever the caller used
        /// when building the dictionary.
        /// </summary>
        private Dictionary<string, PrintField> _dicFields;
        private bool _isSystemData;
        private string _sourceName;
        private string _sourceText;
        private string _sourceGuid;
        private string _formName;
        private string _info;

        /// <summary>
        /// 报表数据源
        /// </summary>
        public ReportSourceInfo(Dictionary<string, PrintField> fields, string text, string sourceName, string guid = "")
        {
            DicFields = fields;
            // Every instance built by this constructor starts as system data. A caller has to set
            // this to false afterwards for any other kind of source.
            IsSystemData = true;
            SourceText = text;
            SourceName = sourceName;
            // When the caller omits the id, this receives the parameter's default instead.
            SourceGuid = guid;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public Dictionary<string, PrintField> DicFields
        {
            get { return _dicFields; }
            set { SetProperty(ref _dicFields, value); }
        }

        /// <summary>
        /// 是系统数据源
        /// </summary>
        public bool IsSystemData
        {
            get { return _isSystemData; }
            set { SetProperty(ref _isSystemData, value); }
        }

        /// <summary>
        /// 数据源名称
        /// </summary>
        public string SourceName
        {
            get { return _sourceName; }
            set { SetProperty( ref _sourceName,value); }
        }

        /// <summary>
        /// 数据源说明
        /// </summary>
        public string SourceText
        {
            get { return _sourceText; }
            set { SetProperty(ref _sourceText, value); }
        }

        /// <summary>
        /// 数据源ID
        /// </summary>
        public string SourceGuid
        {
            get { return _sourceGuid; }
            set { SetProperty(ref _sourceGuid, value); }
        }

        /// <summary>
        /// 适用窗体名称
        /// </summary>
        public string FormName
        {
            get { return _formName; }
            set { SetProperty(ref _formName, value); }
        }

        /// <summary>
        /// 功能说明
        /// </summary>
        public string Info
        {
            get { return _info; }
            set { SetProperty(ref _info, value); }
        }

        /// <summary>
        /// Has no constructor parameter, so it stays null until it is assigned.
        /// </summary>
        private string _category;

        public string Category
        {
            get { return _category; }
            set { SetProperty(ref _category, value); }
        }
    }
}
