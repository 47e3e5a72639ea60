/*
 * A WPF window that implements IGetXmData and, as shown, only loads its XAML layout; its scan,
 * filter, view and confirm members are virtual with empty or null-returning bodies, so a derived
 * window can override them.
 */
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Assert;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class JiesuanShenhe : Window,IGetXmData
    {
        public bool isJssh = false;
        public EnumNewOrSave enumnos;
        private bool IsOD2 = false;
        private bool getFileError = false;
        /// <summary>
        /// Always yields null, so any caller reading the model through IGetXmData must handle null.
        /// </summary>
        public ModelBase XmData { get { return null; } }
        public bool showTB = false;
        /// <summary>
        /// Both parameters have defaults, so the window can be built with no arguments.
        /// </summary>
        public JiesuanShenhe(EnumNewOrSave _e = default(EnumNewOrSave), string _path = "")
        {
            InitializeComponent();
        }

        public void InitialStatus(FileInfo info)
        {
        }

        public virtual void FileCheck(string path)
        {
        }
        #region 路径

        /// <summary>
        /// 工程文件路径——扫描
        /// </summary>
        protected virtual void Scan_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion


        /// <summary>
        /// 获取文件类型
        /// </summary>
        /// <returns></returns>
        public virtual string TBFilter()
        {
            // A null result means no file filter is supplied unless a derived class overrides
            // this.
            return null;
        }
        public virtual void ShowTbView()
        {

        }
        #region 执行及取消

        protected virtual void Ok_Click(object sender, RoutedEventArgs e)
        {
            
        }


        /// <summary>
        /// Unlike Ok_Click, this handler is private and not virtual, so derived windows cannot
        /// replace it.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
      
       
    }
}
