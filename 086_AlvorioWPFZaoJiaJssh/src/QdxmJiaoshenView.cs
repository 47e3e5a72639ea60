/*
 * Links a cost-item grid view to a related ExhibitionContentDView. It builds its view model over
 * the _fgZhys grid. On click, it runs a checkbox-driven update over _fgZhys and the related view's
 * _fgCsxm grid. It also copies column moves and resizes from _fgZhys onto that same _fgCsxm grid,
 * then saves its column settings. Each handler looks up the related view through FindRel every
 * time it runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Core;
using Interface;
using Alvorio.WPF.ZaoJia.Gdxm;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.WltCore.AfterOutlookView;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class QdxmJiaoshenView : CostItemView
    {
        public override void CreateVm()
        {
            // The view model is keyed by the lowercased element Name and bound to _fgZhys rather
            // than to _fgCsxm.
            _vm = CreateVmHelper.CreateVmGdxmHasFgrid<VmQdxm_BgQz>(this.Name.ToLower(), _fgZhys,
                CreateVmHelper.新建数据行时处理流程.不处理, null,
                FactoryEnum.改派工作流Factory);
        }

        protected override void Cgdw_Click(object sender, RoutedEventArgs e)
        {
            new CallBackAsHandleDataHasCheckBox<gcsfws_cs_plan_contents_model, gcsfws_sj_plan_detail_content_related_model, VisionUdpateStateEnum>
                 ((arg0, arg1, arg2) => FlexGridHelper.VisionUpdateExecuteAction<gcsfws_cs_plan_contents_model, gcsfws_sj_plan_detail_content_related_model>
                         (_fgZhys, arg0, arg1, arg2, _arrExtToDynamicDicSub))
                {
                    // The parent row key is the first value in _result.OutParams, so _result must
                    // already be filled. Main is Outer only when the DataContext strings of both
                    // views are equal; otherwise it is Low. The sub grid is always the related
                    // _fgCsxm.
                    EntryMethodTypes = EnumScan.EntryMethodTypeEnum.设计负责人交审核进入,
                    mainParentRowKey = this._result.OutParams[0].ToString(),
                    mainViewType = this.DataContext.ToString() == FindRel<ExhibitionContentDView>().DataContext.ToString() ?
                        FlexGridHelper.EnumFlexGrid.Outer : FlexGridHelper.EnumFlexGrid.Low,
                    subFlexGrid = this.FindRel<ExhibitionContentDView>()._fgCsxm,
                    subViewType = FlexGridHelper.EnumFlexGrid.Outer,
                }.Invoke(null);
        }

        protected override void fgZhys_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            // Only a resize made with the cursor on a header split is copied; the width then goes
            // to the same-named column of the related grid.
            if (_fgZhys.DataLocations.LocateAt(_fgZhys.Cursor.Pos) == DataAreas.HeaderSplit)
            {
                var fgXxdbmx = FindRel<ExhibitionContentDView, CsxmGridView>()._fgCsxm;
                fgXxdbmx.Columns[e.Column.Name].Width = e.Column.Width;
                FlexGridHelper.UpdateModelColSetToDataBase(fgXxdbmx);
            }
        }

        protected override void fgZhys_DraggedColumn(object sender, CellRangeEventArgs e)
        {
            // The column is looked up by name in the related grid, so both grids must use the same
            // column names.
            var fgXxdbmx = FindRel<ExhibitionContentDView, CsxmGridView>()._fgCsxm;
            fgXxdbmx.Columns[e.Column.Name].DisplayIndex = e.Column.DisplayIndex;
            FlexGridHelper.UpdateModelColSetToDataBase(fgXxdbmx);
        }
    }
}
