/*
 * A WPF window that acts as its own binding source. It exposes an arbitrary selected object and a
 * current ZaoJia_Gc_Jscxxx item, and raises change notifications so bound controls update. The
 * constructor loads the XAML, points the DataContext at the window, seeds an empty current item
 * and then subscribes to the property grid's changing and changed events. Through IMessage it
 * accepts incoming message tuples.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Zalremex;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.GcModel;
using Alvorio.WPF.ZaoJia.ViewModel.GcFile.Gcxm;
using Alvorio.WPF.ZaoJia.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Interface;


namespace Alvorio.WPF.ZaoJia.Jssh.View.Xmxx
{
    /// <summary>
    /// ZalremexSet.xaml 的交互逻辑
    /// </summary>
    public partial class ZalremexSet : Window, INotifyPropertyChanged, IMessage
    {
        public List<ZaoJia_GC_Zalremex> DicZalremex;
        private object _selectedObject;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the same object is
        /// assigned again, so bindings on it always re-read the value.
        /// </summary>
        public object SelectedObject
        {
            get { return _selectedObject; }
            set
            {
                _selectedObject = value;
                OnPropertyChanged("SelectedObject");
            }
        }
        private ZaoJia_Gc_Jscxxx _myjscxxx;
        /// <summary>
        /// This uses the same notify-on-every-set pattern as SelectedObject, backed by _myjscxxx.
        /// </summary>
        public ZaoJia_Gc_Jscxxx CurrentZalremexItem
        {
            get
            {
                return _myjscxxx;
            }
            set
            {

                _myjscxxx = value;
                OnPropertyChanged("CurrentZalremexItem");

            }
        }
        #region
        public string ChangeName;//记录修改的列名是什么；
        #endregion
        #region
        public ZalremexSet()
        {

            InitializeComponent();
            // The window is its own binding source, so XAML bindings resolve against
            // SelectedObject and CurrentZalremexItem on this class.
            DataContext = this;
            // Creating an empty item here gives bindings on CurrentZalremexItem a non-null source
            // from the start. Because DataContext is already set, the notification raised by this
            // assignment reaches those bindings.
            CurrentZalremexItem=new ZaoJia_Gc_Jscxxx();
            // The subscriptions must come after InitializeComponent, because the named field
            // pgZalremex is only filled in by that call and would be null before it.
            pgZalremex.PropertyChanging += new EventHandler<PropertyDataAccessorChangingRoutedEventArgs>(pgZalremex_PropertyChanging);
            pgZalremex.PropertyChanged += new EventHandler<PropertyDataAccessorChangedRoutedEventArgs>(pgZalremex_PropertyChanged);



        }
        /// <summary>
        /// Returns true for every tuple, including null, without reading its string or payload.
        /// </summary>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }
        public string Oldstr;//输入的字符当前的内容
        private void pgZalremex_PropertyChanging(object sender, PropertyDataAccessorChangingRoutedEventArgs e)
        {

        }

        private void pgZalremex_PropertyChanged(object sender, PropertyDataAccessorChangedRoutedEventArgs e)
        {

        }
        #region   基础测试
        private void BtnP1_Click(object sender, RoutedEventArgs e)
        {

        }
        private void txtP1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }
        private void BtnRgTcgs_Click(object sender, RoutedEventArgs e)
        {

        }
        private void txtRgTcgs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }
        private void BtnClTcgs_Click(object sender, RoutedEventArgs e)
        {

        }
        private void txtClTcgs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }
        private void BtnJxTcgs_Click(object sender, RoutedEventArgs e)
        {

        }
        private void txtJxTcgs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }
        private void BtnJcgs_Click(object sender, RoutedEventArgs e)
        {
 
        }
        private void txtJcgs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }
        private void BtnCbfgs_Click(object sender, RoutedEventArgs e)
        {

        }
        private void txtCbfgs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }
        private void BtnJgtjgs_Click(object sender, RoutedEventArgs e)
        {

        }
        private void txtJgtjgs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        #endregion
        #region   combox框加载
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {



        }
        #endregion
        #region   右边按钮

        private void BtnYy_Click(object sender, RoutedEventArgs e)
        {
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region
        /// <summary>
        /// The null check is needed because the event has no handlers until a binding subscribes,
        /// and invoking it then would throw NullReferenceException. The name passed in must match
        /// the property name exactly, or bound controls will not pick up the change.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// WPF bindings subscribe to this event through INotifyPropertyChanged once DataContext
        /// points at this window.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #endregion
    }
}
