/*
 * Holds the state for a dialog that works on the project's ZaoJia_GC_Zhys rows: the project data
 * in dwgcData, the current EnumAzlb category, a YssFunctions helper and the LstZhys list. Most
 * public methods have empty bodies, and the virtual hooks return fixed defaults that a subclass
 * can override. The two private helpers compare rows by the id that yssfun.GetClID derives from
 * each row's Clid. Both helpers read yssfun, and ExistsInSource also reads dwgcData and
 * SelectionMode, so all three must be set before either helper runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Gzycz.Common;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Model.Tmpl;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public class Csfy09XsViewModel : ModelBase, IRibbonViewModel, IDisposable
    {
        /// <summary>
        /// 项目信息
        /// </summary>
        public ZaoJia_Property dwgcData { get; set; }
        private string currentCode;
        private string currentName;
        /// <summary>
        /// 当前安装类别
        /// </summary>
        protected EnumAzlb SelectionMode;
        /// <summary>
        /// Must be non-null before IsMatchingItem or ExistsInSource is called, because both use it
        /// without a null check.
        /// </summary>
        protected YssFunctions yssfun;
        /// <summary>
        /// 子目数据系统名称
        /// </summary>
        public List<GzyczModel> LstZhys { get; set; }
        /// <summary>
        /// 措施费用 编辑标记
        /// </summary>
        public string SelectionTag { get; set; }   
        /// <summary>
        /// 记费费率编码
        /// </summary>
        public string ProjectCode;
        /// <summary>
        /// By default this always passes; an override can return false to reject the current state.
        /// </summary>
        protected virtual bool CheckDek()
        {
            return true;
        }
        /// <summary>
        /// 初始化数据视图
        /// </summary>
        /// <param name="obj">项目信息</param>
        public virtual bool InitDataView(ZaoJia_Property obj)
        {
            // The base version neither stores obj nor sets dwgcData, so dwgcData stays whatever it
            // was before the call.
            return true;
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// 选择措施框请求相关数据
        /// </summary>
        /// <param name="azlb">需要初始化的安装类别</param>
        public void CsqdInit(EnumAzlb azlb)
        {
        }


        /// <summary>
        /// 自动选择按钮
        /// </summary>
        public void AutoSel()
        {
        }
        /// <summary>
        /// 全部不选按钮
        /// </summary>
        public void AllNotSel()
        {
        }
        /// <summary>
        /// 点击ok按钮
        /// </summary>
        /// <returns>是否执行命令</returns>
        public bool BtnOk(Window view)
        {
            // The view is not used, and true is always returned, so a caller that checks the
            // result always goes ahead.
            return true;
        }
        
        
     

        /// <summary>
        /// 换算系数
        /// </summary>
        protected virtual bool DealCsfy09Xs()
        {
            // The base version changes nothing and reports success.
            return true;
        }

        /// <summary>
        /// 查询记费的子目
        /// </summary>
        /// <param name="cmd">这个子目对应记费的措施项目</param>
        /// <param name="bl">数据源中有无这个指定措施项目</param>
        /// <param name="EditFlag">判断是否为编辑状态下的查询操作</param>
        /// <returns>返回对应的子目行</returns>
        protected virtual ZaoJia_GC_Zhys FindZhys(UndoRedoData cmd, out bool bl,bool EditFlag)
        {
            // The out flag is set before returning because C# requires every out parameter to be
            // assigned.
            bl = false;
            // A null result with bl false means "no matching row"; callers must handle the null.
            return null;
        }
        /// <summary>
        /// 记费
        /// </summary>
        public void SelectItem(GzyczModel m)
        {

        }
        /// <summary>
        /// 是否额外添加
        /// </summary>
        private bool IsMatchingItem(ZaoJia_GC_Zhys a, ZaoJia_GC_Zhys b)
        {
            // Both rows must map to the same id, and that id must differ from HtlID. For example,
            // two rows mapping to the same non-HtlID id give true, but two rows that both map to
            // HtlID give false.
            return yssfun.GetClID(a.Clid) == yssfun.GetClID(b.Clid) && yssfun.GetClID(a.Clid) != yssfun.HtlID() && yssfun.GetClID(b.Clid) != yssfun.HtlID();
        }

        /// <summary>
        /// 判断数据源中有无某条
        /// </summary>
        private bool ExistsInSource(ZaoJia_GC_Zhys a)
        {
            // A null dwgcData or a null ZaoJia_GC_Zhys collection throws here; an empty collection
            // gives false.
            foreach (var item in this.dwgcData.ZaoJia_GC_Zhys)
            {
                // Because && binds tighter than ||, this reads as "same id" OR "both Csfylb equal
                // the category code, same id, neither is LsssID and the id is in the listed set".
                // The second branch also needs the same id, so the GetClID comparison alone
                // decides. The category code is 0 for NOT_SET, otherwise the enum value plus 1;
                // for example, a value of 2 gives 3.
                if (yssfun.GetClID(item.Clid) == yssfun.GetClID(a.Clid) || item.Csfylb == (this.SelectionMode == EnumAzlb.NOT_SET ? 0 : (int)this.SelectionMode + 1) && a.Csfylb == (this.SelectionMode == EnumAzlb.NOT_SET ? 0 : (int)this.SelectionMode + 1)
                    && yssfun.GetClID(item.Clid) == yssfun.GetClID(a.Clid) && (yssfun.GetClID(item.Clid) != yssfun.LsssID() && yssfun.GetClID(a.Clid) != yssfun.LsssID() && (yssfun.GetClID(item.Clid) == "4-17-9-1"
                    || yssfun.GetClID(item.Clid) == "4-17-9-2" || yssfun.GetClID(item.Clid) == "4-17-9-3" || yssfun.GetClID(item.Clid) == "4-17-9-4" || yssfun.GetClID(item.Clid) == "4-17-9-5"
                    || yssfun.GetClID(item.Clid) == "4-17-9-6" || yssfun.GetClID(item.Clid) == "4-17-9-7" || yssfun.GetClID(item.Clid) == "4-17-9-8" || yssfun.GetClID(item.Clid) == "4-20-25-1"
                    || yssfun.GetClID(item.Clid) == "4-20-25-2" || yssfun.GetClID(item.Clid) == "4-20-25-3" || yssfun.GetClID(item.Clid) == "4-20-25-4" || yssfun.GetClID(item.Clid) == "4-20-25-5"
                    || yssfun.GetClID(item.Clid) == "3-1-58-1" || yssfun.GetClID(item.Clid) == "3-1-58-2" || yssfun.GetClID(item.Clid) == "3-1-58-3" || yssfun.GetClID(item.Clid) == "3-1-58-4"
                    || yssfun.GetClID(item.Clid) == "3-1-58-5" || yssfun.GetClID(item.Clid) == "3-1-58-6" || yssfun.GetClID(item.Clid) == "3-1-58-7" || yssfun.GetClID(item.Clid) == "3-1-58-8"
                    || yssfun.GetClID(item.Clid) == "3-2-247" || yssfun.GetClID(item.Clid) == "3-3-96" || yssfun.GetClID(item.Clid) == "2-3-223-2" || yssfun.GetClID(item.Clid) == "2-3-232-1"
                    || yssfun.GetClID(item.Clid) == "2-3-232-2" || yssfun.GetClID(item.Clid) == "2-3-234" || yssfun.GetClID(item.Clid) == "2-3-235")))
                {
                    // The scan stops at the first match, so duplicates in the source do not
                    // matter.
                    return true;
                }
            }
            return false;
        }
    }
}
