/*
 * Describes one module entry for the program: where its form lives, which icons it shows normally
 * and on hover, its code, name, tooltip and shortcut key, how its form opens, and how its node is
 * drawn. The form and each icon are located by two strings, an assembly name plus a class or
 * resource name. Every property is a plain get/set over a private field, with no checks and no
 * side effects, so the object holds data that other code fills and reads. A new instance has null
 * strings, false flags and the FormTarget value 0.
 */
using AlvorioWinLib.Common.Enum;

namespace AlvorioWinLib.Common.Entity
{
    /// <summary>
    /// 模块类，完整的模块应包含以下内容。
    /// </summary>
    public partial class EpModule
    {
        /// <summary>
        /// 功能模块路径
        /// </summary>
        private string _ModuleUrl;
   
        /// <summary>
        /// 功能模块路径
        /// </summary>
        public string ModuleUrl
        {
            // The setter stores the value exactly as given, with no trimming or check, so both
            // null and empty are kept.
            get
            {
                return _ModuleUrl;
            }
            set
            {
                _ModuleUrl = value;
            }
        }

        /// <summary>
        /// 窗体所在的程序集名
        /// </summary>
        private string _AssemblyName_Form;
      
        /// <summary>
        /// 窗体所在的程序集名
        /// </summary>
        public string AssemblyName_Form
        {
            // Pairs with FullClassName_Form to name the form type by assembly and class; the two
            // are set independently, and nothing here keeps them in step.
            get
            {
                return _AssemblyName_Form;
            }
            set
            {
                _AssemblyName_Form = value;
            }
        }

        /// <summary>
        /// 窗体所在的类名
        /// </summary>
        private string _FullClassName_Form;
     
        /// <summary>
        /// 窗体所在的类名
        /// </summary>
        public string FullClassName_Form
        {
            get
            {
                return _FullClassName_Form;
            }
            set
            {
                _FullClassName_Form = value;
            }
        }

        /// <summary>
        /// 图标所在程序集名
        /// </summary>
        private string _AssemblyName_Icon;
    
        /// <summary>
        /// 图标所在程序集名
        /// </summary>
        public string AssemblyName_Icon
        {
            // The normal icon is named by this assembly plus ResourceName_Icon; the hover icon has
            // its own pair with the same shape.
            get
            {
                return _AssemblyName_Icon;
            }
            set
            {
                _AssemblyName_Icon = value;
            }
        }

        /// <summary>
        /// 图标所在的资源名
        /// </summary>
        private string _ResourceName_Icon;
      
        /// <summary>
        /// 图标所在的资源名
        /// </summary>
        public string ResourceName_Icon
        {
            get
            {
                return _ResourceName_Icon;
            }
            set
            {
                _ResourceName_Icon = value;
            }
        }

        /// <summary>
        /// 热点图标所在程序集名
        /// </summary>
        private string _AssemblyName_HoverIcon;

        /// <summary>
        /// 热点图标所在程序集名
        /// </summary>
        public string AssemblyName_HoverIcon
        {
            // Independent of AssemblyName_Icon: setting the normal icon does not fill in the hover
            // icon, which stays null until it is set.
            get
            {
                return _AssemblyName_HoverIcon;
            }
            set
            {
                _AssemblyName_HoverIcon = value;
            }
        }

        /// <summary>
        /// 图标所在的资源名
        /// </summary>
        private string _ResourceName_HoverIcon;
        /// <summary>
        /// 图标所在的资源名
        /// </summary>
        public string ResourceName_HoverIcon
        {
            get
            {
                return _ResourceName_HoverIcon;
            }
            set
            {
                _ResourceName_HoverIcon = value;
            }
        }

        /// <summary>
        /// 模块代码
        /// </summary>
        private string _ModuleCode;

        /// <summary>
        /// 模块代码
        /// </summary>
        public string ModuleCode
        {
            // ModuleCode and ModuleName are separate values; neither is derived from the other,
            // and this class does not check either one for uniqueness.
            get
            {
                return _ModuleCode;
            }
            set
            {
                _ModuleCode = value;
            }
        }

        /// <summary>
        /// 模块名
        /// </summary>
        private string _ModuleName;
     
        /// <summary>
        /// 模块名
        /// </summary>
        public string ModuleName
        {
            get
            {
                return _ModuleName;
            }
            set
            {
                _ModuleName = value;
            }
        }

        /// <summary>
        /// 提示信息body
        /// </summary>
        private string _ToolTip;

        /// <summary>
        /// 提示信息body
        /// </summary>
        public string ToolTip
        {
            get
            {
                return _ToolTip;
            }
            set
            {
                _ToolTip = value;
            }
        }

        /// <summary>
        /// 窗体弹出形式
        /// </summary>
        private FormTarget _Target;

        /// <summary>
        /// 窗体弹出形式
        /// </summary>
        public FormTarget Target
        {
            // Until set, this returns default(FormTarget), which is the enum value 0.
            get
            {
                return _Target;
            }
            set
            {
                _Target = value;
            }
        }

        /// <summary>
        /// 是否在节点上面加线
        /// </summary>
        private bool _blnSeperator;

        /// <summary>
        /// 是否在节点上面加线
        /// </summary>
        public bool blnSeperator
        {
            // False until set, so a new module has no separator line above its node.
            get
            {
                return _blnSeperator;
            }
            set
            {
                _blnSeperator = value;
            }
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        private string _ShortKey;

        /// <summary>
        /// 快捷键
        /// </summary>
        public string ShortKey
        {
            get
            {
                return _ShortKey;
            }
            set
            {
                _ShortKey = value;
            }
        }
        /// <summary>
        /// 默认可见的角色所对应的sql，若没有该属性则为所有角色可见
        /// </summary>
        private string _VisibleBindInfo;
        /// <summary>
        /// 默认可见的角色所对应的sql，若没有该属性则为所有角色可见
        /// </summary>
        public string VisibleBindInfo
        {
            // Stored as text only, and this class does not run it; any fallback for a null value
            // is handled by the code that reads it.
            get
            {
                return _VisibleBindInfo;
            }
            set
            {
                _VisibleBindInfo = value;
            }
        }
        /// <summary>
        /// 默认Enable的角色所对应的sql，若没有该属性则为所有角色Enable
        /// </summary>
        private string _EnableBindInfo;
        /// <summary>
        /// 默认Enable的角色所对应的sql，若没有该属性则为所有角色Enable
        /// </summary>
        public string EnableBindInfo
        {
            get
            {
                // Same shape as VisibleBindInfo but for the enabled state; the two are
                // independent, so a module can have one without the other.
                return _EnableBindInfo;
            }
            set
            {
                _EnableBindInfo = value;
            }
        }

        /// <summary>
        /// 模块窗体右靠
        /// </summary>
        private bool _RightToLeft;

        /// <summary>
        /// 模块窗体右靠
        /// </summary>
        public bool RightToLeft
        {
            // Defaults to false when nothing sets it.
            get
            {
                return _RightToLeft;
            }
            set
            {
                _RightToLeft = value;
            }
        }
    }
}
