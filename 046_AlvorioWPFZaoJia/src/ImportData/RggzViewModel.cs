/*
 * Base view model for an import dialog that merges resource records from RGGZ.lstAllMsg into the
 * tree node held in RcjTreeSel, while subclasses override the virtual init, confirm and rate
 * hooks. GcFlag picks between a CostItem node backed by GcTree and a ZaoJia_XM_Jcdw node backed by
 * XmTraditionalListVeiw0105. Records already under the node get their price and quantity fields
 * overwritten, and the rest are appended to ParentChildren and registered through
 * DictCommonHelper. A second overload instead sends one record through CmdHelper into the
 * undo/redo data in cmdData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ImportData
{
    public class RggzViewModel : ModelBase
    {
        /// <summary>
        /// Decides which branch both ImportRggz overloads take, and so whether RcjTreeSel.Tag must
        /// be a CostItem or a ZaoJia_XM_Jcdw.
        /// </summary>
        protected bool GcFlag = false;//为true工程量模式
        /// <summary>
        /// Passed by ref to CmdHelper, so after a single-record import it holds whatever command
        /// data that call left in it.
        /// </summary>
        protected UndoRedoData cmdData;
        protected RcjLeibie RcjTreeSel;
        public List<Object> lstContent = new List<Object>();
        public List<ImageSource> lstImages = new List<ImageSource>();
        protected TreeLx KindSelection = TreeLx.JSFQ;
        protected int SelectedCostIndex=0;

        protected RggzInfo _RgInfo;
        public RggzInfo RgInfo
        {
            get { return _RgInfo; }
            set { _RgInfo = value; }
        }

        public RggzViewModel()
        {
        }

        #region 功能方法
        /// <summary>
        /// 初始化这个UC界面
        /// </summary>
        /// <param name="index"></param>
        /// <param name="obj"></param>
        public virtual bool InitDataView(int index, Object obj,ZaoJia_Property selo,RcjLeibie tree,TreeLx lx)
        {
            // The base ignores every argument and reports success.
            return true;
        }

        /// <summary>
        /// 不同类型的人货机各自实现
        /// </summary>
        public virtual bool BtnOk()
        {
            return true;
        }

        protected virtual void DealXxj()
        {
        }
        /// <summary>
        /// The base ignores Zsrg and gives a rate of 0.
        /// </summary>
        protected virtual decimal GetImportRate(string Zsrg)
        {
            return 0;
        }

        #endregion

        #region 撤销重做实现方法

        private void ImportRggz(object obj)
        {
            // Only records whose XMBM and NUM are both non-empty and equal to those of RgInfo.Rggz
            // are taken, e.g. XMBM "A", NUM "1" keeps only rows with exactly "A" and "1"; when
            // Rggz is null the list is empty.
            List<GridRecord> lstRcj = RgInfo.Rggz == null ? new List<GridRecord>() : RGGZ.lstAllMsg.Where(p => p.XMBM != "" && p.XMBM == RgInfo.Rggz.XMBM && p.NUM != "" && p.NUM == RgInfo.Rggz.NUM).ToList();//同一工程同一单位下的资源
            // With no matching records nothing under the node is changed or marked.
            if (lstRcj.Count > 0 && RgInfo.Rggz != null)
            {
                if (GcFlag)
                {
                    // RcjTreeSel must be set and its Tag must be a CostItem, otherwise dezc is
                    // null and the next query throws.
                    CostItem dezc = RcjTreeSel.Tag as CostItem;

                    // Flattens the children of every GcTree row with the same GCID and GCMXID as
                    // the selected item, giving the records it can already update.
                    var oldList = (from n in GcTree.DataSource.Where(m => m.GCID == dezc.GCID && m.GCMXID == dezc.GCMXID)
                                  from m in n.Children
                                  select m).ToList();
                    List<GridRecord> lstInsert=new List<GridRecord>();
                    foreach(GridRecord r in lstRcj)
                    {
                        // In this branch an existing record is recognised by ID alone.
                        GridRecord selItem = oldList.Where(p => p.ID == r.ID).FirstOrDefault() as GridRecord;
                        if (selItem == null)
                        {
                            lstInsert.Add(r);

                        }
                        else
                        {
                            // The fields are copied group by group: unit prices and totals for
                            // materials, labour, machinery and management, then the combined
                            // total, material and transport costs and the remark.
                            selItem.LDDJ=r.LDDJ;
                            selItem.ZZJ=r.ZZJ;

                            selItem.CL=r.CL;
                            selItem.CLDJ=r.CLDJ;
                            selItem.ZCL=r.ZCL;

                            selItem.RGSL=r.RGSL;
                            selItem.RGDJ=r.RGDJ;
                            selItem.ZRGF=r.ZRGF;

                            selItem.JSL=r.JSL;
                            selItem.JSDJ=r.JSDJ;
                            selItem.ZJSF = r.ZJSF;

                            selItem.GL=r.GL;
                            selItem.GLDJ=r.GLDJ;
                            selItem.ZGL=r.ZGL;

                            selItem.ZHJ = r.ZHJ;
                            selItem.CLF=r.CLF;
                            selItem.DHF=r.DHF;
                            selItem.BZ=r.BZ;

                            dezc.HASSAVEMARK = true;
                            dezc.HASCHANGEMARK = true;
                        }
                    }
                    // Here the source records themselves, not copies, are appended and registered
                    // under dezc.Id and GCDEZCID.
                    dezc.ParentChildren.AddRange(lstInsert);
                    DictCommonHelper.AddRange<GridRecord, CostGroup>(lstInsert, dezc.Id, dezc.GCDEZCID);
                    // Reached whenever lstRcj had records, so the node is marked even when every
                    // record was an update.
                    dezc.HASSAVEMARK = true;
                    dezc.HASCHANGEMARK = true;
                }
                else
                {
                    ZaoJia_XM_Jcdw xmjp = RcjTreeSel.Tag as ZaoJia_XM_Jcdw;
                    // Existing records are scoped to rows sharing the selected node's JCDWID.
                    var oldList = XmTraditionalListVeiw0105.DataSource.Where(m => m.JCDWID == xmjp.JCDWID).ToList();
                    List<GridRecord> lstInsert = new List<GridRecord>();
                    foreach (GridRecord r in lstRcj)
                    {
                        // In this branch a match needs both RCJBH and LBBH to agree, since IDs of
                        // source records differ from those of the copies made below.
                        GridRecord selItem = oldList.Where(p => p.RCJBH == r.RCJBH && p.LBBH == r.LBBH).FirstOrDefault() as GridRecord;
                        if (selItem == null)
                        {
                            // A new ZaoJia_XM_Rcj is built from a copy of the record and
                            // initialised, then added to the node's Children, and the same copy
                            // is what goes into ParentChildren and the dictionary below.
                            ZaoJia_XM_Rcj x = new ZaoJia_XM_Rcj();
                            x = r.CopyToNew<ZaoJia_XM_Rcj>();
                            x.INITDATA();
                            x.HASCHANGEMARK = true;
                            x.HASSAVEMARK = true;

                            xmjp.Children.Add(x);
                            lstInsert.Add(x);

                        }
                        else
                        {
                            selItem.LDDJ = r.LDDJ;
                            selItem.ZZJ = r.ZZJ;

                            selItem.CL = r.CL;
                            selItem.CLDJ = r.CLDJ;
                            selItem.ZCL = r.ZCL;

                            selItem.RGSL = r.RGSL;
                            selItem.RGDJ = r.RGDJ;
                            selItem.ZRGF = r.ZRGF;

                            selItem.JSL = r.JSL;
                            selItem.JSDJ = r.JSDJ;
                            selItem.ZJSF = r.ZJSF;

                            selItem.GL = r.GL;
                            selItem.GLDJ = r.GLDJ;
                            selItem.ZGL = r.ZGL;

                            selItem.ZHJ = r.ZHJ;
                            selItem.CLF = r.CLF;
                            selItem.DHF = r.DHF;
                            selItem.BZ = r.BZ;

                            xmjp.HASSAVEMARK = true;
                            xmjp.HASCHANGEMARK = true;
                        }
                    }
                    xmjp.ParentChildren.AddRange(lstInsert);
                    // The copies are registered under the node's Id and JCDWID.
                    DictCommonHelper.AddRange<GridRecord, ZaoJia_XM_RcjHz>(lstInsert, xmjp.Id, xmjp.JCDWID);
                    xmjp.HASSAVEMARK = true;
                    xmjp.HASCHANGEMARK = true;
                }
            }

            return;
        }

        private void ImportRggz(GridRecord item)
        {
            if (GcFlag)
            {
                CostItem dezc = RcjTreeSel.Tag as CostItem;
                // Adds the single record through CmdHelper, which writes its command into cmdData
                // instead of changing the tree here.
                CmdHelper.SetAddGcRcj(dezc, item, ref cmdData);

                // Called with the same node that was passed to CmdHelper.
                Msgbox.Confirm(dezc);
            }
            else
            {
                ZaoJia_XM_Jcdw xmjp = RcjTreeSel.Tag as ZaoJia_XM_Jcdw;
                CmdHelper.SetAddXmRcj(xmjp, item, ref cmdData);

                Msgbox.Confirm(xmjp);
            }
        }        

        #endregion        
    }
}
