/*
 * Backs a modal window whose view model is the shared QdbhReplaceVm.Instance rather than an object
 * the window creates, so CreateVm only asks that instance to set itself up and Dispose releases
 * nothing. CodeList is a public list the window exposes. CurrentGC casts ZhysZtsVm.Instance.zjgc
 * to ZaoJia_Property, which throws if zjgc is some other type and gives null when it is null. OK
 * and Exit close the window with a true or false DialogResult.
 */
using Alvorio.WPF.ZaoJia.Core.wpfVm;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// 工料价系统查询方式
    /// </summary>
    public partial class QdbhReplaceView : Window, IView
    {   
        private string _tagGuid;

        #region 添加/编辑视图指定的ViewModel
        /// <summary>
        /// 绑定时使用的Tag
        /// </summary>
        public string tagGuid
        {
            get
            {
                return this._tagGuid;
            }
            set
            {
                this._tagGuid = value;
            }
        }
        /// <summary>
        /// 创建视图指定的ViewModel
        /// </summary>
        public void CreateVm()
        {
            // No window reference is passed, so the same static Instance serves every window of
            // this type.
            Alvorio.WPF.ZaoJia.ViewModel.QdbhReplaceVm.Instance.CreateVm();
        }
        /// <summary>
        /// 釋放資源
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// 数据源
        /// </summary>
        public List<Alvorio.WPF.ZaoJia.Core.Model.Zhys_Bh> CodeList;
        /// <summary>
        /// 当前工程对象
        /// </summary>
        public ZaoJia_Property CurrentGC { get { return (ZaoJia_Property)ZhysZtsVm.Instance.zjgc; } }

        public QdbhReplaceView(ZaoJia_GC_Zhys _zhys)
        {
            InitializeComponent();
            #region 保存窗体重设按钮工具条按钮状态代码区域

            this.InitWindowCommandButtons();
            #endregion

            this.CreateVm();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">鼠标事件</param>
        protected virtual void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // This method is virtual, so a derived window can change what OK does; this version
            // only closes the dialog with DialogResult true.
            this.DialogResult = true;
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">鼠标事件</param>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
