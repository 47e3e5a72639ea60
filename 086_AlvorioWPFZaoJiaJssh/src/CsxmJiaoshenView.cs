/*
 * Links a project grid view to a related ExhibitionContentDView. It builds its view model over the
 * _fgCsxm grid. On click, it runs a checkbox-driven update across its own grid and the related
 * view's grid. It also copies column moves and resizes onto the related grid, then saves that
 * grid's column settings. Each handler looks up the related view through FindRel every time it
 * runs, so that view must be reachable then.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Core;
using Interface;
using Alvorio.WPF.ZaoJia.Gdxm;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.WltCore.AfterOutlookView;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class CsxmJiaoshenView : CsxmGridView
    {
        public override void CreateVm()
        {
            // The view model is keyed by the lowercased element Name and bound to _fgCsxm, so
            // renaming the element changes the key passed to CreateVmHelper.
            _vm = CreateVmHelper.CreateVmGdxmHasFgrid<VmCsxm_BgQz>(this.Name.ToLower(), _fgCsxm,
                CreateVmHelper.新建数据行时处理流程.不处理, null,
                FactoryEnum.改派工作流Factory);
        }

        protected override void Cgdw_Click(object sender, RoutedEventArgs e)
        {
            // The callback hands its three arguments, along with _fgCsxm and
            // _arrExtToDynamicDicSub, to VisionUpdateExecuteAction. Invoke(null) starts it with no
            // argument.
            new CallBackAsHandleDataHasCheckBox<jssh_cs_project_model, gcsfws_cs_pjmt_related_model, VisionUdpateStateEnum>
                 ((arg0, arg1, arg2) => FlexGridHelper.VisionUpdateExecuteAction<jssh_cs_project_model, gcsfws_cs_pjmt_related_model>
                         (_fgCsxm, arg0, arg1, arg2, _arrExtToDynamicDicSub))
                {
                    // The parent row key is the first value in _result.OutParams, so _result must
                    // already hold output before a click. The main grid counts as Outer only when
                    // the DataContext strings of both views match; otherwise it counts as Low.
                    EntryMethodTypes = EnumScan.EntryMethodTypeEnum.设计负责人交审核进入,
                    mainParentRowKey = this._result.OutParams[0].ToString(),
                    mainViewType = this.DataContext.ToString() == FindRel<ExhibitionContentDView>().DataContext.ToString() ?
                        FlexGridHelper.EnumFlexGrid.Outer : FlexGridHelper.EnumFlexGrid.Low,
                    subFlexGrid = this.FindRel<ExhibitionContentDView>()._fgCsxm,
                    subViewType = FlexGridHelper.EnumFlexGrid.Outer,
                }.Invoke(null);
        }
        protected override void fgCsxm_DraggedColumn(object sender, C1.WPF.FlexGrid.CellRangeEventArgs e)
        {
            var fgXxdbmx = FindRel<ExhibitionContentDView, CsxmGridView>()._fgCsxm;
            // The columns are matched by name rather than by position, so the related grid needs a
            // column with the same name.
            fgXxdbmx.Columns[e.Column.Name].DisplayIndex = e.Column.DisplayIndex;
            FlexGridHelper.UpdateModelColSetToDataBase(fgXxdbmx);
        }

        protected override void fgCsxm_ResizedColumn(object sender, C1.WPF.FlexGrid.CellRangeEventArgs e)
        {

            // A width change is copied only when the cursor is on a header split at that moment.
            if (_fgCsxm.DataLocations.LocateAt(_fgCsxm.Cursor.Pos) == C1.WPF.FlexGrid.DataAreas.HeaderSplit)
            {
                var fgXxdbmx = FindRel<ExhibitionContentDView, CsxmGridView>()._fgCsxm;
                fgXxdbmx.Columns[e.Column.Name].Width = e.Column.Width;
                FlexGridHelper.UpdateModelColSetToDataBase(fgXxdbmx);
            }
        }
    }
}
