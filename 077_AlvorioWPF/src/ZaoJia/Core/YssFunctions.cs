using Alvorio.WPF.ZaoJia.Common.Extension;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.From2tree;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using ZaoJia.Utility;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// 预算功能
    /// </summary>
    public partial class YssFunctions : IMvvmData, IDisposable
    {
        private string tagText;

        private FzFunctionsCore fzCore;

        public string tagGuid
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #region 内部变量
        protected ZaoJia_Property CurrentGC
        {
            get
            {
                // The cast throws InvalidCastException if DataContext does not implement IMvvm,
                // and NullReferenceException if DataContext is null, so this property is only
                // usable once a view model is attached.
                return ((IMvvm)DataContext).CurrentGC;
            }
        }

        protected CommonFunctions commonFunctions
        {
            get
            {
                return null;
            }
        }

        protected FzFunctionsCore fzFunctionsCore
        {
            get
            {
                return null;
            }
        }
        #endregion

        public static YssFunctions getInstance(ZaoJia_Property dwgc)
        {
            // Instances come from this factory so that initDwgc runs before any caller touches the
            // object.
            var item = new YssFunctions();
            // initDwgc binds the instance to the given project before it is returned.
            item.initDwgc(dwgc);
            return item;
        }

        public void Dispose()
        {
        }

        #region 功能
        /// <summary>
        /// 插入原始样式的空白的父行节点
        /// </summary>
        /// <param name="enumZhys">父行节点类型</param>
        /// <param name="IsChild">是否缩进</param>
        /// <param name="index">插入行索引</param>
        /// <param name="cmd">处理指令</param>
        /// <param name="fbcch">CalNowElement.GCCH</param>
        /// <returns></returns>
        public virtual CostItem3 InsertBlankFB(EnumInsertZhys enumZhys, bool IsChild, int index, UndoRedoData cmd, int fbcch = -1)
        {
            return null;
        }

        /// <summary>
        /// 插入原始样式的空白清单
        /// </summary>
        /// <param name="enumZhys">父行节点类型</param>
        /// <param name="index">插入行索引</param>
        /// <param name="qdlb">清单类别</param>
        /// <param name="cslb">材料类别</param>
        /// <param name="cmd">处理指令</param>
        /// <returns></returns>
        public virtual CostItem3 InsertBlankQd(EnumInsertZhys enumZhys, int index, int qdlb, int cslb, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>
        /// 将定额转换为清单
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual bool SetDeToQingDan(CostItem3 zhys, UndoRedoData cmd)
        {
            return true;
        }

        protected virtual void DealQingDan(CostItem3 zhys,UndoRedoData cmd)
        {

        }

        /// <summary>
        /// 在选中行后插入空白定额
        /// </summary>
        /// <param name="enumZhys">父行节点类型（项目毫无意义）</param>
        /// <param name="index">插入行索引</param>
        /// <param name="qdlb">清单类别</param>
        /// <param name="cslb">材料类别</param>
        /// <param name="cmd">处理指令</param>
        /// <returns></returns>
        public virtual CostItem3 InsertBlankDE(EnumInsertZhys enumZhys, int index, int qdlb, int cslb, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>
        /// 在选中行后插入空白材料表头
        /// </summary>
        /// <param name="enumZhys"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cslb"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual CostItem3 InsertBlankCsbt(EnumInsertZhys enumZhys, int rowIndex, int cslb, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>
        /// 插入材料明细
        /// </summary>
        /// <param name="enumZhys"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual CostItem3 InsertBlankCsmx(EnumInsertZhys enumZhys, int rowIndex, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>
        /// 插入材料明细分项
        /// </summary>
        /// <param name="enumZhys"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual CostItem3 InsertBlankCsmxfx(EnumInsertZhys enumZhys, int rowIndex, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>
        /// 插入清单工程量（不计算）
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="qdxm"></param>
        public void InsertQdxmNoCal(CostItem3 SelZhys, BillItem qdxm, decimal yssl, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 批量插入定额（不计算）
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="dwgj"></param>
        /// <param name="yssl"></param>
        /// <param name="cmd"></param>
        public void InsertDwgjNoCal(CostItem3 SelZhys, ZaoJia_De_Dwgj dwgj, decimal Dexs, decimal yssl, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 插入人工机子目（不计算）
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="rcjMx"></param>
        /// <param name="yssl"></param>
        /// <param name="cmd"></param>
        public void InsertRcjZmNoCal(CostItem3 SelZhys, ZaoJia_De_RcjMx rcjMx,string DekID, int ClkID, decimal yssl, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 插入清单工程量（封装）
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="qdxm"></param>
        public virtual void InsertQdxm(CostItem3 SelZhys, BillItem qdxm, decimal yssl)
        {
        }

        /// <summary>
        /// 批量插入定额（封装）
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="dwgj"></param>
        /// <param name="yssl"></param>
        public virtual void InsertDwgj(CostItem3 SelZhys, ZaoJia_De_Dwgj dwgj, decimal Dexs, decimal yssl)
        {
        }

        /// <summary>
        /// 设定定额标准，需要重新计算工料机
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="ysid"></param>
        /// <param name="cysl"></param>
        /// <param name="Q"></param>
        /// <param name="yssl"></param>
        public virtual void SetDeQ(CostItem3 SelZhys, int ysid, decimal cysl, string Q, decimal yXs, decimal yssl)
        {
        }

        /// <summary>
        /// 根据预算量及清单工程量，设定定额标准，需要重新计算工料机
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="pQd"></param>
        /// <returns></returns>
        public void ResetDeQ(CostItem3 SelZhys, CostItem3 pQd, decimal dwHsxs)
        {
        }

        /// <summary>
        /// 插入定额
        /// </summary>
        /// <param name="SelZhys">选择项编号</param>
        /// <param name="DingE">定额编号</param>
        public virtual void InsertDingE(CostItem3 SelZhys, CostItem3 DingE, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 插入封装后的人工机
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="rcjMx"></param>
        /// <param name="yssl"></param>
        public void InsertRcjZm(CostItem3 SelZhys, ZaoJia_De_RcjMx rcjMx, decimal yssl, string DekID)
        {
        }

        /// <summary>
        /// 添加人工机
        /// </summary>
        public void InsertRcjMx(CostItem3 SelZhys, string DekID, int ClkID, UndoRedoData cmd, bool IsTztb=false)
        {
        }

        /// <summary>
        /// 设定清单项目
        /// </summary>
        /// <param name="qdxmItem"></param>
        public virtual void SetQdxmItem(CostItem3 qdxmItem, BillItem qdxm, decimal yssl)
        {
        }

        /// <summary>
        /// 设定定额工机内容
        /// </summary>
        /// <param name="dwgjItem"></param>
        /// <param name="dwgj"></param>
        public virtual void SetDwgjItem(CostItem3 dwgjItem, ZaoJia_De_Dwgj dwgj, decimal yssl)
        {
        }

        /// <summary>
        /// 设定人工机内容
        /// </summary>
        /// <param name="rcj"></param>
        /// <param name="SelZhys"></param>
        public void SetRcjItem(CostItem3 SelZhys, ZaoJia_De_RcjMx rcj, decimal yssl, string DekID)
        {
        }

        /// <summary>
        /// 插入定额子目
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="Dexs"></param>
        /// <param name="cmd"></param>
        public void InsertDezc(CostItem3 zhys, decimal Dexs, UndoRedoData cmd, bool bNeedShowBzhs = false)
        {
        }

        public virtual void InsertZmOtherChuli(CostItem3 zhys, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 汇总清单工程量
        /// </summary>
        /// <param name="dinge"></param>
        /// <param name="sl"></param>
        public void HuiZongQdGcl(CostItem3 dinge, UndoRedoData cmd, decimal sl = 0)
        {
        }

        /// <summary>
        /// 分部分项qfid处理，必须满足qdlb=5，目前提示宽度|厚度因素和"构造柱"专用
        /// </summary>
        /// <param name="item"></param>
        public virtual void ZhysQfidChuLi(CostItem3 item)
        {
        }

        /// <summary>
        /// 分部分项qfid处理，必须满足qdlb=5，目前提示宽度|厚度因素和"构造柱"专用，进一步修改
        /// </summary>
        /// <param name="item"></param>
        /// <param name="aboveZhys">item节点前一个兄弟节点</param>
        public virtual void ZhysQfidChuLi(CostItem3 item, CostItem3 aboveZhys)
        {
        }

        private void HandleZhys(CostItem3 item)
        {
        }

        /// <summary>
        /// 查找定额本身的选用内容（比如：隔热板）
        /// </summary>
        /// <param name="dinge"></param>
        public virtual void SetDingeBzglf(CostItem3 dinge)
        {
        }

        /// <summary>
        /// 初始化当前行清单条帧
        /// </summary>
        /// <param name="qdId"></param>
        /// <param name="ysid"></param>
        public void InitQdtz(int qdId, int ysid)
        {
        }

        /// <summary>
        /// 初始化当前行清单工作内容
        /// </summary>
        /// <param name="qdId"></param>
        /// <param name="ysid"></param>
        public void InitGznr(int qdId, int ysid)
        {
        }

        /// <summary>
        /// 只做删除行操作，并返回要删除行的节点
        ///删除预算书项目:为了提高速度，添加ysidNeedCalQd,ysidNeedCalDe, ysidNeedCalCs
        /// </summary>
        /// <param name="lstDeleteItems"></param>
        /// <param name="ysidNeedCalQd">一组需要重新计算清单工程量的预算表项目编号</param>
        /// <param name="ysidNeedCalDe">一组需要重置工料机的预算表项目编号</param>
        /// <param name="ysidNeedCalCs1">一组材料单价（市场价格）为计算公式的工料机的预算表项目编号</param>
        /// <param name="IsDelChild">是否删除子</param>
        public virtual CostItem3 DeleteYss_AlwaysRealDel(List<CostItem3> lstDeleteItems, out List<int> ysidNeedCalQd,
    out List<int> ysidNeedCalDe, out List<int> ysidNeedCalCs1,UndoRedoData cmd, bool IsDelChild = true)
        {
            // C# requires every out list to be assigned before the method returns, so callers
            // always get an empty list rather than null here.
            ysidNeedCalQd = new List<int>();
            ysidNeedCalDe = new List<int>();
            ysidNeedCalCs1 = new List<int>();
            CostItem3 lastDelItem = null;
            return lastDelItem;
        }

        /// <summary>
        /// 删除（真删，假删）预算表项目
        /// </summary>
        /// <param name="lstDeleteItems"></param>
        /// <param name="ysidNeedCalQd"></param>
        /// <param name="ysidNeedCalCs1"></param>
        /// <param name="cmd"></param>
        /// <param name="IsDelChild"></param>
        /// <returns></returns>
        public virtual CostItem3 DeleteYss(List<CostItem3> lstDeleteItems, out List<int> ysidNeedCalQd,
    out List<int> ysidNeedCalDe, out List<int> ysidNeedCalCs1, UndoRedoData cmd, bool IsDelChild = true)
        {
            // The out lists start empty on every call, so callers can merge them without a null
            // check.
            ysidNeedCalQd = new List<int>();
            ysidNeedCalDe = new List<int>();
            ysidNeedCalCs1 = new List<int>();
            CostItem3 lastDelItem = null;
            return lastDelItem;
        }

        /// <summary>
        /// 编辑工料机类别:有主材
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="cmd"></param>
        /// <param name="oldYssl"></param>
        /// <returns></returns>
        public virtual List<CostItem3> EditSl_Glde(CostItem3 SelZhys, UndoRedoData cmd, decimal oldYssl)
        {
            return null;
        }

        /// <summary>
        /// 在指定行插入定额用量，同时计算清单消耗量
        /// 1、如果没有指定定额编号，设置预算表项目内容，重新计算消耗量标准
        /// 2、如果有指定定额编号，设置预算表项目内容，定额子目，重新计算消耗量标准
        /// </summary>
        /// <param name="zhys"></param>
        /// <param name="Sl"></param>
        /// <param name="Xs"></param>
        public virtual decimal SetDeSl(CostItem3 zhys, decimal Sl, decimal Xs, bool IsYssl = true)
{
            return 0m;
        }

        /// <summary>
        /// 后期调整修改定额系数，同时重新计算单项预算
        /// 对“-换”字出现的定额换算情况进行考虑；
        ///    2009/1/20制订，内容包括：
        ///        1、根据乘的系数与原值是否相同，决定是否再重新计算定额标准以及材料标准
        ///        2、引出定额特征对定额的影响
        ///        3、根据定额不同，有规律得修改定额标准，随后再重新计算标准
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="dXs">項目的新系数值</param>
        /// <returns></returns>
        public virtual List<CostItem3> XiugaiZmXs(CostItem3 SelZhys, decimal dXs, decimal oldQdsl, UndoRedoData cmd)
{
            return null;
        }

        /// <summary>
        /// 设置预算表项目工程量
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="Sl"></param>
        /// <param name="IsYssl"></param>
        /// <returns></returns>
        public virtual decimal SetQdSl(CostItem3 SelZhys, decimal Sl, UndoRedoData cmd, bool IsYssl = true)
        {
            return 0m;
        }

        /// <summary>
        /// 计算混合料
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="EditingValue"></param>
        /// <param name="cmd"></param>
        public void GetHhl(CostItem3 SelZhys,string EditingValue, UndoRedoData cmd)
        {
        }

        public string GetBL_Back(string strTmp)
        {
            return null;
        }

        public string GetBL_Front(string strTmp)
        {
            return null;
        }
        #endregion
        #region 复制/粘贴/插入

        /// <summary>
        /// 复制预算选择行,-1代表复制预算组价书时，同时复制子节点
        /// </summary>
        /// <param name="SelItems"></param>
        public virtual List<CostItem3> CopyYss(IEnumerable<CostItem3> SelItems, bool IsCopyChildren = true)
        {
            return null;
        }

        /// <summary>
        /// 实现预算表项目的复制功能
        /// </summary>
        public virtual List<CostItem3> CopyYssByMouseRightButton(IEnumerable<CostItem3> SelItems)
        {
            return null;
        }

        /// <summary>
        /// 获取复制项目行符合复制规范的行项目
        /// </summary>
        /// <param name="zhys"></param>
        public virtual void GetCopyItems(CostItem3 zhys, bool IsMouseRightButton = false)
        {
        }

        public virtual bool Paste(CostItem3 SelZhys, out int InsertIndex, out bool IsPasteQd, bool IsMouseRightButton = false)
{
            // The out values must be set before return; callers read InsertIndex and IsPasteQd
            // even when no rows are pasted.
            InsertIndex = 0;
            IsPasteQd = true;
            return true;
        }

        /// <summary>
        /// 准备可以粘贴的行，在选择行准备粘贴，可以复制定额和清单，也可以复制人工机，但是不能复制定额或清单中的工料机
        /// </summary>
        /// <returns></returns>
        protected virtual List<CostItem3> GetCanPasteZhys(ref bool IsPasteQd, bool IsUseProgressBar)
        {
            return null;
        }

        /// <summary>
        /// 是否可以粘贴
        /// </summary>
        /// <param name="SelZhys"></param>
        /// <param name="LstCopyZhy"></param>
        /// <returns></returns>
        protected virtual bool CanPasteHere(CostItem3 SelZhys, List<CostItem3> LstCopyZhy,
            bool IsMouseRightButton, out int startRowIndex)
        {
            // startRowIndex is assigned before the return, as C# requires for an out parameter.
            startRowIndex = 0;
            return true;
        }

        /// <summary>
        /// 实现预算表些项目的粘贴功能（内部粘贴）,能粘贴清单，也能粘贴定额
        /// </summary>
        /// <param name="index"></param>
        public virtual List<CostItem3> PasteInsertRow(
            int index, int Qdlb, int Cslb, out List<CostItem3> lstDingE, out List<CostItem3> lstQingDan,out List<int> lstCsYsid, UndoRedoData cmd,
            bool IsUserBar = true, bool IsNotWgcfz = true, bool IsPasteQd = true)
        {
            // The three out collections are created before any other work, so callers never see
            // null.
            lstDingE = new List<CostItem3>();
            lstQingDan = new List<CostItem3>();
            lstCsYsid = new List<int>();
            return null;
        }

        /// <summary>
        /// 初始深拷贝前的准备工作，比如：清单初始材料类别及初始措施，定额的初始是否单项；
        /// </summary>
        /// <param name="qdlb"></param>
        /// <param name="cslb"></param>
        /// <param name="isNotWgcfz"></param>
        /// <param name="deepZhys"></param>
        protected virtual void InitDeepZhys(int qdlb, int cslb, bool isNotWgcfz, CostItem3 deepZhys)
        {
        }

        /// <summary>
        /// 粘贴定额数据
        /// </summary>
        /// <param name="isSameGclb"></param>
        /// <param name="oldYsid"></param>
        /// <param name="lstMbgjSl"></param>
        /// <param name="lst"></param>
        /// <param name="deepZhys"></param>
        protected virtual void PasteDe(
            UndoRedoData cmd, string nYgzJsfs, string nYgzCsfs, bool isSameGclb, int oldYsid, List<ZaoJia_GC_MbgjSl> lstMbgjSl,
            IEnumerable<CostItem3> lst, CostItem3 deepZhys)
        {
        }

        protected virtual void PasteQd(int qdlb, int oldYsid, List<ZaoJia_GC_Qdtz> lstQdtzCopy, List<ZaoJia_GC_QdGznr> lstGznrCopy, string strJjff, CostItem3 deepZhys)
{
        }

        protected virtual void PasteCs(string strJjff, CostItem3 deepZhys)
{
        }

        /// <summary>
        /// 获取粘贴定额集合
        /// </summary>
        /// <param name="LstZhysCopy"></param>
        /// <param name="LstQdtzCopy"></param>
        /// <param name="LstGznrCopy"></param>
        /// <param name="LstPerRcjCopy"></param>
        /// <param name="LstMbgjSl"></param>
        /// <param name="LstCzys"></param>
        protected virtual void GetPasteZhys(bool IsNotWgcfz, bool IsPasteQd,
            out List<CostItem3> LstZhysCopy, out List<ZaoJia_GC_Qdtz> LstQdtzCopy, out List<ZaoJia_GC_QdGznr> LstGznrCopy,
            out List<ZaoJia_GC_PerRCJ> LstPerRcjCopy, out List<ZaoJia_GC_MbgjSl> LstMbgjSl, out List<ZaoJia_GC_Czysmxb> LstCzys,
            out List<ZaoJia_GC_Backup> LstBackupValue)
        {
            // Every out list is created up front, so a caller iterating any of the seven results
            // after the call gets an empty list rather than null.
            LstZhysCopy = new List<CostItem3>();
            LstQdtzCopy = new List<ZaoJia_GC_Qdtz>();
            LstGznrCopy = new List<ZaoJia_GC_QdGznr>();
            LstPerRcjCopy = new List<ZaoJia_GC_PerRCJ>();
            LstMbgjSl = new List<ZaoJia_GC_MbgjSl>();
            LstCzys = new List<ZaoJia_GC_Czysmxb>();
            LstBackupValue = new List<ZaoJia_GC_Backup>();
        }

        #endregion

        #region 内部功能

        /// <summary>
        /// 按照单价计算方式，修改定额/清单的单价
        /// </summary>
        /// <param name="nYgzJsfs"></param>
        /// <param name="nYgzCsfs"></param>
        /// <param name="dezc"></param>
        protected virtual void SetDjByPaste(string nYgzJsfs, string nYgzCsfs, CostItem dezc)
        {
        }

        /// <summary>
        /// 由于定额添加人工/机操作时使用，若是单项跳出，反之则进行计算
        /// </summary>
        public virtual void SetDeslForDingEMove(CostItem3 deepZhys, bool BeforeIsBzj, bool NowIsBzj, decimal oldYssl)
        {
        }
        #endregion

        #region 辅助
        /// <summary>
        /// 插入表头下的闸门定额子目
        /// </summary>
        /// <param name="Lstzhys"></param>
        /// <param name="ListSource"></param>
        public virtual void InsertBzDezc(List<CostItem3> Lstzhys, List<CostItem3> ListSource)
        {
        }

        /// <summary>
        /// 重置全部预算表项目序号
        /// </summary>
        public virtual void SetQdxhAll()
        {
        }

        /// <summary>
        /// 设置预算项次的序号
        /// </summary>
        public virtual void SetQdxhSingle(CostItem3 zhys)
        {
        }

        /// <summary>
        /// 重置全部预算表项目序号
        /// </summary>
        public virtual void SetCsxhAll()
        {
        }

        /// <summary>
        /// 插入行以及插入深复制行时初始化清单行
        /// </summary>
        /// <param name="zhysItem"></param>
        /// <param name="fbcch"></param>
        /// <param name="qdlb"></param>
        /// <param name="cslb"></param>
        public virtual void InitZhysItem(CostItem3 zhysItem, int fbcch, int qdlb, int cslb)
        {
        }

        /// <summary>
        /// 获取定额表的主键
        /// </summary>
        /// <returns></returns>
        public int Ysid_Zhys()
        {
            return 0;
        }

        /// <summary>
        /// 获取清单qfid属性值
        /// </summary>
        /// <param name="qfid"></param>
        /// <returns></returns>
        public virtual int GetQdQfid(int qfid)
        {
            return 0;
        }

        /// <summary>
        /// 获取分部qfid属性值
        /// </summary>
        /// <param name="qfid"></param>
        /// <param name="DekID"></param>
        /// <returns></returns>
        public virtual int GetQfid(int qfid, string DekID)
        {
            return 0;
        }

        /// <summary>
        /// 添加其他项目
        /// </summary>
        /// <param name="Mc"></param>
        public void AddQtxm(string Mc)
        {
        }

        protected virtual void SetDw(CostItem3 zhys, string Dw)
        {
        }

        /// <summary>
        /// 设置工程单位（只有周长和内涂面积，其他都是m2）
        /// </summary>
        /// <param name="zhys"></param>
        public void SetCgdw(CostItem3 zhys)
        {
        }

        /// <summary>
        /// 根据编号编制预算表项目基本信息
        /// </summary>
        /// <param name="bh">预算表编号</param>
        /// <param name="ysid">预算编号</param>
        /// <returns></returns>
        public virtual string Qdbh_Zhys(string bh, int ysid, int Qdlb)
        {
            return null;
        }

        /// <summary>
        /// 自动编制定额编号
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="ysid"></param>
        /// <returns></returns>
        public virtual string BcDingEBh(string bh, int ysid)
        {
            return null;
        }

        /// <summary>
        /// 自动编制定额编号
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="ysid"></param>
        /// <returns></returns>
        public string BcDingEBh(string bh, int ysid, bool IsBcde)
        {
            return null;
        }

        /// <summary>
        /// 根据费用qfid值获取该项费用默认费率
        /// </summary>
        /// <param name="qfid"></param>
        /// <returns></returns>
        public decimal GetFlFromQfid(int qfid, string fymc)
        {
            return 0m;
        }
        #endregion

        /// <summary>
        /// 设置单项节点间的父子关系（首字母小写为插入行数据，SelZhys为单击选择行）
        /// </summary>
        /// <param name="lstZhys"></param>
        /// <param name="selZhys"></param>
        public void SetRelationShipInsert(ObservableCollection<CostItem3> lstZhys, CostItem3 selZhys)
        {
        }

        /// <summary>
        /// 根据节点数据得到兄弟节点
        /// </summary>
        /// <param name="selZhys"></param>
        /// <param name="fZhys"></param>
        /// <returns></returns>
        public CostItem3 GetBrother(CostItem3 selZhys, CostItem3 fZhys)
        {
            return null;
        }

        /// <summary>
        /// 设置节点非法父节点（用于编辑分部分项工具栏的节点操作）
        /// </summary>
        /// <param name="SelZhys"></param>
        public virtual void SetNullParentNode(CostItem3 SelZhys, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 设置节点根节点（用于编辑分部分项工具栏的节点操作）插入的意义：导入时可能会导入根一下的节点
        /// </summary>
        /// <param name="SelZhys"></param>
        public virtual void SetDelParent(CostItem3 SelZhys, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// 获得节点后代节点数量
        /// </summary>
        /// <param name="selZhys"></param>
        /// <returns></returns>
        public int CountNext(CostItem3 selZhys)
        {
            return 0;
        }

        /// <summary>
        /// 获取儿子节点数量
        /// </summary>
        /// <param name="selZhys"></param>
        /// <returns></returns>
        public int CountChildren(CostItem3 selZhys)
        {
            return 0;
        }

        public void GetYssChildren(CostItem3 zhys, List<CostItem3> lstChildren)
        {
        }

        /// <summary>
        /// 获取预算表项目全部儿子及儿子的儿子……
        /// </summary>
        /// <param name="fbqd"></param>
        /// <returns></returns>
        public List<CostItem3> LstChildren(CostItem3 fbqd)
        {
            return null;
        }

        /// <summary>
        /// 获取预算表项目全部儿子及儿子的儿子……
        /// </summary>
        /// <param name="fbqd"></param>
        /// <returns></returns>
        public List<CostItem3> LstChildrenAndSelf(CostItem3 fbqd)
        {
            return null;
        }

        /// <summary>
        /// 获取预算表项目全部父及父的父……
        /// </summary>
        /// <param name="DingE"></param>
        /// <returns></returns>
        public List<CostItem3> LstParent(CostItem3 DingE)
        {
            return null;
        }

        /// <summary>
        /// 获取预算表项目父及父的父……
        /// </summary>
        /// <param name="DingE"></param>
        /// <returns></returns>
        public List<CostItem3> LstParentAndSelf(CostItem3 DingE)
        {
            return null;
        }

        protected int oldIndex;
    }
}
