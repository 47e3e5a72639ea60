/*
 * Sets a grid row's look from its bound data. One overload reads a group row and, for second-level
 * rows, sets bold, read-only and visibility. The other reads a CostItem3, hides it when its entry
 * in ModelInfoCore.Inst.DqJeDict has a TFBDJ of zero, and bolds it when Mark is 1. Both overloads
 * are private, so only code inside this class can call them.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common.Controls;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>
    /// 工程量主表数据绑定行（含部分业务逻辑）
    /// </summary>
    public class WgcfzBoundRowEx : BoundRow
    {
        /// <summary>
        /// When IsFattenRow is false nothing is changed, so the row keeps its previous bold,
        /// read-only and visibility state.
        /// </summary>
        private void OnPropertyChanged(IEvdebexGroupRow IdgRow, bool IsFattenRow = true)
        {
            if (IsFattenRow)//是二级目录
            {
                if (IdgRow.IsCountInValue.Value == true)
                {
                    base.IsBold = true;

                    this.IsReadOnly = true;
                }
                else
                {
                    base.IsBold = false;

                    this.IsReadOnly = false;
                }   
            }

            if (IsFattenRow)//是二级目录
            {
                // The row is hidden only when both names are non-empty; with BlockName "A" and
                // DfName empty it stays visible.
                if (string.IsNullOrEmpty(IdgRow.BlockName)==false && string.IsNullOrEmpty(IdgRow.DfName)==false)
                {
                    base.Visibility = Visibility.Collapsed;
                }
                else
                {
                    base.Visibility = Visibility.Visible;
                }   
            }
        }

        private void OnPropertyChanged(CostItem3 FBM)
        {
            if (FBM!=null)
            {
                // A null FBM leaves the row untouched, and a DqmxID absent from the dictionary
                // leaves the row visible.
                if (ModelInfoCore.Inst.DqJeDict.ContainsKey(FBM.DqmxID))
                {
                    var model = ModelInfoCore.Inst.DqJeDict[FBM.DqmxID];

                    if (model.TFBDJ==0)
                    {
                        base.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        base.Visibility = Visibility.Visible;
                    }                    
                }
                else
                {
                    base.Visibility = Visibility.Visible;
                }

                base.IsBold = (FBM != null) && (FBM.Mark == 1);
            }   
        }

        void appViewModel_Pct_InitComplete(object sender, DataEventArgs e)
        {
        }

    }
}
