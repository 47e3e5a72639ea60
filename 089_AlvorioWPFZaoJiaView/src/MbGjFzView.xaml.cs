/*
 * Creates a view model for the given category and makes it the DataContext. The grid's read-only
 * state is toggled on request, and the view model is disposed with the view. Unlike the sibling
 * views, no commands or grid settings are wired here.
 */
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.View.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.MbgjViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.ZjbgViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class MbGjFzView : UserControl, IView, IMvvmData, IDisposable, IViewReadOnly
    {
        int Qdlb;

        public string tagGuid { get; set; }

        public MbGjFzView(int Qdlb)
        {
            InitializeComponent();
            this.Qdlb = Qdlb;
        }

        public void CreateVm()
        {
            MbgjFzViewModel vm = new MbgjFzViewModel(Qdlb);
            this.DataContext = vm;
        }

        public void SetReadOnly()
        {
            this.MbGrid.IsReadOnly = true;
        }

        public void CancelReadOnly()
        {
            this.MbGrid.IsReadOnly = false;
        }

        public void Dispose()
        {
            // The cast is to IDisposable rather than MbgjFzViewModel, so any disposable
            // DataContext is disposed. A non-disposable or null one is skipped.
            IDisposable vm = this.DataContext as IDisposable;
            if (vm != null)
                vm.Dispose();
        }
    }
}
