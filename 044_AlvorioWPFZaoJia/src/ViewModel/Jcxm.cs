/*
 * Stores one reported check error: its position, number, display text, category code, code text,
 * owning entity and level. The constructor sets all of these at once. Two read-only properties
 * with Chinese names pass Name and ProjectTitle through as display columns. None of the setters
 * raise change notifications; they only skip the assignment when the value is unchanged. Category,
 * errLb, Source and errLvl have protected setters. ProjectTitle and GcGuid are assigned from
 * outside and are never set by the constructor.
 */
using System;
using System.ComponentModel;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// 检查项目类，也是FlexGrid数据项的数据类。
    /// </summary>
    public partial class Jcxm
    {
        /// <summary>
        /// 错误类别
        /// </summary>
        public string 错误类别
        {
            // Returns Name, which is the display text, and not the Category code.
            get { return Name; }
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        public string 工程名称
        {
            get { return ProjectTitle; }
        }

        private string projectTitle;
        /// <summary>
        /// 项目名称，来自对应的工程实体
        /// </summary>
        public string ProjectTitle
        {
            get { return projectTitle; }
            set
            {
                // The static string.Equals accepts null on either side, so assigning null to a
                // null field is a no-op. The comparison is ordinal.
                if (string.Equals(projectTitle, value) == false)
                {
                    projectTitle = value;
                }
            }
        }
        private string serialNo;
        /// <summary>
        /// 错误编号，错误类为999时，为错误位置
        /// </summary>
        public string SerialNo
        {
            get { return serialNo; }
            set
            {
                if (string.Equals(serialNo, value) == false)
                {
                    serialNo = value;
                }
            }
        }
        private string number;
        /// <summary>
        /// 错误内容
        /// </summary>
        public string Number
        {
            get { return number; }
            set
            {
                if (string.Equals(number, value) == false)
                {
                    number = value;
                }
            }
        }
        private string name;
        /// <summary>
        /// 错误类别
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (string.Equals(name, value) == false)
                {
                    name = value;
                }
            }
        }

        private string category;
        /// <summary>
        /// 错误代码
        /// </summary>
        public string Category
        {
            get { return category; }
            protected set
            {
                if (string.Equals(category, value) == false)
                {
                    category = value;
                }
            }
        }

        private string errorCodeText;
        /// <summary>
        /// errLb：错误代码中文
        /// </summary>
        public string errLb
        {
            get { return errorCodeText; }
            protected set
            {
                // For strings, != compares values, so this check works the same way as the
                // string.Equals checks above.
                if (errorCodeText != value)
                {
                    errorCodeText = value;
                }
            }
        }
        private object source;
        /// <summary>
        /// Source：错误所属对象实体
        /// </summary>
        public object Source
        {
            get { return source; }
            protected set
            {
                // For object, != compares references. An equal but distinct instance therefore
                // still replaces the stored one.
                if (source != value)
                {
                    source = value;
                }
            }
        }
        private string errorLevel;
        /// <summary>
        /// errLvl：错误等级
        /// </summary>
        public string errLvl
        {
            get { return errorLevel; }
            protected set
            {
                if (errorLevel != value)
                {
                    errorLevel = value;
                }
            }
        }
        /// <summary>
        /// 项目构造器
        /// </summary>
        /// <param name="_xh">错误行号</param>
        /// <param name="_bh">错误标号，mc中错误编号</param>
        /// <param name="_mc">显示的错误内容</param>
        /// <param name="_lb">错误类别的编码</param>
        /// <param name="_err">错误内容的编码</param>
        /// <param name="s">错误所属对象实体</param>
        /// <param name="_errLvl">错误等级</param>
        public Jcxm(string _xh, string _bh, string _mc, string _lb, string _err, object s, string _errLvl)
        {
            // The constructor sets these through the property setters, so each field starts from
            // null and takes the passed value, including null.
            SerialNo = _xh;
            Number = _bh;
            Name = _mc;
            Category = _lb;
            errLb = _err;
            Source = s;
            errLvl = _errLvl;
        }
        /// <summary>
        /// GcGuid is an automatic property with a public setter and no change check. It stays null
        /// until the caller assigns it.
        /// </summary>
        public string GcGuid
        {
            get;
            set;
        }

    }

}
