/*
 * A WPF window that can receive messages through IMessage and handles cell-edit and key events
 * from a FlexGrid. Callers can set its public fields after construction. LoadData, btnOK_Click and
 * InsertDwgjNoCal are virtual, so a derived class can override them. In this class those methods
 * and every event handler have empty bodies, so they have no effect.
 */
namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    using C1.WPF.FlexGrid;
    using Alvorio.WPF.ZaoJia.Common;
    using Alvorio.WPF.ZaoJia.Core;
    using Alvorio.WPF.ZaoJia.Core.Command;
    using Alvorio.WPF.ZaoJia.Core.Common;
    using Alvorio.WPF.ZaoJia.Core.Interface;
    using Alvorio.WPF.ZaoJia.Core.Model;
    using Alvorio.WPF.ZaoJia.Interface;
    using Alvorio.WPF.ZaoJia.Model;
    using Alvorio.WPF.ZaoJia.Model.UndoRedos;
	using Alvorio.WPF.ZaoJia.Ribbon;
    using Alvorio.WPF.ZaoJia.Ribbon.Common;
    using Alvorio.WPF.ZaoJia.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class BatchRangeDialog : Window, IMessage
    {
        public BatchRangeDialog()
        {
            // Builds the controls declared in the window's XAML, so it must run before any named
            // control is used.
            this.InitializeComponent();
        }
        /// <summary>
        /// These default to false and empty lists, so reading them before a caller sets them gives
        /// no items.
        /// </summary>
        public bool IsXm = false;
        public List<int> ListZhysYsid = new List<int>();
        public List<Alvorio.WPF.ZaoJia.Core.Model.Zhys_Bh> lstBh = new List<Alvorio.WPF.ZaoJia.Core.Model.Zhys_Bh>();
        public string valueChange = "";
        /// <summary>
        /// 触发了消息
        /// </summary>
        /// <param name="args"></param>
        public bool ReceiveMessage(Tuple<String, object> args)
        {
            // Returns true for any args, including null, without reading it.
            return true;
        }
        /// <summary>
        /// _IsXm defaults to false, the same default as the IsXm field.
        /// </summary>
        protected virtual void LoadData(List<int> _ListZhysYsid, bool _IsXm = false)
        {

        }
        private void fg_plhs_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
        }
        private void fg_plhs_CellEditEnded(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {

        }
        protected virtual void btnOK_Click(object sender, RoutedEventArgs e)
        {
        }
        public virtual void InsertDwgjNoCal(ZaoJia_GC_Zhys zhys, string newstr, UndoRedoData cmd)
        {

        }
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
        }
        #region 键盘事件
        /// <summary>
        /// 键盘刚按下事件（选中单元格方式，按键不松开）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fg_plhs_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// 键盘松开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fg_plhs_PreviewKeyUp(object sender, KeyEventArgs e)
        {

        }
        #endregion
    }
}
