/*
 * Hosts a tree and a grid view that share one view model built from a category. CreateVm
 * subscribes to the view model's position event, loads data, and attaches find and grid commands.
 * When the view model raises the event, the grid jumps into editing at the reported row. tagGuid
 * must be set before CreateVm, because it is used to look up the tree's Tag.
 */
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.PbViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class PbFzView : UserControl, IView, IMvvmData, IDisposable, IViewReadOnly
    {
        int Qdlb;

        public string tagGuid { get; set; }

        public PbFzView(int Qdlb)
        {
            InitializeComponent();
            this.Qdlb = Qdlb;


        }

        public virtual void CreateVm()
        {
            PbFzViewModel vm = new PbFzViewModel(Qdlb);
            // The handler is attached before ReadData, so events raised while loading already
            // reach the grid.
            vm.PbUsePosHandler += fzVm_PbUsePosHandler;
            this.DataContext = vm;
            vm.ReadData();
            this.fgPbTree.Tag = Util.FindBrotherCmd("pbrz", tagGuid);
            new FindXxCommand(this.fgPbTree, vm).AddCommand();
            new PbCommand(this.PbGrid, vm).AddCommand();

            // Category 0 clears Bbbh and adds an entry automatically, after the data and commands
            // are in place. Category 2 widens tree column 4 to 350 pixels.
            if (Qdlb == 0)
            {
                vm.Bbbh = "";
                vm.AutoAddEntry();
            }
            if (Qdlb == 2)
                this.fgPbTree.Columns[4].Width = new GridLength(350);
        }


        private void fgPB_Click(object sender, MouseButtonEventArgs e)
        {

        }


        public void fzVm_PbUsePosHandler(object sender, EventArgs e)
        {
            // Column 49 is the fixed target column. The cell at row PbUsePos in that column is put
            // into edit mode, scrolled into view and selected.
            PbFzViewModel vm = (PbFzViewModel)sender;
            this.PbGrid.StartEditing(true, vm.PbUsePos, 49);
            this.PbGrid.ScrollIntoView(vm.PbUsePos, 49);
            this.PbGrid.Select(vm.PbUsePos, 49);
        }

        public void SetReadOnly()
        {
            // Both the grid and the tree are locked, and CancelReadOnly unlocks both together.
            this.PbGrid.IsReadOnly = true;
            this.fgPbTree.IsReadOnly = true;
            
        }

        public void CancelReadOnly()
        {
            this.PbGrid.IsReadOnly = false;
            this.fgPbTree.IsReadOnly = false;
        }
        

        public void Dispose()
        {
        }
    }
}
