/*
 * Holds one skin: a name and six colors for background, text, selection, table rows and group
 * background. AppSetting.GetStyle fills its shared instance from one INI entry, and SetStyle
 * writes it back in the order name, back, fore, select back, select fore, row, back group.
 */
namespace Alvorio.QB.ZLGLAdvEntity
{
    public class Style
    {
        /// <summary>
        /// 颜色形式
        /// </summary>
        private System.Drawing.Color _BackColor;
        /// <summary>
        /// All six colors start as Color.Empty, the default value of the struct, until GetStyle or
        /// another caller sets them.
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get {return (_BackColor); }
            set { _BackColor = value; }

        }

       /// <summary>
       /// p带背景颜色
       /// </summary>
        private System.Drawing.Color _BackGroupColor;
        public System.Drawing.Color BackGroupColor
        {
            get { return (_BackGroupColor); }
            set { _BackGroupColor = value; }

        }

        /// <summary>
        /// 字体颜色形式
        /// </summary>
        private System.Drawing.Color _ForeCoor;
        /// <summary>
        /// AppSetting.GetStyle and SetStyle refer to ForeCoor by this exact name, so renaming it
        /// means changing them as well.
        /// </summary>
        public System.Drawing.Color ForeCoor
        {
            get{ return (_ForeCoor); }
            set { _ForeCoor= value; }

        }

        /// <summary>
        /// 表格行颜色
        /// </summary>
        System.Drawing.Color _RowColor;
        public System.Drawing.Color RowColor
        {
            get { return(_RowColor); }
            set { _RowColor = value; }
        }

        /// <summary>
        /// 选择背景色
        /// </summary>
        System.Drawing.Color _SelectBackColor;
        public System.Drawing.Color SelectBackColor
        {
            get { return(_SelectBackColor); }
            set { _SelectBackColor = value; }

        }

        /// <summary>
        /// 选择前景色
        /// </summary>
        System.Drawing.Color _SelectForeColor;
        public System.Drawing.Color SelectForeColor
        {
            get { return(_SelectForeColor); }
            set { _SelectForeColor = value; }
        }

        /// <summary>
        /// 界面名称
        /// </summary>
        private string _SkinName;
        /// <summary>
        /// SetStyle writes this first in the INI entry, and GetStyle reads it back from the first
        /// part.
        /// </summary>
        public string SkinName
        {
            get { return(_SkinName); }
            set { _SkinName = value; }
        }
    }
}
