using DSkin.DirectUI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    /// <summary>
    /// 列表的子控件具有删除功能
    /// </summary>
    public partial class ListBoxItemCanDelete : DuiBaseControl
    {

        private DuiLabel lblFileName;
        /// <summary>
        /// 删除按钮
        /// </summary>
        public DuiLabel btnDelete;

        #region 属性
        /// <summary>
        /// 类型名称
        /// </summary>
        private string _TypeName;
        /// <summary>
        /// 获取或设置类型名称
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public ListBoxItemCanDelete()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileCode"></param>
        public ListBoxItemCanDelete(string fileName, string fileCode)
        {
            InitializeComponent();
            // The file name becomes both the label text and the item's own Text.
            this.lblFileName.Text = this.Text = fileName;
            this.lblFileName.ToolTip = Common.Function.CutToolTip(fileName);
            // The file code is put on both the delete button and the item so either one's Tag
            // identifies the file.
            this.btnDelete.Tag = this.Tag = fileCode;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileCode"></param>
        /// <param name="typeName"></param>
        public ListBoxItemCanDelete(string fileName, string fileCode, string typeName)
        {
            InitializeComponent();
            this.lblFileName.Text = this.Text = fileName;
            this.lblFileName.ToolTip = Common.Function.CutToolTip(fileName);
            this.btnDelete.Tag = this.Tag = fileCode;
            // Only this overload sets TypeName; the others leave it null.
            TypeName = typeName;
        }

        /// <summary>
        /// 删除文件时发生的函数
        /// </summary>
        /// <param name="sender">事件的源</param>
        /// <param name="e">事件的DuiMouseEventArgs</param>
        private void btnDelete_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // The item itself is passed as sender so handlers can read its Tag or remove it from
            // the list.
            if (this.DeleteHander != null)
            {
                this.DeleteHander(this, e);
            }
        }
        /// <summary>
        /// 删除文件时候引发的事件
        /// </summary>
        public event EventHandler DeleteHander;
        /// <summary>
        /// 鼠标进入时显示背景色为
        /// </summary>
        /// <param name="sender">事件的源</param>
        /// <param name="e">鼠标参数MouseEventArgs</param>
        private void ListBoxItemCanDelete_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover colour; MouseLeave puts back a transparent background.
            this.BackColor = Color.FromArgb(243, 247, 255);
        }
        /// <summary>
        /// 鼠标离开时显示背景色为
        /// </summary>
        /// <param name="sender">事件的源</param>
        /// <param name="e">EventArgs的事件参数</param>
        private void ListBoxItemCanDelete_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.Transparent;
        }
    }
}
