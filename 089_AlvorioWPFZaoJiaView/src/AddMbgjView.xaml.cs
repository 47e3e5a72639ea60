/*
 * Dialog for adding template components. The constructor resolves AddMbgjViewModel from
 * ViewModelLocator and tags the window with a GUID. The radio button pushes its state and the
 * chosen CGF scheme into the view model, and OK hands the work to AddMbGj.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Docking.Serialization;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// AddMbgjView.xaml 的交互逻辑
    /// </summary>
    public partial class AddMbgjView : Window, IView, IMvvmData
    {
        string strCgf = string.Empty;
     
        public string tagGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Protected so derived windows can reach the view model; the radio and OK handlers use it,
        /// so CreateVm must run before those events fire.
        /// </summary>
        protected AddMbgjViewModel vm;
        public AddMbgjView(ZaoJia_GC_Zhys SelZhys)
        {
            InitializeComponent();
            this.CreateVm();
            if (tagGuid == null || tagGuid == "")
            {
                tagGuid = Guid.NewGuid().ToString();
            }
            
        }

        public void CreateVm()
        {
            this.vm = ViewModelLocator.Resolve(ViewModelLocator.AddMbgjViewModel) as AddMbgjViewModel;
        }
        public void Dispose()
        {

        }


        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Records whether the template option is on and takes the scheme GUID from the
            // drop-down when its selected item is a CGF.
            vm.IsCheckedMB = (bool)this.rbCsqd.IsChecked;
            var cgf = this.cmbCsqd.SelectedItem as CGF;
            if (cgf != null)
                vm.Cgfid = cgf.GUID;
        }

        /// <summary>
        /// Virtual and empty here, so tree selection changes do nothing in this class.
        /// </summary>
        protected virtual void C1TreeView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK requires at least one entry in vm.Mbgj; otherwise the user is told, and
            // DialogResult false ends the dialog without calling AddMbGj.
            if (this.vm.Mbgj.Count() < 1)
            {
                MessageBox.Show("至少要选择一个模板构件");
                this.DialogResult = false;
                return;
            }
            vm.AddMbGj();
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }


    }

}
