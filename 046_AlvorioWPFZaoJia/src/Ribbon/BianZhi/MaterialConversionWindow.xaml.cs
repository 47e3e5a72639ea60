using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System.Collections.ObjectModel;
using C1.WPF;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.BZ;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Printing;

namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    /// <summary>
    /// 平方含税价窗体
    /// </summary>
    public partial class MaterialConversionWindow : Window, IMessage, TransParameter
    {
        #region 类的内全局字段及常量定义区域
        public string CurrentGcGuid;
        public List<CostItem> gDicDezc;//定额指处临时存放表
        public ObservableCollection<ZaoJia_GC_Zgjclb> gDicZgjcl;//暂估价材料临时存放表
        protected FzFunctionsCore fzFunctionsCore;
        public YssFunctions yssFunc;
        protected CommonFunctions commonFunctions;
        protected UndoRedoData cmd;  //撤销类
        public bool isRefCmd; //撤销是否执行
        public UndoRedo ur; //撤销类
        public List<ZaoJia_Gc_RcjHz_Own> ListRcjHz_Own;//用于人材机汇总是否被修改
        protected List<int> ListZhysYsid;//中和运算后的人材机基项rcjysysid的集合
        protected List<int> ListYsidIsEdit;//运算式区分符可编辑的人材机汇总集合
        protected Dictionary<string, List<CostItem>> DicGetFromFindXx;//根据条件查询某材料在定额指中的信息
        /// <summary>
        /// When false, the floating unit-consumption substitution is skipped.
        /// </summary>
        protected bool blJsSh;//是否节省单耗,如果为真，则进行浮动单耗的计算和替换。
        public string valueChange;//用于统计是否做了改变
        /// <summary>
        /// This is private, so subclasses that override the virtual LoadData or CellEditEnded can't
        /// read or set it.
        /// </summary>
        private bool isUpdating;
        #endregion
        public MaterialConversionWindow()
        {
            // This must run before anything touches the named controls (fg_plhs, txtseek, the
            // radio buttons), because they are only assigned while the XAML loads. The grid's
            // edit, key and mouse handlers and the button clicks are wired in the XAML, so
            // renaming a handler here breaks the markup.
            InitializeComponent();
        }
        #region 频道的消息传递
        /// <summary>
        /// 窗体消息传递
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Every message is reported as handled, whatever its key or payload, so a sender never
            // sees this window refuse one.
            return true;
        }
        public T GetParameter<T>(string name)
        {
            // Any name gives default(T): null for reference types and zero or false for value
            // types. A caller can't tell an unknown name from a stored default.
            return default(T);
        }
        #endregion

        #region 窗体自带事件及方法区域

        /// <summary>
        /// 载入工程所需基础必备数据
        /// </summary>
        /// <param name="_ListZhysYsid"></param>
        /// <param name="_CurrentXmCore"></param>
        /// <param name="_CurrentGcxx"></param>
        public virtual void LoadData(List<int> _ListZhysYsid, XmProject_Data _CurrentXmCore = null, ZaoJia_Property _CurrentGcxx = null)
        {
        }
        /// <summary>
        /// 加载数据的重构
        /// </summary>
        /// <param name="_CurrentXmCore"></param>
        /// <param name="_CurrentGcxx"></param>
        /// <param name="_gDicRcjHzOwn"></param>
        /// <param name="cmdData"></param>
        public virtual void LoadData(XmProject_Data _CurrentXmCore, ZaoJia_Property _CurrentGcxx, List<ZaoJia_Gc_RcjHz_Own> _gDicRcjHzOwn, UndoRedoData cmdData)
        {
        }

        /// <summary>
        /// 保留几位小数位数
        /// </summary>
        public virtual void DisColumns()
        {
        }
        /// <summary>
        /// 初始化把人材机汇总的数据放到界面中
        /// </summary>
        /// <param name="_gDicRcjHz"></param>
        public virtual void DisPlhs(ObservableCollection<CostGroup> _gDicRcjHz)
        {
        }

        /// <summary>
        /// 查找材料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnseekcl_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 显示人材机，精简选项的功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShow_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 显示人材机，精简选项的功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShowClNoZg_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 显示人材机，精简选项的功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShowZc_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// 处理人材机单元格不允许编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fg_plhs_BeginningEdit_1(object sender, CellEditEventArgs e)
        {
        }

        /// <summary>
        /// 窗体单元格改变后，数据处理的相关方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void fg_plhs_CellEditEnded(object sender, CellEditEventArgs e)
        {

        }

        /// <summary>
        /// 窗体键盘事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void fg_plhs_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 窗体键盘的弹起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void fg_plhs_PreviewKeyUp(object sender, KeyEventArgs e)
        {

        }


        /// <summary>
        /// 右键窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fg_plhs_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// 替换/清除所选材料的材料名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void cmQclmc_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 计算含税基价、设备价作价、甲方购买
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 设备转暂估计算方法
        /// </summary>
        private void ConvertEquipmentToProvisional()
        {

        }
        /// <summary>
        /// 原/系统价格转化方法
        /// </summary>
        protected virtual void HuansuanYtoX(ZaoJia_Gc_RcjHz_Own selItem)
        {
        }

        /// <summary>
        /// 行号换算方法
        /// </summary>
        private void ConvertByRowNumber()
        {
        }


        /// <summary>
        /// 退出窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnexit_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 替换材料中的默认值
        /// </summary>
        /// <param name="ListRcjHz"></param>
        protected virtual void SetDefaultValue(List<CostGroup> ListRcjHz)
        {
        }

        /// <summary>
        /// 批量判断是否可以修改为折板指
        /// </summary>
        /// <param name="_lstRcjMx"></param>
        public virtual void FsRcjBh(List<CostItem> _lstRcjMx)
        {
        }
        #endregion
    }
}
