/*
 * Builds the view model for a grid view from the category passed to the constructor. It wires the
 * grid's cell factory and commands, and applies per-category column width, an initial query or a
 * column index. The caller sets tagGuid before calling CreateVm.
 */
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.JjcxViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class JjcxFzView : UserControl, IView, IMvvmData, IDisposable, IViewReadOnly
    {
        int Qdlb;

        public string tagGuid { get; set; }

        public JjcxFzView(int Qdlb)
        {
            InitializeComponent();
            this.Qdlb = Qdlb;

        }

        public virtual void CreateVm()
        {
            JjcxFzViewModel vm = new JjcxFzViewModel(Qdlb);
            // tagGuid is read only here, so a later change does not reach the cell factory.
            this.JjcxGrid.CellFactory = new MyJjcxFzCellFactory(tagGuid);
            vm.uiJjcx = this.JjcxGrid;
            new JjCommand(JjcxGrid, vm).AddCommand();
            this.DataContext = vm;

            // Category 3 widens whichever column index vm.CloJc holds to 300 pixels. Category 2
            // runs the query right away. Category 1 resets CloJc to 0.
            if (Qdlb == 3)
                this.JjcxGrid.Columns[vm.CloJc].Width = new GridLength(300);
            if (Qdlb == 2)
                vm.ChaXun();
            if (Qdlb == 1)
            {
                vm.CloJc = 0;
            }

        }

        public void SetReadOnly()
        {
            this.JjcxGrid.IsReadOnly = true;
        }

        public void CancelReadOnly()
        {
            this.JjcxGrid.IsReadOnly = false;
        }


        public void Dispose()
        {
            // The view model is disposed only when DataContext is a JjcxFzViewModel; if CreateVm
            // never ran, the cast yields null and nothing happens.
            JjcxFzViewModel vm = this.DataContext as JjcxFzViewModel;
            if (vm != null)
                vm.Dispose();
        }
    }
}
