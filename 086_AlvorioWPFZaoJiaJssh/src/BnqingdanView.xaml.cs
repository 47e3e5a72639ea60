/*
 * Lets the user pick items of type ZaoJia_BnQd from a grid and sends the picked rows on through
 * the app's message mechanism. ReceiveMessage takes the view model to bind and requests to refresh
 * the tree's value cells. GetParameter gives callers that view model with the text box's condition
 * copied in. OK sends any selected rows as one list and closes; Cancel only closes. The
 * constructor attaches the grid's command buffer and Dispose detaches it, so the two calls come in
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Alvorio.WPF.ZaoJia;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using System.Windows.Markup;
using C1.WPF;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.Core.Enum;
using Alvorio.WPF.ZaoJia.Common;
using Interface;
using Alvorio.WPF.ZaoJia.Core;
namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>
    /// 不能清单的查询和选择窗口
    /// </summary>
   public partial class BnQingdanView : Window,Interface.IMessage,Interface.TransParameter,IDisposable
    {
        /// <summary>
        /// Default model used until a message supplies one; GetParameter reads whichever instance
        /// is current.
        /// </summary>
        BnQingdanViewModel viewModel = new BnQingdanViewModel();
        public BnQingdanView()
        {
            InitializeComponent();
            CommandBufferFlexgrid_Model.ApplyBufferToFlexgrid(this.Grid);      
            this.btnCancel.Click += new RoutedEventHandler(Cancel);
            this.btnOK.Click += new RoutedEventHandler(OK);
        }
        public void Dispose()
        {
            CommandBufferFlexgrid_Model.CancelBufferToFlexgrid(this.Grid);
        }
        /// <summary>
        /// The refresh runs only when the incoming flag equals this value, and the value then
        /// flips. Starting false, a false message refreshes and sets it to true; a second false is
        /// then ignored until a true arrives.
        /// </summary>
        bool refreshState = false;
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            switch (args.Item1)
            {              
                case "不能清单查询条件":
                    {
                        // Replaces the default model and rebinds the window to it; a payload of
                        // another type makes the cast throw.
                        this.viewModel = (BnQingdanViewModel)args.Item2;
                       this.DataContext = this.viewModel;
                        break;
                    }
                case "刷新值计算":
                    {
                        bool bKgbz = (bool)args.Item2;
                        if (bKgbz == refreshState)
                        {
                            this.fgXmTree.RefreshValueCell();
                            refreshState = !refreshState;
                        }
                        break;
                    }
            }

            // True is returned for every key, including ones no case handles.
            return true;

        }
        public T GetParameter<T>(string name)
        {
            if (name == "验收条件判断")
            {
                // The text box's current text is copied into the model so the caller receives the
                // condition as the user left it.
                viewModel.strYsTj = txtQxTiaojian.Text;
                return (T)((Object)viewModel);
            }

                // Any other name yields default(T), which is null for reference types.
                return default(T);
        }
        private void OK(object sender, RoutedEventArgs e)
        {
            
            if (this.Grid.SelectedItems.Count > 0)
            {
                // The selected rows are gathered into a separate List, so the message carries a
                // plain list rather than the grid's selection collection.
                List<ZaoJia_BnQd> ocBnQd = new List<ZaoJia_BnQd>();
                for (int i = 0; i < this.Grid.SelectedItems.Count; i++)
                {
                    ZaoJia_BnQd bnqd = (ZaoJia_BnQd)this.Grid.SelectedItems[i];
                    ocBnQd.Add(bnqd);
                
                }
                // Sent only when at least one row is selected; the window closes either way.
                ExtendMethod.SendMessage("追加不能清单查询向导", ocBnQd);
            }
            this.Close();
        }
        private void Cancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
   }
}
