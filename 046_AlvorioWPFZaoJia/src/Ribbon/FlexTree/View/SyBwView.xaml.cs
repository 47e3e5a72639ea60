using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.Views;
using Window = System.Windows.Window;
using MessageBox = System.Windows.MessageBox;
using Alvorio.WPF.ZaoJia.Ribbon;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Ribbon.FlexTree.View
{
    /// <summary>
    /// SyBwView.xaml 的交互逻辑
    /// </summary>
    public partial class SyBwView : Window, IMessage, TransParameter
    {
        #region 变量属性

        /// <summary>
        /// Pipe dimension defaults. They are public fields, so callers can overwrite them after
        /// construction and before the dialog is shown.
        /// </summary>
        public decimal GdWeight = 100;
        /// <summary>
        /// Default square-pipe width. The square-pipe inputs (numGdWidth, numGdHeight) sit in
        /// GrpFG, which starts collapsed.
        /// </summary>
        public decimal GdWidth = 45;
        /// <summary>
        /// Default square-pipe height, used with GdWidth for the square cross-section.
        /// </summary>
        public decimal GdHeight = 80;
        /// <summary>
        /// Default insulation layer thickness, with numBwc and numBwcFG as its round and square
        /// inputs.
        /// </summary>
        public decimal BwcWidth = 15;
        /// <summary>
        /// Default protective layer thickness, with numBhc and numBhcFG as its round and square
        /// inputs.
        /// </summary>
        public decimal BhcHeight = 13;
        /// <summary>
        /// Area ratio defaults for the pipe, the insulation layer and the protective layer. All
        /// three start at the same value of 5, so they can be told apart only by name.
        /// </summary>
        public decimal GdAreaRatio = 5;
        public decimal BwcAreaRatio = 5;
        public decimal BhcAreaRatio = 5;
        /// <summary>
        /// Volume ratio for the insulation layer. It is the only volume ratio here, because the
        /// other layers carry area ratios only.
        /// </summary>
        public decimal BwcVolumeRatio = 10;
        /// <summary>
        /// 刷油数据列表
        /// </summary>
        public List<ZaoJia_De_ShuaY> LstShuaY;
        /// <summary>
        /// 刷油列表
        /// </summary>
        public List<MyShuaY> LstMyShuaY;
        /// <summary>
        /// Null until it is assigned, so code that reads it before loading must handle null.
        /// </summary>
        public List<MyZhys> LstZhys;
        /// <summary>
        /// 对象ID
        /// </summary>
        public string DekID;
        /// <summary>
        /// 当前单选按钮
        /// </summary>
        public string RdoName;
        /// <summary>
        /// 是否是方管处理
        /// </summary>
        public bool IsFGDeal = false;
        /// <summary>
        /// 构件清单
        /// </summary>
        public List<QdSelModel> LstGcQd;
        /// <summary>
        /// Null until it is assigned, because no default is given.
        /// </summary>
        public string HandoverMode;
        /// <summary>
        /// 操作状态
        /// </summary>
        public string OperationState;
        /// <summary>
        /// Starts false, so the bill items are summarised unless the flag is set.
        /// </summary>
        public bool IsNotHzqd = false;
        /// <summary>
        /// 判断是否用户主动切换了刷油数据
        /// </summary>
        public bool IsUserSy = false;
        /// <summary>
        /// Starts at -1, which lies outside any zero-based index, so no earlier selection can match
        /// it until a real one is stored.
        /// </summary>
        public int preSelNum = -1;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SyBwView()
        {
            // This must run before any handler touches the named XAML elements, such as numGdwj,
            // RdoYG or fgGlSel, because they are only created here.
            InitializeComponent();
        }

        #endregion

        #region Implementation of IMessage

        /// <summary>
        /// Receives the message.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Always reports the message as handled, whatever the arguments, so senders cannot
            // tell whether this dialog acted on it.
            return true;
        }

        #endregion

        #region Implementation of TransParameter

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public T GetParameter<T>(string name)
        {
            // Always returns default(T), which is null for reference types and zero or false for
            // value types, so callers get no parameter for any name.
            return default(T);
        }

        #endregion

        #region 加载数据

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="_LstShuaY">可选工艺列表</param>
        /// <param name="_DekID">对象ID或构件清单选中</param>
        /// <param name="Gc">工程实体</param>
        /// <param name="Xm">项目实体</param>
        public virtual void LoadData(List<ZaoJia_De_ShuaY> _LstShuaY, string _DekID, ZaoJia_Property Gc,
            XmProject_Data Xm)
        {
        }

        /// <summary>
        /// 加载指予工艺
        /// </summary>
        public virtual void LoadZhys()
        {
        }

        #endregion

        #region 加载数据(othe)

        /// <summary>
        /// 加载指漆
        /// </summary>
        public void LoadZmzy()
        {
        }

        /// <summary>
        /// 加载刷油指漆下拉(备用)
        /// </summary>
        public void LoadShuaYzm()
        {
        }

        /// <summary>
        /// The sel argument is optional, and callers may omit it or pass null.
        /// </summary>
        public void LoadSyzm(ZaoJia_De_ShuaYGL ShuaYGL, MyZhys sel = null)
        {
        }

        /// <summary>
        /// 加载刷油指予
        /// </summary>
        public void LoadSyzy()
        {
        }

        #endregion

        #region 事件/方法

        /// <summary>
        /// 点击"刷油"事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowSy_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 选择工程默认刷油左侧数据事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbShow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 校验数据事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void C1NumericBox_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 刷新系数
        /// </summary>
        public void RefreshXs()
        {
        }

        /// <summary>
        /// 点击选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void CheckBox_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 加载选中单选按钮应该关联的刷油数据
        /// </summary>
        public void LoadShuaYByRdo()
        {
        }

        /// <summary>
        /// 选择对象事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 选择下拉刷油事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 切换tab选择方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void C1TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 切换管道类型 圆管
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoYG_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 切换管道类型 方管
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoFG_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 点击"确定"事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void click_ok(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 点击"取消"事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void click_cancel(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 加载指予树列表文本显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void C1TreeViewItem_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 指予工艺选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void C1TreeView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 显示全部刷油切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowQdtz_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 用户选择刷油事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkUserSy_Click(object sender, RoutedEventArgs e)
        {
        }


        #endregion
    }
}
