/*
 * Inquiry-summary view model for a ribbon. It holds the unit-project object, a bindable item list
 * and the code of the cell being run. Its check, initialise, confirm and compare methods return
 * true without reading their arguments, and CalculateValue returns zero.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    /// <summary>
    ///  询价汇总
    /// </summary>
    public class XjhViewModel : ModelBase,IRibbonViewModel, IDisposable
    {
        /// <summary>
        /// Backing field for dwgcData; the setter stores any value, including null, with no check.
        /// </summary>
        private ZaoJia_Property _dwgcData;
        /// <summary>
        /// 单位工程对象（流程引擎方法使用的对象）
        /// </summary>
        public ZaoJia_Property dwgcData { set { _dwgcData = value; } get { return _dwgcData; } }
        /// <summary>
        /// 当前单位工程使用的取费专业（数据绑定对象）
        /// </summary>
        public List<GzyczModel> ItemList { get; set; }


        /// <summary>
        /// 当前正在运行的单元格编码
        /// </summary>
        public string ReportCode { get; set; }
        private UndoRedoData undoRedoData = null;
        /// <summary>
        /// 具体各措施项目编辑功能类
        /// </summary>
        private YssFunctions yssfuns = null;
        private string tsmess = null;

        /// <summary>
        /// 特殊作业价差系数校验
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckDek()
        {
            // Returns true for any state, so a caller gating on this check proceeds unless a
            // derived class overrides it.
            return true;
        }

        /// <summary>
        ///初始化显示
        /// </summary>
        /// <param name="obj"></param>
        public virtual bool InitDataView(ZaoJia_Property obj)
        {
            // Accepts any argument, null included, and reports success without loading it.
            return true;
        }

        /// <summary>
        /// Releases nothing, so repeated calls are harmless.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 全选
        /// </summary>
        public void AllSel()
        {
        }
        /// <summary>
        /// 全部不选
        /// </summary>
        public void AllNotSel()
        {
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public virtual bool BtnOk(Window view)
        {
            // Returns true whatever window is passed.
            return true;
        }

        private bool ValidateWindow(Window view)
        {

			return true;
        }
        private decimal CalculateValue(GzyczModel model)
        {

			// Yields zero for every model, null included.
			return default(decimal);
        }
        public void Cl_Tx(GzyczModel m)
        {
        }

        private bool CompareZhys(ZaoJia_GC_Zhys first, ZaoJia_GC_Zhys second)
        {

			// Treats the two records as matching whatever they hold, including when either is
			// null.
			return true;
        }
    }
}
