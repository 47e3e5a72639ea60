/*
 * Specializes the base RcjHzJiaoshenView by branching on the mode. The three branches are
 * EnumJssh.验槽 (tested on EnumJssh), 验槽台账 (tested on _EnumRcjModel) and a fallback for any other
 * value. SetColVisible toggles SType on FG_2 and FG_3 and the seven summary columns on FG_4.
 * HiddenColumn pins the SType and SContent widths and rebuilds the FG_2 and FG_3 columns, while
 * ReLoad picks the loader for the mode. ReLoad can also write 隐蔽工程 into _EnumRcjModel, which
 * decides the branch that later calls to the other methods take.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Jssh;
using System.Linq.Expressions;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Command;
using Alvorio.WPF.ZaoJia.View.Controls;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Print;

namespace Alvorio.Provice.ZenbeNo.Jssh.View.JiaoShen
{
    public class RcjHzJiaoshenView_Hun : Alvorio.WPF.ZaoJia.View.JiaoShen.RcjHzJiaoshenView
    {
        protected override void SetColVisible()
        {
            // cols4 holds the seven FG_4 columns, which only the 验槽台账 mode shows; colSingle holds
            // the lone SType column.
            string[] cols4 = new string[] { "SumMax", "SumMin", "SumAvg", "SumVar", "SumContent", "GradeStep", "GradeContent" };
            string[] colSingle = new string[] { "SType" };

            // Only 验槽台账 shows FG_4's columns, and only the fallback shows SType in FG_2 and FG_3;
            // every branch collapses SType on CurrentGrid.
            if (this.EnumJssh == EnumJssh.验槽)
            {


                GridHelper.SetColsVisiable(FG_2, colSingle, Visibility.Collapsed);
                GridHelper.SetColsVisiable(FG_3, colSingle, Visibility.Collapsed);

                GridHelper.SetColsVisiable(FG_4, cols4, Visibility.Collapsed);

                // Select is lazy, so the trailing ToList is what actually runs the lambda for each
                // column; the returned 1 is discarded.
                colSingle.Select(col =>
                {
                    GridHelper.SetColVisiable(CurrentGrid, col, Visibility.Collapsed);
                    return 1;
                }).ToList();
            }
            else if (this._EnumRcjModel == EnumJssh.验槽台账)//台账
            {

                GridHelper.SetColsVisiable(FG_2, colSingle, Visibility.Collapsed);
                GridHelper.SetColsVisiable(FG_3, colSingle, Visibility.Collapsed);

                GridHelper.SetColsVisiable(FG_4, cols4, Visibility.Visible);

                colSingle.Select(col =>
                {
                    GridHelper.SetColVisiable(CurrentGrid, col, Visibility.Collapsed);
                    return 1;
                }).ToList();
            }
            else //隐蔽工程
            {
                GridHelper.SetColsVisiable(FG_2, colSingle, Visibility.Visible);
                GridHelper.SetColsVisiable(FG_3, colSingle, Visibility.Visible);

                GridHelper.SetColsVisiable(FG_4, cols4, Visibility.Collapsed);


                colSingle.Select(col =>
                {
                    GridHelper.SetColVisiable(CurrentGrid, col, Visibility.Collapsed);
                    return 1;
                }).ToList();
            }
        }

        public override void ReLoad()
        {
            // At most one loader runs; if EnumJssh is neither 验槽 nor 隐蔽工程 and _EnumRcjModel is not
            // 验槽台账, nothing is loaded.
            if (this.EnumJssh == EnumJssh.验槽)
            {
                LoadDateList_YC();
            }
            else if (this._EnumRcjModel == EnumJssh.验槽台账)//台账
            {
                LoadTaiZhangData();
                cbtn_YinCang.Visibility = Visibility.Collapsed;
                // With a positive Jssh on the view model the three selection buttons are hidden;
                // this method never makes them visible again when Jssh is zero or less.
                if (this.CurrentViewModel.Jssh > 0)
                {
                    btnSelect.Visibility = Visibility.Collapsed;
                    btnSelectByRelation.Visibility = Visibility.Collapsed;
                    btnDequeryselect.Visibility = Visibility.Collapsed;
                }
            }
            else if (this.EnumJssh == EnumJssh.隐蔽工程)
            {
                // Recording 隐蔽工程 in _EnumRcjModel keeps later checks on _EnumRcjModel out of their
                // 验槽台账 branch.
                _EnumRcjModel = EnumJssh.隐蔽工程;
                LoadDateList();
            }
        }

        protected override void SetPartsVisibilityProperty()
        {
            FG_2.ScrollVisibility = ScrollVisibility.Auto;
            FG_3.ScrollVisibility = ScrollVisibility.Auto;
            FG_4.ScrollVisibility = ScrollVisibility.Auto;
            gb4.ScrollVisibility = ScrollVisibility.Auto;
        }

        public override void HiddenColumn()
        {
            if (this.EnumJssh == EnumJssh.验槽)
            {

            }
            else if (this._EnumRcjModel == EnumJssh.验槽台账) //台账
            {
                // The chained assignment sets Width first, then copies it into MinWidth and
                // MaxWidth, so SType is fixed at 200 and SContent at 800.
                this.cSType.MaxWidth = (this.cSType.MinWidth = (this.cSType.Width = 200.0));
                this.cSContent.MaxWidth = (this.cSContent.MinWidth = (this.cSContent.Width = 800.0));
                GridHelper.ResetColumns(this.FG_2, this.FG_2Collection, _fg_2ColumnHeaders);
                GridHelper.ResetColumns(this.FG_3, this.FG_3Collection, _fg_3ColumnHeaders);
            }
            else
            {
                this.cSType.MaxWidth = (this.cSType.MinWidth = (this.cSType.Width = 200.0));
                this.cSContent.MaxWidth = (this.cSContent.MinWidth = (this.cSContent.Width = 800.0));
                // Unlike the 验槽台账 branch, these resets pass SType as an extra column name to
                // ResetColumns.
                GridHelper.ResetColumns(this.FG_2, this.FG_2Collection, this._fg_2ColumnHeaders, new string[]
                {
                    "SType"
                });
                GridHelper.ResetColumns(this.FG_3, this.FG_3Collection, this._fg_3ColumnHeaders, new string[]
                {
                    "SType"
                });
            }
        }
    }
}
