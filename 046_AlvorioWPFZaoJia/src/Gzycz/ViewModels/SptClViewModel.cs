/*
 * A base view model for a window that works on a list of GzyczModel entries and a ZaoJia_Property
 * settings object. InitDataView keeps that object in dwgcData and copies five numeric settings
 * from it into decimal properties through StringExt.ToDecimalV1. LstSelZhys exposes the checked
 * subset of LstZhys. The window-facing operations (BtnOk, Clear_All, Auto_Sel, Resume_Sel, Close)
 * and the protected steps are virtual, and in this class they do nothing or return true, except
 * Cl_Tx, which forwards to fzFunctionsCore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System.Windows;
using Alvorio.WPF.ZaoJia.ViewModels;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Sumtz.ViewModels;
using Alvorio.WPF.ZaoJia.Core.Calculate;
using Alvorio.WPF.ZaoJia.Common.Extends;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.CommonHelp;
using Alvorio.WPF.ZaoJia.ViewModel.WorkLoad;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    /// <summary>
    /// 上屏幕陈列时设置不同层的基类
    /// </summary>
    public class SptClViewModel : Alvorio.WPF.ZaoJia.Model.ModelBase, IRibbonViewModel, IDisposable
    {

        /// <summary>
        /// 是否展示所有
        /// </summary>
        public bool ShowAll = false;

        /// <summary>
        /// Nothing in this class assigns this helper, so it must be set before Cl_Tx is called, or
        /// that call throws NullReferenceException.
        /// </summary>
        protected FzFunctionsCore fzFunctionsCore;

        /// <summary>
        /// Public and null until some caller assigns it. Spt takes its own UndoRedoData parameter
        /// also named cmd, so inside that method the name refers to the parameter, not this field.
        /// </summary>
        public UndoRedoData cmd = null;
        private string selName = "";
        private bool isFirstLoad = true;
        private decimal lastValue = 0;

        public ZaoJia_Property dwgcData
        {
            get;
            set;
        }

        public List<GzyczModel> LstZhys
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new list on each read, so adding to or removing from the result does not change
        /// LstZhys. Reading it while LstZhys is null throws ArgumentNullException from Where.
        /// </summary>
        protected List<GzyczModel> LstSelZhys
        {
            get
            {
                return LstZhys.Where(s => s.ischeck).ToList();
            }
        }

        public string btn_sel
        {
            get;
            set;
        }

        /// <summary>
        /// The getter always returns true and the setter ignores the value, so anything bound to
        /// this property always sees it as checked.
        /// </summary>
        public bool ischeck
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        decimal rgValue = 0;
        public decimal rg
        {
            get;
            set;
        }

        public decimal bsrg
        {
            get;
            set;
        }

        decimal jbjValue = 80;
        public decimal jbj
        {
            get;
            set;
        }

        decimal spjxValue = 0;
        public decimal spjx
        {
            get;
            set;
        }

        decimal czjxValue = 0;
        public decimal czjx
        {
            get;
            set;
        }

        bool isMatchType = true;
        public bool IsSzEnabled = false;
        /// <summary>
        /// Follows the same pattern as ischeck: reads give true whatever InitDataView assigns from
        /// set_isczgc.
        /// </summary>
        public bool isczgc
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 初始化视图参数
        /// </summary>
        /// <param name="obj"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool InitDataView(ZaoJia_Property obj)
        {
            // Stores the settings object first so later code can reach it through dwgcData. Each
            // set_ string value is then converted separately by StringExt.ToDecimalV1, and this
            // base version always returns true.
            dwgcData = obj;
            rg = StringExt.ToDecimalV1(obj.set_rg);
            bsrg = StringExt.ToDecimalV1(obj.set_bsrg);
            jbj = StringExt.ToDecimalV1(obj.set_jpjbj);
            spjx = StringExt.ToDecimalV1(obj.set_jptzjx);
            czjx = StringExt.ToDecimalV1(obj.set_jpczjx);
            isczgc = obj.set_isczgc;
            return true;
        }

        /// <summary>
        /// Holds no resources at this level, so disposing releases nothing.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The base result is true and no work is done on win, so callers see success unless a
        /// derived class overrides it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool BtnOk(Window win)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool DealSpt(Window win)
        {
            return true;
        }

        /// <summary>
        /// pblb defaults to 1 when omitted. The base version ignores ft and lst and returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool GetFt(CostItem ft, List<CostItem> lst, int pblb = 1)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Spt(List<CostItem> ListDezc, bool isbengsong, UndoRedoData cmd)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Clear_All()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Auto_Sel()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Resume_Sel(Window view)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ResumeSpt(List<CostItem> ListDezc, bool isbengsong)
        {
        }

        /// <summary>
        /// 层是否为子
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="chd"></param>
        /// <returns></returns>
        protected virtual bool IsChild(ZaoJia_GC_Zhys parent, ZaoJia_GC_Zhys chd)
        {
            // The base answer is false for every pair, so no layer counts as a child of another
            // unless this is overridden.
            return false;
        }

        /// <summary>
        /// 重置成选中状态
        /// </summary>
        /// <param name="m"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Cl_Tx(GzyczModel m)
        {
            // Marking m is done entirely by fzFunctionsCore.Cl_tx. This method adds no checks of
            // its own, including none for a null m.
            fzFunctionsCore.Cl_tx(m);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Close(Window win)
        {
        }
    }
}
