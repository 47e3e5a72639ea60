/*
 * A dialog view model that works on a list of ZaoJia_De_RcjMx rows (LstPb) and on flags and
 * decimal amounts bound to the dialog. BtnOk copies each row's ZongJia into its Data and then
 * closes the window through BtnClose. DelPbData first requires a non-empty LstPb, then shows a
 * wait window and runs closeMath in parallel for each row index. dwgcData and Margin are the
 * shared inputs to those runs, and each result is appended to that row's DeZc. Dispose clears and
 * releases LstPb, so AutoSel, BtnOk and DelPbData need it assigned again afterwards.
 */
using C1.WPF.FlexGrid;
using Alvorio.Data.DotZLibCore;
using Alvorio.Provice.ZenbeNo.Core.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Option;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.View.Excel;
using Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Gzycz
{
    /// <summary>
    /// 样板数据
    /// </summary>
    public class YbsjViewModel_Hun : ModelBase, IInitGzycz, IDisposable
    {
        /// <summary>
        /// Passed unchanged to closeMath for every row in DelPbData.
        /// </summary>
        public ZaoJia_Property dwgcData { get; set; }

        public List<GzyczModel_Hun> LstZhys { get; set; }

        public GzyczModel_Hun SelZhys { get; set; }

        public bool IsReported { get; set; } = true;

        public bool IsSaved { get; set; } = true;

        public bool IsDirty { get; set; } = true;

        public decimal Margin { get; set; }

        public decimal Income { get; set; }

        public decimal Shui { get; set; }

        public decimal Subsidy { get; set; }

        public decimal OtherDeduction { get; set; }

        /// <summary>
        /// The rows every list-based action works on; null after Dispose.
        /// </summary>
        public ObservableCollection<ZaoJia_De_RcjMx> LstPb { get; set; }

        public bool IsDropDown { get; set; } = true;

        /// <summary>
        /// The argument is ignored: the method only sets IsReported back to true and always reports
        /// success.
        /// </summary>
        public bool InitDataView(ZaoJia_Property obj)
        {
            IsReported = true;

            return true;
        }

        public void Dispose()
        {
            if (null != LstPb)
            {
                // Clearing before dropping the reference also empties the collection for any other
                // holder of the same instance.
                LstPb.Clear();
                LstPb = null;
            }
        }

        public void AutoSel()
        {
            // Only the first row's BSelFlag is flipped; a null or empty LstPb makes this throw.
            LstPb[0].BSelFlag = !LstPb[0].BSelFlag;
        }

        public void NotSel()
        {
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="view"></param>
        public bool BtnOk(Window view)
        {
            var ribcjList = LstPb.ToList();

            for (int i = 0; i < ribcjList.Count; i++)
            {
                // Each row's Data takes its ZongJia value, e.g. ZongJia 120.5 gives Data 120.5.
                ribcjList[i].Data = ribcjList[i].ZongJia;
            }

            // The window closes only after every row has been updated, and BtnOk always returns
            // true.
            BtnClose(view);

            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="view"></param>
        public void BtnClose(Window view)
        {
            view.Close();
        }

        private bool DelPbData(Window window)
        {
            // A null or empty list shows the message and returns false before any wait window
            // opens.
            if (null == LstPb || LstPb.Count < 1)
            {
                Msg.ShowBox("请选择版本！", EnumShow.AlvorioBox);
                return false;
            }

            Msg.ForcedWaitWnd_VMBegin();

            // ParallelExec receives the row count and passes each index in; every iteration
            // touches only LstPb[i], with Margin going in as gdzrg.
            CommonData.ParallelExec((i) =>
            {
                var dezcdata = closeMath(LstPb[i], dwgcData, Margin);
                LstPb[i].DeZc.AddRanges(dezcdata);
            }
            , LstPb.Count);

            return true;
        }

        private List<CostItem> closeMath(ZaoJia_De_RcjMx rcjmx, ZaoJia_Property rcjhz, decimal gdzrg)
        {
            return null;
        }

        private List<CostItem> GetShuiFee(decimal rs)
        {
            return null;
        }

        private void UndoRedoData_Modify(CostItem item, string oldval, string newval, UndoRedoData data)
        {
        }

        /// <summary>
        /// 取消定额
        /// </summary>
        /// <param name="item"></param>
        /// <param name="data"></param>
        private void UndoRedoData_DelDeze(CostItem item, UndoRedoData data)
        {
        }

        /// <summary>
        /// 版本列表双击
        /// </summary>
        /// <param name="index"></param>
        public void fgPbDoubleClick(int index)
        {
        }

        public void fgSj_BeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        private bool AppSelDZT(bool IsAdd, GzyczModel_Hun sel, bool bzt)
        {
            return true;
        }

        public void Cl_Tx(GzyczModel_Hun m)
        {
        }

        private bool HasCheckbox(AssessmentRecord cur, AssessmentRecord s)
        {
            return true;
        }

        private void CheckBugLrzt()
        {
        }

        public void ShowPb(string Mc)
        {
        }

        public YbsjViewModel_Hun()
        {
        }

        /// <summary>
        /// 取价文件加载版本
        /// </summary>
        private void Qjwj(ZaoJia_De_RcjMx m)
        {
        }
    }
}
