/*
 * Shows a window bound to a GdAzfyViewModel: the constructor sets the view model as DataContext,
 * the first Loaded event makes the item grid sum its group rows and initializes the view model
 * once, and closing sets a true dialog result.
 */
using System;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.Service.Commons;
using Alvorio.WPF.ZaoJia.Gzycz.ViewModels;
using Alvorio.WPF.ZaoJia.Print.Modules.ShiGong.Preview;
using Alvorio.WPF.ZaoJia.Core.Service.ShiGong;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Print.Dialog;
using Alvorio.WPF.ZaoJia.Core.Views;
using Alvorio.WPF.ZaoJia.Core.Service;
using C1.WPF;
using Alvorio.WPF.ZaoJia.Ribbon.Wizard;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
   public partial class ItemSelectionView2 : Window
   {
      GdAzfyViewModel vm;
      /// <summary>
      /// Guards Window_Loaded so setup runs only on the first Loaded event, even if Loaded fires
      /// again.
      /// </summary>
      bool IsLoaded = false;
      public ItemSelectionView2()
      {
         InitializeComponent();
         vm = new GdAzfyViewModel();
         this.DataContext = vm;
         this.Loaded += new RoutedEventHandler(Window_Loaded);
         this.Closed += new EventHandler(Window_Closed);
      }

      void Window_Loaded(object sender, RoutedEventArgs e)
      {
         if (!this.IsLoaded)
         {
            // Group rows in the item grid show the sum of their child rows.
            fg_grid_item.GroupRowAggregateType = GroupRowAggregateTypeEnum.Sum;
            vm.Init();
            IsLoaded = true;
         }
      }

      void Window_Closed(object sender, EventArgs e)
      {
         // Set whenever the window closes, so the caller sees true however it was closed.
         base.DialogResult = true;
      }
   }
}
