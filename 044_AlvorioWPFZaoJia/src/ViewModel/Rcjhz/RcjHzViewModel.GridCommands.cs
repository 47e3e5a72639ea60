using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Media;
using ActiproSoftware.Windows.Controls.Navigation;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Assert.Control.TybChoose;
using Alvorio.WPF.ZaoJia.Common.CloudFunctions;
using Alvorio.WPF.ZaoJia.Common.Control.FlexWindow;
using Alvorio.WPF.ZaoJia.Common.Control.Pagination;
using Alvorio.WPF.ZaoJia.Common.Control.YTControl;
using Alvorio.WPF.ZaoJia.Common.CQS;
using Alvorio.WPF.ZaoJia.Common.DataGridExtend;
using Alvorio.WPF.ZaoJia.Common.Delpat;
using Alvorio.WPF.ZaoJia.Common.DownLoad;
using Alvorio.WPF.ZaoJia.Common.Extension;
using Alvorio.WPF.ZaoJia.Common.Helper;
using Alvorio.WPF.ZaoJia.Common.HZTZJS;
using Alvorio.WPF.ZaoJia.Common.ICommandCore;
using Alvorio.WPF.ZaoJia.Common.LogHelper;
using Alvorio.WPF.ZaoJia.Common.Msg;
using Alvorio.WPF.ZaoJia.Common.Pages.YunRcjPage.UIModel;
using Alvorio.WPF.ZaoJia.Common.PreciseConverter;
using Alvorio.WPF.ZaoJia.Common.UndoRedos;
using Alvorio.WPF.ZaoJia.Common.UnitChange;
using Alvorio.WPF.ZaoJia.Common.UploadAndDownload.BaoJia;
using Alvorio.WPF.ZaoJia.Common.Usages;
using Alvorio.WPF.ZaoJia.Common.WaitControl;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using Alvorio.WPF.ZaoJia.ConnectCQS.CJZSService;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core.JgfyCop;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Account;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ViewModel.UserMix;
using Microsoft.Practices.Prism.Commands;
using Alvorio.WPF.ZaoJia.Core.Model.RGDL;
using Alvorio.WPF.ZaoJia.Core.Model;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 人材机明细ViewModel
    /// </summary>
    public partial class RcjHzViewModel : ModelBase, IViewModel, IMvvmData, IDisposable
    {
        #region 字段属性

        /// <summary>
        /// 人材机列表排序 
        /// </summary>
        /// <param name="e"></param>
        private void HandleUnitChanged(object e)
        {
        }

        /// <summary>
        /// 初始化人材机汇总属性列表
        /// </summary>
        public virtual void InitRcjHz()
        {
        }




        /// <summary>
        /// 列排序 -- 按照 设备材料编码 排序
        /// </summary>
        public void SortByDe()
        {
        }


        /// <summary>
        /// 恢复排序到初始排序状态
        /// </summary>
        public void SortByDefault()
        {
        }

        /// <summary>
        /// 根据当前选中了那个设备材料的筛选方式，分组设备材料
        /// </summary>
        /// <param name="SelCl">当前选中的设备材料</param>
        /// <returns></returns>
        private bool IsMaterialValid(ActionRecord SelCl)
        {
            // Every record passes the filter in the base version, including a null one. Grouping
            // therefore keeps all rows until a derived view narrows it.
            return true;
        }

        /// <summary>
        /// 恢复人材机排序
        /// </summary>
        private void ResetGridState()
        {
        }

        /// <summary>
        /// 初始化筛选条件
        /// </summary>
        /// <param name="strCol"></param>
        public void InitSecLvCL(string strCol)
        {
        }


        /// <summary>
        /// 初始化暂估材料
        /// </summary>
        public virtual void InitListZszb()
        {
        }

        /// <summary>
        /// 设置汇总和基础的排序
        /// </summary>
        public virtual void SetHjJcPai()
        {


        }
        #endregion



        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {

        }

        #region 编辑 

        /// <summary>
        /// 获取当前的操作状态(子项|跨工程|正常)
        /// </summary>
        public virtual void GetCZZT()
        {
        }

        /// <summary>
        /// 人材机明细编辑之前
        /// </summary>
        public virtual void RcjMxGridBeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        /// <summary>
        /// 编辑之前
        /// </summary>
        /// <param name="selItem"></param>
        /// <param name="boundname"></param>
        /// <returns></returns>
        public virtual bool EditBegin(CostLineItem selItem, string boundname)
        {
            // The base version always allows the edit, whatever row or bound column name it
            // receives, even null. A derived view that overrides it returns false to cancel the
            // edit.
            return true;
        }

        /// <summary>
        /// 编辑完成
        /// </summary>
        /// <param name="selItem"></param>
        /// <param name="boundname"></param>
        /// <param name="header"></param>
        public virtual void EditEnd(CostLineItem selItem, string boundname, string header = "")
        {
        }

        #endregion UI绑定

        #region 人材机明细和工序明细的CheckChange
        /// <summary>
        /// 控件键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void UserControlKeyDown(object sender, KeyEventArgs e)
        {
           

          
        }

        /// <summary>
        /// 人材机列表中按下的键盘的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void RcjMxGridKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 预处理键盘按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 人材机列表右键菜单的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void RcjhzContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
        }

        /// <summary>
        /// 预处理按键弹起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void PreviewKeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 人材机列表编辑完成
        /// </summary>
        /// <param name="Fg">控件</param>
        /// <param name="bolDealCheckBox">用于人材机明细的勾选框处理方式的标记按钮</param>
        public virtual void RcjMxGridEndedEdit(object Fg, bool bolDealCheckBox = false)
        {
        }

        /// <summary>
        /// 预算价编辑导致定额子目的预算价的重算
        /// </summary>
        /// <param name="rcj"></param>
        public virtual void YgzTzCalXxj(CostLineItem rcj)
        {
        }

        /// <summary>
        /// 预算价的处理
        /// </summary>
        /// <param name="rcj"></param>
        protected virtual void YgzXxjCalTz(CostLineItem rcj)
        {
        }
        /// <summary>
        /// 人材机选项 询价价 合价编辑完了后
        /// </summary>
        /// <param name="Hzcl">当前选中的人材机</param>
        /// <param name="xxj">询价价</param>
        public virtual void RCJxxjChanged(CostLineItem Hzcl, decimal xxj)
        {

        }
        /// <summary>
        /// 询价价处理
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="Hzcl"></param>
        /// <param name="xxj"></param>
        /// <returns></returns>
        protected virtual void RcjXxjDeal(ZaoJia_Property gc, ResourceSummary Hzcl, decimal xxj)
        {

        }

        /// <summary>
        /// 其他信息
        /// </summary>
        /// <param name="Hzcl"></param>
        /// <param name="ColName"></param>
        /// <param name="strNR"></param>
        protected virtual void RCJotherInfo(CostLineItem Hzcl, string ColName, string strNR)
        {

        }


        /// <summary>
        /// 清除其他信息
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="Hzcl"></param>
        /// <param name="ColName"></param>
        /// <param name="strNR"></param>
        protected virtual void RCJotherInfoDeal(ZaoJia_Property gc, CostLineItem Hzcl, string ColName, string strNR)
        {
        }

        /// <summary>
        /// 其他信息基类
        /// </summary>
        /// <param name="rcjHz">要处理的人材机</param>
        /// <param name="ColName">列名</param>
        /// <param name="cmd">撤销重做</param>
        /// <param name="decFxxs"></param>
        public virtual void RCJotherCheck(CostLineItem rcjHz, string ColName, UndoRedoData cmd, decimal decFxxs = 5)
        {

        }

        /// <summary>
        /// 基类
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="rcjHz"></param>
        /// <param name="ColName"></param>
        /// <param name="cmd"></param>
        /// <param name="decFxxs"></param>
        public virtual void RCJotherCheckDeal(ZaoJia_Property gc, CostLineItem rcjHz, string ColName, UndoRedoData cmd, decimal decFxxs = 5)
        {
        }

        /// <summary>
        /// 人材机分列处理 挑出主材处理逻辑
        /// </summary>
        /// <param name="Hzcl"></param>
        /// <param name="IsChaiFen"></param>
        public virtual void CJChaifenChanged(CostLineItem Hzcl, bool IsChaiFen)
        {


        }

        /// <summary>
        /// 人材机分列处理 挑出主材处理逻辑具体实现思路
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="Hzcl"></param>
        /// <param name="IsChaiFen"></param>
        public virtual void CJChaifenChangedDeal(ZaoJia_Property gc, CostLineItem Hzcl, bool IsChaiFen)
        {
 
        }

        /// <summary>
        /// 是否取定额子目的价值
        /// </summary>
        public virtual void ChangeZbcl(string ColName)
        {

        }



        /// <summary>
        /// 处理其他信息中 测定调整
        /// </summary>
        /// <param name="selItem"></param>
        protected virtual void CeTzChange(CostLineItem selItem)
        {

        }


        /// <summary>
        /// 处理其他信息中增设调整
        /// </summary>
        /// <param name="selItem"></param>
        protected virtual void ZsTzChange(CostLineItem selItem)
        {
        }

        /// <summary>
        /// 清空询价信息
        /// </summary>
        /// <param name="IsAll">1时 则只清除当前选中的人材机明细口径设计输入工料机并且为子目的询价信息</param>
        public virtual void ClearXXJ(int IsAll)
        {

        }

        /// <summary>
        /// 清除材料询价价
        /// </summary>
        /// <param name="RcjLB">清空的人材机类型</param>
        /// <param name="ListRcj">需要清除的人材机类别但是需要清除指定的人材机列表中的信息</param>
        /// <param name="strMessage">弹窗文字</param>
        protected virtual void ClearCLXXJ(int RcjLB, List<CostLineItem> ListRcj = null, string strMessage = "")
        {
        }

        /// <summary>
        /// 清除材料询价价的具体逻辑
        /// </summary>
        /// <param name="RcjLB"></param>
        /// <param name="ListRcj"></param>
        private void ApplyClearedSubItems(int RcjLB, List<CostLineItem> ListRcj)
        {
             
        }


        /// <summary>
        /// 清空材料询价价
        /// </summary>
        public void ClearCLDJ()//清空材料单价事件       
        {
        }
        #endregion

        #region 查找定额


        /// <summary>
        /// 查找定买的时候 带来的显示方式的变化 根据定额查看
        /// </summary>
        public void FindDyDingE()
        {
        }

        /// <summary>
        /// 找回清单定额
        /// </summary>
        public virtual void QzdyClick()
        {
        }


        /// <summary>
        /// 找回清单定额
        /// </summary>
        public void ReQzdyClick()
        {

        }

        #endregion

        #region 造价提取指令上传工序消耗量
        /// <summary>
        /// This method is the hook for the extraction instruction that uploads process consumption.
        /// The base version does nothing, and a derived view supplies the work.
        /// </summary>
        public virtual void GetQtgcXXJ()
        {
        }
        #endregion

        #region 替换 合并 批量调整 暂估价处理 消耗量调整
        /// <summary>
        /// 替换人材机
        /// </summary>
        public virtual void ReplaceRcj()
        {
            
        }

        #endregion

        #region 合并指令下达
        /// <summary>
        /// 合并指令下达
        /// </summary>
        public void MergeRcj()
        {
            
        }

        #endregion

        /// <summary>
        /// 批量调整
        /// </summary>
        public virtual void BulkAdjust()
        {

        }


        /// <summary>
        /// 批量调整
        /// </summary>
        protected virtual void BulkAdjustAssert(BulkAdjustInfo dlginfo, List<CostLineItem> ListRcj, string strUndoRedoMsg)
        {

        }



        /// <summary>
        /// 批量调整的各个单独的项目进行调整的方法
        /// </summary>
        /// <param name="dlginfo"></param>
        /// <param name="rcj"></param>
        /// <returns></returns>
        protected virtual bool EditRcjHz(BulkAdjustInfo dlginfo, StrcutRcjHz rcj)
        {
            // The base version reports every row as adjusted, so bulk adjustment treats each item
            // as changed unless a derived view decides otherwise.
            return true;
        }
     
       
        

        #region 上传下载
        /// <summary>
        /// 编辑唯一编码
        /// </summary>
        public void UniqueBh()
        {
        }
        #endregion


        #region 询价器
        /// <summary>
        /// 询价选项卡选项选择改变事件
        /// </summary>
        public virtual void RcjTreeSelChanged()
        {
        }

        /// <summary>
        /// 正向查询逻辑  正向查询功能，根据条件检索出满足条件的询价方案
        /// </summary>
        /// <param name="lx">询价价类型（1：常规询价，2：工料机询价）</param>
        public virtual void GetXxjFile(int lx)
        {
            
        }


        /// <summary>
        /// 逆向查询逻辑
        /// </summary>
        /// <param name="ListRcj">待查找的人材机列表</param>
        public virtual void UpdateXxj(ObservableCollection<CostSummaryViewModel> ListRcj)
        {

        }

        /// <summary>
        /// 获取指定列表的询价信息
        /// </summary>
        /// <param name="ListRcj">待查找的人材机列表</param>
        /// <param name="lx">询价价类型（1：常规询价，2：工料机询价）</param>
        /// <param name="isComboBoxChanged">选择了下拉框（有多种数据来源）中的某一种数据源，就必须设置此为true</param>
        public void UpdateXxjSh(ObservableCollection<CostSummaryViewModel> ListRcj, int lx, bool isComboBoxChanged)
        {
            
        }

        /// <summary>
        /// 刷新询价器时候传入的具体刷新方法
        /// </summary>
        public void EditXxj()
        {

        }

        /// <summary>
        /// 查询历史询价
        /// </summary>
        public void GetYhxxj()
        {

        }

        /// <summary>
        /// 查询材料
        /// </summary>
        public virtual void SaveGcCl()
        {

        }

        /// <summary>
        /// 获取询价信息
        /// </summary>
        /// <param name="lstXxjInfor"></param>
        /// <returns></returns>
        public virtual void GetXxjList(out List<XxjInfor> lstXxjInfor)
        {
            // The out list is always assigned and starts empty. Derived views that override this
            // must still assign lstXxjInfor on every path, or the override will not compile.
            lstXxjInfor = new List<XxjInfor>();
            
            
        }
        #endregion
        #region 添加

        /// <summary>
        /// 右键菜单中取询价信息的方法
        /// </summary>
        public void MItemGetXxj_Click()
        {

        }

        /// <summary>
        /// 右键菜单中的添加方法
        /// </summary>
        public virtual void MItemAdd_Click()
        {
        }
        #endregion

        #region 右键菜单中的删除选项
        /// <summary>
        /// 右键菜单中的删除
        /// </summary>
        public void MItemDelete_Click()
        {

        }

        /// <summary>
        /// 删除暂估材料
        /// </summary>
        /// <param name="Listzbcl">暂估材料列表</param>
        /// <param name="strMsg">是否删除弹出的提示框</param>
        protected virtual void DelZbcl(List<MainMaterialEntry> Listzbcl, string strMsg)
        {

        }

        /// <summary>
        /// 删除测定调整材料 
        /// </summary>
        /// <param name="SelCeTz">选中的测定调整项</param>
        private void RemoveAdjustmentItems(List<AdjustmentItem> SelCeTz)
        {

        }

        /// <summary>
        /// 删除增设调整材料
        /// </summary>
        /// <param name="SelZsTz">选中的增设调整项</param>
        private void RemoveSpecialAdjustmentItems(List<AdjustmentEntry> SelZsTz)
        {

        }
        #endregion

        #region UI绑定

        /// <summary>
        /// 暂估材料的选中变化事件 --现在只有材料机调差功能用到
        /// </summary>
        public virtual void ZbGridBeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        /// <summary>
        /// 暂估材料的选中变化事件 --现在只有材料机调差功能用到
        /// </summary>
        public virtual void ZbGridEndedEdit(object sender, CellEditEventArgs e)
        {
        }

        /// <summary>
        /// 装载数据查找
        /// </summary>
        public virtual void SearchDekRcj()
        {
        }

        /// <summary>
        /// 完成择大替换
        /// </summary>
        /// <param name="SelCL"></param>
        /// <param name="Zbcl"></param>
        /// <param name="Cecl"></param>
        /// <param name="Zscl"></param>
        protected virtual void TihuanCL(ActionRecord SelCL, MainMaterialEntry Zbcl, AdjustmentItem Cecl, AdjustmentEntry Zscl)
        {
        }

        /// <summary>
        /// 新增材料
        /// </summary>
        /// <param name="SelCL"></param>
        /// <param name="Cllx"></param>
        protected virtual void AddNewCL(ActionRecord SelCL, int Cllx)
        {
        }

        /// <summary>
        /// 设置费用系数
        /// </summary>
        public void MItemSetFxxs_Click()
        {
        }
        #endregion

        #region 选中改变
        /// <summary>
        /// 检索人材机明细中选中的的当前人材机行
        /// 分离子类和基类的查找混乱问题
        /// </summary>
        /// <param name="zgjcl">暂估材料</param>
        /// <returns></returns>
        public virtual CostLineItem GetRcjHz(MainMaterialEntry zgjcl)
        {
            // The base lookup finds no row and returns null for any provisional material,
            // including a null argument. Callers must handle a null row before editing it.
            return null;
        }

        /// <summary>
        /// 检索人材机明细中选中的的当前人材机行
        /// 分离子类和基类的查找混乱问题
        /// </summary>
        /// <param name="cecl">测定调整</param>
        /// <returns></returns>
        public virtual CostLineItem GetRcjHz(AdjustmentItem cecl)
        {
            // As with the provisional-material overload, the base version returns null for any
            // measured-adjustment item. Overload resolution picks this version by the static type
            // AdjustmentItem.
            return null;
        }

        /// <summary>
        /// 检索人材机明细中选中的的当前人材机行
        /// 分离子类和基类的查找混乱问题
        /// </summary>
        /// <param name="zscl">增设调整</param>
        /// <returns></returns>
        public virtual CostLineItem GetRcjHz(AdjustmentEntry zscl)
        {
            // The base version returns null for any added-adjustment entry. A null argument of
            // static type AdjustmentEntry still binds to this overload.
            return null;
        }

        /// <summary>
        /// 人材机明细单元格选择集合发生改变
        /// </summary>
        /// <param name="RcjLb"></param>
        /// <param name="SelItems"></param>
        /// <param name="SelItem"></param>
        public void GridSelectedItems(int RcjLb, IList SelItems = null, object SelItem = null)
        {

        }

        /// <summary>
        /// 暂估材料选中变化
        /// </summary>
        /// <param name="SelItems"></param>
        public void ZbGridSelectedItems(IList SelItems)
        {
        }
        #endregion
        #region 系数统计
        /// <summary>
        /// 系数统计
        /// </summary>
        public void JXtongji_Click()
        {
        }
        #endregion

        #region 收藏和云端人材机
        /// <summary>
        /// 批量保存人材机到我的库中,注意询价价单位换算 m:米,km:千米,  
        /// </summary>
        public void PlSaveToMyClk_Click()
        {
       
                
        }

        /// <summary>
        /// 云端人材机
        /// </summary>
        public void YunRcjCundang_Click()
        {
        }
        #endregion

        #region 机管费和小型机械费
        /// <summary>
        /// 机管费取值
        /// </summary>
        public virtual void Jgxf()
        {

        }

        /// <summary>
        /// 小型机械费取值
        /// </summary>
        public virtual void Xhlxf()
        {

        }

        /// <summary>
        /// 人材机分析与汇总中机管费和小型机械费计算时对人材机表进行操作， 兼顾单条操作和批量操作  
        /// 例如： 
        /// DriftMaterial(ListRcj, GLJ,2,true);  快速填入机管费子目含量并且是批量操作的情况
        /// DriftMaterial(ListRcj, XHJXF,5,false);  快速填入小型机械费子目含量并且是单次操作的情况
        /// </summary>
        /// <param name="ListCl"></param>
        /// <param name="ColName"></param>
        /// <param name="Xs"></param>
        /// <param name="IsMulti"></param>
        protected virtual void DriftMaterial(List<CostLineItem> ListCl, string ColName, decimal Xs, bool IsMulti = true)
        {
            
        }
        #endregion

        #region 机械
        /// <summary>
        /// 新版选材机界面造价信息
        /// </summary>
        public void CLselectHJ_Click()
        {
        
                
        }

        /// <summary>
        /// 将机械费转换成询价价
        /// </summary>
        public void SetDj2ZcXxj()
        {
        }

        /// <summary>
        /// 将询价价转换成机械费
        /// </summary>
        public void SetXxj2ZcDj()
        {
        }

        /// <summary>
        /// 显示施工机械一二类费用明细
        /// </summary>
        public void ShowPropCl()
        {
        
        }
        #endregion

        #region 选中批量修补的数据
        /// <summary>
        /// 批量调差
        /// </summary>
        public virtual void cMItemBatchFix_Click()
        {
        
        }
        #endregion

        #region 人材机出图功能模块
        /// <summary>
        /// 改变出图状态位
        /// isprint 1，true 可以出图
        ///         0,false 不可以出图
        /// </summary>
        public virtual void ChangePrintState()
        {
           
        }
        #endregion

        #region 查询人材机明细中的材料
        /// <summary>
        /// 查询人材机明细中的材料
        /// </summary>
        public void SearchRCJ()
        {

        }
        #endregion


        #region 检查消息
        /// <summary>
        /// 注册侦听器
        /// </summary>
        public virtual void ShowJCClick()
        {

        }


        /// <summary>
        /// 接收消息
        /// </summary>
        /// <param name="message">带查询条件的RcjSearchArgs消息</param>
        public void SelectRcj(SearchContent message)
        {

        }

        /// <summary>
        /// 消息处理--询价中分析定位方法
        /// </summary>
        /// <param name="rcj"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public virtual bool DealMessageDiffXxj(CostLineItem rcj, SearchContent message)
        {
            // The base version accepts every row for the enquiry-price search, whatever the
            // message holds.
            return true;
        }

        /// <summary>
        /// 搜索消息集合
        /// </summary>
        /// <param name="hzcl"></param>
        /// <param name="message"></param>
        /// <param name="isXxj"></param>
        /// <returns></returns>
        public bool DealSelectRcjMessage(CostLineItem hzcl, SearchContent message, bool isXxj = true)
        {
            // Every row matches the search message here, whether isXxj is true or false. This
            // method is not virtual, so derived views cannot change that result by overriding it.
            return true;
        }
        #endregion

        #region 暂设tab下的方法
        /// <summary>
        /// 选择暂设项目执行的方法
        /// </summary>
        /// <param name="ZszbNr">暂设项</param>
        /// <param name="ZszbType">暂估/测定/增设</param>
        public void ZszbSelectedChanged(string ZszbNr, string ZszbType)
        {
        }


        /// <summary>
        /// 下拉框的值选中后处理调整方式的变化
        /// </summary>
        /// <param name="SelChangeText">调整方式 增价/减价</param>
        public void TzfsChanged(string SelChangeText)
        {
        }

        /// <summary>
        /// 暂估材料分列变化执行的方法
        /// </summary>
        public virtual void ChangeChaiFen()
        {
         
        }
        /// <summary>
        /// 暂估材料行变与列变处理方法
        /// </summary>
        protected virtual void DealZBCL(List<StrcutRcjHz> Hzcl, ref UndoRedoData CMD)
        {
           
        }
        /// <summary>
        /// 将行转为列
        /// </summary>
        /// <param name="ListHzcl"></param>
        /// <param name="bolPltz">是否是批量调整的情况</param>
        /// <returns></returns>
        protected virtual List<StrcutRcjHz> GetZBCL(List<CostLineItem> ListHzcl, bool bolPltz = false)
        {
            // The base version returns null, not an empty list. Callers that use the result
            // directly or pass it to DealZBCL must check for null unless a derived view supplies
            // the rows.
            return null;
        }
        #endregion

        #region 批量改变人材机明细里的两列单价相关
        /// <summary>
        /// 批量改变单价
        /// </summary>
        protected virtual void BatchChangeState(string ColName, List<CostLineItem> ListHzcl, ref UndoRedoData cmdData, decimal decFxxs = 5, bool bolMutex = true)
        {

        }

        #endregion

        #region 新抢市场信息
        /// <summary>
        /// 造价数据解析市场信息
        /// </summary>
        public virtual void CjzsResolving(object[] clxxlist, bool ischanged, string belongtype)
        {
            
        }

        /// <summary>
        /// 从造价数据信息（新抢市场信息包含数据实体）中返回带有数据的实体
        /// </summary>
        public void CjzsAddTabAllList()
        {
           
        }

        /// <summary>
        /// 从造价数据信息（新抢市场信息包含数据实体）中返回带有数据的实体
        /// 把解析后带有数据的clxxlist省掉不需要的列，返回指定的列的信息lstCjzs类型数据
        /// </summary>
        /// <param 造价抢市场数据集合 name="clxxlist"></param>
        /// <param 指定返回需要的那几列的集合 name="lstCjzs"></param>
        /// <returns></returns>
        public void CjzsResolution(out List<Cjzs_All> lstCjzs, object[] clxxlist,string belongtype)
        {
            // The out list is created before the method body runs, so a caller always receives an
            // empty list rather than null, even when clxxlist or belongtype is null or empty.
            lstCjzs = new List<Cjzs_All>();
            
        }

        /// <summary>
        /// 组合所有询价器中的询价价
        /// </summary>
        /// <param name="strb"></param>
        public void CjzsComposeAll(ref StringBuilder strb)
        {
            
        }

        /// <summary>
        /// 查询市场信息-月份数据
        /// </summary>
        public void CjzsGrkQykLoadMonths(StackPanel stackp_Months, out List<string> lstMonths, string months, TextBlock txtbox, bool ischanged)
        {
            // The month list is always assigned, so a caller gets an empty list rather than null.
            // The StackPanel and TextBlock it receives are not touched here.
            lstMonths = new List<string>();
            
        }

        /// <summary>
        ///  查询市场信息-地域数据
        /// </summary>
        /// <param name="Lstall"></param>
        /// <param name="Cjzs_Area"></param>
        /// <param name="lstCjzs_Area"></param>
        /// <param name="lstCjzs_Month"></param>
        /// <param name="lstCjzs_Year"></param>
        /// <param name="Cjzs_Month"></param>
        public void CjzsMemoryArea(ObservableCollection<AreaList> Lstall, out string Cjzs_Area, out List<AreaList> lstCjzs_Area, out List<string> lstCjzs_Month, out List<string> lstCjzs_Year, out string Cjzs_Month,string area, string month) 
        {
            // Every out parameter must be assigned before the method returns. The selected area is
            // left null here, while the three lists start empty and the month starts as an empty
            // string.
            Cjzs_Area = null;
            // Callers can enumerate the area list straight away; when nothing is added it stays
            // empty, and they get no null.
            lstCjzs_Area = new List<AreaList>();
            lstCjzs_Month = new List<string>();
            lstCjzs_Year = new List<string>();
            // The month starts as an empty string and the area as null, so a caller testing the
            // two values must use a null check for the area and an empty-string check for the
            // month.
            Cjzs_Month = string.Empty;
            
        }
        /// <summary>
        /// 查询市场信息-获取地域
        /// </summary>
        public virtual void CjzsArealst()
        {
            
        }

        /// <summary>
        /// 替换人材机明细询价价
        /// </summary>
        /// <param name="CjzsRcj"></param>
        public virtual void ReplaceCjzsRcj(Cjzs_All CjzsRcj, int num = -1)
        {
            
        }
        /// <summary>
        /// 处理两种查询逻辑下的替换方案
        /// </summary>
        /// <param name="CjzsRcj"></param>
        /// <param name="Current"></param>
        /// <param name="YgzJsfs"></param>
        public virtual void ReplaceCjzsXxj(CostLineItem Current,string YgzJsfs, Cjzs_All CjzsRcj, decimal dwHsxs, int num = -1)
        {
            
        }

        /// <summary>
        /// 手动创建空的新的数据集合
        /// </summary>
        public void CjzsNewList()
        {
         
        }
        #endregion

        #region 计算相关
        
        /// <summary>
        /// 工程信息中计算入口
        /// </summary>
        /// <param name="selItem"></param>
        public void CalForGcxx(CostLineItem selItem) 
        {
        }

        /// <summary>
        /// 算人材机消耗系数
        /// </summary>
        protected void CalRcjXxj(CostLineItem selItem)
        {
            
        }
        /// <summary>
        /// 计算机械台班单价
        /// </summary>
        protected void CalJgfy(CostLineItem selItem)
        {

        }

        /// <summary>
        /// 计算人材机费用
        /// </summary>
        private void CalculateRcjCost(CostLineItem a)
        {
           
        }

        #region 人材机汇总地区分析费率计算

        /// <summary>
        /// 人材机汇总地区分析费率计算
        /// </summary>
        /// <returns></returns>
        public virtual bool RgfqCal()
        {
            // The base version always reports success for the regional rate calculation, so
            // callers that stop on false never stop here.
            return true;
        }
        #endregion

        #region 修改通过询价得到的人材机的价格后重新调整人材机单价扩大系数
        /// <summary>
        /// 修改通过询价得到的人材机的价格后重新调整人材机单价扩大系数 
        /// </summary>
        public void UpdateXxjHs()
        { 
          
        }
                  
        #endregion
        #region 恢复询价价扩大系数
        /// <summary>
        /// 恢复询价价扩大系数
        /// </summary>
        public void RestoreXxjHs()
        {
        }
        #endregion
        #endregion

        #region 调差系数
        /// <summary>
        /// 调差系数
        /// </summary>
        public virtual void DyTzxs()
        {
            
        }
        #endregion

        #region 人材机选材机调整
        /// <summary>
        ///  售量调整
        /// </summary>
        public void Sltz()
        {

        }
        /// <summary>
        /// This method sits in the sales-quantity adjustment region beside Sltz and takes no
        /// arguments. The base version does nothing.
        /// </summary>
        public void Cbsltz()
        {

        }
        /// <summary>
        /// This method sits beside Cbsltz in the same region and takes no arguments. The base
        /// version does nothing.
        /// </summary>
        public void Zhsltz()
        {

        }

        /// <summary>
        /// 获取售量
        /// </summary>
        public virtual void Hqsl()
        {
        }

        /// <summary>
        /// 调整售量
        /// </summary>
        public virtual void Tzsl(int lb)
        {
          
        }
        #endregion

        /// <summary>
        /// 获取材料新编码
        /// </summary>
        /// <param name="selItem">当前行</param>
        /// <param name="WithSelf">是否要包括自身</param>
        /// <returns></returns>
        public string GetNewBh(CostLineItem selItem, bool WithSelf = false)
        {
            // The base version returns null for the new code whether or not WithSelf is set.
            // Callers that build or compare codes from it must handle null.
            return null;
        }

        /// <summary>
        /// 材料、机械甲乙供
        /// </summary>
        /// <returns></returns>
        public virtual string GetHjJc(List<CostLineItem> _ListRcj, RcjLeibie _RcjTreeSel, ZaoJia_Property _CurrentDwgc)
        {
            // The base version returns null and ignores the list, the selected category and the
            // current unit project. Callers must not treat the result as an empty string.
            return null;
        }

        #region 集中批量下载的相关方法
        /// <summary>
        /// 展示批量下载窗口
        /// </summary>
        public virtual void ShowPlZj()
        {
        }

        /// <summary>
        /// 清空材料的提取指令
        /// </summary>
        public void ClearZjxx_Click()
        {
        }
        #endregion

        /// <summary>
        /// 重置人材机行
        /// </summary>
        /// <param name="a"></param>
        private void ResetCostLine(CostLineItem a)
        {
        }

        /// <summary>
        /// 判断含量暂设项是否有效
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool IsHlZcValid(HlZcItem a)
        {
            // Every quantity provisional item counts as valid here, a null one included.
            return true;
        }

        /// <summary>
        /// 判断单价暂设项是否有效
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool IsDjZcValid(DjZcItem a)
        {
            // Every unit-price provisional item counts as valid here, a null one included.
            return true;
        }

        /// <summary>
        /// 判断人材机行是否有效
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool IsCostLineValid(CostLineItem a)
        {
            // Every cost line counts as valid here, a null one included, so nothing is filtered
            // out by this check.
            return true;
        }
   }
}
