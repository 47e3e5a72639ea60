/*
 * Holds the state behind a bid-clearing screen: a left-hand navigation tree, visibility flags for
 * the grid, user control, tip and export buttons, a query result table, and database and assembly
 * handles. The constructor builds the tree through ResetTree, and Tree_ItemClick routes clicks on
 * either child node by name to ResetDisplay. Import, check, display, locate and export steps are
 * virtual hooks whose base versions report success or do nothing, so that subclasses can supply
 * them. Progress goes out two ways: FireProcessChanged raises ProcessChanged to subscribers, and
 * qb_processEvent moves progress onto the WPF dispatcher thread before calling importProcess.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Win32;
using Microsoft.CSharp.RuntimeBinder;
using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;


namespace Alvorio.WPF.ZaoJia.QingBiao
{
    public partial class ClearanceReport : ModelBase, IDisposable
    {
        #region 变量定义
        protected DirectoryInfo tempDir;
        public object db;
        /// <summary>
        /// Held as the abstract ADO.NET DbConnection, so a connection from any provider can be
        /// stored here.
        /// </summary>
        public System.Data.Common.DbConnection conn;

        /// <summary>
        /// Icon passed to the root tree node by ResetTree, while cIcon goes to its two children;
        /// set both before calling ResetTree again, because the constructor's call runs while both
        /// are still null.
        /// </summary>
        public string pIcon;
        public string cIcon;

        private string _strArea;
        public string strArea
        {
            get
            {
                return _strArea;
            }
            set
            {
                _strArea = value;
            }
        }

        private string _strDQ;
        public string strDQ
        {
            get
            {
                return _strDQ;
            }
            set
            {
                _strDQ = value;
            }
        }
        private string _strDQ2;
        public string strDQ2
        {
            get
            {
                return _strDQ2;
            }
            set
            {
                _strDQ2 = value;
            }
        }

        private bool _IsBiaoDi;
        public bool IsBiaoDi
        {
            get
            {
                return _IsBiaoDi;
            }
            set
            {
                _IsBiaoDi = value;
            }
        }

        private bool _IsSqlite;
        public bool IsSqlite
        {
            get
            {
                return _IsSqlite;
            }
            set
            {
                _IsSqlite = value;
            }
        }

        private string _reportDir;
        private string reportDir
        {
            get { return _reportDir; }
            set
            {
                _reportDir = value;
            }
        }

        //更新、比对报告目录
        private string _pathZB;
        public string pathZB
        {
            get { return _pathZB; }
            set
            {
                _pathZB = value;
            }
        }

        //更新、比对报告目录
        private string _pathTB;
        public string pathTB
        {
            get { return _pathTB; }
            set
            {
                _pathTB = value;
            }
        }

        //查询结果
        private DataTable _result;
        public DataTable result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        /// <summary>
        /// Starts Collapsed, so the export control bound to it stays hidden until a caller sets it
        /// to Visible.
        /// </summary>
        private Visibility _ExportTbVisible = Visibility.Collapsed;
        public Visibility ExportTbVisible
        {
            get
            {
                return _ExportTbVisible;
            }
            set
            {
                _ExportTbVisible = value;
            }
        }

        /// <summary>
        /// Not initialised, so it starts as Visible, the zero value of the Visibility enum; the
        /// same holds for ucVisibility and TipVisibility below.
        /// </summary>
        private Visibility _fgVisibility;
        public Visibility fgVisibility
        {
            get
            {
                return _fgVisibility;
            }
            set
            {
                _fgVisibility = value;
            }
        }

        private Visibility _ucVisibility;
        public Visibility ucVisibility
        {
            get
            {
                return _ucVisibility;
            }
            set
            {
                _ucVisibility = value;
            }
        }

        private Visibility _TipVisibility;
        public Visibility TipVisibility
        {
            get
            {
                return _TipVisibility;
            }
            set
            {
                _TipVisibility = value;
            }
        }

        //界面Content
        private UserControl _displayUc = new UserControl();
        /// <summary>
        /// Starts as an empty UserControl instead of null, so a binding reads a valid element
        /// before any display is chosen.
        /// </summary>
        public UserControl displayUc
        {
            get { return _displayUc; }
            set
            {
                _displayUc = value;
            }
        }

        #endregion

        #region 左边的树

        /// <summary>
        /// Builds the tree at once so LstTreeView is never null after construction.
        /// </summary>
        public ClearanceReport()
        {
            ResetTree();
        }

        /// <summary>
        /// Builds a two-level tree: one blue root node with the clearing-file node and the
        /// comparison-file node as its children.
        /// </summary>
        public void ResetTree()
        {
            // Assigns a new collection on each call, so nodes from any earlier call are dropped
            // rather than duplicated.
            LstTreeView = new ObservableCollection<PropNodeItem>();

            PropNodeItem docNode = new PropNodeItem("项目清表", pIcon);
            docNode.ColorSet = Brushes.Blue;//node色
            LstTreeView.Add(docNode);

            PropNodeItem BBTrueNode = new PropNodeItem("工程（清表文件）", cIcon);
            PropNodeItem BBFalseNode = new PropNodeItem("工程（比对文件）", cIcon);
            docNode.Children.Add(BBTrueNode);
            docNode.Children.Add(BBFalseNode);
        }

        private ObservableCollection<PropNodeItem> _LstTreeView;
        public ObservableCollection<PropNodeItem> LstTreeView
        {
            get { return _LstTreeView; }
            set
            {
                _LstTreeView = value;
            }
        }

        public void Tree_ItemClick(object sender)
        {
            // Any sender must be a PropNodeItem, or the cast throws InvalidCastException; a null
            // sender throws NullReferenceException on the Name access.
            switch (((PropNodeItem)sender).Name)
            {
                // Both child nodes lead to the same ResetDisplay(0) call, and any other name, the
                // root included, matches no case and does nothing.
                case "工程（清表文件）":
                    ResetDisplay(0);
                    break;
                case "工程（比对文件）":
                    ResetDisplay(0);
                    break;
            }
        }

        #endregion

        //将“清标”功能模块中对外部程序的引用独立定义出来，子类只需要修改这些定义即可
        public virtual bool Init()
        {
            return true;
        }

        /// <summary>
        /// 导入招标文件xml
        /// </summary>
        /// <param name="filePathXml">招标文件路径</param>
        /// <returns></returns>
        public virtual bool ImportZBXml(string filePathXml)
        {
            return true;
        }

        /// <summary>
        /// 导入投标文件xml
        /// </summary>
        /// <param name="filePathXml">投标文件路径</param>
        /// <param name="nSP"></param>
        /// <returns></returns>
        public virtual bool ImportTBXml(string filePathXml, int nSP = 0)
        {
            return true;
        }

        /// <summary>
        /// 废标项检查
        /// </summary>
        /// <returns></returns>
        public virtual bool FhxCheck()
        {
            return true;
        }

        /// <summary>
        /// 审查结果展示
        /// </summary>
        /// <param name="itemName"></param>
        public virtual void DisplayResult(string itemName)
        {
        }

        /// <summary>
        /// Raised only through FireProcessChanged; the value rules for the percentage are given in
        /// that method's summary.
        /// </summary>
        public event EventHandler<ProcessEventArgs> ProcessChanged;
        /// <summary>
        /// 写进度表
        /// </summary>
        /// <param name="_Title">文本提示</param>
        /// <param name="_Value">百分比值：0-100。 -1：中止进度条，200：隐藏进度条, 300强制关闭进度窗口</param>
        public void FireProcessChanged(string _Title, int _Value, ProcessState _state = default(ProcessState))
        {
            // With no subscriber the event field is null, and this check skips the raise instead
            // of throwing.
            if (ProcessChanged != null)
                ProcessChanged(this, new ProcessEventArgs(_Title, _Value, _state));
        }

        /// <summary>
        /// 进度事件
        /// </summary>
        /// <param name="StepName"></param>
        /// <param name="DWName"></param>
        /// <param name="process"></param>
        void qb_processEvent(string StepName, string DWName,string DWGCName, int process)
        {
            // Invoke is synchronous, so the thread reporting progress waits until the UI thread
            // has run importProcess; this lets the callback fire from a worker thread without
            // touching UI state off the dispatcher.
            System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                // The step time is always passed as an empty string from this path.
                importProcess(StepName, process, "");
            }));
        }

        /// <summary>
        /// 进度调用 projectmainwindow处
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="percent"></param>
        /// <param name="stepUserTime"></param>
        public void importProcess(string stepName, int percent, string stepUserTime)
        {
        }
        #region 辅助功能
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// Finds the Window that holds an element, walking up the visual tree when needed; anything
        /// that is not a DependencyObject, null included, gives null.
        /// </summary>
        protected Window GetWindow(object element)
        {
            var dependencyObject = element as DependencyObject;
            if (dependencyObject != null)
            {
                // A Window element is returned as is; otherwise Window.GetWindow looks up the
                // window that hosts the element.
                var window = dependencyObject as Window ??
                    Window.GetWindow(dependencyObject);

                // When no window is found yet, the method recurses on the visual parent. For
                // example, a cell whose window lookup fails moves to its row, then to the grid,
                // until one resolves; at the top of the tree GetParent returns null and the result
                // is null.
                if (window == null)
                    return GetWindow(VisualTreeHelper.GetParent(dependencyObject));

                return window;
            }

            return null;
        }

        public string GetRowData(DataRowView row, string colName)
        {
            return "";
        }

        /// <summary>
        /// Copies the row references in collection order into a new List, so callers can use List
        /// methods; an empty collection gives an empty list.
        /// </summary>
        public List<DataRow> RowsToList(DataRowCollection rows)
        {
            System.Collections.Generic.List<DataRow> list = new List<DataRow>();
            foreach (DataRow row in rows)
            {
                list.Add(row);
            }
            return list;
        }

        #region Excute
        public DataView ExecuteDataView(string strSql)
        {
            return new DataView();
        }

        public int ExecuteFirstToInt(string strSql)
        {
            return 0;
        }

        public decimal ExecuteFirstToDecimal(string strSql)
        {
            return 0;
        }

        public void ExecuteNonQuery(string strSql)
        {

        }

        #endregion

        /// <summary>
        /// 核对清单双击事件
        /// </summary>
        public virtual void fg_DoubleClick(object _selTree, object _selFg)
        {
        }

        /// <summary>
        /// 错误定位
        /// </summary>
        /// <param name="treeName"></param>
        /// <param name="selFg"></param>
        public virtual void CallDingWei(string treeName, DataRowView selFg)
        {
        }

        /// <summary>
        /// 强制比对错误定位——投标文件编辑区
        /// </summary>
        /// <param name="treeName"></param>
        /// <param name="selFg"></param>
        /// <param name="dwgc"></param>
        public virtual void CallDingWei(string treeName, DataRowView selFg, ZaoJia_Property dwgc)
        {
          
        }

        #region 接口

        /// <summary>
        /// Excel表导出
        /// </summary>
        /// <param name="view"></param>
        public virtual void ExportTB(object view)
        {

        }

        private Visibility _ExportTBjxVisible = Visibility.Collapsed;
        public Visibility ExportTBjxVisible
        {
            get
            {
                return _ExportTBjxVisible;
            }
            set
            {
                _ExportTBjxVisible = value;
            }
        }

        /// <summary>
        /// 分析报告生成
        /// </summary>
        /// <param name="view"></param>
        public virtual void ExportTBjx(object view)
        {

        }
        #endregion

        #region  新增那儿实习
        /// <summary>
        /// Fields behind the read-only properties below; they have no setters, so only code in this
        /// class can assign them.
        /// </summary>
        private Assembly _assDataLib;
        private Assembly _assElvaLio;
        private Assembly _assQingBiao;
        private Type _typeDatabaseFactory;
        private Type _typeDatabase;

        /// <summary>
        /// 工程目录
        /// </summary>
        public string currentDir
        {
            // Always yields an empty string.
            get
            {
                return "" ;
            }
        }

        /// <summary>
        /// DataLib.dll  dll名
        /// </summary>
        public Assembly assDataLib
        { 
            get
            {
                return _assDataLib;
            }
        }

        public Assembly assElvaLio
        {
            get
            {
                return _assElvaLio;
            }
        }

        public Assembly assQingBiao
        {
            get
            {
                return _assQingBiao;
            }
        }

        /// <summary>
        /// Database.DatabaseFactory的类型
        /// </summary>
        public Type typeDatabaseFactory
        {
            get
            {
                return _typeDatabaseFactory;
            }
        }
        /// <summary>
        /// Database.Database的类型
        /// </summary>
        public Type typeDatabase
        {
            get
            {
                return _typeDatabase;
            }
        }
        #endregion


    }
}
