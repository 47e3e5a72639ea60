using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.ProjectSX;
using Alvorio.WPF.ZaoJia.Interface.WPFElements;
using BriraLin.GclZaojiaAPIV3;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;
using Alvorio.WPF.ZaoJia.Interface.Intracompany;
using Newtonsoft.Json.Linq;
using Alvorio.WPF.ZaoJia.Core.Cqs;
using Alvorio.WPF.ZaoJia.Core.Connect.ConnResittle;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class YssViewModel : Interface.IView, Interface.IMvvmData, IDisposable
    {
        private string pendingValue;
        protected YssFunctions yssFunctions = null;
        protected FzFunctionsCore fzFunctionsCore = null;
        private CommonFunctions commonFunctionsInstance;
        protected List<CostUnitPrice> LstDwgjCg;

        #region IMvvmData Members

        public string tagGuid { get; set; }

        /// <summary>
        /// Created on first use and kept for the life of this view model, so all callers share one
        /// CommonFunctions instance.
        /// </summary>
        protected CommonFunctions commonFunctions
        {
            get
            {
                if (commonFunctionsInstance == null)
                {
                    commonFunctionsInstance = new CommonFunctions();
                }
                return commonFunctionsInstance;
            }
        }

        #endregion

        #region 创建ViewModle
        /// <summary>
        /// 创建ViewModle
        /// </summary>
        public virtual void CreateVm()
        {
        }
        #endregion

        #region 普通
        /// <summary>
        /// 插入清单项目
        /// </summary>
        /// <param name="SelZhys">选中栏目</param>
        /// <param name="qdxm">清单项目</param>
        /// <param name="yssl">算量</param>
        /// <param name="cmd">撤销数据</param>
        public virtual void InsertQdxm(CostItem SelZhys, BillItem qdxm, decimal yssl, UndoRedoData cmd, bool bNeedCal)
        {

        }
        /// <summary>
        /// 插入定额 定额项目总价
        /// </summary>
        /// <param name="SelZhys">选中栏目</param>
        /// <param name="dwgj">定额</param>
        /// <param name="Dexs">定额系数</param>
        /// <param name="yssl">算量</param>
        /// <param name="cmd">撤销数据</param>
        /// <param name="bNeedRcj">是否计算人材机含量 WPF用true  WinForm用false</param>
        public virtual bool InsertDwgj(CostItem SelZhys, CostUnitPrice dwgj, decimal Dexs, decimal yssl, UndoRedoData cmd, bool bNeedRcj = true, bool bNeedCal = true, bool bNeedShowWin = true, bool isQdzy = false)
        {
            // The base version reports success so callers continue as if the quota row was
            // inserted.
            return true;
        }
        /// <summary>
        /// 插入单额
        /// </summary>
        /// <param name="SelZhys">选中栏目</param>
        /// <param name="cmd">撤销数据</param>
        public bool InsertDingE(CostItem SelZhys, CostItem DingE, UndoRedoData cmd, bool bNeedCal)
        {
            return true;
        }

        public void InsertRcjZm(CostItem SelZhys, ZaoJia_De_RcjMx rcjMx, decimal yssl, string DekID, int ClkID, UndoRedoData cmd, bool bNeedRcj = true, bool bNeedCal = true, bool IsTztb = false)
        {

        }

        /// <summary>
        /// 插入清单项目
        /// </summary>
        /// <param name="SelYunDe">清单行信息</param>
        /// <param name="SelZhys">插入行</param>
        public virtual void InsertYunDe(CloudData_Zj_De SelYunDe, CostItem SelZhys, UndoRedoData cmd, bool insertQdDe = false)
        {

        }
        public virtual bool Insert_YunDe(CloudData_Zj_De SelYunDe, CostItem SelZhys, UndoRedoData cmd, out List<ActionRecord> ents, out List<ActionRecord> DezcList, bool chkDek = false, bool insertQdDe = false)
        {
            // Both out lists are null here, so callers must null-check them before iterating.
            ents = null;
            DezcList = null;
            // The base version reports success without inserting anything; derived view models do
            // the work.
            return true;
        }
        public void InsertYunRcj(CloudData_Zj_Rcj SelYunRcj, CostItem SelZhys, UndoRedoData cmd)
        {

        }

        public ZaoJia_De_RcjMx CloudDataToDeRcjMx(CloudData_Zj_Rcj YRcjMxSel_Grkj)
        {
            // The base version converts nothing and returns null, so callers must handle a null
            // detail row.
            return null;
        }

        public virtual void InsertDezc(CostItem zhys, CostUnitPrice dwgj, UndoRedoData cmd, decimal Dexs, bool bNeedCal, bool bNeedShowWin, bool isQdzy = false)
        {

        }

        public void InsertRcjMx(CostItem SelZhys, string DekID, int ClkID, UndoRedoData cmd, bool IsTztb, bool bNeedCal = true)
        {

        }
        public virtual void InsertBzMbGj(CostItem zhys, CostUnitPrice dwgj, decimal Dexs, UndoRedoData cmd, bool bNeedCal, bool isQdzy = false)
        {

        }
        /// <summary>
        /// 插入清单行
        /// </summary>
        /// <param name="EditingValue">名称|单位|数量|定额编号:系数，多个定额已;隔开</param>
        public virtual void InsertQd(CostItem SelZhys, string EditingValue, UndoRedoData cmd)
        {

        }
        /// <summary>
        /// 根据工作内容获取定额
        /// </summary>
        public virtual void InsertDingEByGznr(CostItem Qd, int Qdlb, ZaoJia_Property gc, UndoRedoData cmd)
        {
        }
        /// <summary>
        /// 检查定额编号是否合法。
        /// </summary>
        /// <param name="SelZhys">当前操作行</param>
        /// <param name="qdlb">栏目类别</param>
        /// <param name="cslb">操作类别（如插入定额，修改编号等）</param>
        /// <param name="EditingValue">定额编号，如果包含;号（无系数），则分解为多条定额输入。</param>
        public virtual void CheckDeBh(CostItem SelZhys, int qdlb, int cslb, string EditingValue, UndoRedoData cmd, bool bNeedCal = true)
        {

        }
        protected virtual void DealFhzm(CostItem SelZhys, string EditingValue, UndoRedoData cmd, bool bNeedCal, string dekid, int clkid, List<CostUnitPrice> lstAllDwgj, List<string> lstDebh, List<decimal> lstXs)
        {

        }

        public virtual bool DingECXs(CostItem SelZhys, string dekid, int clkid, string EditingValue, UndoRedoData cmd)
        {
            return true;
        }
        /// <summary>
        /// 定额标准系数
        /// </summary>
        /// <param name="selZhys"></param>
        /// <param name="editingValue"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual bool OriginalDingECXs(CostItem selZhys, string editingValue, UndoRedoData cmd)
        {
            return true;
        }

        public virtual string ChuliDeBh(CostItem SelZhys, string Bh, string dekid)
        {
            // The base version never resolves a code and always returns this prompt asking the
            // user to choose again.
            return "已转换为混合多条，请重新选择！";
        }

        /// <summary>
        /// 处理单额编号
        /// </summary>
        public virtual string ChuliDeBh(CostItem SelZhys, out string dekid, out int clkid)
        {
            // The outs are set before returning, as C# requires; an empty quota-library id with
            // clkid 1 is the base default.
            dekid = string.Empty;
            clkid = 1;
            return "已转换为混合多条，请重新选择！";
        }

        public virtual void GetDekIDFromDeBh(CostItem SelZhys, out string dekid, out int clkid)
        {
            // The base default is an empty id and clkid 0, which differs from the 1 used by the
            // ChuliDeBh overload.
            dekid = "";
            clkid = 0;
        }
        /// <summary>
        /// 向前查找单额
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="dekid"></param>
        /// <returns></returns>
        public CostItem GetFowerdDingE(CostItem SelZhys, string dekid)
        {
            return GetFowerdQingDan(SelZhys);
        }
        /// <summary>
        /// 向前查找清单
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <returns></returns>
        protected CostItem GetFowerdQingDan(CostItem SelZhys)
        {
            // Climbs the parent chain from the selected row, looking for an ancestor whose ZMLY11
            // is "Z0003".
            bool hasQd = false;
            CostItem ret = SelZhys;
            while (hasQd == false)
            {
                // Climbing continues only while the current row has a parent. The
                // row must also not list itself as its own parent, because a self-parented row
                // would otherwise make the loop spin forever.
                if (ret.YS_ZHYS_PID != null && ret.YS_ZHYS_ID != ret.YS_ZHYS_PID.YS_ZHYS_ID)
                {
                    ret = ret.YS_ZHYS_PID;

                    // The row just reached is the wanted ancestor, which ends the loop.
                    if (ret.ZMLY11 == "Z0003")
                    {
                        hasQd = true;
                    }
                }
                else
                {
                    // When the climb cannot go further, the starting row is handed back unchanged
                    // rather than null, so callers always get a row.
                    return SelZhys;
                }
            }

            return ret;

        }
        /// <summary>
        /// 插入单额
        /// </summary>
        /// <param name="EditingValue"></param>
        /// <returns></returns>
        public virtual void InsertDE(CostItem SelZhys, string dekID, int clkID, List<string> lstDeBh, List<decimal> lstXs,
            string EditingValue, UndoRedoData cmd, bool bNeedCal = true)
        {

        }

        /// <summary>
        /// 插入分部措施单额
        /// </summary>
        public virtual void InsertFhzmDezc(CostItem SelZhys, CostUnitPrice dwgj, UndoRedoData cmd,
            string DekID, int ClkID, List<string> lstBh, List<decimal> lstXs, bool bNeedCal = true)
        {
        }


        /// <summary>
        /// 修改编号
        /// </summary>
        /// <param name="EditingValue"></param>
        /// <returns></returns>
        public virtual void EditBh(CostItem SelZhys, string EditingValue, UndoRedoData cmd, bool bNeedCal = true)
        {

        }
        /// <summary>
        /// 修改清单或者定额名称
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="ColName"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        public virtual void EditMc(CostItem SelZhys, string ColName, string EditingValue, UndoRedoData cmd)
        {

        }


        /// <summary>
        /// 修改清单或者定额单位
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="colName"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        public void EditDw(CostItem SelZhys, string colName, string EditingValue, UndoRedoData cmd)
        {
        }
        /// <summary>
        ///  修改清单或者定额单位工程量
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        public virtual bool EditQ(CostItem SelZhys, string EditingValue, UndoRedoData cmd)
        {
            // The base version accepts any quantity text and reports success.
            return true;
        }

        /// <summary>
        ///  修改清单或者定额单位工程量
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        protected virtual bool EditQdQ(CostItem SelZhys, string EditingValue, UndoRedoData cmd)
        {
            return true;
        }

        /// <summary>
        ///  修改清单或者定额单位工程量
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        protected virtual bool EditDeQ(CostItem SelZhys, string EditingValue, UndoRedoData cmd, ref bool AddJss)
        {
            return true;
        }

        /// <summary>
        ///  修改清单或者定额单位工程量
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        protected virtual bool EditFbQ(CostItem SelZhys, string EditingValue, UndoRedoData cmd)
        {
            return true;
        }

        public string ReSetQ(string jss, char QorH)
        {
            return "";
        }

        /// <summary>
        /// 修改清单或者定额算量
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        public virtual bool EditSl(CostItem SelZhys, decimal newSl, string EditingValue, UndoRedoData cmd, bool IsYssl = true, bool IsEditSl = false)
        {
            // The base version reports success regardless of newSl and IsYssl.
            return true;
        }


        /// <summary>
        /// 修改单价构成明细含量时修改算量。
        /// </summary>
        protected virtual void EditSwlSl(CostItem copySwl, decimal dXs, decimal oldSwl, UndoRedoData cmd)
        {
        }
        /// <summary>
        ///  修改清单自身含量
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="dXs"></param>
        public virtual void EditQdsl(CostItem SelZhys, decimal dXs, decimal oldSl, UndoRedoData cmd)
        {
        }

        public virtual void SelJqfs(CostItem zhys)
        {
        }
        /// <summary>
        /// 批量修改综合单价
        /// </summary>
        /// <param name="EditingValue"></param>
        public virtual void EditZhdj(CostItem SelZhys, string EditingValue)
        {
        }
        /// <summary>
        /// 修改综合单价
        /// </summary>
        /// <param name="SelZhys"></param>
        public virtual void EditZhdj(CostItem SelZhys, decimal oldZhdj,
                                    bool IsGCL, bool IsRcjHl, bool IsGlfLr, bool IsTzRg, bool IsTzZc, bool IsTzSb, bool IsTzFc, bool IsTzJx, bool IsTzGlf, bool IsTzLr, UndoRedoData cmd)
        {
        }
        /// <summary>
        /// 通过调整人材机含量修改综合单价
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="oldDj"></param>
        public virtual void XiugaiZhdjByZmHl(CostItem zhys, decimal oldDj,
                                    bool IsTzRg, bool IsTzZc, bool IsTzSb, bool IsTzFc, bool IsTzJx, UndoRedoData cmd)
        {
        }

        public virtual void XiugaiZhdjByZmHl(CostItem zhys, decimal oldDj,
                                    bool IsTzRg, bool IsTzZc, bool IsTzSb, bool IsTzFc, bool IsTzJx, XmProject_Data xmData, UndoRedoData cmd)
        {
        }

        protected virtual decimal GetFyInZhdj(string strFyBm, CostItem qd)
        {
            // The base version treats every fee code as contributing zero to the unit price.
            return 0M;
        }
        /// <summary>
        /// 通过调整人材机系数修改综合单价
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="oldDj"></param>
        public virtual void XiugaiZhdjByZmXs(CostItem zhys, decimal oldDj, UndoRedoData cmd)
        {
        }
        /// <summary>
        /// 通过调整人材机系数修改综合单价
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="oldDj"></param>
        /// <param name="xmData"></param>
        /// <param name="cmd"></param>
        public virtual void XiugaiZhdjByZmXs(CostItem zhys, decimal oldDj, XmProject_Data xmData, UndoRedoData cmd)
        {
        }
        /// <summary>
        /// 通过调整管理费和利润修改综合单价
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="oldDj"></param>
        public virtual void XiugaiZhdjByGlfLr(CostItem zhys, decimal oldDj,
                                   bool IsTzGlf, bool IsTzLr, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 通过调整管理费和利润修改综合单价
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="oldDj"></param>
        public virtual void XiugaiZhdjByGlfLr(CostItem zhys, decimal oldDj,
                              bool IsTzGlf, bool IsTzLr, XmProject_Data xmData, UndoRedoData cmd)
        {
        }


        /// <summary>
        /// 批量调整综合单价
        /// </summary>
        public virtual void btnEditZcf_Click(int DjOrHjTz, decimal ZcdjorZcf, CostItem gSelZhys)
        {
        }

        /// <summary>
        /// 修改语音播报
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="cmd"></param>
        public virtual void EditYgLb(CostItem SelZhys, UndoRedoData cmd)
        {
        }

        /// <summary>
        ///合并重复定额
        /// </summary>
        /// <returns></returns>
        public virtual void MergCgDe(CostItem SelZhys, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 修改语言播报子栏目
        /// </summary>
        public void SetYgLbChild(CostItem SelZhys, UndoRedoData cmd, bool IsNeedCal = false)
        {
        }

        /// <summary>
        /// The base version defaults to deleting children and returns null, so callers must treat a
        /// null list as nothing to delete.
        /// </summary>
        public virtual List<CostItem> GetDeleteItems(List<CostItem> SelItems, out bool IsDelChild)
        {
            IsDelChild = true;
            return null;
        }

        public virtual void SaveToDeletedQdde(List<CostItem> lstDeleteItems)
        {
        }

        protected virtual void IsDelChildren(List<CostItem> SelItems, ref bool DeleteChildren, ref bool HasChildren, ref bool HasFb, ref bool HasCsxm)
        {
        }

        /// <summary>
        /// 删除栏目
        /// </summary>
        /// <returns></returns>
        public virtual CostItem DeleteYss(List<CostItem> lstDeleteItems, UndoRedoData cmd, bool IsDelChild = true)
        {
            // The base version deletes nothing and returns null as the row to select afterwards.
            return null;
        }
        /// <summary>
        ///栏目上移
        /// </summary>
        ///<param name="IsUp"></param>
        /// <returns></returns>
        public virtual bool YssMove(bool IsUp, List<CostItem> LstMoveZhys, UndoRedoData cmd)
        {
            // The base version reports the move as done without changing row order.
            return true;
        }



        /// <summary>
        /// 选中行向上移
        /// </summary>
        /// <param name="IsUp">是否向上移动</param>
        /// <param name="LstMoveZhys">要上移动的选中行</param>
        /// <param name="firstZhys">当前可视范围第一行</param>
        /// <param name="LstZhys">父节点所包含的子级</param>
        /// <param name="cmd">undoredo命令</param>
        public bool YssMoveInParent(bool IsUp, List<CostItem> LstMoveZhys, CostItem firstZhys, System.Collections.ObjectModel.ObservableCollection<CostItem> LstZhys, UndoRedoData cmd)
        {
            // The base version leaves LstZhys untouched and reports success.
            return true;
        }
        /// <summary>
        /// 往父节点外移 清单移到清单前或后  清单内移到费用内(加入费用集合)，费用移到清单前或后，费用内的清单移到费用前或后，在这个方法只需被调用
        /// </summary>
        /// <param name="IsUp">上移或下移</param>
        /// <param name="indexZhys">被移到点的节点</param>
        /// <param name="firstZhys">当前可视范围第一行</param>
        /// <param name="LstZhys">父节点所包含的子级</param>
        /// <param name="cmd">undoredo命令</param>
        /// <returns></returns>
        protected virtual bool YssMoveOutParent(bool IsUp, CostItem indexZhys, CostItem firstZhys, System.Collections.ObjectModel.ObservableCollection<CostItem> LstZhys, UndoRedoData cmd)
        {
            // The base version reports success without moving the node out of its parent.
            return true;
        }
        #endregion

        #region 排序
        /// <summary>
        /// 按照清单后三位编码排序
        /// </summary>
        public virtual void SortQdByLastThreeBm()
        {

        }
        /// <summary>
        /// 按规范排序
        /// </summary>
        public virtual void SortQdByGuifan()
        {

        }
        /// <summary>
        /// 按定额顺序排序
        /// </summary>
        public void SortDingE()
        {
        }

        /// <summary>
        /// 按定额专业分部排序
        /// </summary>
        public virtual void DeQzPx()
        {
        }

        private decimal ResolveDecimalValue(string a, int b)
        {
            return 0.1m;
        }

        /// <summary>
        /// 按单列费排序
        /// </summary>
        public virtual void SortDlf()
        {
        }

        #endregion

        #region 查找
        /// <summary>
        /// 高亮查询的值
        /// </summary>
        /// <param name="SelZhys"></param>
        public void SearchCur(CostItem SelZhys)
        {

        }
        //查找栏目
        public virtual void ThOrFsZmForFindXx(CostItem SelZhys, string strBhMc,
                                                   List<EnumFindXxSwitch> LstEnumFindXxSwitch, int DisplayWhichTab, bool IsQdDeTree = false, string DekID = "", bool isShowAgain = false)
        {
        }
        /// <summary>
        /// 查找后双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="findXx"></param>
        protected virtual void On_FindXxInsertHander(object sender, FindXx findXx)
        {
        }

        protected virtual bool JudgeCanReplace_DeOrRcj(CostItem SelZhys, CostItem OldParent)
        {
            // The base version allows every replacement.
            return true;
        }
        #endregion

        /// <summary>
        /// 批量进行清单换算
        /// </summary>
        /// <param name="SelItems"></param>
        public void OpenResetQBox(List<CostItem> SelItems)
        {
        }

        public virtual void UpdateDezc(CostItem dinge)
        {
        }
        protected void UpdateDezc(CostItem dinge, CostItem sameDinge, UndoRedoData cmd)
        {
        }
        public void Cundang_Click(List<CostItem> SelItems)
        {
        }


        #region 标记及插入空白栏目

        /// <summary>
        /// 设置编辑信息
        /// </summary>
        /// <param name="SelItems"></param>
        public void SetBookMark(List<CostItem> SelItems)
        {
        }

        /// <summary>
        /// 设置编辑信息
        /// </summary>
        /// <param name="SelItems"></param>
        public void ClearBookMark(List<CostItem> SelItems)
        {
        }

        /// <summary>
        /// 清除标记
        /// </summary>
        /// <param name="Qdlb"></param>
        public void ClearBookMark(int Qdlb)
        {
        }

        /// <summary>
        /// 设置编辑信息
        /// </summary>
        /// <param name="Qdlb"></param>
        public virtual void InsertEmpty(int Qdlb)
        {
        }

        /// <summary>
        /// 删除所有空白项目
        /// </summary>
        /// <param name="Qdlb"></param>
        public void DeleteEmpty(int Qdlb)
        {
        }

        public void MbgjFcHnt(CostItem SelZhys)
        {

        }


        #region 保存取用选中栏目
        /// <summary>
        /// 保存当前选中的栏目至本地文件作为取用选中数据
        /// </summary>
        /// <param name="SelZhys">要保存的栏目</param>
        public void SaveQyde(CostItem SelZhys)
        {
        }
        /// <summary>
        /// 从文件读取取用数据
        /// </summary>
        /// <param name="Qdlb">要读取的栏目类别</param>
        /// <param name="SelZhys">读取到的数据要插入的节点</param>
        public void GetQyde(int Qdlb, CostItem SelZhys)
        {
        }
        #endregion

        #endregion

    }
}
