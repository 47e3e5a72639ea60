/*
 * Backs a WPF FlexGrid of ActionRecord rows for the current project: it keeps the loaded rows in
 * ListDezc and tracks the selection from grid events. It maps keyboard shortcuts onto the insert
 * and delete handlers. The project and its database path come from the shared
 * GCDWGJmainviewViewModel instance, read fresh on every access. Helper function objects are
 * created lazily on first use. LoadData supplies the record and numbering data that Dispose later
 * clears.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Assert.Assert;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XjzmHuansuanViewModel : ModelBase, IMvvmData, IDisposable
    {
        private string pgj;
        /// <summary>
        /// Unlike SelDezc, setting this raises a property-change notification, so bindings on
        /// tagGuid refresh.
        /// </summary>
        public string tagGuid
        {
            get
            {
                return pgj;
            }
            set
            {
                pgj = value;
                OnPropertyChanged("tagGuid");
            }
        }
        protected ActionRecord Ftzm;
        protected DezcGcxx gcxx;
        protected string SettingsPath;
        /// <summary>
        /// Uses an as-cast, so this is null when the shared project is not an XmProject_Data, and
        /// CurrentGcxx then throws NullReferenceException.
        /// </summary>
        protected XmProject_Data CurrentXmCore
        {
            get { return Alvorio.WPF.ZaoJia.ViewModel.ViewModelLocator.GetInstance<Alvorio.WPF.ZaoJia.ViewModel.GCDWGJmainviewViewModel>().ObjLCB_Project as XmProject_Data; }
        }

        public ZaoJia_Property CurrentGcxx
        {
            get { return CurrentXmCore.Project_Content; }
        }
        private CommonFunctions pgm;
        protected CommonFunctions commonFunctions
        {
            get
            {
                if (pgm == null)
                    pgm = new CommonFunctions();
                return pgm;
            }
        }
        private FzFunctions pgn;
        protected FzFunctions fzFunctions
        {
            get
            {
                if (pgn == null)
                    pgn = new FzFunctions();
                return pgn;
            }
        }
        private FzFunctionsCore pgo;
        protected FzFunctionsCore fzFunctionsCore
        {
            get { return pgo ?? (pgo = new FzFunctionsCore()); }
        }
        private YssFunctions pgp;
        protected YssFunctions yssFunctions
        {
            get
            {
                if (pgp == null)
                    pgp = new YssFunctions();
                return pgp;
            }
        }
        /// <summary>
        /// Kept separate from commonFunctions, so the two properties hold different CommonFunctions
        /// instances; Dispose disposes only this one.
        /// </summary>
        private CommonFunctions pgq;
        protected CommonFunctions comFunctions
        {
            get
            {
                if (pgq == null)
                    pgq = new CommonFunctions();
                return pgq;
            }
        }
        /// <summary>
        /// The setter swaps the whole collection without raising a change notification, so bindings
        /// to the old collection do not see a replacement made by ShowDezc.
        /// </summary>
        private RangeObservableCollection<ActionRecord> pgr;
        public RangeObservableCollection<ActionRecord> ListDezc
        {
            get { return pgr ?? (pgr = new RangeObservableCollection<ActionRecord>()); }
            set { pgr = value; }
        }
        private ActionRecord pgs;
        public ActionRecord SelDezc
        {
            get { return pgs; }
            set { pgs = value; }
        }
        private List<ActionRecord> pgt;
        /// <summary>
        /// 选中的所有第二什么
        /// </summary>
        public List<ActionRecord> SelDezcItems
        {
            get { return pgt ?? (pgt = new List<ActionRecord>()); }
            set { pgt = value; }
        }
        public string value_change;
        public UndoRedoData cmd;

        /// <param name="ftzm">第二什么资料</param>
        /// <param name="gcxx">本地工程各类编号等资料</param>
        public virtual void LoadData(ActionRecord ftzm, DezcGcxx gcxx)
        {
            this.Ftzm = ftzm;
            this.gcxx = gcxx;
        }

        /// <summary>
        /// Reading yssFunctions and comFunctions here creates them if they were never used, just so
        /// they can be disposed.
        /// </summary>
        public void Dispose()
        {
            value_change = "qwert";
            yssFunctions.Dispose();

            ListDezc.Clear();
            // The handler is detached after clearing, so the Clear still reaches
            // ListDezc_CollectionChanged if it is attached.
            ListDezc.CollectionChanged -= ListDezc_CollectionChanged;
            if (gcxx != null)
            {
                gcxx.Clear();
                gcxx = null;
            }
            CommonData = null;
            Ftzm = null;
            undoRedo = null;
            comFunctions.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Looks up a row by pkID in the cached list and reloads the list from the project database
        /// when there is no match; returns null if the reload also has no match.
        /// </summary>
        public ActionRecord ShowDezc(ActionRecord ftzm, int RcjID)
        {
            // With ftzm given, a match also needs FtzmGuid to equal ftzm.Guid; with null, the
            // first row with that pkID wins.
            ActionRecord selRcj = ftzm == null ? ListDezc.FirstOrDefault(o => o.pkID == RcjID) : ListDezc.FirstOrDefault(o => o.FtzmGuid == ftzm.Guid && o.pkID == RcjID);
            if (selRcj == null)
            {
                ListDezc.Clear();
                // 新增字段用*进行全加载
                string Sql = New_CommonSql.SQL_Dezc_Select(CurrentXmCore.Project_Custom.specialty_id, "*");
                // Loads every row for the project's specialty_id with all columns and replaces
                // ListDezc with the result.
                ListDezc = comFunctions.GetListBySql<ActionRecord>(CurrentGcxx.project_db_path, DataBaseConfig.DbProvider, Sql);
                // This second search ignores ftzm and matches on pkID alone.
                selRcj = ListDezc.FirstOrDefault(o => o.pkID == RcjID);
            }
            return selRcj;
        }

        private void ListDezc_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 一个使组合定额计算后数据可以及时刷新的方法,传入一个撤销重做命令
        /// </summary>
        /// <param name="cmd"></param>
        protected void InvalidateFixRow(UndoRedoData cmd)
        {
            //计算结果代号
            string hsCode = cmd.HsCode;
            // The ID is the part of HsCode before the first '|', so "12|x" gives 12. A non-numeric
            // first part makes int.Parse throw FormatException, and a null HsCode throws
            // NullReferenceException.
            int RcjID = int.Parse(hsCode.Split('|')[0]);
            ActionRecord selRcj = ShowDezc(null, RcjID);
        }

        #region 左键点击工序节点，显示工序内容public void fgDjZc_SelectionChanged(IList _SelItems = null)
        /// <summary>
        /// 左键点击工序节点，显示工序内容
        /// </summary>
        /// <param name="_SelItems"></param>
        public void fgDjZc_SelectionChanged(IList _SelItems = null)
        {
            // A null list leaves SelDezc unchanged, while an empty list sets it to null.
            if (_SelItems == null)
            {
                return;
            }

            // Only the first selected item is kept, and it becomes null if it is not an
            // ActionRecord.
            ActionRecord dezc = _SelItems.Count > 0 ? _SelItems[0] as ActionRecord : null;
            SelDezc = dezc;
        }
        #endregion
        #region 插入定额子目public void InsertDjzc(int intInsorAdd)
        /// <summary>
        /// 插入定额子目
        /// </summary>
        /// <param name="intInsorAdd">intInsorAdd=1:插入；intInsorAdd=2：添加</param>
        public void InsertDjzc(int intInsorAdd)
        {
           
        }
        /// <summary>
        /// 插入分部子目
        /// </summary>
        public void InsertFtzc(int RcjLb)
        {
            
        }
        #endregion
        #region 删除定额子目public void DeleteDezc()
        /// <summary>
        /// 删除定额子目
        /// </summary>
        public void DeleteDezc()
        {
            
        }

        public virtual void fgDjZc_BeginningEdit(C1.WPF.FlexGrid.CellEditEventArgs eventArgs) { }
        protected virtual void CheckedDel(ActionRecord selRcj)
        {
        }
        //锁定之后不允许做任何事
        protected virtual void CheckedLock(ActionRecord selRcj)
        {
        }
        #endregion
        #region 定额子目子目编辑完成事件public void fgDjZc_CellEditEnded(C1.WPF.FlexGrid.CellEditEventArgs eventArgs)
        /// <summary>
        /// 定额子目编辑完成事件
        /// </summary>
        /// <param name="eventArgs"></param>
        public void fgDjZc_CellEditEnded(C1.WPF.FlexGrid.CellEditEventArgs eventArgs)
        {

        }


        #endregion
        #region 快捷键事件fgDjZc_PreviewKeyDown
        //键盘事件
        /// <summary>
        /// 键盘事件
        /// </summary>
        public void fgDjZc_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The checks are separate ifs, so Insert on its own always calls InsertDjzc(1).
            if (e.Key == Key.Insert)
            {
                InsertDjzc(1);
            }
            // Add with LeftShift held calls InsertDjzc(2). Add with Insert held but LeftShift not
            // held falls to the else branch and calls InsertDjzc(1).
            if (e.Key == Key.Add && Keyboard.IsKeyDown(Key.LeftShift))
            {
                //添加一行
                InsertDjzc(2);
            }
            else if (e.Key == Key.Add && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.Insert)))
            {
                //插入一行
                InsertDjzc(1);
            }
            // Delete acts only while the left Ctrl key is held. Right Ctrl is not checked.
            if (e.Key == Key.Delete && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                DeleteDezc();
            }
        }
        #endregion

        #region 快捷键事件fgDjZc_PreviewKeyUp
        /// <summary>
        /// 快捷键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void fgDjZc_PreviewKeyUp(object sender, KeyEventArgs e)
        {
          
        }
        #endregion
            /// <summary>
        /// 载入数据之后直接载入辅材计算数据
        /// </summary>
        public void FuzhuHuanSuan()
        {
        }
    }
}
