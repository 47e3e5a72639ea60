/*
 * Binds the control to a ZaoJia_Degz_FzNr_FzVm created for it under a GUID key, which the
 * constructor also registers in the shared view registry. It sets no grid reference or layout, so
 * both CreateVm branches do the same work: build the view model with the stored data source number
 * and make it the DataContext.
 */
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// SimpleGridView.xaml 的交互逻辑
    /// </summary>
    public partial class SimpleGridView : UserControl, IView, IMvvmData, IDisposable
    {
        public string tagGuid { get; set; }
        private int QueryDataSoucerBh = -1;
        public SimpleGridView(int Qdlb)
        {
            QueryDataSoucerBh = Qdlb;
            InitializeComponent();
            this.Tag = this.tagGuid = Guid.NewGuid().ToString("N");
            Mh_DialogViews.LinzongDict_View.Add(tagGuid, this);
        }
        bool IsLoadover = false;
        public void CreateVm()
        {
            if (IsLoadover == false)
            {
                // CreateInstance takes only the key and the data source number here, with no third
                // argument.
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Degz_FzNr_FzVm.CreateInstance(this.tagGuid, QueryDataSoucerBh);
                this.DataContext = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Degz_FzNr_FzVm.Instance(this.tagGuid);
                this.IsLoadover = true;
            }
            else
            {
                // 当进行注销后，重新进行创建虚拟模型
                Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Degz_FzNr_FzVm.CreateInstance(this.tagGuid, QueryDataSoucerBh);
                this.DataContext = Alvorio.WPF.ZaoJia.ViewModel.ZaoJia_Degz_FzNr_FzVm.Instance(this.tagGuid);
                this.IsLoadover = true;
            }
        }
        public void Dispose()
        {
        }
    }
}
