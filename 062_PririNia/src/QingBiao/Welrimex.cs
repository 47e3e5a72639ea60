/*
 * Runs a compliance check of a bid against a tender through one of two pipelines chosen by
 * IsNewQb, and exposes the results as bindable WPF properties. The IsNewQb pipeline drives a
 * QdHandle.QdFunctions object loaded by reflection and reads its SQLite tables through its own
 * connection. The other pipeline copies a working Access or SQLite database into a temp folder and
 * drives reflected import and checking assemblies through an Enterprise Library Database object.
 * Both share conn, so the calls run in order: Init, ImportZBXml, ImportTBXml, FhxCheck, then
 * DisplayResult for each tree node clicked. Each query helper branches on IsNewQb the same way,
 * and Dispose releases the connection.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Reflection;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Media;
using PririNia.Common;
using PririNia.Model;

namespace PririNia.QingBiao
{
    /// <summary>
    /// Holds the state of one checking session: which pipeline runs, the open connection, the
    /// imported file paths and the bound view state. In the IsNewQb pipeline the imports and
    /// FhxCheck return false rather than throw while qdFunctions is null. Init, the two imports and
    /// FhxCheck catch any exception, log it and return false; DisplayResult does not catch.
    /// </summary>
    public class Welrimex : GlobalZaoJia.ModelBase, IDisposable
    {
        /// <summary>
        /// Set before Init. Init, the imports, FhxCheck, DisplayResult and every query helper pick
        /// their branch from it. The two branches query different tables (QD_* versus PingBiao_*),
        /// so its value must match the pipeline that built the data.
        /// </summary>
        public bool IsNewQb = false;
        /// <summary>
        /// Temp folder holding the working database of the non-IsNewQb branch; Init creates a new
        /// one under a fresh GUID on each call.
        /// </summary>
        protected DirectoryInfo tempDir;
        /// <summary>
        /// Enterprise Library Database instance created in Init by DatabaseFactory.CreateDatabase.
        /// It is typed as object because that library is reached only by reflection, and it is
        /// passed as an argument to the reflected import and check methods.
        /// </summary>
        public object db;
        /// <summary>
        /// The one open connection of the session. The IsNewQb branch runs its commands on it
        /// directly; the other branch attaches it to each command built by db and passes it to the
        /// reflected import and check methods.
        /// </summary>
        public DbConnection conn;
        private string _strArea;
        private string _strDQ;
        private string _strDQ2;
        private DataTable _result;
        private Visibility _ExportTbVisible;
        private Visibility _fgVisibility;
        private Visibility _ucVisibility;
        private Visibility _TipVisibility;
        private UserControl _displayUc;
        private ObservableCollection<PropNodeItem> _LstTreeView;
        /// <summary>
        /// Instance of QdHandle.QdFunctions; null until Init creates it in the IsNewQb branch, and
        /// the IsNewQb paths of the imports and FhxCheck return false while it is null.
        /// </summary>
        private object qdFunctions;
        /// <summary>
        /// Never returns null: a null or empty backing value reads as "". strDQ and strDQ2 below
        /// behave the same way. strArea is passed to the QdFunctions constructor and to the DQInfo
        /// property of the importers.
        /// </summary>
        public string strArea
        {
            get
            {
                if (string.IsNullOrEmpty(_strArea))
                {
                    return "";
                }
                return _strArea;
            }
            set { _strArea = value; }
        }
        /// <summary>
        /// Compared with one region name in the constructor and in DisplayResult, where a match
        /// drops the zero-unit-price node and the zero-unit-price summary row.
        /// </summary>
        public string strDQ
        {
            get
            {
                if (string.IsNullOrEmpty(_strDQ))
                {
                    return "";
                }
                return _strDQ;
            }
            set { _strDQ = value; }
        }
        /// <summary>
        /// Name of a subfolder of currentDir, searched when an assembly file is missing from
        /// currentDir itself. It must be set before the first read of assElvaLio or assQingBiao,
        /// because those properties cache what they load.
        /// </summary>
        public string strDQ2
        {
            get
            {
                if (string.IsNullOrEmpty(_strDQ2))
                {
                    return "";
                }
                return _strDQ2;
            }
            set { _strDQ2 = value; }
        }
        /// <summary>
        /// Selects the bid unit key: BD001 when true, otherwise TestDw in the IsNewQb branch or
        /// TB001 in the other. The imports, FhxCheck and the 投标工程编号查看 view all derive the key from
        /// it, so it must not change between importing and viewing.
        /// </summary>
        public bool IsBiaoDi { get; set; }
        /// <summary>
        /// In the IsNewQb branch Init requires it to be true. In the other branch it picks CopyDB2
        /// and a SQLite connection over CopyDB and the ACE OLE DB provider, and it switches the SQL
        /// dialect used in FhxCheck and in the profit view.
        /// </summary>
        public bool IsSqlite { get; set; }
        protected string currentSelName { get; set; }
        /// <summary>
        /// File paths recorded by the IsNewQb imports: pathZB from ImportZBXml, and pathTB or
        /// pathKzj from ImportTBXml. FhxCheck imports those files again, so they hold the paths of
        /// the last import.
        /// </summary>
        public string pathZB { get; set; }
        public string pathTB { get; set; }
        public string pathKzj { get; set; }
        #region 公共属性
        /// <summary>
        /// 报告结果公共属性，用于窗口绑定显示
        /// </summary>
        public DataTable result
        {
            get { return _result; }
            // Setting result raises PropertyChanged so the bound grid reloads; DisplayResult
            // assigns a new DataTable in each case rather than editing the old one.
            set
            {
                _result = value;
                OnPropertyChanged("result");
            }
        }
        /// <summary>
        /// 导出投标按钮显示属性
        /// </summary>
        public Visibility ExportTbVisible
        {
            get { return _ExportTbVisible; }
            set
            {
                _ExportTbVisible = value;
                OnPropertyChanged("ExportTbVisible");
            }
        }
        /// <summary>
        /// fg表格显示属性
        /// </summary>
        public Visibility fgVisibility
        {
            get { return _fgVisibility; }
            set
            {
                _fgVisibility = value;
                OnPropertyChanged("fgVisibility");
            }
        }
        /// <summary>
        /// 用户自定义的界面显示属性
        /// </summary>
        public Visibility ucVisibility
        {
            get { return _ucVisibility; }
            set
            {
                _ucVisibility = value;
                OnPropertyChanged("ucVisibility");
            }
        }
        /// <summary>
        /// 提示信息显示属性
        /// </summary>
        public Visibility TipVisibility
        {
            get { return _TipVisibility; }
            set
            {
                _TipVisibility = value;
                OnPropertyChanged("TipVisibility");
            }
        }
        /// <summary>
        /// 用户自定义界面内容
        /// </summary>
        public UserControl displayUc
        {
            get { return _displayUc; }
            set
            {
                _displayUc = value;
                OnPropertyChanged("displayUc");
            }
        }
        #endregion
        /// <summary>
        /// Pack URIs of the images used for parent nodes (pIcon) and child nodes (cIcon) when the
        /// tree is built.
        /// </summary>
        public string pIcon = "pack://application:,,,/Alvorio.WPF.ZaoJia.Assert;component/Images/get.png";
        public string cIcon = "pack://application:,,,/Alvorio.WPF.ZaoJia.Assert;component/Images/New16.png";
        /// <summary>
        /// Sets the default visibilities and builds a two-level tree whose node names are the case
        /// labels of DisplayResult. A click passes a node's Mc unchanged, so a node name and its
        /// case label have to be renamed together.
        /// </summary>
        public Welrimex()
        {
            IsNewQb = false;
            ExportTbVisible = Visibility.Collapsed;//导出投标文件按钮默认隐藏
            ucVisibility = Visibility.Collapsed;//默认不显示自定义界面
            fgVisibility = Visibility.Visible;//默认显示表格
            LstTreeView = new ObservableCollection<PropNodeItem>();
            PropNodeItem p1 = new PropNodeItem() { Mc = "清标结果查看", Icon = pIcon };
            p1.Children.Add(new PropNodeItem() { Mc = "清单符合性检查", Icon = cIcon });
            p1.Children.Add(new PropNodeItem() { Mc = "措施项目符合性检查", Icon = cIcon });
            p1.Children.Add(new PropNodeItem() { Mc = "其他项目符合性检查", Icon = cIcon });
            p1.Children.Add(new PropNodeItem() { Mc = "取费检查", Icon = cIcon });
            p1.Children.Add(new PropNodeItem() { Mc = "计算错误检查", Icon = cIcon });
            // No setter has run yet when this line executes, so strDQ reads as "" here and this
            // node is added. DisplayResult reads strDQ again when it is called.
            if (strDQ != "贵州") //贵州需求移除
            {
                p1.Children.Add(new PropNodeItem() { Mc = "单价为零的清单项目", Icon = cIcon });
            }
            LstTreeView.Add(p1);

            // p1 is reused for the second root; the first root is already held by LstTreeView.
            p1 = new PropNodeItem() { Mc = "其他信息", Icon = pIcon };
            p1.Children.Add(new PropNodeItem() { Mc = "招标工程编号查看", Icon = cIcon });
            p1.Children.Add(new PropNodeItem() { Mc = "投标工程编号查看", Icon = cIcon });
            p1.Children.Add(new PropNodeItem() { Mc = "清单利润查看", Icon = cIcon });
            LstTreeView.Add(p1);
        }

        /// <summary>
        /// Replaces the tree with a single root that has no children. Clicking that root still
        /// shows the summary, because its Mc matches the summary case.
        /// </summary>
        public void ResetTree()
        {
            LstTreeView.Clear();

            PropNodeItem p1 = new PropNodeItem() { Mc = "清标结果查看", Icon = pIcon };
            LstTreeView.Add(p1);
        }
        public ObservableCollection<PropNodeItem> LstTreeView
        {
            get { return _LstTreeView; }
            set
            {
                _LstTreeView = value;
                OnPropertyChanged("LstTreeView");
            }
        }

        /// <summary>
        /// Expects the C1TreeView itself as sender. A missing selection, or a header that is not a
        /// PropNodeItem, is ignored; otherwise the node's Mc selects the view in DisplayResult.
        /// </summary>
        public void Tree_ItemClick(object sender)
        {
            if (sender == null) return;
            C1.WPF.C1TreeViewItem selectItem = (sender as C1.WPF.C1TreeView).SelectedItem;
            if (selectItem == null) return;
            PropNodeItem pItem = selectItem.Header as PropNodeItem;
            if (pItem == null) return;
            DisplayResult(pItem.Mc);
        }

        /// <summary>
        /// 评标初始化
        /// </summary>
        public virtual bool Init(string dbPath)
        {
            // Prepares the connection and helper objects for one pipeline and returns true only
            // when every step ran. In the IsNewQb branch dbPath names the SQLite file that
            // QdFunctions and conn share; the other branch ignores dbPath and builds its own
            // working database in a temp folder.
            try
            {
                if (IsNewQb)//新清标
                {
                    // The IsNewQb pipeline runs on SQLite only. If IsSqlite is false, or dbPath is
                    // empty, Init returns false before anything is loaded.
                    if (IsSqlite == false) return false;
                    GlobalZaoJia.WriteLog("符合性检查初始化001");
                    if (string.IsNullOrEmpty(dbPath)) return false;
                    #region 投标工程准备符合性检查
                    GlobalZaoJia.WriteLog("符合性检查初始化002");
                    // This assembly is loaded from a fixed bin subfolder under DirHelper.RootDir,
                    // unlike the other branch's assemblies, which come from currentDir.
                    Assembly assQdFunDll = Assembly.LoadFile(Path.Combine(DirHelper.RootDir, @"bin\AlvorioQingBiao\DataBaseInterFace.dll"));
                    GlobalZaoJia.WriteLog("符合性检查初始化003");
                    // The constructor takes four arguments and only the first, strArea, carries a
                    // value, so strArea must be set before Init.
                    qdFunctions = assQdFunDll.CreateInstance("QdHandle.QdFunctions", false,
                                           BindingFlags.Default, null, new object[] { strArea, null, null, null },
                                           null, null);
                    GlobalZaoJia.WriteLog("符合性检查初始化004");
                    MethodInfo mSetLogMode = qdFunctions.GetType().GetMethod("SetLogMode");
                    GlobalZaoJia.WriteLog("符合性检查初始化005");
                    // SetLogMode, Initial and SetDbPara run in this order before any import. The
                    // imports and FhxCheck then call further methods on the same instance.
                    mSetLogMode.Invoke(qdFunctions, new object[] { true, null });
                    MethodInfo minit = qdFunctions.GetType().GetMethod("Initial");
                    GlobalZaoJia.WriteLog("符合性检查初始化006");
                    minit.Invoke(qdFunctions, null);
                    GlobalZaoJia.WriteLog("符合性检查初始化007");
                    MethodInfo msetPara = qdFunctions.GetType().GetMethod("SetDbPara");
                    GlobalZaoJia.WriteLog("符合性检查初始化008");
                    // For example, dbPath C:\qb\a.db gives "Data Source=C:\qb\a.db;Version=3;".
                    // The same string goes to QdFunctions and to conn, so both work on one file.
                    string strcon = string.Format("Data Source={0};Version=3;", dbPath);
                    // The provider argument is an enum declared in the loaded assembly, so it is
                    // parsed by name from that assembly's type instead of being referenced at
                    // compile time.
                    msetPara.Invoke(qdFunctions, new object[] { strcon, Enum.Parse(assQdFunDll.GetType("DataBaseInterFace.DbProviderType"), "SQLite") });
                    // conn is the connection the query helpers use in this branch; it stays open
                    // until Dispose.
                    conn = new SQLiteConnection(strcon); ;
                    conn.Open();
                    GlobalZaoJia.WriteLog("符合性检查初始化009");
                    // Registers the Round class below as the two-argument scalar SQL function
                    // named round.
                    SQLiteFunction.RegisterFunction(typeof(Round));
                    #endregion
                }
                else//老清标
                {
                    //投标工程数据配置
                    #region 投标工程准备
                    //创建临时文件夹
                    string tempPath = System.IO.Path.GetTempPath();
                    // Each call uses a fresh GUID folder, so repeated Init calls do not reuse or
                    // overwrite an earlier working database.
                    string tempDirPath = Path.Combine(tempPath, "Alvorio", Guid.NewGuid().ToString());
                    tempDir = Directory.CreateDirectory(tempDirPath);
                    //创建符合性检查中使用的数据库
                    string _welrimexDbPath = Path.Combine(tempDirPath, "123.mdb");
                    if (!string.IsNullOrEmpty(_welrimexDbPath))
                    {
                        // The path of the working database is written to welrimex.txt in the root
                        // directory, so it can be located outside this class. Each Init overwrites
                        // it.
                        StreamWriter sw = new StreamWriter(DirHelper.RootDir + "\\welrimex.txt");
                        sw.Write(_welrimexDbPath);
                        sw.Close();
                    }

                    GlobalZaoJia.WriteLog("符合性检查初始化001");
                    // The core assembly is taken from currentDir when the file is there; otherwise
                    // it is taken from the strDQ2 subfolder. For example, with strDQ2 "X" the path
                    // becomes currentDir\X\ plus the DLL name.
                    Assembly assTemp = Assembly.LoadFile(File.Exists(Path.Combine(currentDir, "Alvorio.ZTB.Core.dll")) ? Path.Combine(currentDir, "Alvorio.ZTB.Core.dll") : Path.Combine(currentDir + "\\" + strDQ2, "Alvorio.ZTB.Core.dll"));
                    GlobalZaoJia.WriteLog("符合性检查初始化002");
                    Type tCopyDb = assTemp.GetType("Alvorio.ZTB.Core.ImportCommon");
                    GlobalZaoJia.WriteLog("符合性检查初始化003");
                    MethodInfo mCopyDb = null;
                    // CopyDB2 is the SQLite variant and CopyDB the Access variant. Both are static
                    // and receive only the target path; the connection opened below then works on
                    // the file at that path.
                    if (IsSqlite)
                    {
                        mCopyDb = tCopyDb.GetMethod("CopyDB2");
                    }
                    else
                    {
                        mCopyDb = tCopyDb.GetMethod("CopyDB");
                    }
                    GlobalZaoJia.WriteLog("符合性检查初始化004");
                    mCopyDb.Invoke(null, new object[] { _welrimexDbPath });
                    //创建符合性检查使用对象
                    GlobalZaoJia.WriteLog("符合性检查初始化005");
                    // The provider invariant name passed with the connection string decides which
                    // ADO.NET provider Enterprise Library uses: System.Data.SQLite, or
                    // System.Data.OleDb with the ACE 12.0 driver.
                    string cnStr = string.Empty;
                    if (IsSqlite)
                    {
                        cnStr = string.Format("Data Source={0};Version=3;", _welrimexDbPath);
                        db = typeDatabaseFactory.GetMethod("CreateDatabase", new Type[] { typeof(string), typeof(string) })
                             .Invoke(null, new object[] { cnStr, @"System.Data.SQLite" });
                    }
                    else
                    {
                        cnStr = "Provider=Microsoft.ACE.OLEDB.12.0;Persist Security Info=False;Data Source=" + _welrimexDbPath;
                        db = typeDatabaseFactory.GetMethod("CreateDatabase", new Type[] { typeof(string), typeof(string) })
                             .Invoke(null, new object[] { cnStr, @"System.Data.OleDb" });
                    }
                    GlobalZaoJia.WriteLog("符合性检查初始化006");
                    // The connection is created by the Database object so that it matches the
                    // provider chosen above. It is opened here and kept for the whole session.
                    conn = assDataLib.GetType("Microsoft.Practices.EnterpriseLibrary.Data.Database").GetMethod("CreateConnection").Invoke(db, null) as DbConnection;
                    GlobalZaoJia.WriteLog("符合性检查初始化007");
                    conn.Open();
                    GlobalZaoJia.WriteLog("符合性检查初始化008");
                    // For Access only, these three columns are changed to Text(255) before any
                    // check runs. FhxCheck later overwrites the stored codes in errorType with the
                    // itemtext values matched through ErrorTypeCode.itemvalue.
                    if (IsSqlite == false)
                    {
                        ExecuteNonQuery("Alter TABLE PingBiao_Eval_QingDanAccordCheck Alter COLUMN errorType Text(255) ");
                        ExecuteNonQuery("Alter TABLE PingBiao_Eval_MeasureAccordCheck Alter COLUMN errorType Text(255) ");
                        ExecuteNonQuery("Alter TABLE ErrorTypeCode Alter COLUMN itemvalue Text(255) ");
                    }
                    // Only the SQLite setup registers Round; the Access profit query uses format
                    // instead.
                    if (IsSqlite)
                    {
                        System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(Round));
                    }
                    GlobalZaoJia.WriteLog("符合性检查初始化009");
                    #endregion
                }
                return true;
            }
            catch (Exception ex)
            {
                GlobalZaoJia.WriteLog(ex.Message.ToString());
                // Reflected calls wrap their errors in TargetInvocationException, so the inner
                // message is the one that names the underlying cause.
                if (ex.InnerException != null)
                {
                    GlobalZaoJia.WriteLog(ex.InnerException.Message.ToString());
                }
                return false;
            }
        }
        /// <summary>
        /// 导入招标工程xml文件
        /// </summary>
        /// <param name="filePathXml">招标工程XML文件</param>
        public virtual bool ImportZBXml(string filePathXml)
        {
            // Imports the tender XML. In the IsNewQb branch the file goes through
            // QdFunctions.Import2Db with true as the first argument, where ImportTBXml passes
            // false, and its path is kept for FhxCheck. The other branch feeds it through a
            // reflected ZBImport object into db.
            try
            {
                if (IsNewQb)//新清标
                {
                    // pathZB is stored even when qdFunctions is null, so it always holds the last
                    // requested path.
                    pathZB = filePathXml;
                    if (qdFunctions != null)
                    {
                        // The eight parameter types pick one Import2Db overload. The fourth
                        // parameter is a by-ref string; Invoke writes any value returned there
                        // back into the argument array.
                        Type[] types = new Type[] { typeof(bool), typeof(string), typeof(string), typeof(string).MakeByRefType(), typeof(string), typeof(string), typeof(bool), typeof(bool) };
                        MethodInfo m = qdFunctions.GetType().GetMethod("Import2Db", types);
                        string strInfo = string.Empty;
                        // For the tender import the two unit arguments are null. ImportTBXml
                        // passes a unit key and a unit name in those places.
                        return (bool)m.Invoke(qdFunctions, new object[] { true, filePathXml, "guid", strInfo, null, null, true, false });
                    }
                    return false;
                }

                // Old pipeline: the import type is looked up by name in assElvaLio and given
                // strArea through DQInfo before importing.
                System.Type typeZbImport = assElvaLio.GetType("QingDanImport.ZBImport");
                object objZbImport = assElvaLio.CreateInstance("QingDanImport.ZBImport");
                typeZbImport.GetProperty("DQInfo").SetValue(objZbImport, strArea, null);
                // The progress event is bound by name to this class's public importProcess method.
                // That method's name and parameter list must fit the event's delegate type;
                // otherwise CreateDelegate throws and the import returns false.
                EventInfo eventInfo = typeZbImport.GetEvent("importProcess", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                Delegate dlt = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, "importProcess");
                eventInfo.AddEventHandler(objZbImport, dlt);
                // The DelInfo and ImportEco overloads are chosen by exact parameter types, with
                // typeDatabase standing in for the Database parameter. DelInfo runs first with the
                // same "guid" key, before ImportEco reads the XML.
                typeZbImport.GetMethod("DelInfo", new Type[] { typeof(string), typeDatabase, typeof(DbConnection) }).Invoke(
                    objZbImport, new object[] { "guid", db, conn });
                typeZbImport.GetMethod("ImportEco", new Type[] { typeof(string), typeof(string), typeDatabase, typeof(DbConnection) }).Invoke(
                    objZbImport, new object[] { "guid", filePathXml, db, conn });
                return true;
            }
            catch (Exception ex)
            {
                GlobalZaoJia.WriteLog(ex.Message.ToString());
                if (ex.InnerException != null)
                {
                    GlobalZaoJia.WriteLog(ex.InnerException.Message.ToString());
                }
                return false;
            }
        }
        /// <summary>
        /// 导入投标工程Xml文件
        /// </summary>
        /// <param name="filePathXml">投标工程XML文件</param>
        /// <param name="nSP">1 表示从评标导入清标 0 表示从单位工程导入清标</param>
        /// <returns></returns>
        public virtual bool ImportTBXml(string filePathXml,int nSP=0)
        {
            // Imports a bid XML. With nSP 0 the path is stored as pathKzj or pathTB depending on
            // IsBiaoDi, and the unit key follows IsBiaoDi. With nSP 1 the path is always stored as
            // pathKzj and the key is BD001. Any other nSP imports nothing: the IsNewQb branch
            // returns false and the other branch returns true.
            try
            {
                if (IsNewQb)//新清标
                {
                    if (qdFunctions != null)
                    {
                        Type[] types = new Type[] { typeof(bool), typeof(string), typeof(string), typeof(string).MakeByRefType(), typeof(string), typeof(string), typeof(bool), typeof(bool) };
                        MethodInfo m = qdFunctions.GetType().GetMethod("Import2Db", types);
                        string strInfo = string.Empty;
                        if (nSP == 0)
                        {
                            if (IsBiaoDi)
                            {
                                pathKzj = filePathXml;
                            }
                            else
                            {
                                pathTB = filePathXml;
                            }
                            // Passes unit key BD001 or TestDw with the unit name 投标单位. FhxCheck
                            // passes the same key to QingBiao and the same key and name to
                            // Eval2Db, so these literals have to stay in step.
                            return (bool)m.Invoke(qdFunctions, new object[] { false, filePathXml, "guid", strInfo, IsBiaoDi ? @"BD001" : @"TestDw", @"投标单位", true, false });
                        }
                        else if (nSP == 1)
                        {
                            pathKzj = filePathXml;
                            // nSP 1 imports under BD001 whatever IsBiaoDi is. FhxCheck imports
                            // pathKzj through ImportKzjFile when it is non-empty, and uses it for
                            // QingBiao only when IsBiaoDi is true.
                            return (bool)m.Invoke(qdFunctions, new object[] { false, filePathXml, "guid", strInfo, "BD001", @"投标单位", true, false});
                        }

                    }
                    return false;
                }

                System.Type typeZbImport = assElvaLio.GetType("QingDanImport.TBImport");
                object objZbImport = assElvaLio.CreateInstance("QingDanImport.TBImport");
                typeZbImport.GetProperty("DQInfo").SetValue(objZbImport, strArea, null);
                EventInfo eventInfo = typeZbImport.GetEvent("importProcess", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                Delegate dlt = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, "importProcess");
                eventInfo.AddEventHandler(objZbImport, dlt);
                // The old pipeline uses TB001 instead of TestDw as the regular bid key. CheckItem
                // in FhxCheck and the 投标工程编号查看 view use the same BD001/TB001 pair.
                if (nSP == 0)
                {
                    typeZbImport.GetMethod("DelInfo", new Type[] { typeof(string), typeof(string), typeDatabase, typeof(DbConnection) }).Invoke(
                        objZbImport, new object[] { "guid", IsBiaoDi ? @"BD001" : @"TB001", db, conn });
                    // ImportEco receives the unit key, the value 投标 and the file. CheckItem in
                    // FhxCheck receives the same key and value.
                    typeZbImport.GetMethod("ImportEco", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeDatabase, typeof(DbConnection) }).Invoke(
                        objZbImport, new object[] { "guid", IsBiaoDi ? @"BD001" : @"TB001", @"投标", filePathXml, db, conn });
                }
                else if (nSP == 1)
                {
                    typeZbImport.GetMethod("DelInfo", new Type[] { typeof(string), typeof(string), typeDatabase, typeof(DbConnection) }).Invoke(
                        objZbImport, new object[] { "guid", "BD001", db, conn });
                    typeZbImport.GetMethod("ImportEco", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeDatabase, typeof(DbConnection) }).Invoke(
                        objZbImport, new object[] { "guid", "BD001", "投标", filePathXml, db, conn });
                }
                return true;
            }
            catch (Exception ex)
            {
                GlobalZaoJia.WriteLog(ex.Message.ToString());
                if (ex.InnerException != null)
                {
                    GlobalZaoJia.WriteLog(ex.InnerException.Message.ToString());
                }
                return false;
            }
        }
        /// <summary>
        /// 符合性检查处理
        /// </summary>
        /// <returns></returns>
        public virtual bool FhxCheck()
        {
            // Runs the check on the imported data and then shows the summary view. The IsNewQb
            // branch imports the stored files into QdFunctions again, checks with QingBiao, writes
            // errors with Eval2Db and returns Eval2Db's flag. The other branch resets and rebuilds
            // the PingBiao_Eval_* tables through a reflected QingBiaoHelper, then turns stored
            // codes into text.
            try
            {
                if (IsNewQb)//新清标
                {
                    if (qdFunctions != null)
                    {
                        // pathZB comes from ImportZBXml. A false result from ImportZbFile stops
                        // the check before anything is evaluated.
                        if (!(bool)qdFunctions.GetType().GetMethod("ImportZbFile", new Type[] { typeof(string) }).Invoke(qdFunctions, new object[] { pathZB }))
                        {
                            return false;
                        }
                        // The second file is optional: an empty pathKzj skips this step, while a
                        // failed import of a given path stops the check.
                        if (!string.IsNullOrEmpty(pathKzj) && !(bool)qdFunctions.GetType().GetMethod("ImportKzjFile", new Type[] { typeof(string) }).Invoke(qdFunctions, new object[] { pathKzj }))
                        {
                            return false;
                        }
                        // The tolerance 0.1m is passed as is. The unit key ("BD001" when IsBiaoDi,
                        // else "TestDw") has to match the key the bid was imported under.
                        qdFunctions.GetType().GetMethod("QingBiao", new Type[] { typeof(string), typeof(string), typeof(decimal) }).Invoke(qdFunctions, new object[] { IsBiaoDi ? pathKzj : pathTB, IsBiaoDi ? @"BD001" : @"TestDw", 0.1m });
                        // Eval2Db gets the same key and unit name as ImportTBXml. The summary is
                        // refreshed before the flag is returned.
                        bool bFlag = (bool)qdFunctions.GetType().GetMethod("Eval2Db", new Type[] { typeof(string), typeof(string), typeof(string) }).Invoke(qdFunctions, new object[] { "guid", IsBiaoDi ? @"BD001" : @"TestDw", @"投标单位" });
                        DisplayResult("清标结果查看");
                        return bFlag;
                    }
                    return false;
                }
                // QingBiaoHelper progress is bound by name to the private qb_processEvent below,
                // which must keep that name and a matching parameter list.
                System.Type typeQingBiao = assQingBiao.GetType("Alvorio.PingBiao.QingBiao.QingBiaoHelper");
                object objQingBiao = assQingBiao.CreateInstance("Alvorio.PingBiao.QingBiao.QingBiaoHelper");
                EventInfo eventInfo = typeQingBiao.GetEvent("processEvent", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                Delegate dlt = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, "qb_processEvent");
                eventInfo.AddEventHandler(objQingBiao, dlt);
                //清空报告表
                typeQingBiao.GetMethod("QingBiaoReset", new Type[] { typeof(string), typeDatabase, typeof(DbConnection), typeof(string), typeof(string) }).Invoke(
                    objQingBiao, new object[] { "guid", db, conn, strArea, "1" });
                // CheckItem uses BD001 or TB001, the key that ImportTBXml uses in this branch when
                // nSP is 0.
                typeQingBiao.GetMethod("CheckItem", new Type[] { typeof(string), typeof(string), typeof(string), typeDatabase, typeof(DbConnection), typeof(string), typeof(string) }).Invoke(
                    objQingBiao, new object[] { "guid", IsBiaoDi ? "BD001" : "TB001", "投标", db, conn, strArea, "1" });


                // Each ErrorType is rewritten in place: <br/> becomes a line break, and single
                // quotes are doubled for the SQL literal. A value a<br/>b's is sent as 'a\nb''s'
                // and stored as a, a line break, then b's. RowGuid is escaped the same way.
                DataView dvErr = ExecuteDataView(string.Format("select RowGuid,ErrorType from PingBiao_Eval_OtherAccordCheck  "));
                foreach (DataRowView row in dvErr)
                {
                    ExecuteNonQuery(string.Format("update PingBiao_Eval_OtherAccordCheck set ErrorType='{0}' where RowGuid='{1}'", row[1].ToString().Replace(@"<br/>", "\n").Replace("'", "''"), row[0].ToString().Replace("'", "''")));
                }
                dvErr.Dispose();
                dvErr = null;
                #region 错误转换
                // These updates replace the stored codes 21 to 25 with text labels, only for rows
                // under BiaoDuanGuid 'guid'. They run after the <br/> rewrite, which leaves such
                // codes unchanged.
                ExecuteNonQuery("update PingBiao_Eval_OtherAccordCheck set ErrorType='暂列金额重复' where BiaoDuanGuid='guid' and ErrorType='21'");
                ExecuteNonQuery("update PingBiao_Eval_OtherAccordCheck set ErrorType='暂估材料重复' where BiaoDuanGuid='guid' and ErrorType='22'");
                ExecuteNonQuery("update PingBiao_Eval_OtherAccordCheck set ErrorType='专业工程暂估价重复' where BiaoDuanGuid='guid' and ErrorType='23'");
                ExecuteNonQuery("update PingBiao_Eval_OtherAccordCheck set ErrorType='计日工重复' where BiaoDuanGuid='guid' and ErrorType='24'");
                ExecuteNonQuery("update PingBiao_Eval_OtherAccordCheck set ErrorType='甲供材料重复' where BiaoDuanGuid='guid' and ErrorType='25'");
                // Access accepts UPDATE with INNER JOIN and changes only rows that have a matching
                // ErrorTypeCode.itemvalue. SQLite has no join in UPDATE, so a correlated subquery
                // is used there, and a row without a match gets a NULL errorType instead of
                // keeping its code.
                if (IsSqlite == false)
                {
                    ExecuteNonQuery("update PingBiao_Eval_QingDanAccordCheck a inner join ErrorTypeCode b on a.errorType=b.itemvalue set a.errorType=b.itemtext");
                    ExecuteNonQuery("update PingBiao_Eval_MeasureAccordCheck a inner join ErrorTypeCode b on a.errorType=b.itemvalue set a.errorType=b.itemtext");
                }
                else
                {
                    ExecuteNonQuery("update PingBiao_Eval_QingDanAccordCheck set errorType=(select itemtext from ErrorTypeCode where itemvalue=PingBiao_Eval_QingDanAccordCheck.errorType)");
                    ExecuteNonQuery("update PingBiao_Eval_MeasureAccordCheck set errorType=(select itemtext from ErrorTypeCode where itemvalue=PingBiao_Eval_MeasureAccordCheck.errorType)");
                }

                #endregion
                // The summary is shown as soon as the check finishes.
                DisplayResult("清标结果查看");
                return true;
            }
            catch (Exception ex)
            {
                GlobalZaoJia.WriteLog(ex.Message.ToString());
                if (ex.InnerException != null)
                {
                    GlobalZaoJia.WriteLog(ex.InnerException.Message.ToString());
                }
                return false;
            }
        }
        /// <summary>
        /// 显示处理结果
        /// </summary>
        /// <param name="itemName">显示方案名称</param>
        public virtual void DisplayResult(string itemName)
        {
            // Builds the DataTable for one view and assigns it to result; itemName is a tree
            // node's Mc. In each case the active pipeline's table and column names are aliased to
            // the same Chinese headers, so the grid shows the same columns for both pipelines.
            // Query errors are not caught here.
            currentSelName = itemName;
            string strSql = "";
            switch (itemName)
            {
                case "清标结果查看":
                    //清标结果查看
                    DataTable dtQbHz = new DataTable("QbHz");
                    dtQbHz.Columns.Add(new DataColumn("名称", typeof(string)));
                    dtQbHz.Columns.Add(new DataColumn("错误数", typeof(int)));

                    if (IsNewQb)
                    {
                        strSql = "select count(*) from QD_Eval_Errors where ErrorCode = '10'";
                    }
                    else
                    {
                        strSql = "select count(*) from PingBiao_Eval_QingDanAccordCheck";
                    }
                    DataRow drQB01 = dtQbHz.NewRow();
                    drQB01["名称"] = "清单符合性检查错误";
                    drQB01["错误数"] = ExecuteFirstToInt(strSql);
                    dtQbHz.Rows.Add(drQB01);

                    if (IsNewQb)
                    {
                        strSql = "select count(*) from QD_Eval_Errors where ErrorCode = '11' or ErrorCode = '22'";
                    }
                    else
                    {
                        strSql = "select count(*) from PingBiao_Eval_MeasureAccordCheck";
                    }
                    drQB01 = dtQbHz.NewRow();
                    drQB01["名称"] = "措施项目符合性检查错误";
                    drQB01["错误数"] = ExecuteFirstToInt(strSql);
                    dtQbHz.Rows.Add(drQB01);

                    if (IsNewQb)
                    {
                        strSql = "select count(*) from QD_Eval_Errors where ErrorCode = '12' or ErrorCode = '21'";
                    }
                    else
                    {
                        strSql = "select count(*) from PingBiao_Eval_OtherAccordCheck";
                    }
                    drQB01 = dtQbHz.NewRow();
                    drQB01["名称"] = "其他项目符合性检查错误";
                    drQB01["错误数"] = ExecuteFirstToInt(strSql);
                    dtQbHz.Rows.Add(drQB01);

                    if (IsNewQb)
                    {
                        strSql = "select count(*) from QD_Eval_Errors where ErrorCode = '20' and IsOK<>'1'";
                    }
                    else
                    {
                        // In the old pipeline only this count filters IsOK<>'1'; that pipeline's
                        // 取费检查 view lists all rows, including those with IsOK '1'.
                        strSql = "select count(*) from PingBiao_Eval_QuFeiCheck where IsOK<>'1'";
                    }
                    drQB01 = dtQbHz.NewRow();
                    drQB01["名称"] = "取费检查错误";
                    drQB01["错误数"] = ExecuteFirstToInt(strSql);
                    dtQbHz.Rows.Add(drQB01);

                    if (IsNewQb)
                    {
                        // LIKE '3%' matches every ErrorCode string that starts with 3, whatever
                        // follows it.
                        strSql = "select count(*) from QD_Eval_Errors where ErrorCode like '3%'";
                    }
                    else
                    {
                        strSql = "select count(*) from PingBiao_Eval_MathErrors ";
                    }
                    drQB01 = dtQbHz.NewRow();
                    drQB01["名称"] = "计算检查错误";
                    drQB01["错误数"] = ExecuteFirstToInt(strSql);
                    dtQbHz.Rows.Add(drQB01);

                    // strDQ is read here when the call runs, not when the object was constructed.
                    if (strDQ != "贵州") //贵州需求移除
                    {
                        // nlj adds the zero-price rows of the list table and of the measure table;
                        // 3 and 2 give a count of 5.
                        int nlj = 0;
                        if (IsNewQb)
                        {
                            strSql = "select count(*) from QD_TB_QingDan where Dj=0";
                        }
                        else
                        {
                            strSql = "select count(*) from PingBiao_TB_QingDanItem where ZongHeUnitPrice=0";
                        }
                        nlj += ExecuteFirstToInt(strSql);
                        if (IsNewQb)
                        {
                            strSql = "select count(*) from QD_TB_DanJiaCs where Dj=0";
                        }
                        else
                        {
                            strSql = "select count(*) from PingBiao_TB_MeasureItem where ZongHeUnitPrice=0";
                        }

                        nlj += ExecuteFirstToInt(strSql);
                        drQB01 = dtQbHz.NewRow();
                        drQB01["名称"] = "单价为零的清单数";
                        drQB01["错误数"] = nlj;
                        dtQbHz.Rows.Add(drQB01);
                    }

                    result = dtQbHz;
                    break;
                case "清单符合性检查":
                    //清单符合性检查错误
                    if (IsNewQb)
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称], Bh as [清单编号], Mc as [清单名称], Bz2 as [不符合原因], StrError as [错误项], StrRight as [正确项] from QD_Eval_Errors where ErrorCode = '10'";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称], QingDanNO as [清单编号],QingDanName as [清单名称],ErrorType as [不符合原因],ErrorContent as [错误项],RightContent  as [正确项] from PingBiao_Eval_QingDanAccordCheck ";
                    }
                    DataTable dtRsult = ExecuteDataView(strSql).ToTable();
                    // Each ~ in 错误项 and 正确项 is turned into a line break for display, so a~b shows
                    // as a and b on two lines. Other columns are left as they are.
                    foreach (DataRow dr in dtRsult.Rows)
                    {
                        if (dr["错误项"].ToString().Contains('~'))
                            dr["错误项"] = dr["错误项"].ToString().Replace('~', '\n');
                        if (dr["正确项"].ToString().Contains('~'))
                            dr["正确项"] = dr["正确项"].ToString().Replace('~', '\n');
                    }
                    result = dtRsult;
                    break;
                case "措施项目符合性检查":
                    //措施项目符合性检查错误
                    if (IsNewQb)
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称], Xh as [序号], Mc as [措施项目名称], Bz2 as [不符合原因], Summary as [描述信息], StrError as [错误项], StrRight as [正确项] from QD_Eval_Errors where ErrorCode = '11' or ErrorCode = '22'";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],XH as [序号],MeasureItemName as [措施项目名称],errorType as [不符合原因] ,ErrorDescription as [描述信息],ErrorContent as [错误项],RightContent as [正确项] from PingBiao_Eval_MeasureAccordCheck ";
                    }
                    result = ExecuteDataView(strSql).ToTable();
                    break;
                case "其他项目符合性检查":
                    //其他项目符合性检查错误
                    if (IsNewQb)
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称], Xh as [编号], Mc as [项目名称], Bz2 as [不符合原因], Summary as [错误定位], StrError as [错误项], StrRight as [正确项] from QD_Eval_Errors where ErrorCode = '12' or ErrorCode = '21' order by DanWeiGCNo";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],XH as [编号],ItemName as [项目名称],ErrorType as [不符合原因],ErrorDescription as [错误定位],ErrorContent as [错误项],RightContent as [正确项] from PingBiao_Eval_OtherAccordCheck order by DanWeiGCNo";
                    }
                    // Same ~ to line-break conversion as the list view.
                    DataTable dtRs = ExecuteDataView(strSql).ToTable();
                    foreach (DataRow dr in dtRs.Rows)
                    {
                        if (dr["错误项"].ToString().Contains('~'))
                            dr["错误项"] = dr["错误项"].ToString().Replace('~', '\n');
                        if (dr["正确项"].ToString().Contains('~'))
                            dr["正确项"] = dr["正确项"].ToString().Replace('~', '\n');
                    }
                    result = dtRs;
                    break;
                case "取费检查":
                    //取费检查错误
                    if (IsNewQb)
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称], Mc as [取费名称], NumA as [取费基数], NumB as [费率], StrRight as [投标金额], Bz2 as [规定费率], StrError as [计算金额], IsOK as [是否正确], Bz as [费用项类别] from QD_Eval_Errors where ErrorCode = '20' and IsOK <> '1'";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],QuFeiName as [取费名称],QuFeiJS as [取费基数],FeiLv as [费率],TouBiaoPriced as [投标金额],GuiDingFl as [规定费率],CalPrice as [计算金额],IsOK as [是否正确],FeiyongxLb as [费用项类别] from PingBiao_Eval_QuFeiCheck ";
                    }
                    // The rows are copied into a new table in which the 规定费率 column is double,
                    // whatever type the query returned. A cell that cannot be stored in its target
                    // column, such as non-numeric text in 规定费率, is skipped by the empty catch and
                    // stays DBNull.
                    DataTable dtF = ExecuteDataView(strSql).ToTable();
                    DataTable dtF2 = new DataTable("QF");
                    foreach (DataColumn dc in dtF.Columns)
                    {
                        if (dc.ColumnName == "规定费率")
                        {
                            dtF2.Columns.Add(new DataColumn("规定费率", typeof(double)));
                        }
                        else
                        {
                            dtF2.Columns.Add(new DataColumn(dc.ColumnName, dc.DataType));
                        }
                    }
                    // Columns are copied by position. This works because dtF2 was built from dtF's
                    // columns in the same order.
                    int nCount = dtF.Columns.Count;
                    foreach (DataRow dr in dtF.Rows)
                    {
                        DataRow dr2 = dtF2.NewRow();
                        for (int i = 0; i < nCount; i++)
                        {
                            try
                            {
                                if (dtF.Columns[i].ColumnName == "是否正确")
                                {
                                    // Only the string "1" becomes 正确; anything else, including 0,
                                    // empty or DBNull, becomes 错误.
                                    dr2[i] = dr[i].ToString() == "1" ? "正确" : "错误";
                                }
                                else
                                {
                                    dr2[i] = dr[i];
                                }

                            }
                            catch
                            {
                            }
                        }
                        dtF2.Rows.Add(dr2);
                    }
                    result = dtF2;
                    break;
                case "计算错误检查":
                    //计算错误检查
                    if (IsNewQb)
                    {
                        // The IsNewQb query fills the last nine headers with empty strings, so the
                        // result has the same 18 headers as the other branch.
                        strSql = "select DanWeiGCNo as [单位工程编号], DanWeiGCName as [单位工程名称], Summary as [公式], Bz as [特殊信息], Xh as [错误定位], Mc as [名称], StrRight as [合价], StrError as [计算金额], SubValue as [调整金额], '' as [单位], '' as [数量], '' as [单价], '' as [管理费], '' as [利润], '' as [人工费], '' as [材料费], '' as [机械费], '' as [风险费] from QD_Eval_Errors where ErrorCode like '3%' ";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],Formula as [公式],TSXX as [特殊信息],ErrorDW as [错误定位],Name as [名称],TotalPrice as [合价],CalTotalPrice as [计算金额],TiaoZhengPrice as [调整金额],UNIT as [单位],Quantity as [数量],UnitPrice as [单价],OverheadUnitPrice as [管理费],Profit as [利润],LaborUnitPrice as [人工费],MaterialUnitPrice as [材料费],MachineUnitPrice as [机械费],RiskUnitPrice as [风险费] from PingBiao_Eval_MathErrors ";
                    }
                    result = ExecuteDataView(strSql).ToTable();
                    break;
                case "单价为零的清单项目":
                    //单价为零的清单项目
                    if (IsNewQb)
                    {
                        // union all keeps every matching row of both tables, so the row count
                        // equals the summary's zero-price count.
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称], Bh as [项目编码], Mc as [项目名称], Dj as [综合单价] from QD_TB_QingDan where Dj=0 union all select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称], Bh as [项目编码], Mc as [项目名称], Dj as [综合单价] from QD_TB_DanJiaCs where Dj=0";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],QingDanNO as [项目编码],QingDanName as [项目名称],ZongHeUnitPrice as [综合单价] from PingBiao_TB_QingDanItem where ZongHeUnitPrice=0 union all select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],OrderNum as [项目编码],MeasureItemName as [项目名称],ZongHeUnitPrice as [综合单价] from PingBiao_TB_MeasureItem where ZongHeUnitPrice=0";
                    }
                    result = ExecuteDataView(strSql).ToTable();
                    break;
                // The parent node 其他信息 falls through to the tender unit list, so clicking the
                // parent shows the same table as its first child.
                case "其他信息":
                case "招标工程编号查看":
                    //招标工程编号查看
                    if (IsNewQb)
                    {
                        // GCType is '3' in the IsNewQb tables and '2' in the other branch's; the
                        // old tender list is also limited to DanWeiGuid 'ZB001'.
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称] from QD_ZB_DanWeiGc where GCType='3'";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称] from PingBiao_ZB_DanWeiGC where DanWeiGuid='ZB001' and GCType='2'";
                    }
                    result = ExecuteDataView(strSql).ToTable();
                    break;
                case "投标工程编号查看":
                    //投标工程编号查看
                    if (IsNewQb)
                    {
                        // The key is chosen from IsBiaoDi just as in the imports (BD001 versus
                        // TestDw or TB001), so this list shows the units stored under that key.
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称] from QD_TB_DanWeiGc where DanWeiGuid='" + (IsBiaoDi ? "BD001" : "TestDw") + "' and GCType='3'";
                    }
                    else
                    {
                        strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称] from PingBiao_ZB_DanWeiGC where DanWeiGuid='" + (IsBiaoDi ? "BD001" : "TB001") + "' and GCType='2'";
                    }
                    result = ExecuteDataView(strSql).ToTable();
                    break;
                case "清单利润查看":
                    //清单利润查看
                    if (IsNewQb)
                    {
                        // round(x, 2) keeps two decimal places: Lr 0.125 and Sl 3 give 0.375,
                        // shown as 0.38.
                        strSql = "select DanWeiGCNo as [单位工程编号], DanWeiGCName as [单位工程名称], Bh as [清单编号], Mc as [清单名称], Dj as [综合单价], Sl as [工程量], Hj as [综合合价], round(Lr*Sl, 2) as [利润合计] from QD_TB_QingDan";
                    }
                    else
                    {
                        // On Access, format(...,'0.##') returns text and drops trailing zeros, so
                        // 12.50 shows as 12.5; the SQLite query below returns a number rounded to
                        // two places.
                        if (IsSqlite == false)
                        {
                            strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],QingDanNO as [清单编号],QingDanName as [清单名称],ZongHeUnitPrice as [综合单价],Quantity as [工程量],ZongHeTotalPrice as [综合合价],format(Profit*Quantity,'0.##') as [利润合计] from PingBiao_TB_QingDanItem  ";
                        }
                        else//sqlite没有format帮助函数
                        {
                            strSql = "select DanWeiGCNo as [单位工程编号],DanWeiGCName as [单位工程名称],QingDanNO as [清单编号],QingDanName as [清单名称],ZongHeUnitPrice as [综合单价],Quantity as [工程量],ZongHeTotalPrice as [综合合价],round(Profit*Quantity, 2) as [利润合计] from PingBiao_TB_QingDanItem  ";
                        }
                    }
                    result = ExecuteDataView(strSql).ToTable();
                    break;
                default:
                    result = ExecuteDataView(strSql).ToTable();
                    break;
            }
        }

        #region 清标辅助函数
        [System.Reflection.Obfuscation(Exclude = true)]
        private void qb_processEvent(string StepName, string DWName, string DWGCName, int process)
        {
            // Joins the step, unit and project names without separators into one progress title
            // (A, B and C give 正在清标：ABC) and forwards the percentage.
            FireProcessChanged("正在清标：" + StepName + DWName + DWGCName, process, ProcessState.SetVal);
        }
        #endregion
        #region 辅助用函数
        /// <summary>
        /// 进度条方法
        /// </summary>
        public void FireProcessChanged(string _Title, int _Value,
            ProcessState _state = ProcessState.SetVal)
        {
        }
        /// <summary>
        /// 数据库导入进度条方法
        /// </summary>
        public void importProcess(string stepName, int percent, string stepUserTime)
        {
            // Handler bound by name to the importers' importProcess event. stepUserTime is
            // accepted to fit the event's delegate and is not passed on.
            FireProcessChanged(stepName, percent, ProcessState.SetVal);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Disposes only the connection; db and tempDir are just cleared as references.
            // Afterwards conn is null, so the IsNewQb helpers return null, 0 or nothing instead of
            // querying. Clearing result also empties the bound grid.
            result = null;
            tempDir = null;
            db = null;
            if (conn != null)
            {
                conn.Dispose();
                conn = null;
            }
        }
        /// <summary>
        /// 获取视图树窗口
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected Window GetWindow(object element)
        {
            DependencyObject depObj = element as DependencyObject;
            // This walks up the visual tree to the WelrimexView. If none is found, or it is not a
            // Window, the application's main window is used instead.
            while (depObj != null && !(depObj is WelrimexView))
            {
                depObj = VisualTreeHelper.GetParent(depObj);
            }
            Window win = null;
            if (depObj != null)
                win = depObj as Window;
            if (win == null)
            {
                win = Application.Current.MainWindow;
            }
            return win;
        }
        /// <summary>
        /// 获取行列数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public string GetRowData(DataRowView row, string colName)
        {
            try
            {
                // Any failure, such as a column name not in the row, yields "" instead of an
                // exception. A DBNull value also gives "" through ToString.
                return row[colName].ToString();
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 将DataRowCollection转换为List<DataRow>
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public List<DataRow> RowsToList(DataRowCollection rows)
        {
            // Copies the row references into a new list; the DataRow objects are still those of
            // the table.
            List<DataRow> lst = new List<DataRow>();
            foreach (DataRow dr in rows)
            {
                lst.Add(dr);
            }
            return lst;
        }
        /// <summary>
        /// 查询DataView
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataView ExecuteDataView(string strSql)
        {
            // In the IsNewQb branch the query runs on conn through a SQLiteDataAdapter with a
            // 600-second timeout, and the filled table is wrapped in a new DataView; without a
            // connection the result is null. The other branch builds the command through db,
            // attaches conn and lets Database.ExecuteDataView run it.
            if (IsNewQb)
            {
                if (conn != null)
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = strSql;
                        // The adapter is declared as DbDataAdapter but created as
                        // SQLiteDataAdapter, so this path relies on conn being the SQLite
                        // connection that Init opens.
                        using (System.Data.Common.DbDataAdapter adapter = new SQLiteDataAdapter())
                        {
                            adapter.SelectCommand = cmd;
                            adapter.SelectCommand.CommandTimeout = 600;
                            DataTable dt = new DataTable();
                            adapter.Fill(dt);
                            return new DataView(dt);
                        }
                    }
                }
                return null;
            }
            // GetSqlStringCommand and ExecuteDataView are found by name through typeDatabase; the
            // command is bound to the shared conn before it runs.
            DbCommand dbcmd = typeDatabase.GetMethod("GetSqlStringCommand").Invoke(db, new object[] { strSql }) as DbCommand;
            dbcmd.Connection = conn;
            return typeDatabase.GetMethod("ExecuteDataView", new Type[] { typeof(System.Data.Common.DbCommand) })
                 .Invoke(db, new object[] { dbcmd }) as DataView;


        }
        /// <summary>
        /// 返回首行首列
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public int ExecuteFirstToInt(string strSql)
        {
            // Convert.ToInt32 accepts the long that SQLite returns for count(*). A null scalar
            // gives 0, while DBNull throws.
            if (IsNewQb)
            {
                if (conn != null)
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = strSql;
                        cmd.CommandTimeout = 600;
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
                return 0;
            }
            DbCommand dbcmd = typeDatabase.GetMethod("GetSqlStringCommand").Invoke(db, new object[] { strSql }) as DbCommand;
            dbcmd.Connection = conn;
            return Convert.ToInt32(typeDatabase.GetMethod("ExecuteScalar", new Type[] { typeof(System.Data.Common.DbCommand) })
                 .Invoke(db, new object[] { dbcmd }));
        }
        /// <summary>
        /// 返回首行首列
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public decimal ExecuteFirstToDecimal(string strSql)
        {
            // Same flow as ExecuteFirstToInt, but the result is converted to decimal; it returns 0
            // when the IsNewQb branch has no connection.
            if (IsNewQb)
            {
                if (conn != null)
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = strSql;
                        cmd.CommandTimeout = 600;
                        return Convert.ToDecimal(cmd.ExecuteScalar());
                    }
                }
                return Decimal.Zero;
            }
            DbCommand dbcmd = typeDatabase.GetMethod("GetSqlStringCommand").Invoke(db, new object[] { strSql }) as DbCommand;
            dbcmd.Connection = conn;
            return Convert.ToDecimal(typeDatabase.GetMethod("ExecuteScalar", new Type[] { typeof(System.Data.Common.DbCommand) }).Invoke(db, new object[] { dbcmd }));
        }
        public void ExecuteNonQuery(string strSql)
        {
            // The IsNewQb branch ignores the call when conn is null. The other branch runs the
            // statement through db on conn; Init and FhxCheck use it for schema changes and result
            // rewrites.
            if (IsNewQb)
            {
                if (conn != null)
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = strSql;
                        cmd.CommandTimeout = 600;
                        cmd.ExecuteNonQuery();
                    }
                }
                return;
            }
            DbCommand dbcmd = typeDatabase.GetMethod("GetSqlStringCommand").Invoke(db, new object[] { strSql }) as DbCommand;
            dbcmd.Connection = conn;
            typeDatabase.GetMethod("ExecuteNonQuery", new Type[] { typeof(System.Data.Common.DbCommand) }).Invoke(db, new object[] { dbcmd });
        }
        #endregion
        #region 投标工程支持
        public virtual void ExportTB(object view)
        {
            MessageBox.Show("此功能未实现！");
        }
        #endregion
        #region 专家评审报告支持
        private Visibility _ExportTBjxVisible = Visibility.Collapsed;
        public Visibility ExportTBjxVisible
        {
            get { return _ExportTBjxVisible; }
            set
            {
                _ExportTBjxVisible = value;
                OnPropertyChanged("ExportTBjxVisible");
            }
        }
        public virtual void ExportTBjx(object view)
        {
            MessageBox.Show("此功能未实现！");
        }
        #endregion
        #region 临时文件
        private string _currentDir;
        /// <summary>
        /// Read once from DirHelper.GeXingHuaDir on first use and cached. The assembly properties
        /// below, Init's core-assembly path and the assembly resolver all build on it.
        /// </summary>
        public string currentDir
        {
            get
            {
                if (_currentDir == null)
                {
                    _currentDir = DirHelper.GeXingHuaDir;
                }
                return _currentDir;
            }
        }
        private Assembly _assDataLib;
        /// <summary>
        /// Enterprise Library Data is loaded once from currentDir with UnsafeLoadFrom and cached;
        /// typeDatabase, typeDatabaseFactory and typeDatabaseFactory2 are resolved from it.
        /// </summary>
        public Assembly assDataLib
        {
            get
            {
                if (_assDataLib == null)
                {
                    _assDataLib = Assembly.UnsafeLoadFrom(Path.Combine(currentDir, "Microsoft.Practices.EnterpriseLibrary.Data.dll"));
                }
                return _assDataLib;
            }
        }
        private Assembly _assElvaLio;
        /// <summary>
        /// Loaded on first use from currentDir, or from its strDQ2 subfolder when the file is not
        /// in currentDir. The result is cached, so a later change of strDQ2 does not change which
        /// file is used.
        /// </summary>
        public Assembly assElvaLio
        {
            get
            {
                if (_assElvaLio == null)
                {
                    _assElvaLio = System.Reflection.Assembly.LoadFile(File.Exists(Path.Combine(currentDir, "ElvaLio.dll")) ? Path.Combine(currentDir, "ElvaLio.dll") : Path.Combine(currentDir + "\\" + strDQ2, "ElvaLio.dll"));
                }
                return _assElvaLio;
            }
        }
        private Assembly _assQingBiao;
        /// <summary>
        /// Same lookup order and caching as assElvaLio.
        /// </summary>
        public Assembly assQingBiao
        {
            get
            {
                if (_assQingBiao == null)
                {
                    _assQingBiao = System.Reflection.Assembly.LoadFile(File.Exists(Path.Combine(currentDir, "Alvorio.PingBiao.QingBiao.dll")) ? Path.Combine(currentDir, "Alvorio.PingBiao.QingBiao.dll") : Path.Combine(currentDir + "\\" + strDQ2, "Alvorio.PingBiao.QingBiao.dll"));
                }
                return _assQingBiao;
            }
        }
        private Type _typeDatabaseFactory2;
        /// <summary>
        /// Looked up by full type name and cached; Assembly.GetType returns null when the name is
        /// not in the assembly.
        /// </summary>
        public Type typeDatabaseFactory2
        {
            get
            {
                if (_typeDatabaseFactory2 == null)
                {
                    _typeDatabaseFactory2 = assDataLib.GetType("Microsoft.Practices.EnterpriseLibrary.Data.GenericDatabase");
                }
                return _typeDatabaseFactory2;
            }
        }
        private Type _typeDatabaseFactory;
        public Type typeDatabaseFactory
        {
            get
            {
                if (_typeDatabaseFactory == null)
                {
                    _typeDatabaseFactory = assDataLib.GetType("Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory");
                }
                return _typeDatabaseFactory;
            }
        }
        private Type _typeDatabase;
        /// <summary>
        /// The Database type picks the method overloads of every reflected call that takes db. It
        /// is also used to call GetSqlStringCommand, ExecuteDataView, ExecuteScalar and
        /// ExecuteNonQuery on db.
        /// </summary>
        public Type typeDatabase
        {
            get
            {
                if (_typeDatabase == null)
                {
                    _typeDatabase = assDataLib.GetType("Microsoft.Practices.EnterpriseLibrary.Data.Database");
                }
                return _typeDatabase;
            }
        }

        /// <summary>
        /// Has the signature of an AppDomain.AssemblyResolve handler. The first three matched
        /// assemblies are loaded from the folder of the assembly that asked for them, while
        /// Enterprise Library Data and System.Data.SQLite come from currentDir. Names are matched
        /// with Contains on the full display name. Requests for .resources assemblies of the first
        /// three, any other name, and requests with no requesting assembly all return null.
        /// </summary>
        public Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.RequestingAssembly != null)
            {
                if (args.Name.Contains("Alvorio.ZTB.Core") && !args.Name.Contains("Alvorio.ZTB.Core.resources"))
                {
                    return Assembly.LoadFile(Path.Combine(Directory.GetParent(args.RequestingAssembly.Location).FullName, "Alvorio.ZTB.Core.dll"));
                }
                else if (args.Name.Contains("ElvaLio") && !args.Name.Contains("ElvaLio.resources"))
                {
                    return Assembly.LoadFile(Path.Combine(Directory.GetParent(args.RequestingAssembly.Location).FullName, "ElvaLio.dll"));
                }
                else if (args.Name.Contains("Alvorio.PingBiao.QingBiao") && !args.Name.Contains("Alvorio.PingBiao.QingBiao.resources"))
                {
                    return Assembly.LoadFile(Path.Combine(Directory.GetParent(args.RequestingAssembly.Location).FullName, "Alvorio.PingBiao.QingBiao.dll"));
                }
                else if (args.Name.Contains("Microsoft.Practices.EnterpriseLibrary.Data"))
                {
                    return Assembly.LoadFile(Path.Combine(currentDir, "Microsoft.Practices.EnterpriseLibrary.Data.dll"));
                }
                else if (args.Name.Contains("System.Data.SQLite"))
                {
                    return Assembly.LoadFile(Path.Combine(currentDir, "System.Data.SQLite.dll"));
                }
            }
            return null;
        }
        #endregion
         /// <summary>
         /// Registered as a two-argument scalar SQL function named round. It converts the value to
         /// decimal, so the rounding is done in decimal arithmetic rather than on the double that
         /// SQLite passes in.
         /// </summary>
         [SQLiteFunctionAttribute(Name = "round", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class Round : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                try
                {
                    decimal moneyting = Convert.ToDecimal(args[0]);
                    // Convert.ToInt32 rounds a fractional place count to even, so 2.5 places
                    // becomes 2. Math.Round accepts only 0 to 28 places, and any other count ends
                    // in the catch.
                    int nSpace = Convert.ToInt32(args[1]);
                    // Midpoints round away from zero: 2.345 to 2 places gives 2.35, and 2.355
                    // gives 2.36.
                    return Math.Round(moneyting, nSpace, MidpointRounding.AwayFromZero);
                }
                catch (Exception ex)
                {
                    // On failure the first argument is returned unchanged. A NULL value (DBNull)
                    // cannot be converted to decimal, so it comes back as NULL, and text such as
                    // 'abc' comes back as 'abc'. With no arguments the result is null.
                    GlobalZaoJia.WriteLog("SQLiteFunction.Round异常:" + ex.Message);
                    if (args != null && args.Count() > 0)
                    {
                        return args[0];
                    }
                    return null;
                }
            }
        }
    }
}
