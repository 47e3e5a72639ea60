/*
 * Drives a grid-and-form screen for one tree of cost detail rows, keyed by the Guid held in
 * JjcxSelect. LoadData stores that Guid, and RefreshJjcx asks the master data context to return
 * the whole tree as JjcxFlShow_Hun. SetFile turns SelectedObject into FltzCurrent_Hun, copies
 * every field into a FltzModify_Hun window, and hands FltzCurrent_Hun to Helper.FgFile. SaveJjcx
 * then posts FltzCurrent_Hun's values onto a freshly loaded record and swaps the refreshed row
 * into JjcxFlShow_Hun, so SetFile has to run first. DeleteRow, which the Delete key also reaches,
 * removes a row from the store and from the list. FgJjcxEndedEdit checks edits made in the grid's
 * cell editor and records a changed value as an undo/redo step.
 */
using C1.WPF.FlexGrid;
using Alvorio.Provice.ZenbeNo.View.Jjcx;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Jjcx;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Runtime.InteropServices;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Jjcx
{
    /// <summary>
    /// Specialises the shared JjcxViewModel by overriding its load, refresh, save, delete and edit
    /// hooks. The overrides that have empty bodies replace the base behaviour with nothing, because
    /// none of them call base.
    /// </summary>
    public class JjcxViewModel_Hun : Alvorio.WPF.ZaoJia.ViewModel.Jjcx.JjcxViewModel
    {
        #region 湖南省所需特定代码

        /// <summary>
        /// 控制界面可视元素的集合(概算明细-项目、费用类别树)
        /// </summary>
        public ObservableCollection<MyJjcxFl_Hun> JjcxFlShow_Hun { get; set; }

        public ObservableCollection<Fltz_Hun> MyFltz_Hun { get; set; }

        /// <summary>
        /// Record that SetFile builds from the selected row and that SaveJjcx writes back. It stays
        /// null until SetFile has run, and SaveJjcx refuses to save while it is null.
        /// </summary>
        public Fltz_Hun FltzCurrent_Hun { get; set; }

        /// <summary>
        /// Row the user picked, typed as object. SetFile reads its properties by name through
        /// GetValueNoError and also converts it with an as-cast to MyJjcxFl_Hun. DeleteRow compares
        /// list entries against it to decide which entry to drop.
        /// </summary>
        public object SelectedObject { get; set; }

        public ActiproSoftware.Windows.Controls.PropertyGrid.Primitives.DataFilter MyDataFilter { get; set; }

        #region 方法实现
        /// <summary>
        /// Adds no setup of its own. JjcxFlShow_Hun and FltzCurrent_Hun are left unset until
        /// RefreshJjcx and SetFile assign them.
        /// </summary>
        public JjcxViewModel_Hun()
            : base()
        {
        }


        /// <param name="guid">guid</param>
        public override void LoadData(string guid)
        {
            // The Guid must be stored before the refresh, because RefreshJjcx reads
            // JjcxSelect.Guid to decide whether to query at all and passes it as the query
            // parameter.
            JjcxSelect.Guid = guid;
            // Rebuilds the list from the store straight away, so any row shown for an earlier Guid
            // is dropped.
            RefreshJjcx();
        }

        /// <summary>
        /// Clears the current view state and reloads the whole detail tree for JjcxSelect.Guid in a
        /// single query. The outcome is reported through message boxes rather than a return value.
        /// </summary>
        public override void RefreshJjcx()
        {
            // postJson is emptied on every refresh, so text pending from an earlier load does not
            // survive a reload.
            postJson = string.Empty;
            // A new empty collection is assigned before the query runs. If the Guid is empty, or
            // the query fails or returns null, the list shown afterwards is this empty one.
            JjcxFlShow_Hun = new ObservableCollection<MyJjcxFl_Hun>();
            // Clears the selection so nothing still points at a row from the previous tree.
            SelectedConstruct = null;
            // With an empty or null Guid the query is skipped entirely, and only the total-time
            // message below is shown.
            if (!string.IsNullOrEmpty(JjcxSelect.Guid))
            {
                #region 一次性全查概算文件项目工程量子节点树   2016-12-21

                // Gets the master data context from its helper. DeleteRow gets the same context
                // the same way, with a different query name.
                IDBContex_Hun_Master service = DBContexHelper_Hun_Master.GetDBContex_Hun_Master();

                // The first argument names the operation and the anonymous object carries its
                // parameter, here the Guid under the name JjcxGuid. The result is a pair: Item1
                // reports success and Item2 holds either the data or an error text.
                var ret = service.QuerDbContex_Hun_Master("QueryDbContex_Hun_Master",
                    new
                    {
                        JjcxGuid = JjcxSelect.Guid
                    });

                // A null result and a result whose Item1 is false are reported with different
                // error texts, so the user can tell "no answer" apart from a failure the store
                // reported.
                if (ret != null)
                {
                    if (ret.Item1)
                    {
                        // Item2 has to be an ObservableCollection<MyJjcxFl_Hun>. Any other type
                        // makes the as-cast yield null, and JjcxFlShow_Hun then becomes null
                        // instead of empty.
                        JjcxFlShow_Hun = ret.Item2 as ObservableCollection<MyJjcxFl_Hun>;
                        // Turns the elapsed tick count into seconds. One tick is 100 ns, so
                        // dividing by 10,000 gives milliseconds and dividing by 1,000 gives
                        // seconds. For example, a difference of 25,000,000 ticks gives 2,500 ms,
                        // which is shown as 2.5 seconds.
                        ShowMessage(("事务3：" + ((double)(DateTime.Now.Ticks - Ticks) / 10000 / 1000)) + "秒！");
                    }
                    else
                    {
                        // The char '\n' is joined into the string, so the text the store returned
                        // in Item2 appears on its own line below the fixed failure text.
                        ShowError("查询概算明细失败!" + '\n' + ret.Item2);

                    }
                }
                else
                {
                    // Reached when the context returns no result object at all, as opposed to a
                    // result that reports failure.
                    ShowError("查询概算明细树失败!");
                }

                #endregion
            }
            // Divides the current tick count by 10,000 to get milliseconds, subtracts Ticks from
            // that, and divides by 1,000 to show seconds. This line runs whether or not the query
            // was made.
            ShowMessage("总用时：" + ((double)(DateTime.Now.Ticks / 10000 - Ticks)) / 1000 + "秒！");
        }

        /// <summary>
        /// Empty override: calling it here does nothing, and the base class version is not run.
        /// </summary>
        public override void InitJjcxFl()
        {
        }


        /// <summary>
        /// Empty override: the row list is loaded only through RefreshJjcx in this class, and the
        /// base version is not called.
        /// </summary>
        public override void LoadJjcxFl()
        {
        }

        /// <summary>
        /// Empty override: FltzCurrent_Hun is set up in SetFile instead, and the base version is
        /// not called.
        /// </summary>
        public override void InitFltz()
        {
        }

        /// <summary>
        /// 插入浏览文件
        /// </summary>
        public override void SetFile()
        {

            #region View.Jjcx.FltzModify

            // Converts the selected row into the record that SaveJjcx will later post.
            // SelectedObject has to be a MyJjcxFl_Hun, and the result of Convert has to be a
            // Fltz_Hun; otherwise the as-casts produce null, and SaveJjcx then warns that there is
            // nothing to update.
            FltzCurrent_Hun = (SelectedObject as MyJjcxFl_Hun).Convert() as Fltz_Hun;

            // Opens a new edit window on every call, so repeated calls give separate windows that
            // all start from the same SelectedObject values.
            FltzModify_Hun Gcffl = new FltzModify_Hun();
            #region
            // The chained assignment gives the window's Guid and MyGuid the same value, read from
            // the row's Guid property.
            Gcffl.Guid = Gcffl.MyGuid = SelectedObject.GetValueNoError("Guid");

            // Shows the row's identity and tree-position values as one line, separated by tabs,
            // for reference.
            Gcffl.GuidInfo.Text = string.Format("Guid：{0} \t PGuid：{1} \t PXH：{2}", SelectedObject.GetValueNoError("Guid"), SelectedObject.GetValueNoError("PGuid"), SelectedObject.GetValueNoError("PXH"));

            // Text fields are copied as they are; only numeric fields go through the zero default
            // below.
            Gcffl.TreeCode.Text = SelectedObject.GetValueNoError("TreeCode");


            Gcffl.Scj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Scj") == "" ? "0" : SelectedObject.GetValueNoError("Scj"));
            Gcffl.Yqf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Yqf") == "" ? "0" : SelectedObject.GetValueNoError("Yqf"));
            Gcffl.Zzy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zzy") == "" ? "0" : SelectedObject.GetValueNoError("Zzy"));
            Gcffl.Jgd.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jgd") == "" ? "0" : SelectedObject.GetValueNoError("Jgd"));
            Gcffl.Wgd.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Wgd") == "" ? "0" : SelectedObject.GetValueNoError("Wgd"));
            Gcffl.Zjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zjf") == "" ? "0" : SelectedObject.GetValueNoError("Zjf"));
            Gcffl.Jbfwfgf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jbfwfgf") == "" ? "0" : SelectedObject.GetValueNoError("Jbfwfgf"));
            Gcffl.Fy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fy") == "" ? "0" : SelectedObject.GetValueNoError("Fy"));
            Gcffl.Zc.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zc") == "" ? "0" : SelectedObject.GetValueNoError("Zc"));
            Gcffl.Zjbhfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zjbhfy") == "" ? "0" : SelectedObject.GetValueNoError("Zjbhfy"));
            Gcffl.Ylf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ylf") == "" ? "0" : SelectedObject.GetValueNoError("Ylf"));
            Gcffl.Rhgf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Rhgf") == "" ? "0" : SelectedObject.GetValueNoError("Rhgf"));
            Gcffl.Zdhsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zdhsf") == "" ? "0" : SelectedObject.GetValueNoError("Zdhsf"));
            Gcffl.Qtf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qtf") == "" ? "0" : SelectedObject.GetValueNoError("Qtf"));
            Gcffl.Glf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Glf") == "" ? "0" : SelectedObject.GetValueNoError("Glf"));
            Gcffl.Sjsfwf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sjsfwf") == "" ? "0" : SelectedObject.GetValueNoError("Sjsfwf"));
            Gcffl.Kcsjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Kcsjf") == "" ? "0" : SelectedObject.GetValueNoError("Kcsjf"));
            Gcffl.Dzq.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dzq") == "" ? "0" : SelectedObject.GetValueNoError("Dzq"));
            Gcffl.Zjshf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zjshf") == "" ? "0" : SelectedObject.GetValueNoError("Zjshf"));
            Gcffl.Dsjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dsjf") == "" ? "0" : SelectedObject.GetValueNoError("Dsjf"));
            Gcffl.Zlzjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zlzjf") == "" ? "0" : SelectedObject.GetValueNoError("Zlzjf"));
            Gcffl.Fbfxjcsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fbfxjcsf") == "" ? "0" : SelectedObject.GetValueNoError("Fbfxjcsf"));
            Gcffl.Rjfxqyyjzlzjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Rjfxqyyjzlzjf") == "" ? "0" : SelectedObject.GetValueNoError("Rjfxqyyjzlzjf"));
            Gcffl.Tbqrhbgf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tbqrhbgf") == "" ? "0" : SelectedObject.GetValueNoError("Tbqrhbgf"));
            Gcffl.Gczxf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gczxf") == "" ? "0" : SelectedObject.GetValueNoError("Gczxf"));
            Gcffl.Bygcyszsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bygcyszsf") == "" ? "0" : SelectedObject.GetValueNoError("Bygcyszsf"));
            Gcffl.Dlgcdcsjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dlgcdcsjf") == "" ? "0" : SelectedObject.GetValueNoError("Dlgcdcsjf"));
            Gcffl.Nnsjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Nnsjf") == "" ? "0" : SelectedObject.GetValueNoError("Nnsjf"));
            Gcffl.Sxskyyxyfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sxskyyxyfy") == "" ? "0" : SelectedObject.GetValueNoError("Sxskyyxyfy"));
            Gcffl.Jslh.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jslh") == "" ? "0" : SelectedObject.GetValueNoError("Jslh"));
            Gcffl.Lscjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lscjf") == "" ? "0" : SelectedObject.GetValueNoError("Lscjf"));
            Gcffl.Jxcj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jxcj") == "" ? "0" : SelectedObject.GetValueNoError("Jxcj"));
            Gcffl.Jx.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jx") == "" ? "0" : SelectedObject.GetValueNoError("Jx"));
            Gcffl.Glf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Glf") == "" ? "0" : SelectedObject.GetValueNoError("Glf"));
            Gcffl.Wted.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Wted") == "" ? "0" : SelectedObject.GetValueNoError("Wted"));
            Gcffl.Ytcb.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ytcb") == "" ? "0" : SelectedObject.GetValueNoError("Ytcb"));
            Gcffl.Fs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fs") == "" ? "0" : SelectedObject.GetValueNoError("Fs"));
            Gcffl.Zzj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zzj") == "" ? "0" : SelectedObject.GetValueNoError("Zzj"));
            Gcffl.Zyf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zyf") == "" ? "0" : SelectedObject.GetValueNoError("Zyf"));
            Gcffl.Zxzlshf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zxzlshf") == "" ? "0" : SelectedObject.GetValueNoError("Zxzlshf"));
            Gcffl.Pjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Pjf") == "" ? "0" : SelectedObject.GetValueNoError("Pjf"));
            Gcffl.Gff.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gff") == "" ? "0" : SelectedObject.GetValueNoError("Gff"));
            Gcffl.Jtcg.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jtcg") == "" ? "0" : SelectedObject.GetValueNoError("Jtcg"));
            Gcffl.Tbzh.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tbzh") == "" ? "0" : SelectedObject.GetValueNoError("Tbzh"));
            Gcffl.Cwfwf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Cwfwf") == "" ? "0" : SelectedObject.GetValueNoError("Cwfwf"));
            Gcffl.Bkf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bkf") == "" ? "0" : SelectedObject.GetValueNoError("Bkf"));
            Gcffl.Sj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sj") == "" ? "0" : SelectedObject.GetValueNoError("Sj"));
            Gcffl.Ljgyldje.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ljgyldje") == "" ? "0" : SelectedObject.GetValueNoError("Ljgyldje"));
            Gcffl.Lrhs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lrhs") == "" ? "0" : SelectedObject.GetValueNoError("Lrhs"));
            Gcffl.Zdsds.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zdsds") == "" ? "0" : SelectedObject.GetValueNoError("Zdsds"));
            Gcffl.Lsfs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lsfs") == "" ? "0" : SelectedObject.GetValueNoError("Lsfs"));
            Gcffl.Lskxfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lskxfy") == "" ? "0" : SelectedObject.GetValueNoError("Lskxfy"));
            Gcffl.Nssds.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Nssds") == "" ? "0" : SelectedObject.GetValueNoError("Nssds"));
            Gcffl.Lskckf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lskckf") == "" ? "0" : SelectedObject.GetValueNoError("Lskckf"));
            Gcffl.Sxf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sxf") == "" ? "0" : SelectedObject.GetValueNoError("Sxf"));
            Gcffl.Gljt.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gljt") == "" ? "0" : SelectedObject.GetValueNoError("Gljt"));
            Gcffl.Dz.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dz") == "" ? "0" : SelectedObject.GetValueNoError("Dz"));
            Gcffl.Tgsgqy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tgsgqy") == "" ? "0" : SelectedObject.GetValueNoError("Tgsgqy"));
            Gcffl.Zgbfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zgbfy") == "" ? "0" : SelectedObject.GetValueNoError("Zgbfy"));
            Gcffl.Qtf251.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qtf251") == "" ? "0" : SelectedObject.GetValueNoError("Qtf251"));
            Gcffl.Qtf252.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qtf252") == "" ? "0" : SelectedObject.GetValueNoError("Qtf252"));
            Gcffl.Qtf253.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qtf253") == "" ? "0" : SelectedObject.GetValueNoError("Qtf253"));
            Gcffl.Qtf254.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qtf254") == "" ? "0" : SelectedObject.GetValueNoError("Qtf254"));

            // The same empty-to-zero conversion continues for this group. Each control's Value
            // receives a double, so a missing or empty property shows as 0 rather than blank.
            Gcffl.Gxt.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gxt") == "" ? "0" : SelectedObject.GetValueNoError("Gxt"));
            Gcffl.Slb.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Slb") == "" ? "0" : SelectedObject.GetValueNoError("Slb"));
            Gcffl.Xfaqpgf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Xfaqpgf") == "" ? "0" : SelectedObject.GetValueNoError("Xfaqpgf"));
            Gcffl.Sgqydg.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sgqydg") == "" ? "0" : SelectedObject.GetValueNoError("Sgqydg"));
            Gcffl.Hjbcsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Hjbcsf") == "" ? "0" : SelectedObject.GetValueNoError("Hjbcsf"));
            Gcffl.Jrcc.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jrcc") == "" ? "0" : SelectedObject.GetValueNoError("Jrcc"));
            Gcffl.Ld.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ld") == "" ? "0" : SelectedObject.GetValueNoError("Ld"));
            Gcffl.Zzstsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zzstsf") == "" ? "0" : SelectedObject.GetValueNoError("Zzstsf"));
            Gcffl.Zys.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zys") == "" ? "0" : SelectedObject.GetValueNoError("Zys"));
            Gcffl.Whjssf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Whjssf") == "" ? "0" : SelectedObject.GetValueNoError("Whjssf"));
            Gcffl.Jyfj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jyfj") == "" ? "0" : SelectedObject.GetValueNoError("Jyfj"));
            Gcffl.Esf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Esf") == "" ? "0" : SelectedObject.GetValueNoError("Esf"));
            Gcffl.Jybtyf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jybtyf") == "" ? "0" : SelectedObject.GetValueNoError("Jybtyf"));
            Gcffl.Yjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Yjf") == "" ? "0" : SelectedObject.GetValueNoError("Yjf"));
            Gcffl.Lrtzf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lrtzf") == "" ? "0" : SelectedObject.GetValueNoError("Lrtzf"));
            Gcffl.Chf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Chf") == "" ? "0" : SelectedObject.GetValueNoError("Chf"));
            Gcffl.Qtf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qtf") == "" ? "0" : SelectedObject.GetValueNoError("Qtf"));
            Gcffl.Sjbf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sjbf") == "" ? "0" : SelectedObject.GetValueNoError("Sjbf"));
            Gcffl.Sjdw.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sjdw") == "" ? "0" : SelectedObject.GetValueNoError("Sjdw"));
            Gcffl.Sblgf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sblgf") == "" ? "0" : SelectedObject.GetValueNoError("Sblgf"));
            Gcffl.Zxbf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zxbf") == "" ? "0" : SelectedObject.GetValueNoError("Zxbf"));
            Gcffl.Xdtxs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Xdtxs") == "" ? "0" : SelectedObject.GetValueNoError("Xdtxs"));
            Gcffl.Jdy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jdy") == "" ? "0" : SelectedObject.GetValueNoError("Jdy"));
            Gcffl.Fwae.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fwae") == "" ? "0" : SelectedObject.GetValueNoError("Fwae"));
            Gcffl.Gkf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gkf") == "" ? "0" : SelectedObject.GetValueNoError("Gkf"));

            // Another block of fields under the same rule. A stored value of "0" and an empty
            // value look the same in the window after conversion.
            Gcffl.Alf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Alf") == "" ? "0" : SelectedObject.GetValueNoError("Alf"));
            Gcffl.Scts.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Scts") == "" ? "0" : SelectedObject.GetValueNoError("Scts"));
            Gcffl.Bzctx.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bzctx") == "" ? "0" : SelectedObject.GetValueNoError("Bzctx"));
            Gcffl.Ctx.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ctx") == "" ? "0" : SelectedObject.GetValueNoError("Ctx"));
            Gcffl.Gckcsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gckcsf") == "" ? "0" : SelectedObject.GetValueNoError("Gckcsf"));
            Gcffl.Giasf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Giasf") == "" ? "0" : SelectedObject.GetValueNoError("Giasf"));
            Gcffl.Gxbgsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gxbgsf") == "" ? "0" : SelectedObject.GetValueNoError("Gxbgsf"));
            Gcffl.Jdbgsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jdbgsf") == "" ? "0" : SelectedObject.GetValueNoError("Jdbgsf"));
            Gcffl.Gcjssf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gcjssf") == "" ? "0" : SelectedObject.GetValueNoError("Gcjssf"));
            Gcffl.Htgy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Htgy") == "" ? "0" : SelectedObject.GetValueNoError("Htgy"));
            Gcffl.Jsyjd.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jsyjd") == "" ? "0" : SelectedObject.GetValueNoError("Jsyjd"));
            Gcffl.Jsyfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jsyfy") == "" ? "0" : SelectedObject.GetValueNoError("Jsyfy"));
            Gcffl.Sgyjq.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sgyjq") == "" ? "0" : SelectedObject.GetValueNoError("Sgyjq"));
            Gcffl.Mtsbcxcyq.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Mtsbcxcyq") == "" ? "0" : SelectedObject.GetValueNoError("Mtsbcxcyq"));
            Gcffl.Dlgcyjle.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dlgcyjle") == "" ? "0" : SelectedObject.GetValueNoError("Dlgcyjle"));
            Gcffl.Ssgjs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ssgjs") == "" ? "0" : SelectedObject.GetValueNoError("Ssgjs"));
            Gcffl.Fwds.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fwds") == "" ? "0" : SelectedObject.GetValueNoError("Fwds"));
            Gcffl.Wts.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Wts") == "" ? "0" : SelectedObject.GetValueNoError("Wts"));
            Gcffl.Zgbfbj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zgbfbj") == "" ? "0" : SelectedObject.GetValueNoError("Zgbfbj"));
            Gcffl.Tdszf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tdszf") == "" ? "0" : SelectedObject.GetValueNoError("Tdszf"));
            Gcffl.Zzhgsun.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zzhgsun") == "" ? "0" : SelectedObject.GetValueNoError("Zzhgsun"));
            Gcffl.Sfwj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sfwj") == "" ? "0" : SelectedObject.GetValueNoError("Sfwj"));
            Gcffl.Dbf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dbf") == "" ? "0" : SelectedObject.GetValueNoError("Dbf"));
            Gcffl.Lzblf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lzblf") == "" ? "0" : SelectedObject.GetValueNoError("Lzblf"));
            Gcffl.Zzs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zzs") == "" ? "0" : SelectedObject.GetValueNoError("Zzs"));
            Gcffl.Dwyj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dwyj") == "" ? "0" : SelectedObject.GetValueNoError("Dwyj"));
            Gcffl.Jsybgzxf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jsybgzxf") == "" ? "0" : SelectedObject.GetValueNoError("Jsybgzxf"));
            Gcffl.Bdmyyjq.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bdmyyjq") == "" ? "0" : SelectedObject.GetValueNoError("Bdmyyjq"));
            Gcffl.Jbdjsyq.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jbdjsyq") == "" ? "0" : SelectedObject.GetValueNoError("Jbdjsyq"));
            Gcffl.Lxjb.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Lxjb") == "" ? "0" : SelectedObject.GetValueNoError("Lxjb"));
            Gcffl.Glftsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Glftsf") == "" ? "0" : SelectedObject.GetValueNoError("Glftsf"));
            Gcffl.Ctxzlj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ctxzlj") == "" ? "0" : SelectedObject.GetValueNoError("Ctxzlj"));
            Gcffl.Sjbcsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sjbcsf") == "" ? "0" : SelectedObject.GetValueNoError("Sjbcsf"));
            Gcffl.Zstsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zstsf") == "" ? "0" : SelectedObject.GetValueNoError("Zstsf"));
            Gcffl.Tzmtsbcxcyq.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tzmtsbcxcyq") == "" ? "0" : SelectedObject.GetValueNoError("Tzmtsbcxcyq"));
            Gcffl.Dzxxlhgczj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dzxxlhgczj") == "" ? "0" : SelectedObject.GetValueNoError("Dzxxlhgczj"));

            // Same rule again. Some fields in this method are set more than once; the later
            // assignment is the value the control keeps.
            Gcffl.Jzzyys.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jzzyys") == "" ? "0" : SelectedObject.GetValueNoError("Jzzyys"));
            Gcffl.Jzzydl.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jzzydl") == "" ? "0" : SelectedObject.GetValueNoError("Jzzydl"));
            Gcffl.Rhgf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Rhgf") == "" ? "0" : SelectedObject.GetValueNoError("Rhgf"));
            Gcffl.Bwsjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bwsjf") == "" ? "0" : SelectedObject.GetValueNoError("Bwsjf"));

            // Continuation of the numeric fields, converted the same way.
            Gcffl.Dzmtsbgmfx.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dzmtsbgmfx") == "" ? "0" : SelectedObject.GetValueNoError("Dzmtsbgmfx"));
            Gcffl.Rltzgcsbxx.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Rltzgcsbxx") == "" ? "0" : SelectedObject.GetValueNoError("Rltzgcsbxx"));
            Gcffl.Bwscf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bwscf") == "" ? "0" : SelectedObject.GetValueNoError("Bwscf"));
            Gcffl.Rlgcyjle.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Rlgcyjle") == "" ? "0" : SelectedObject.GetValueNoError("Rlgcyjle"));
            Gcffl.Jzs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jzs") == "" ? "0" : SelectedObject.GetValueNoError("Jzs"));
            Gcffl.Bgdbsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bgdbsf") == "" ? "0" : SelectedObject.GetValueNoError("Bgdbsf"));
            Gcffl.Jzxsf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jzxsf") == "" ? "0" : SelectedObject.GetValueNoError("Jzxsf"));
            Gcffl.Jxjzzsqcss.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jxjzzsqcss") == "" ? "0" : SelectedObject.GetValueNoError("Jxjzzsqcss"));
            Gcffl.Js.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Js") == "" ? "0" : SelectedObject.GetValueNoError("Js"));
            Gcffl.Ccb.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ccb") == "" ? "0" : SelectedObject.GetValueNoError("Ccb"));
            Gcffl.Cba.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Cba") == "" ? "0" : SelectedObject.GetValueNoError("Cba"));
            Gcffl.Qt.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qt") == "" ? "0" : SelectedObject.GetValueNoError("Qt"));
            Gcffl.Sj1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sj1") == "" ? "0" : SelectedObject.GetValueNoError("Sj1"));
            Gcffl.BzXs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("BzXs") == "" ? "0" : SelectedObject.GetValueNoError("BzXs"));
            Gcffl.Js1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Js1") == "" ? "0" : SelectedObject.GetValueNoError("Js1"));
            Gcffl.Bkfh.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bkfh") == "" ? "0" : SelectedObject.GetValueNoError("Bkfh"));

            // Further numeric fields. Each is converted independently, so one unparsable value
            // throws before the fields after it are reached.
            Gcffl.Fsds.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fsds") == "" ? "0" : SelectedObject.GetValueNoError("Fsds"));
            Gcffl.Jllblzjf.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jllblzjf") == "" ? "0" : SelectedObject.GetValueNoError("Jllblzjf"));
            Gcffl.Fg.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fg") == "" ? "0" : SelectedObject.GetValueNoError("Fg"));
            Gcffl.Gjnh.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gjnh") == "" ? "0" : SelectedObject.GetValueNoError("Gjnh"));
            Gcffl.Glsj1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Glsj1") == "" ? "0" : SelectedObject.GetValueNoError("Glsj1"));
            Gcffl.Gljbf1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gljbf1") == "" ? "0" : SelectedObject.GetValueNoError("Gljbf1"));
            Gcffl.Slsj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Slsj") == "" ? "0" : SelectedObject.GetValueNoError("Slsj"));
            Gcffl.Zzgtxgfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zzgtxgfy") == "" ? "0" : SelectedObject.GetValueNoError("Zzgtxgfy"));
            Gcffl.Jcj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jcj") == "" ? "0" : SelectedObject.GetValueNoError("Jcj"));
            Gcffl.Jitc.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jitc") == "" ? "0" : SelectedObject.GetValueNoError("Jitc"));
            Gcffl.Jibc.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jibc") == "" ? "0" : SelectedObject.GetValueNoError("Jibc"));
            Gcffl.Jiba.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jiba") == "" ? "0" : SelectedObject.GetValueNoError("Jiba"));
            Gcffl.Glsj3.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Glsj3") == "" ? "0" : SelectedObject.GetValueNoError("Glsj3"));
            Gcffl.Gljbf3.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gljbf3") == "" ? "0" : SelectedObject.GetValueNoError("Gljbf3"));
            Gcffl.Qt1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qt1") == "" ? "0" : SelectedObject.GetValueNoError("Qt1"));
            Gcffl.Qt2.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qt2") == "" ? "0" : SelectedObject.GetValueNoError("Qt2"));
            Gcffl.Jcsj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jcsj") == "" ? "0" : SelectedObject.GetValueNoError("Jcsj"));
            Gcffl.Dj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dj") == "" ? "0" : SelectedObject.GetValueNoError("Dj"));
            Gcffl.Yd.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Yd") == "" ? "0" : SelectedObject.GetValueNoError("Yd"));
            Gcffl.Yt.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Yt") == "" ? "0" : SelectedObject.GetValueNoError("Yt"));
            Gcffl.Jt.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jt") == "" ? "0" : SelectedObject.GetValueNoError("Jt"));
            Gcffl.Jd.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jd") == "" ? "0" : SelectedObject.GetValueNoError("Jd"));
            Gcffl.Jdy10p.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jdy10p") == "" ? "0" : SelectedObject.GetValueNoError("Jdy10p"));
            Gcffl.Jde35.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jde35") == "" ? "0" : SelectedObject.GetValueNoError("Jde35"));

            // Last field inside the numeric region. The text, quantity and date fields follow.
            Gcffl.Tz.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tz") == "" ? "0" : SelectedObject.GetValueNoError("Tz"));
            #endregion

            // These fields are plain text and are copied without conversion, so an empty property
            // leaves the box empty instead of showing "0".
            Gcffl.Dw.Text = SelectedObject.GetValueNoError("Dw");
            Gcffl.Xmmc.Text = SelectedObject.GetValueNoError("Xmmc");
            Gcffl.Gck.Text = SelectedObject.GetValueNoError("Gck");
            Gcffl.Zck.Text = SelectedObject.GetValueNoError("Zck");

            // Quantity fields use the same empty-to-zero conversion as the cost fields above.
            Gcffl.Gzl.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gzl") == "" ? "0" : SelectedObject.GetValueNoError("Gzl"));
            Gcffl.Gs.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gs") == "" ? "0" : SelectedObject.GetValueNoError("Gs"));
            Gcffl.Sl1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sl1") == "" ? "0" : SelectedObject.GetValueNoError("Sl1"));
            Gcffl.Bz.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bz") == "" ? "0" : SelectedObject.GetValueNoError("Bz"));
            Gcffl.Gcl1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gcl1") == "" ? "0" : SelectedObject.GetValueNoError("Gcl1"));
            Gcffl.Sl2.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sl2") == "" ? "0" : SelectedObject.GetValueNoError("Sl2"));
            Gcffl.Gcl2.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gcl2") == "" ? "0" : SelectedObject.GetValueNoError("Gcl2"));
            Gcffl.Zl.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zl") == "" ? "0" : SelectedObject.GetValueNoError("Zl"));
            Gcffl.St.Value = Convert.ToDouble(SelectedObject.GetValueNoError("St") == "" ? "0" : SelectedObject.GetValueNoError("St"));
            Gcffl.Gcltgbfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gcltgbfy") == "" ? "0" : SelectedObject.GetValueNoError("Gcltgbfy"));
            // Bwldm is a text field, so it is copied without conversion.
            Gcffl.Bwldm.Text = SelectedObject.GetValueNoError("Bwldm");

            Gcffl.Bwldm.Text = SelectedObject.GetValueNoError("Bwldm");
            Gcffl.Je.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Je") == "" ? "0" : SelectedObject.GetValueNoError("Je"));
            Gcffl.Ghds.Text = SelectedObject.GetValueNoError("Ghds");
            Gcffl.Sdds.Text = SelectedObject.GetValueNoError("Sdds");
            Gcffl.Fbtgbfy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Fbtgbfy") == "" ? "0" : SelectedObject.GetValueNoError("Fbtgbfy"));

            // Glsj is numeric and Jsqx is text. Check each field's type here before adding a
            // conversion.
            Gcffl.Glsj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Glsj") == "" ? "0" : SelectedObject.GetValueNoError("Glsj"));
            Gcffl.Jsqx.Text = SelectedObject.GetValueNoError("Jsqx");
            Gcffl.Zhdgy.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zhdgy") == "" ? "0" : SelectedObject.GetValueNoError("Zhdgy"));
            Gcffl.Dljzgcrj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dljzgcrj") == "" ? "0" : SelectedObject.GetValueNoError("Dljzgcrj"));
            Gcffl.Sgqj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sgqj") == "" ? "0" : SelectedObject.GetValueNoError("Sgqj"));
            Gcffl.Jsqxfw.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jsqxfw") == "" ? "0" : SelectedObject.GetValueNoError("Jsqxfw"));

            // Date fields: an empty value is replaced by today's date as short text, which is
            // parsed back and formatted again. The box therefore shows today in the current
            // culture's short format, and a stored date is reformatted into that same format.
            Gcffl.Jsqxxzkssj.Text = Convert.ToDateTime(SelectedObject.GetValueNoError("Jsqxxzkssj") == "" ? DateTime.Now.ToShortDateString() : SelectedObject.GetValueNoError("Jsqxxzkssj")).ToShortDateString();
            Gcffl.Jsqxxzjssj.Text = Convert.ToDateTime(SelectedObject.GetValueNoError("Jsqxxzjssj") == "" ? DateTime.Now.ToShortDateString() : SelectedObject.GetValueNoError("Jsqxxzjssj")).ToShortDateString();

            // Same date rule for the second date range. Unparsable text makes Convert.ToDateTime
            // throw a FormatException.
            Gcffl.Bsqxxzkssj.Text = Convert.ToDateTime(SelectedObject.GetValueNoError("Bsqxxzkssj") == "" ? DateTime.Now.ToShortDateString() : SelectedObject.GetValueNoError("Bsqxxzkssj")).ToShortDateString();
            Gcffl.Bsqxxzjssj.Text = Convert.ToDateTime(SelectedObject.GetValueNoError("Bsqxxzjssj") == "" ? DateTime.Now.ToShortDateString() : SelectedObject.GetValueNoError("Bsqxxzjssj")).ToShortDateString();
            Gcffl.SdpdgyLjcwzj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("SdpdgyLjcwzj") == "" ? "0" : SelectedObject.GetValueNoError("SdpdgyLjcwzj"));
            Gcffl.Zl1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zl1") == "" ? "0" : SelectedObject.GetValueNoError("Zl1"));
            Gcffl.Vlfjjrj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Vlfjjrj") == "" ? "0" : SelectedObject.GetValueNoError("Vlfjjrj"));
            // Third date pair, handled like the two before it: an empty value shows as today.
            Gcffl.Bhzhdgyxzkssj.Text = Convert.ToDateTime(SelectedObject.GetValueNoError("Bhzhdgyxzkssj") == "" ? DateTime.Now.ToShortDateString() : SelectedObject.GetValueNoError("Bhzhdgyxzkssj")).ToShortDateString();
            Gcffl.Bhzhdgyxzjssj.Text = Convert.ToDateTime(SelectedObject.GetValueNoError("Bhzhdgyxzjssj") == "" ? DateTime.Now.ToShortDateString() : SelectedObject.GetValueNoError("Bhzhdgyxzjssj")).ToShortDateString();
            Gcffl.Vfhbgz.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Vfhbgz") == "" ? "0" : SelectedObject.GetValueNoError("Vfhbgz"));
            Gcffl.Dzxxlhkz.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dzxxlhkz") == "" ? "0" : SelectedObject.GetValueNoError("Dzxxlhkz"));
            Gcffl.Dljzgcsgj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Dljzgcsgj") == "" ? "0" : SelectedObject.GetValueNoError("Dljzgcsgj"));
            Gcffl.Blldhj1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Blldhj1") == "" ? "0" : SelectedObject.GetValueNoError("Blldhj1"));
            Gcffl.Bvfh11.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bvfh11") == "" ? "0" : SelectedObject.GetValueNoError("Bvfh11"));
            // Gys, Gzl_Is_Jjcx_Bz and Sgrw below are text and are copied unchanged.
            Gcffl.Gys.Text = SelectedObject.GetValueNoError("Gys");
            Gcffl.Gzl_Is_Jjcx_Bz.Text = SelectedObject.GetValueNoError("Gzl_Is_Jjcx_Bz");
            Gcffl.Zl2.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zl2") == "" ? "0" : SelectedObject.GetValueNoError("Zl2"));
            Gcffl.Sgrw.Text = SelectedObject.GetValueNoError("Sgrw");
            Gcffl.Tlzzj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tlzzj") == "" ? "0" : SelectedObject.GetValueNoError("Tlzzj"));
            Gcffl.Jcj1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jcj1") == "" ? "0" : SelectedObject.GetValueNoError("Jcj1"));
            Gcffl.Bkfhjcj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bkfhjcj") == "" ? "0" : SelectedObject.GetValueNoError("Bkfhjcj"));
            Gcffl.Bgfysj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bgfysj") == "" ? "0" : SelectedObject.GetValueNoError("Bgfysj"));
            Gcffl.Bfjcj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Bfjcj") == "" ? "0" : SelectedObject.GetValueNoError("Bfjcj"));
            Gcffl.Gcsl.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gcsl") == "" ? "0" : SelectedObject.GetValueNoError("Gcsl"));
            Gcffl.Sjkw.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sjkw") == "" ? "0" : SelectedObject.GetValueNoError("Sjkw"));
            Gcffl.Zl3.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zl3") == "" ? "0" : SelectedObject.GetValueNoError("Zl3"));
            Gcffl.Gclwzlx.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gclwzlx") == "" ? "0" : SelectedObject.GetValueNoError("Gclwzlx"));
            Gcffl.Qtf1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Qtf1") == "" ? "0" : SelectedObject.GetValueNoError("Qtf1"));
            Gcffl.S.Value = Convert.ToDouble(SelectedObject.GetValueNoError("S") == "" ? "0" : SelectedObject.GetValueNoError("S"));
            Gcffl.Jsj1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jsj1") == "" ? "0" : SelectedObject.GetValueNoError("Jsj1"));
            Gcffl.Yjf1.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Yjf1") == "" ? "0" : SelectedObject.GetValueNoError("Yjf1"));
            Gcffl.Gcsjj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Gcsjj") == "" ? "0" : SelectedObject.GetValueNoError("Gcsjj"));
            Gcffl.Jfss.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Jfss") == "" ? "0" : SelectedObject.GetValueNoError("Jfss"));
            Gcffl.Tms.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tms") == "" ? "0" : SelectedObject.GetValueNoError("Tms"));
            Gcffl.Tjglj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Tjglj") == "" ? "0" : SelectedObject.GetValueNoError("Tjglj"));

            // Remaining numeric fields, converted with the same empty-to-zero rule.
            Gcffl.Yxqgcsl.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Yxqgcsl") == "" ? "0" : SelectedObject.GetValueNoError("Yxqgcsl"));
            Gcffl.Sjkw2.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Sjkw2") == "" ? "0" : SelectedObject.GetValueNoError("Sjkw2"));
            Gcffl.Slzb.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Slzb") == "" ? "0" : SelectedObject.GetValueNoError("Slzb"));
            Gcffl.Slml.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Slml") == "" ? "0" : SelectedObject.GetValueNoError("Slml"));
            Gcffl.Tamc.Text = SelectedObject.GetValueNoError("Tamc");
            Gcffl.Bzgzzd.Text = SelectedObject.GetValueNoError("Bzgzzd");
            Gcffl.Zcddzj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Zcddzj") == "" ? "0" : SelectedObject.GetValueNoError("Zcddzj"));
            Gcffl.Cj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Cj") == "" ? "0" : SelectedObject.GetValueNoError("Cj"));
            Gcffl.Scc.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Scc") == "" ? "0" : SelectedObject.GetValueNoError("Scc"));
            Gcffl.Pgkd.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Pgkd") == "" ? "0" : SelectedObject.GetValueNoError("Pgkd"));
            Gcffl.Ydsgj.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Ydsgj") == "" ? "0" : SelectedObject.GetValueNoError("Ydsgj"));
            // Y, Z and X are ordinary numeric fields here, converted like the rest.
            Gcffl.Y.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Y") == "" ? "0" : SelectedObject.GetValueNoError("Y"));
            Gcffl.Z.Value = Convert.ToDouble(SelectedObject.GetValueNoError("Z") == "" ? "0" : SelectedObject.GetValueNoError("Z"));
            Gcffl.X.Value = Convert.ToDouble(SelectedObject.GetValueNoError("X") == "" ? "0" : SelectedObject.GetValueNoError("X"));
            #endregion
            // Helper.FgFile receives FltzCurrent_Hun, the same object SaveJjcx copies from. The
            // window's controls filled above are not read by SaveJjcx.
            Helper.FgFile.SelectedObject = FltzCurrent_Hun;
            // Show does not block, so this method returns while the window stays open.
            Gcffl.Show();
        }

        /// <summary>
        /// Grid key handler: only the Delete key does anything, and every other key passes through
        /// untouched.
        /// </summary>
        public void FgKeyDown(C1FlexGrid fg, KeyEventArgs e)
        {
            // Deleting does not depend on the grid passed in. DeleteRow works from ActiveConstruct
            // and SelectedObject.
            if (e.Key == Key.Delete)
            {
                DeleteRow();
            }
        }

        /// <summary>
        /// 删除概算明细
        /// </summary>
        public override void DeleteRow()
        {
            // A row is required: ActiveConstruct must be set and its Guid must differ from the
            // empty string, otherwise a warning is shown and nothing is deleted.
            if (ActiveConstruct != null && ActiveConstruct.Guid != string.Empty)
            {
                // The user must answer Yes. Any other answer leaves both the store and the list
                // unchanged.
                MessageBoxResult result = ShowQuestion(string.Empty, "确定要删除此项视图内容吗?");
                if (result == MessageBoxResult.Yes)
                {
                    // Same master context as in RefreshJjcx, here asked to run the delete
                    // operation.
                    IDBContex_Hun_Master dvclass = Alvorio.WPF.ZaoJia.Model.Jjcx.DBContexHelper_Hun_Master.GetDBContex_Hun_Master();
                    // Three values identify what to delete: ActiveConstruct's Guid, the current
                    // JjcxSelect Guid and JjcxShow's Id.
                    var ret = dvclass.QuerDbContex_Hun_Master("DeleteDbContex_Hun_Master", new
                    {
                        cxGuid=this.ActiveConstruct.Guid,
                        JjcxGuid=this.JjcxSelect.Guid,
                        jjcxid=this.JjcxShow.Id
                    });
                    // The outcome is reported the same way as in RefreshJjcx: a null result, a
                    // failed result and a successful result each show a different message.
                    if (ret != null)
                    {
                        // The local list is changed only after the store reports success, so a
                        // failed delete leaves the grid as it was.
                        if (ret.Item1)
                        {
                            MyJjcxFl_Hun equ;
                            // Walks the list from the end and stops at the first match, so at most
                            // one entry is removed. Because the loop breaks right after Remove,
                            // the shift in indices caused by the removal never matters.
                            for (int i = JjcxFlShow_Hun.Count - 1; i >= 0; i--)
                            {
                                equ = JjcxFlShow_Hun[i];
                                // The entry removed is the one equal to SelectedObject, while the
                                // store call used ActiveConstruct.Guid. Both have to refer to the
                                // same row for the grid to match the store. If no entry matches,
                                // nothing is removed, but the success message still appears.
                                if (equ == SelectedObject as MyJjcxFl_Hun)
                                {
                                    JjcxFlShow_Hun.Remove(equ);
                                    break;
                                }
                            }
                            // Item2 holds the store's own success text, which is shown as it is.
                            ShowMessage(ret.Item2);
                        }
                        else
                        {
                            // On failure, Item2 holds the store's error text instead.
                            ShowError(ret.Item2);
                        }
                    }
                    else      //  搜索不到费用类别信息
                    {
                        // Reached only when the context returns no result object at all.
                        ShowError("搜索不到费用类别信息!");
                    }
                }
            }
            else
            {
                // Also reached when ActiveConstruct is null, so the user is told why nothing
                // happened.
                ShowWarning(string.Empty, "当前活动表格为空，无法进行该操作！");
            }
        }

        /// <summary>
        /// Writes FltzCurrent_Hun back to the store. It loads the stored record by Guid, overwrites
        /// its fields with FltzCurrent_Hun's values, posts it, and replaces the matching entry in
        /// JjcxFlShow_Hun.
        /// </summary>
        public override void SaveJjcx()
        {
            // The save runs only when the user answers Yes to this confirmation.
            if (System.Windows.MessageBox.Show("是否放弃当前画面且要保存新的画面", "保存确认", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
            {
                // FltzCurrent_Hun is set only by SetFile, so saving before a row has been opened
                // ends here with a warning.
                if (FltzCurrent_Hun == null)
                {
                    ShowWarning(string.Empty, "请选择要更新的数据!");
                    return;
                }

                #region
                // Builds the filter used to find the stored record. Single quotes inside the Guid
                // are doubled, so a Guid of a'b becomes Guid = 'a''b'. A null Guid becomes Guid =
                // ''.
                FltzCurrent_Hun.SearchWhere = "Guid = '" + (FltzCurrent_Hun.Guid ?? string.Empty).Replace("'", "''") + "'";
                // A separate instance is used to hold the stored record, so FltzCurrent_Hun stays
                // the source of the values and db becomes the target that is posted.
                Fltz_Hun db = new Fltz_Hun();
                db.LastSearchWhere = FltzCurrent_Hun.SearchWhere;
                // Any exception from SearchCount is discarded. The Rows test below then decides
                // alone whether the save goes ahead.
                try
                {
                    db.SearchCount();
                }
                catch
                {

                }
                // The save goes ahead only when the count found at least one stored row; otherwise
                // the user is told the record does not exist.
                if (db.Rows > 0)
                {
                    // Loads the stored record into db by way of FltzCurrent_Hun before the fields
                    // are overwritten.
                    db.SelectList(FltzCurrent_Hun);
                    // Rows is set back to 0 once the existence test has been made. Rows is not
                    // tested again in this method.
                    db.Rows = 0;

                    // From here each field is copied from FltzCurrent_Hun onto db, one assignment
                    // per field. A field left out of this block keeps whatever db held after
                    // SelectList.
                    db.Scj = FltzCurrent_Hun.Scj;
                    db.Yqf = FltzCurrent_Hun.Yqf;
                    db.Zzy = FltzCurrent_Hun.Zzy;
                    db.Jgd = FltzCurrent_Hun.Jgd;
                    db.Wgd = FltzCurrent_Hun.Wgd;
                    db.Zjf = FltzCurrent_Hun.Zjf;
                    db.Jbfwfgf = FltzCurrent_Hun.Jbfwfgf;
                    db.Fy = FltzCurrent_Hun.Fy;
                    db.Zc = FltzCurrent_Hun.Zc;
                    db.Zjbhfy = FltzCurrent_Hun.Zjbhfy;
                    db.Ylf = FltzCurrent_Hun.Ylf;
                    db.Rhgf = FltzCurrent_Hun.Rhgf;
                    db.Zdhsf = FltzCurrent_Hun.Zdhsf;
                    db.Qtf = FltzCurrent_Hun.Qtf;
                    db.Glf = FltzCurrent_Hun.Glf;
                    db.Sjsfwf = FltzCurrent_Hun.Sjsfwf;
                    db.Kcsjf = FltzCurrent_Hun.Kcsjf;
                    db.Dzq = FltzCurrent_Hun.Dzq;
                    db.Zjshf = FltzCurrent_Hun.Zjshf;
                    db.Dsjf = FltzCurrent_Hun.Dsjf;
                    db.Zlzjf = FltzCurrent_Hun.Zlzjf;
                    db.Fbfxjcsf = FltzCurrent_Hun.Fbfxjcsf;
                    db.Rjfxqyyjzlzjf = FltzCurrent_Hun.Rjfxqyyjzlzjf;
                    db.Tbqrhbgf = FltzCurrent_Hun.Tbqrhbgf;
                    db.Gczxf = FltzCurrent_Hun.Gczxf;
                    db.Bygcyszsf = FltzCurrent_Hun.Bygcyszsf;
                    db.Dlgcdcsjf = FltzCurrent_Hun.Dlgcdcsjf;
                    db.Nnsjf = FltzCurrent_Hun.Nnsjf;
                    db.Sxskyyxyfy = FltzCurrent_Hun.Sxskyyxyfy;
                    db.Jslh = FltzCurrent_Hun.Jslh;
                    db.Lscjf = FltzCurrent_Hun.Lscjf;
                    db.Jxcj = FltzCurrent_Hun.Jxcj;
                    db.Jx = FltzCurrent_Hun.Jx;
                    db.Glf = FltzCurrent_Hun.Glf;
                    db.Wted = FltzCurrent_Hun.Wted;
                    db.Ytcb = FltzCurrent_Hun.Ytcb;
                    db.Fs = FltzCurrent_Hun.Fs;
                    db.Zzj = FltzCurrent_Hun.Zzj;
                    db.Zyf = FltzCurrent_Hun.Zyf;
                    db.Zxzlshf = FltzCurrent_Hun.Zxzlshf;
                    db.Pjf = FltzCurrent_Hun.Pjf;
                    db.Gff = FltzCurrent_Hun.Gff;
                    db.Jtcg = FltzCurrent_Hun.Jtcg;
                    db.Tbzh = FltzCurrent_Hun.Tbzh;
                    db.Cwfwf = FltzCurrent_Hun.Cwfwf;
                    db.Bkf = FltzCurrent_Hun.Bkf;
                    db.Sj = FltzCurrent_Hun.Sj;
                    db.Ljgyldje = FltzCurrent_Hun.Ljgyldje;
                    db.Lrhs = FltzCurrent_Hun.Lrhs;
                    db.Zdsds = FltzCurrent_Hun.Zdsds;
                    db.Lsfs = FltzCurrent_Hun.Lsfs;
                    db.Lskxfy = FltzCurrent_Hun.Lskxfy;
                    db.Nssds = FltzCurrent_Hun.Nssds;
                    db.Lskckf = FltzCurrent_Hun.Lskckf;
                    db.Sxf = FltzCurrent_Hun.Sxf;
                    db.Gljt = FltzCurrent_Hun.Gljt;
                    db.Dz = FltzCurrent_Hun.Dz;
                    db.Tgsgqy = FltzCurrent_Hun.Tgsgqy;
                    db.Zgbfy = FltzCurrent_Hun.Zgbfy;
                    db.Qtf251 = FltzCurrent_Hun.Qtf251;
                    db.Qtf252 = FltzCurrent_Hun.Qtf252;
                    db.Qtf253 = FltzCurrent_Hun.Qtf253;
                    db.Qtf254 = FltzCurrent_Hun.Qtf254;

                    // Copying continues for the next group in the same order as SetFile. Matching
                    // the two lists makes it easier to see which fields make the round trip.
                    db.Gxt = FltzCurrent_Hun.Gxt;
                    db.Slb = FltzCurrent_Hun.Slb;
                    db.Xfaqpgf = FltzCurrent_Hun.Xfaqpgf;
                    db.Sgqydg = FltzCurrent_Hun.Sgqydg;
                    db.Hjbcsf = FltzCurrent_Hun.Hjbcsf;
                    db.Jrcc = FltzCurrent_Hun.Jrcc;
                    db.Ld = FltzCurrent_Hun.Ld;
                    db.Zzstsf = FltzCurrent_Hun.Zzstsf;
                    db.Zys = FltzCurrent_Hun.Zys;
                    db.Whjssf = FltzCurrent_Hun.Whjssf;
                    db.Jyfj = FltzCurrent_Hun.Jyfj;
                    db.Esf = FltzCurrent_Hun.Esf;
                    db.Jybtyf = FltzCurrent_Hun.Jybtyf;
                    db.Yjf = FltzCurrent_Hun.Yjf;
                    db.Lrtzf = FltzCurrent_Hun.Lrtzf;
                    db.Chf = FltzCurrent_Hun.Chf;
                    db.Qtf = FltzCurrent_Hun.Qtf;
                    db.Sjbf = FltzCurrent_Hun.Sjbf;
                    db.Sjdw = FltzCurrent_Hun.Sjdw;
                    db.Sblgf = FltzCurrent_Hun.Sblgf;
                    db.Zxbf = FltzCurrent_Hun.Zxbf;
                    db.Xdtxs = FltzCurrent_Hun.Xdtxs;
                    db.Jdy = FltzCurrent_Hun.Jdy;
                    db.Fwae = FltzCurrent_Hun.Fwae;
                    db.Gkf = FltzCurrent_Hun.Gkf;


                    // More fields copied one to one. The values are copied as they are, with no
                    // conversion or validation.
                    db.Alf = FltzCurrent_Hun.Alf;
                    db.Scts = FltzCurrent_Hun.Scts;
                    db.Bzctx = FltzCurrent_Hun.Bzctx;
                    db.Ctx = FltzCurrent_Hun.Ctx;
                    db.Gckcsf = FltzCurrent_Hun.Gckcsf;
                    db.Giasf = FltzCurrent_Hun.Giasf;
                    db.Gxbgsf = FltzCurrent_Hun.Gxbgsf;
                    db.Jdbgsf = FltzCurrent_Hun.Jdbgsf;
                    db.Gcjssf = FltzCurrent_Hun.Gcjssf;
                    db.Htgy = FltzCurrent_Hun.Htgy;
                    db.Jsyjd = FltzCurrent_Hun.Jsyjd;

                    db.Jsyfy = FltzCurrent_Hun.Jsyfy;
                    db.Sgyjq = FltzCurrent_Hun.Sgyjq;
                    db.Mtsbcxcyq = FltzCurrent_Hun.Mtsbcxcyq;
                    db.Dlgcyjle = FltzCurrent_Hun.Dlgcyjle;
                    db.Ssgjs = FltzCurrent_Hun.Ssgjs;
                    db.Fwds = FltzCurrent_Hun.Fwds;
                    db.Wts = FltzCurrent_Hun.Wts;
                    db.Zgbfbj = FltzCurrent_Hun.Zgbfbj;
                    db.Tdszf = FltzCurrent_Hun.Tdszf;
                    db.Zzhgsun = FltzCurrent_Hun.Zzhgsun;
                    db.Sfwj = FltzCurrent_Hun.Sfwj;
                    db.Dbf = FltzCurrent_Hun.Dbf;
                    db.Lzblf = FltzCurrent_Hun.Lzblf;
                    db.Zzs = FltzCurrent_Hun.Zzs;
                    db.Dwyj = FltzCurrent_Hun.Dwyj;
                    db.Jsybgzxf = FltzCurrent_Hun.Jsybgzxf;
                    db.Bdmyyjq = FltzCurrent_Hun.Bdmyyjq;
                    db.Jbdjsyq = FltzCurrent_Hun.Jbdjsyq;
                    db.Lxjb = FltzCurrent_Hun.Lxjb;
                    db.Glftsf = FltzCurrent_Hun.Glftsf;
                    db.Ctxzlj = FltzCurrent_Hun.Ctxzlj;
                    db.Sjbcsf = FltzCurrent_Hun.Sjbcsf;
                    db.Zstsf = FltzCurrent_Hun.Zstsf;
                    db.Tzmtsbcxcyq = FltzCurrent_Hun.Tzmtsbcxcyq;
                    db.Dzxxlhgczj = FltzCurrent_Hun.Dzxxlhgczj;
                    db.Ccb = FltzCurrent_Hun.Ccb;

                    db.Cba = FltzCurrent_Hun.Cba;
                    db.Qt = FltzCurrent_Hun.Qt;
                    db.Sj1 = FltzCurrent_Hun.Sj1;
                    db.BzXs = FltzCurrent_Hun.BzXs;
                    db.Js1 = FltzCurrent_Hun.Js1;
                    db.Bkfh = FltzCurrent_Hun.Bkfh;
                    db.Glsj1 = FltzCurrent_Hun.Glsj1;
                    db.Gljbf1 = FltzCurrent_Hun.Gljbf1;
                    db.Slsj = FltzCurrent_Hun.Slsj;
                    db.Zzgtxgfy = FltzCurrent_Hun.Zzgtxgfy;
                    db.Jcj = FltzCurrent_Hun.Jcj;
                    db.Jitc = FltzCurrent_Hun.Jitc;
                    db.Jibc = FltzCurrent_Hun.Jibc;
                    db.Jiba = FltzCurrent_Hun.Jiba;
                    db.Glsj3 = FltzCurrent_Hun.Glsj3;
                    db.Gljbf3 = FltzCurrent_Hun.Gljbf3;
                    db.Qt1 = FltzCurrent_Hun.Qt1;
                    db.Qt2 = FltzCurrent_Hun.Qt2;
                    db.Jcsj = FltzCurrent_Hun.Jcsj;
                    db.Dj = FltzCurrent_Hun.Dj;
                    db.Yd = FltzCurrent_Hun.Yd;
                    db.Yt = FltzCurrent_Hun.Yt;
                    db.Jt = FltzCurrent_Hun.Jt;
                    db.Jd = FltzCurrent_Hun.Jd;
                    db.Jdy10p = FltzCurrent_Hun.Jdy10p;
                    db.Jde35 = FltzCurrent_Hun.Jde35;
                    db.Tz = FltzCurrent_Hun.Tz;
                    // The text fields are copied here alongside the numeric ones, with no
                    // empty-string handling.
                    db.Dw = FltzCurrent_Hun.Dw;
                    db.Xmmc = FltzCurrent_Hun.Xmmc;
                    db.Gck = FltzCurrent_Hun.Gck;
                    db.Zck = FltzCurrent_Hun.Zck;
                    db.Gzl = FltzCurrent_Hun.Gzl;
                    db.Gs = FltzCurrent_Hun.Gs;
                    db.Sl1 = FltzCurrent_Hun.Sl1;
                    db.Bz = FltzCurrent_Hun.Bz;
                    db.Gcl1 = FltzCurrent_Hun.Gcl1;
                    db.Sl2 = FltzCurrent_Hun.Sl2;
                    db.Gcl2 = FltzCurrent_Hun.Gcl2;
                    db.Zl = FltzCurrent_Hun.Zl;
                    db.St = FltzCurrent_Hun.St;
                    db.Gcltgbfy = FltzCurrent_Hun.Gcltgbfy;
                    db.Bwldm = FltzCurrent_Hun.Bwldm;
                    db.Je = FltzCurrent_Hun.Je;
                    db.Ghds = FltzCurrent_Hun.Ghds;
                    db.Sdds = FltzCurrent_Hun.Sdds;
                    db.Glsj = FltzCurrent_Hun.Glsj;
                    db.Jsqx = FltzCurrent_Hun.Jsqx;
                    db.Zhdgy = FltzCurrent_Hun.Zhdgy;
                    db.Dljzgcrj = FltzCurrent_Hun.Dljzgcrj;
                    db.Sgqj = FltzCurrent_Hun.Sgqj;
                    db.Jsqxfw = FltzCurrent_Hun.Jsqxfw;
                    // The date fields are copied straight from FltzCurrent_Hun, not from the date
                    // text shown in the window.
                    db.Jsqxxzkssj = FltzCurrent_Hun.Jsqxxzkssj;
                    db.Jsqxxzjssj = FltzCurrent_Hun.Jsqxxzjssj;
                    db.Bsqxxzkssj = FltzCurrent_Hun.Bsqxxzkssj;
                    db.Bsqxxzjssj = FltzCurrent_Hun.Bsqxxzjssj;
                    db.SdpdgyLjcwzj = FltzCurrent_Hun.SdpdgyLjcwzj;
                    db.Zl1 = FltzCurrent_Hun.Zl1;
                    db.Vlfjjrj = FltzCurrent_Hun.Vlfjjrj;
                    db.Bhzhdgyxzkssj = FltzCurrent_Hun.Bhzhdgyxzkssj;
                    db.Bhzhdgyxzjssj = FltzCurrent_Hun.Bhzhdgyxzjssj;
                    db.Vfhbgz = FltzCurrent_Hun.Vfhbgz;
                    db.Dzxxlhkz = FltzCurrent_Hun.Dzxxlhkz;
                    db.Dljzgcsgj = FltzCurrent_Hun.Dljzgcsgj;
                    db.Blldhj1 = FltzCurrent_Hun.Blldhj1;
                    db.Bvfh11 = FltzCurrent_Hun.Bvfh11;
                    db.Gys = FltzCurrent_Hun.Gys;
                    db.Gzl_Is_Jjcx_Bz = FltzCurrent_Hun.Gzl_Is_Jjcx_Bz;
                    db.Zl2 = FltzCurrent_Hun.Zl2;
                    db.Sgrw = FltzCurrent_Hun.Sgrw;
                    db.Tlzzj = FltzCurrent_Hun.Tlzzj;
                    db.Jcj1 = FltzCurrent_Hun.Jcj1;
                    db.Bkfhjcj = FltzCurrent_Hun.Bkfhjcj;
                    db.Bgfysj = FltzCurrent_Hun.Bgfysj;
                    db.Bfjcj = FltzCurrent_Hun.Bfjcj;
                    db.Gcsl = FltzCurrent_Hun.Gcsl;
                    db.Sjkw = FltzCurrent_Hun.Sjkw;
                    db.Zl3 = FltzCurrent_Hun.Zl3;
                    db.Gclwzlx = FltzCurrent_Hun.Gclwzlx;
                    db.Qtf1 = FltzCurrent_Hun.Qtf1;
                    db.S = FltzCurrent_Hun.S;
                    db.Jsj1 = FltzCurrent_Hun.Jsj1;
                    db.Yjf1 = FltzCurrent_Hun.Yjf1;
                    db.Gcsjj = FltzCurrent_Hun.Gcsjj;
                    db.Jfss = FltzCurrent_Hun.Jfss;
                    db.Tms = FltzCurrent_Hun.Tms;
                    db.Tjglj = FltzCurrent_Hun.Tjglj;
                    // Ycs, Sbz, Sbjrw and Sbrw are copied here but are not filled in SetFile, so
                    // they carry whatever value FltzCurrent_Hun got from Convert.
                    db.Ycs = FltzCurrent_Hun.Ycs;
                    db.Sbz = FltzCurrent_Hun.Sbz;
                    db.Sbjrw = FltzCurrent_Hun.Sbjrw;
                    db.Sbrw = FltzCurrent_Hun.Sbrw;
                    db.Yxqgcsl = FltzCurrent_Hun.Yxqgcsl;
                    db.Sjkw2 = FltzCurrent_Hun.Sjkw2;
                    db.Slzb = FltzCurrent_Hun.Slzb;
                    db.Slml = FltzCurrent_Hun.Slml;
                    db.Tamc = FltzCurrent_Hun.Tamc;
                    db.Bzgzzd = FltzCurrent_Hun.Bzgzzd;
                    db.Zcddzj = FltzCurrent_Hun.Zcddzj;
                    db.Cj = FltzCurrent_Hun.Cj;
                    db.Scc = FltzCurrent_Hun.Scc;
                    db.Pgkd = FltzCurrent_Hun.Pgkd;
                    db.Ydsgj = FltzCurrent_Hun.Ydsgj;
                    db.Y = FltzCurrent_Hun.Y;
                    db.Z = FltzCurrent_Hun.Z;
                    db.X = FltzCurrent_Hun.X;
                    #endregion
                    // The list entry is updated only when Post reports success. On failure the
                    // grid keeps showing the old row.
                    if (db.Post())
                    {
                        // Finds the list entry whose Guid equals db.Guid and replaces it in place
                        // with a converted copy of db. db.Guid is not assigned in this method, so
                        // the lookup uses the value db holds after SelectList and Post. First
                        // throws an InvalidOperationException if no entry has that Guid. Replacing
                        // through the indexer makes the ObservableCollection raise a Replace
                        // notification.
                        JjcxFlShow_Hun[JjcxFlShow_Hun.IndexOf((from q in JjcxFlShow_Hun
                                                               where q.Guid == db.Guid
                                                               select q).First())] = db.Convert() as MyJjcxFl_Hun;
                        // Shown only after both the post and the list replacement have succeeded.
                        ShowMessage("更新Fltz成功!");
                    }
                    else
                    {
                        // Post returned false. db and the list are left as they were, and
                        // FltzCurrent_Hun still holds the unsaved values.
                        ShowError("更新Fltz失败!");
                    }
                }
                else
                {
                    // Reached when the count found no row or SearchCount threw.
                    ShowWarning(string.Empty, "更新的Fltz不存在!");
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs after a grid cell edit ends. It blocks edits to cells marked read-only and turns a
        /// changed value into an undo/redo step. The whole body sits in a try whose catch is empty,
        /// so any exception simply ends the method.
        /// </summary>
        public override void FgJjcxEndedEdit(object Fg)
        {
            try
            {

                // A null argument does nothing. An argument that is not a C1FlexGrid makes the
                // as-cast yield null, and the exception from the next line is swallowed by the
                // catch.
                if (Fg != null)
                {
                    C1FlexGrid fg = Fg as C1FlexGrid;
                    // Only an editor that is both focused and still editing is checked. Otherwise
                    // the method returns without doing anything.
                    if (fg.CurrentEditor.IsFocused && fg.CurrentEditor.IsEditing)
                    {
                        // A current cell with a row or column index of -1 is treated as an edit to
                        // quantities, which must not be typed here. The user is warned and the
                        // method returns.
                        if (fg.CurrentCell.RowIndex == -1 || fg.CurrentCell.ColumnIndex == -1)
                        {
                            MessageBox.Show("重要提醒:工程量不允许直接编辑修改,请在工程量软件中计算获得!!!");
                            return;
                        }
                        // Only the application's own CellEdit editor carries the status and old
                        // value this check needs. Other editors pass through unchecked.
                        if (fg.CurrentEditor is Alvorio.WPF.ZaoJia.Editor.CellEdit stbox)
                        {
                            // ReadStatus 1 marks a read-only column and 2 a read-only cell. Both
                            // warn the user to reselect the cell and press F2, then return before
                            // any undo step is recorded.
                            switch (stbox.ReadStatus)
                            {
                                // Read-only column: the method warns and stops.
                                case 1:
                                    Helper.MessageBox.Warning(App.MyApp.GetMainWindow(), "此列不可编辑,如果确定可以编辑,请选择需要重新编辑的单元格,并按\"F2\"再编辑", "提醒!");
                                    return;
                                // Read-only cell: the method warns and stops.
                                case 2:
                                    Helper.MessageBox.Warning(App.MyApp.GetMainWindow(), "此单元格不可编辑,如果确定可以编辑,请选择需要重新编辑的单元格,并按\"F2\"再编辑!", "提醒!");
                                    return;
                                // Any other status allows the edit, and the method goes on to
                                // compare the old and new values.
                                default:
                                    break;
                            }

                            // Compares the text before and after the edit as strings. An unchanged
                            // value records no step.
                            if (stbox.oldvalue != stbox.Text)
                            {
                                // A step is recorded only when the editor cannot undo on its own.
                                // When CanUndo is true, the new text is kept and only oldvalue is
                                // brought up to date below.
                                if (!stbox.CanUndo)
                                {
                                    HuanSuan h;
                                    // The type the editor reports decides how both values are
                                    // converted before they are stored in the HuanSuan step. An
                                    // unknown type is treated as a string.
                                    switch (stbox.type)
                                    {
                                        // String values are stored as they are, together with the
                                        // cell's key and Dt.
                                        case "string":
                                            h = new HuanSuan(Convert.ToString(stbox.oldvalue), Convert.ToString(stbox.Text), stbox.cell_Primary, stbox.Dt);
                                            SheetEditor.UndHuanSuan.DoHuanSuan(h);
                                            break;
                                        // Double values: an empty or null old value and an empty
                                        // new text both become "0" before parsing. For example,
                                        // old "" and new "12.5" record a step from 0 to 12.5.
                                        case "double":
                                            h = new HuanSuan(Convert.ToDouble(stbox.oldvalue == "" ? System.Convert.ToString(Decimal.Zero) : stbox.oldvalue==null?"0":stbox.oldvalue), Convert.ToDouble(stbox.Text == "" ? System.Convert.ToString(Decimal.Zero) : stbox.Text), stbox.cell_Primary, stbox.Dt);
                                            SheetEditor.UndHuanSuan.DoHuanSuan(h);
                                            break;
                                        // DateTime values are parsed as they are. An empty string
                                        // makes Convert.ToDateTime throw, which the outer catch
                                        // swallows, so no step is recorded.
                                        case "DateTime":
                                            h = new HuanSuan(Convert.ToDateTime(stbox.oldvalue), Convert.ToDateTime(stbox.Text), stbox.cell_Primary, stbox.Dt);
                                            SheetEditor.UndHuanSuan.DoHuanSuan(h);
                                            break;
                                        // Any other type name is handled the same way as "string".
                                        default:
                                            h = new HuanSuan(Convert.ToString(stbox.oldvalue), Convert.ToString(stbox.Text), stbox.cell_Primary, stbox.Dt);
                                            SheetEditor.UndHuanSuan.DoHuanSuan(h);
                                            break;
                                    }
                                    // Ends the grid's edit and puts the focus back on the grid
                                    // before the editor text is reset.
                                    fg.LastCellEditedEndEdit();
                                    fg.Select();
                                    fg.Focus();
                                    // The editor is put back to the old text after the step is
                                    // recorded. For example, with old "5" and new "7", a step from
                                    // 5 to 7 is recorded, the editor shows "5", and oldvalue stays
                                    // "5" after the next line.
                                    stbox.Text = stbox.oldvalue;
                                }
                                // Brings oldvalue up to date with the editor text. On the path
                                // without a recorded step this is the newly typed value; on the
                                // recorded path it is the restored old value.
                                stbox.oldvalue = stbox.Text;

                            }
                        }
                    }
                }
                // Reached on every path that did not return earlier or throw.
                return;
            }
            catch (Exception)
            {

            }

        }
        #endregion

    }
}
