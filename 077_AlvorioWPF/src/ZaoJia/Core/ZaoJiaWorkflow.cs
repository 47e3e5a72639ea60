/*
 * Base workflow model for a WPF screen that shows a two-node tree, imports a project-information
 * XML into a single-row property table, reports progress to the main window and wraps SQL helpers.
 * Tree nodes are built by ResetTree and route clicks to the virtual Tree_ItemClick, which records
 * the selected node name in currentSelName. Most Init, import, export and display hooks are
 * virtual with empty or always-true defaults for subclasses to replace. Optional library
 * assemblies are located by path under the application base directory and loaded on each property
 * read, and a nested SQLite scalar function supplies decimal rounding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;
using Alvorio.WPF.ZaoJia.Core.Workflow;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// 底表 负荷信息采集表
    /// </summary>
    public class ZaoJiaWorkflow : ModelBase, IDisposable
    {
        public string strArea { get; set; }
        public string strDQ { get; set; }
        public string strDQ2 { get; set; }
        public bool IsBiaoDi { get; set; }
        public bool IsSqlite { get; set; }

        
        public ZaoJiaWorkflow()
            : base()
        {
            // Both flags start true, and ResetTree runs last so that a new instance already has
            // its tree built and currentSelName set to the first node.
            IsBiaoDi = true;
            IsSqlite = true;

            ResetTree();

        }

        /// <summary>
        /// 左侧TreeView选中的节点名称
        /// </summary>
        protected string currentSelName { get; set; }

        public string pathZB { get; set; }
        public string pathTB { get; set; }
        public string pathKzj { get; set; }

        public DataTable result { get; set; }

        public Visibility ExportTbVisible { get; set; }
        public Visibility fgVisibility { get; set; }
        public Visibility ucVisibility { get; set; }
        public Visibility TipVisibility { get; set; }

        public UserControl displayUc { get; set; }
        ObservableCollection<PropNodeItem> lstTreeView;
        /// <summary>
        /// The setter only assigns the field; nothing in this property raises a change notification
        /// when the collection is replaced.
        /// </summary>
        public ObservableCollection<PropNodeItem> LstTreeView
        {
            get { return lstTreeView; }
            set { lstTreeView = value; }
        }

        public void ResetTree()
        {
            #region 定义左侧树结构节点
            // Each call builds a fresh collection, so nodes from an earlier call are dropped
            // rather than merged.
            LstTreeView = new ObservableCollection<PropNodeItem>();

            PropNodeItem mqbItem = new PropNodeItem("母线负荷信息采集表 (kW)", "Img/mx.png", false);
            mqbItem.mztype = "MQB";
            mqbItem.isexchange = true;

            // Binding the callback to the virtual method means a subclass override of
            // Tree_ItemClick receives clicks on both nodes.
            mqbItem.CallBack = Tree_ItemClick;

            LstTreeView.Add(mqbItem);


            // The two nodes are added in a fixed order, first MQB and then DL220, and only the
            // first is flagged with isexchange.
            PropNodeItem dl220Item = new PropNodeItem("110kV及以下负荷信息采集表 (kV)", "Img/mx.png", false);
            dl220Item.mztype = "DL220";
            dl220Item.isexchange = false;

            dl220Item.CallBack = Tree_ItemClick;

            LstTreeView.Add(dl220Item);
            #endregion


            // The default selection is the first node's Name, so code that reads currentSelName
            // before any click sees the MQB node.
            currentSelName = mqbItem.Name;
        }

        /// <summary>
        /// 左侧TreeView选中一项
        /// </summary>
        public virtual void Tree_ItemClick(object sender)
        {
            // A null or non-PropNodeItem sender fails the type test and leaves the previous
            // selection unchanged.
            if (sender is PropNodeItem)
            {
                PropNodeItem item = sender as PropNodeItem;
                currentSelName = item.Name;
            }
            return;
        }

        /// <summary>
        /// 初始化数据信息的加载
        /// </summary>
        /// <returns></returns>
        public virtual bool Init()
        {
            // The default implementation does no loading and reports success, so callers proceed
            // unless a subclass overrides it.
            return true;
        }

        /// <summary>
        /// 导入指标xml
        /// </summary>
        /// <param name="filePathXml"></param>
        public virtual bool ImportZbXml(string filePathXml)
        {
            try
            {
                // The directory is split before the existence check, so a bare file name yields an
                // empty folder name, and a null path throws inside the try and returns false.
                string dir = Path.GetDirectoryName(filePathXml); //获取文件路径
                string fileName = Path.GetFileName(filePathXml); //获取文件名字含文件后缀名

                string[] arrWorkPath = dir.Split('\\');
                // The last folder segment becomes the project name shown in the prompt, for
                // example a path ending in GC1 followed by the file name gives GC1.
                string dwgcName = arrWorkPath[arrWorkPath.Length - 1]; //导入的工程文件名称，一工程为单位导入指标库

                if (!File.Exists(filePathXml))
                {
                    MessageBox.Show("选择文件有误，请重新选择！");
                    return false;
                }

                ZaoJia_Property prop = null;
                // A file name without this substring only shows a message and still falls through
                // to return true.
                if (fileName.IndexOf("工程信息表") >= 0)
                {
                    if (MessageBox.Show("工程名称为：【" + dwgcName + "】，是否继续导入？", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {

                    }
                    else
                    {
                        // Answering No ends the import with false before anything is written.
                        return false;
                    }

                    // The parsed record is saved before the row count is taken, so the count
                    // includes it.
                    prop = TL.getModelFromXml<ZaoJia_Property>(filePathXml);
                    ClientModel.GetInstance.dtb.Update(prop);

                    string sql = "select count(*) from [ZaoJia_Property]";
                    int zb_versions = Core.TL.toInt(TL.qSql(sql).ToString());

                    string MaxGUID = TL.getGuid();

                    // Only when exactly one row exists is the table cleared, the record saved
                    // again and the version and GUID columns stamped; with zero rows nothing
                    // further happens, and with more than one only a warning is shown.
                    if (1 == zb_versions)
                    {
                        int nCount = ClientModel.GetInstance.db.ExecuteNonQuery("Delete From ZaoJia_Property");
                        if (nCount > 0)
                        {
                            ClientModel.GetInstance.dtb.Update(prop);
                            // The update has no WHERE clause, so it stamps both version numbers
                            // and the new GUID into every row, which after the delete and re-save
                            // is the single re-inserted record.
                            TL.ExecuteNonQuery("update [ZaoJia_Property] set ZB_VERSION = " + Core.TL.toDecimal(ClientModel.GetInstance.SoftwareVersion.ZB_VERSION) + "," + "TB_VERSION = " + Core.TL.toDecimal(ClientModel.GetInstance.SoftwareVersion.TB_VERSION) + "," + "MaxGUID = '" + MaxGUID + "'");
                            // The executable path is built by plain concatenation, so it depends
                            // on ApplicationBase ending with a separator.
                            System.Diagnostics.Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Client.exe");
                            TL.dispatcherHelper.Begin();
                        }
                    }
                    else if (1 < zb_versions)
                    {
                        MessageBox.Show("BRIRALIN-GCL-LCL-ZBK中存在多条信息，请保留1条");
                    }
                }
                else
                {
                    MessageBox.Show("工程信息表导入有误请重新选择");
                }
            }
            catch (Exception ex)
            {
                // Any exception in the import, including XML parsing or SQL failures, is shown as
                // text and turns the result into false.
                MessageBox.Pop(null, ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Default hooks: the import and check return true without doing work, and display does
        /// nothing.
        /// </summary>
        public virtual bool ImportTBXml(string filePathXml, int nSP = 0)
        {
            return true;
        }

        public virtual bool FhxCheck()
        {
            return true;
        }

        public virtual void DisplayResult(string itemName)
        {
            
        }



        #region 当前交互界面，数据加载进度条显示
        /// <summary>
        /// 开始一个数据处理过程，通知主界面各步骤的进度
        /// </summary>
        /// <param name="_Title">线程名称</param>
        /// <param name="_Value">线程执行的进度</param>
        /// <param name="_state"></param>
        public void FireProcessChanged(string _Title, int _Value, ProcessState _state = ProcessState.SetVal)
        {
            // The state argument is ignored and the elapsed-time text is always cleared to an
            // empty string.
            importProcess(_Title, _Value, ""); //直接调用时间处理
        }
        private void qb_processEvent(string StepName, string DWName, string DWGCName, int process)
        {
            // Only the step name and percentage are forwarded; the two name arguments are dropped.
            FireProcessChanged(StepName, process);
        }

        /// <summary>
        /// 导出底表时，显示进度条等待时间
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="percent"></param>
        /// <param name="stepUserTime"></param>
        public void importProcess(string stepName, int percent, string stepUserTime)
        {
            // Invoke runs the update on the UI thread and blocks the caller until it is applied,
            // so this can be called from a worker thread; the main window must be a MainWindow or
            // the cast throws.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MainWindow frm = ((MainWindow)Application.Current.MainWindow);

                frm.stepName.Text = stepName;
                // The percentage goes straight to the progress bar, whose WPF range coercion keeps
                // the shown value between its Minimum and Maximum.
                frm.processbar.Value = percent;
                frm.stepUserTime.Text = stepUserTime;


            }));

        }
        #endregion


        #region IDisposable接口实现
        /// <summary>
        /// Dispose releases nothing; it exists so the workflow can be used where IDisposable is
        /// expected.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion

        #region 界面
        protected Window GetWindow(object element)
        {
            // Returns null for any element that is not a Window, including null.
            return element as Window;
        }
        #endregion


        #region 数据访问辅助

        /// <summary>
        /// 获取DataRowView中指定字段的值
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public string GetRowData(DataRowView row, string colName)
        {
            // Null is returned for a null row, a missing column or a database null.
            if (row == null)
                return null;

            if (!row.Row.Table.Columns.Contains(colName))
                return null;

            if (row.Row.IsNull(colName))
            {
                return null;
            }
            else
            {
                // The as-cast returns null for non-string values too, so an integer cell holding 5
                // gives null rather than "5".
                return row.Row[colName] as string;
            }
        }

        /// <summary>
        /// 转化为list
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public List<DataRow> RowsToList(DataRowCollection rows)
        {
            List<DataRow> lst = new List<DataRow>();

            // A null collection yields an empty list; otherwise row references are copied, so
            // later changes to the table's row collection do not change this list's membership.
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    lst.Add(row);
                }
            }



            return lst;
        }

        /// <summary>
        /// 获取一个sql的dataview
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataView ExecuteDataView(string strSql)
        {
            return TL.getDataView(strSql);
        }

        /// <summary>
        /// 获取一个数值：如第一行第一列的数值
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public int ExecuteFirstToInt(string strSql)
        {
            // Both first-value helpers convert the first cell returned by TL.ExecuteFirst via TL's
            // conversion helpers.
            return TL.toInt(TL.ExecuteFirst(strSql));
        }

        /// <summary>
        /// 获取一个数值：如第一行第一列的数值
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public decimal ExecuteFirstToDecimal(string strSql)
        {
            return TL.toDecimal(TL.ExecuteFirst(strSql));
        }

        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="strSql"></param>
        public void ExecuteNonQuery(string strSql)
        {
            try
            {
                // Failures are caught and never rethrown, so callers cannot tell from this method
                // whether the statement ran.
                TL.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                string message = ex.Message;

                {
                    // The statement, error text and database file path are written to the log
                    // before any dialog is shown.
                    log.WriteLogToFile(strSql);

                    log.WriteLogToFile("执行语句错误：" + message);
                    log.WriteLogToFile("打开文件路径：" + ClientModel.GetInstance.dtb.FilePath);

                    // A locked-database error shows its own dialog and then the general error
                    // dialog as well, so the user sees two messages.
                    if (message.IndexOf("database is locked") >= 0)
                    {
                        MessageBox.Error("数据库被锁定，请关闭所有杆塔，重启小助手试试。");
                    }

                    MessageBox.Error(strSql + "  执行错误：" + message);
                }
            }
        }

        /// <summary>
        /// 当在左侧控制节点双击时，父窗口赋值
        /// </summary>
        /// <param name="_selTree"></param>
        /// <param name="_selFg"></param>
        public virtual void fg_DoubleClick(object _selTree, object _selFg)
        {

        }

        /// <summary>
        /// 工程定位
        /// </summary>
        /// <param name="selFg"></param>
        public virtual void CallDingWei(string treeName, DataRowView selFg)
        {
            // The two-argument overload tells the user locating is unsupported, while the
            // three-argument overload returns silently.
            MessageBox.Information("暂不支持该数据的查看与定位！");
            return;
        }
        public virtual void CallDingWei(string treeName, DataRowView selFg, ZaoJia_Property dwgc)
        {
            return;
        }


        public virtual void ExportTB(object view)
        {
        }

        private Visibility exportTBjxVisible;
        /// <summary>
        /// 指标表导出功能是否可见
        /// </summary>
        public Visibility ExportTBjxVisible
        {
            // Plain backing field with no change notification.
            get { return exportTBjxVisible; }
            set { exportTBjxVisible = value; }
        }

        /// <summary>
        /// 指标表导出功能
        /// </summary>
        /// <param name="view"></param>
        public virtual void ExportTBjx(object view)
        {

        }

        /// <summary>
        /// 当前exe在的路径
        /// </summary>
        public string currentDir
        {
            get
            {
                // Other paths here are appended directly to this value, so they rely on it ending
                // with a directory separator.
                return AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
        }

        /// <summary>
        /// 超经典导出的库文件
        /// </summary>
        public Assembly assDataLib
        {
            get
            {
                // Each read checks the file and calls Assembly.LoadFile again; a missing file
                // gives null.
                string path = currentDir + "Alvorio.WPF.ZaoJia.DataLib1.dll";
                if (File.Exists(path))
                {
                    return Assembly.LoadFile(path);
                }

                return null;
            }
        }

        /// <summary>
        /// 超经典的wpfers转pdf写入库文件
        /// </summary>
        public Assembly assElvaLio
        {
            get
            {
                string path = currentDir + "qd\\ElvaLio.dll";
                if (File.Exists(path))
                {
                    return Assembly.LoadFile(path);
                }

                return null;
            }
        }

        /// <summary>
        /// 超经典的卡片导出库文件
        /// </summary>
        public Assembly assQingBiao
        {
            get
            {
                string path = currentDir + "bin\\cartridge.dll";
                if (File.Exists(path))
                {
                    return Assembly.LoadFile(path);
                }

                return null;
            }
        }

        /// <summary>
        /// 超经典的类型: Alvorio.WPF.ZaoJia.DataLib1.DatabaseFactory2
        /// </summary>
        public Type typeDatabaseFactory2
        {
            get
            {
                // Each type getter reads assDataLib, so it returns null when the library file is
                // absent or when GetType finds no type with that full name.
                Assembly ass = assDataLib;
                if (ass != null)
                {
                    return ass.GetType("Alvorio.WPF.ZaoJia.DataLib1.DatabaseFactory2");
                }
                return null;
            }
        }

        /// <summary>
        /// 超经典的类型: Alvorio.WPF.ZaoJia.DataLib1.DatabaseFactory
        /// </summary>
        public Type typeDatabaseFactory
        {
            get
            {
                Assembly ass = assDataLib;
                if (ass != null)
                {
                    return ass.GetType("Alvorio.WPF.ZaoJia.DataLib1.DatabaseFactory");
                }
                return null;
            }
        }

        /// <summary>
        /// 超经典的类型: Alvorio.WPF.ZaoJia.DataLib1.Database
        /// </summary>
        public Type typeDatabase
        {
            get
            {
                Assembly ass = assDataLib;
                if (ass != null)
                {
                    return ass.GetType("Alvorio.WPF.ZaoJia.DataLib1.Database");
                }
                return null;
            }
        }

        //超经典处理
        public Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // When attached to AppDomain.AssemblyResolve, any requested name containing this text
            // is answered with the library file; other names return null so resolution continues
            // elsewhere.
            if (args.Name.Contains("Alvorio.WPF.ZaoJia.DataLib1"))
            {
                return assDataLib;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// 数据库中的round函数：按指定小数位数四舍五入
        /// </summary>
        [SQLiteFunction(Name = "round", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class Round : SQLiteFunction
        {
            /// <summary>
            /// The attribute declares a two-argument scalar SQL function named round; the first
            /// argument is the value and the second the number of decimal places.
            /// </summary>
            public override object Invoke(object[] args)
            {
                // A SQL NULL input yields SQL NULL instead of throwing in the conversion below.
                if (args[0] == null || args[0] == DBNull.Value)
                {
                    return DBNull.Value;
                }

                // The value is converted to decimal before rounding, so a double such as 2.675 is
                // rounded in decimal form rather than as binary floating point, and values beyond
                // decimal's range throw OverflowException.
                decimal value = Convert.ToDecimal(args[0]);
                int digits = Convert.ToInt32(args[1]);
                // Midpoints round away from zero, so with 2 digits 2.345 gives 2.35 and 2.355
                // gives 2.36. digits outside 0 to 28 throws
                // ArgumentOutOfRangeException.
                return Math.Round(value, digits, MidpointRounding.AwayFromZero);
            }
        }
    }
}
