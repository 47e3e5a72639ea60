/*
 * Loads a unit project's item rows into a list of view models and replays undo/redo records
 * against the stored items. InitDataView stores the project in dwgcData and builds ItemList from
 * the service's rows, leaving out rows whose dzlb is "4" or "8". ToggleItem later reuses
 * dwgcData's two keys on a thread-pool thread: it replays the shared UndoRedoData records through
 * ApplyUndoRedo, then refreshes unit names for the clipboard item. CopyZhys copies the field
 * values of one item record onto another, and several selection and confirmation members are empty
 * or return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common.App;
using Alvorio.WPF.ZaoJia.Common.Service;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Compile;
using Alvorio.WPF.ZaoJia.Common.IOHelper;
using Alvorio.WPF.ZaoJia.Component.Msg;
using Interface;
using Alvorio.WPF.ZaoJia.Model.LocalConfig;
using Alvorio.WPF.ZaoJia.CustomControl.Views;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Common.Extension;
using Alvorio.WPF.ZaoJia.Model.Print;
using Alvorio.WPF.ZaoJia.Gzycz.ViewModels.HelpWindow;
using System.Threading;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    /// <summary>
    /// 定额算量
    /// </summary>
    public partial class Csfy07YlViewModel : ModelBase, IRibbonViewModel, IDisposable
    {
        private string modeCode;
        private string stateCode;
        public string Caption;
        private EnumAzlb azlbType;
        private YssFunctions functions;

        /// <summary>
        /// Set only by a successful InitDataView; its dzqxxf and dwgcqx are the keys for every
        /// service lookup in ApplyUndoRedo, so they must be in place before ToggleItem replays any
        /// record.
        /// </summary>
        public ZaoJia_Property dwgcData
        {
            get;
            set;
        }
        /// <summary>
        /// An auto-property, so assigning it raises no change notification; InitDataView replaces
        /// the whole list rather than editing it.
        /// </summary>
        public List<GzyczModel> ItemList
        {
            get;
            set;
        }
        public string ItemCategory
        {
            // Reads always give null and assigned values are discarded.
            get { return null; }
            set { }
        }
        /// <summary>
        /// 检查定额库
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckDek()
        {
            // The base check accepts every library; an override returning false makes InitDataView
            // stop before dwgcData or ItemList change.
            return true;
        }


        /// <summary>
        /// 初始化显示定额数据
        /// </summary>
        /// <returns></returns>
        public virtual bool InitDataView(ZaoJia_Property obj)
        {
            // A null project returns false and leaves the previously loaded project and list as
            // they were.
            if (obj == null)
            {
                return false;
            }

            if (!CheckDek())
            {
                return false;
            }

            dwgcData = obj;
            // Example: rows with dzlb "2", "4" and "8" yield a one-item ItemList holding only the
            // "2" row.
            var q = from p in ServiceFactory.DdlServices.GetZhys(dwgcData.dzqxxf, dwgcData.dwgcqx)
                    where p.dzlb != "4" && p.dzlb != "8"
                    select new GzyczModel(p);

            ItemList = q.ToList();
            // Runs after ItemList is replaced, so the old list, if nothing else holds it, can be
            // reclaimed here; this call blocks the caller while it runs.
            GC.Collect();
            return true;
        }

        public void Dispose()
        {
        }

        public void CsqdInit(EnumAzlb azlb)
        {
        }

        public void AutoSel()
        {
        }

        public void AllNotSel()
        {
        }

        //确 定
        public bool BtnOk(Window view)
        {
            // Returns true without reading the window.
            return true;
        }


        private bool ConfirmSelection()
        {
            return true;
        }

        public Csfy07YlViewModel()
        {
        }

        /// <summary>
        /// 处理明细保存
        /// </summary>
        /// <returns></returns>
        private ZaoJia_GC_Zhys ApplyUndoRedo(UndoRedoData data, out bool changed, bool clearMode)
        {
            // changed becomes true only when at least one record's item is found in storage.
            changed = false;
            ZaoJia_GC_Zhys info = null, info2 = null;

            foreach (UndoRedoInfo r in data.ToCollection())
            {
                // Each record is matched to its stored item by dzm within the current project;
                // records with no stored item are skipped.
                info = ServiceFactory.ZhysServices.GetByID(dwgcData.dzqxxf, dwgcData.dwgcqx, r.Info.dzm);
                if (info == null)
                    continue;

                // For an undo the saved snapshot itself is written back; for a redo its fields are
                // copied onto the stored item according to FlagName and clearMode, and that item
                // is saved.
                if (r.COut) // 撤销
                {
                    info2 = r.Info;
                }
                else// 恢复
                {
                    info2 = info;
                    Copyto(info2, r.Info,r.FlagName,clearMode);
                }
                changed = true;

                // 更新定额单条数据
                ServiceFactory.ZhysServices.Update(info2);
            }

            // Returns the last record written, even if later records were skipped. Example: record
            // A found and record B missing returns A's written record with changed true; no
            // matches returns null.
            return info2;
        }

        /// <summary>
        /// 定级造价处-数据替换
        /// </summary>
        /// <param name="m"></param>
        public void ToggleItem(GzyczModel m)
        {
            // 开启线程
            ThreadPool.QueueUserWorkItem(a =>
            {
                // With no argument, the item selected in KJSL_LeftModel is used.
                if (m == null)
                    m = KJSL_LeftModel.SelectZhys;

                // Stops unless the item has a clipboard copy whose dzm, xh, dwgcqx and gclqx agree
                // with the item's dzm, xh, dwgcqx and dzxf.
                if (m == null ||
                    m.Clip == null || m.Clip.dzm != m.dzm ||
                    m.Clip.gclqx != m.dzxf || m.Clip.dwgcqx != m.dwgcqx ||
                    m.Clip.xh != m.xh)
                {
                    return;
                }

                List<string> updatedList = new List<string>();

                // Runs on a thread-pool thread, so the records in UndoRedoData.Singleton are
                // replayed against stored items away from the UI thread. The last argument is true
                // only for the cclf type, whose shared record set is cleared once it has been replayed.
                ZaoJia_GC_Zhys rObj = ApplyUndoRedo(UndoRedoData.Singleton,out bool r, KJSL_LeftModel.ClType == EnumClType.cclf);
                // The records are cleared after the replay, so they cannot be applied a second
                // time.
                if (KJSL_LeftModel.ClType == EnumClType.cclf)
                    UndoRedoData.Singleton.Clear();

                // Null means no record matched a stored item, so there is nothing to refresh.
                if(rObj==null)
                {
                    return;
                }
                updatedList.Add(rObj.debm);

                if (r && rObj != null)
                {
                    // Refreshes removed unit names under the clipboard item's dzxf and dwgcqx,
                    // passing the replayed item's debm together with the clipboard item's debm.
                    TemplateUtils.UpdRemovedUnitName(m.Clip.dzxf, m.Clip.dwgcqx, updatedList, m.Clip.debm);
                }
            });
        }


        private bool CopyZhys(ZaoJia_GC_Zhys target, ZaoJia_GC_Zhys source)
        {
            // Returns false and leaves target untouched when source is null.
            bool result = false;
            ZaoJia_GC_Zhys zhysObj = source;
            if (zhysObj != null)
            {
                // Plain field-by-field assignment; debm and xh are not among the copied fields.
                target.dkdzs = zhysObj.dkdzs;
                target.dzm = zhysObj.dzm;
                target.dkdzm = zhysObj.dkdzm;
                target.bgth = zhysObj.bgth;
                target.dkxh = zhysObj.dkxh;
                target.jsdwh = zhysObj.jsdwh;
                target.sbf = zhysObj.sbf;
                target.hj = zhysObj.hj;
                target.ljsl = zhysObj.ljsl;
                target.rgf = zhysObj.rgf;
                target.clf = zhysObj.clf;
                target.glf = zhysObj.glf;
                target.zcf = zhysObj.zcf;
                target.qtf = zhysObj.qtf;
                target.lrf = zhysObj.lrf;
                target.sf = zhysObj.sf;
                target.gljg = zhysObj.gljg;
                target.gsid = zhysObj.gsid;
                target.gsid2 = zhysObj.gsid2;
                target.xzid = zhysObj.xzid;
                target.eljl = zhysObj.eljl;
                target.dzlb = zhysObj.dzlb;
                target.gclb = zhysObj.gclb;
                target.jsff = zhysObj.jsff;
                target.kglbm = zhysObj.kglbm;
                target.dqxs = zhysObj.dqxs;
                target.zyfl = zhysObj.zyfl;
                target.addmethod = zhysObj.addmethod;
                target.sjrcb = zhysObj.sjrcb;
                target.sjcljcb = zhysObj.sjcljcb;
                target.sjrgjs = zhysObj.sjrgjs;
                target.sjcljjs = zhysObj.sjcljjs;
                target.jrhj = zhysObj.jrhj;
                target.cljrhj = zhysObj.cljrhj;
                target.qtfz = zhysObj.qtfz;
                target.zjf1 = zhysObj.zjf1;
                target.zjf2 = zhysObj.zjf2;
                target.zjf3 = zhysObj.zjf3;
                target.zjf4 = zhysObj.zjf4;
                target.zjf5 = zhysObj.zjf5;
                target.zjf6 = zhysObj.zjf6;
                target.qyf = zhysObj.qyf;
                target.xyjrf = zhysObj.xyjrf;
                target.js = zhysObj.js;
                target.gsjsbj = zhysObj.gsjsbj;
                target.csjl = zhysObj.csjl;
                target.csfw = zhysObj.csfw;
                result = true;
            }
            return result;
        }
    }
}
