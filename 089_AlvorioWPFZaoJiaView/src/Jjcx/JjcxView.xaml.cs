/*
 * A WPF user control that serves as a base for a view built on C1 FlexGrid grids and editors. Its
 * constructor, message receiver, read-only switches and every grid, combo box, checkbox, radio and
 * toolbar event handler are declared here with empty or fixed bodies. The handlers are protected
 * virtual so that a subclass supplies the behaviour, while the interface members give callers a
 * uniform entry point. The only state is a set of fields kept for subclasses: previous text,
 * previous row indices, a radio selection, an undo/redo record and a mode value.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ViewModel.Jjcx;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace Alvorio.WPF.ZaoJia.View.Jjcx
{
    /// <summary>
    /// JjcxView.xaml 的交互逻辑
    /// </summary>
    public partial class JjcxView : System.Windows.Controls.UserControl, IView, IMvvmData, IDisposable, IMessage, Core.IViewReadOnly
    {
        private String tyo;
        public String OldStr;// 旧的内容
        /// <summary>
        /// Starts at -1, which is below the first grid row index of 0, until a row is stored.
        /// </summary>
        public Int32 OldJjcxListRow = -1;// 旧的行
        public Int32 OldFltzRow = -1;
        /// <summary>
        /// Starts at 0, and nothing in this class changes it.
        /// </summary>
        public Int32 SelRdo = 0;

        public UndoRedoData cmd;

        /// <summary>
        /// Defaults to Jssh1. The constructor does not write it, so it stays Jssh1 unless a
        /// subclass assigns it.
        /// </summary>
        protected EnumJssh jssh = EnumJssh.Jssh1;

        public string tagGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Passes the mode to the virtual Initialize, so a subclass override of Initialize runs
        /// before that subclass's own constructor body.
        /// </summary>
        public JjcxView(EnumJssh _jssh = EnumJssh.Jssh1)
        {
            Initialize(_jssh);
        }

        protected virtual void Initialize(EnumJssh _jssh)
        {

        }

        public virtual void CreateVm() { }

        protected virtual void UserControl_Loaded(object sender, RoutedEventArgs e) { }

        /// <summary>
        /// 接收消息
        /// </summary>
        /// <param name="args">参数2的结果Item1消息类型，Item2参数</param>
        /// <returns></returns>
        public virtual bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }

        /// <summary>
        /// Not virtual and empty, so a subclass cannot override it, and calling it changes nothing
        /// on the grids.
        /// </summary>
        public void SetReadOnly()
        {

        }

        public void CancelReadOnly()
        {

        }

        #region 一键筛选
        #region 交互 框选  选中
        protected virtual void FgJjcxList_SelectionChanged(object sender, CellRangeEventArgs e)
        {
        }

        /// <summary>
        /// Returns 0 for any input row, so FindRow(5) gives 0.
        /// </summary>
        public int FindRow(int _Row)
        {
            return 0;
        }

        protected virtual void FgJjcxList_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
        #endregion

        #region GridFyml
        protected virtual void FgFltz_BeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        protected virtual void FgFltz_CellEditEnded(object sender, CellEditEventArgs e)
        {
        }

        protected virtual void FgFltz_SelectionChanged(object sender, CellRangeEventArgs e)
        {
        }
        #region combox

        protected virtual void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion
        #endregion


        #region 格 A 区域
        protected virtual void FgJjcx_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        protected virtual void FgJjcx_BeginningEdit(object sender, CellEditEventArgs e) { }

        protected virtual void FgJjcx_Click(object sender, MouseButtonEventArgs e)
        {
        }

        #region 格选 编辑 B区域

        protected virtual void fgSelectFl_DoubleClick(object sender, MouseButtonEventArgs e) { }
        protected virtual void fgSelFl_DoubleClick(object sender, MouseButtonEventArgs e) { }

        protected virtual void rdo_Checked(object sender, RoutedEventArgs e) { }
        #endregion
        #endregion

        protected virtual void FgJjcx_PreviewKeyDown(object sender, KeyEventArgs e) { }
        protected virtual void FgJjcx_PreviewKeyUp(object sender, KeyEventArgs e) { }
        protected virtual void FgFl_DoubleClick(object sender, MouseButtonEventArgs e) { }
        #endregion

        protected virtual void CheckBox_Click(object sender, RoutedEventArgs e) { }

        protected virtual void cmbGclb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        protected virtual void C1ToolbarButton_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Empty and not virtual, so disposing releases nothing held by this class.
        /// </summary>
        public void Dispose()
        {
        }
        protected virtual void MyPartEditBox_Loaded(object sender, RoutedEventArgs e) { }
        protected virtual void FgJjcxList_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }
    }
}
