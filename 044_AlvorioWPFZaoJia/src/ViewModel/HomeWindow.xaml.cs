/*
 * Drives the start screen. On load it shows a register button when regInfo.xml is absent from the
 * application base directory, and shows the recent-files controls when DaoventityMrg.InitData
 * succeeds. Button handlers create and configure a QdChildWin or GCJSSHWin, show it, and close
 * QdMainWin._CuMainWin and/or this window. The open handlers join the chosen paths with '|' into
 * FilePath and put the list and the current path into the shared TextSelectMrg singleton, creating
 * one GCJSSHWin per file. The fgRecent grid holds GcFile rows: selecting a row updates FilePath,
 * and double-clicking opens the file by its extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using System.Xml;
using C1.WPF.FlexGrid;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows.Threading;
using System.Data.Odbc;
using ObraVan;
using WindowsFormsApplication1;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// HomeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HomeWindow : Window
    {
        /// <summary>
        /// Backing list for recent files; cleared together with the grid's ItemsSource when stored
        /// recent data is cleared.
        /// </summary>
        List<GcFile> gclist = new List<GcFile>();

        public OpHomeWindowFlag opHomeWindowFlag = OpHomeWindowFlag.Normal;
        public delegate void GetZzjDelegate();
        public event GetZzjDelegate GetZzjEvent;
        public OpHomeDel opHomeDel = OpHomeDel.Normal;
        /// <summary>
        /// Holds either the '|'-joined paths from an open dialog or the Location of the selected
        /// recent row, whichever was set last.
        /// </summary>
        public string FilePath = "";     //返回选择打开的文件路径
        /// <summary>
        /// Only the four "new"/calculate buttons are wired here.
        /// </summary>
        public HomeWindow()
        {
            InitializeComponent();



            #region 事件
            btnNewJssh.Click += new RoutedEventHandler(btnNewJssh_Click);  //新建计算书
            btnNewXm.Click += new RoutedEventHandler(btnNewXm_Click);  //新建工程
            btnJsZb.Click += new RoutedEventHandler(btnJsZb_Click);
            btnNewGc.Click += new RoutedEventHandler(btnNewGc_Click); //新建总表
            #endregion
        }

        private void HomeWindow_Loaded(object sender, RoutedEventArgs e)
        {
            btnNewJssh.ToolTip = "计算书";
            btnNewXm.ToolTip = "工程";
            btnNewGc.ToolTip = "清单总表";
            this.btnClear.ToolTip = "清空近期按钮";
            this.btnDel.ToolTip = "删除按钮编辑";

            // No registration file means the register button is made visible and given its
            // handler; otherwise it keeps its XAML state and has no handler attached.
            if (!File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "regInfo.xml"))
            {
                //如果没有授权文件，则弹出注册按钮，则显示注册按钮
                btnReg.Visibility = System.Windows.Visibility.Visible;
                btnReg.Click += new RoutedEventHandler(btnReg_Click);
            }

            // The clear, delete and open buttons, the recent grid and its label are made visible
            // only when InitData returns true.
            bool initDataResult = DaoventityMrg.InitData();
            if (initDataResult == true)
            {
                this.btnClear.Visibility = System.Windows.Visibility.Visible;
                this.btnDel.Visibility = System.Windows.Visibility.Visible;
                this.btnOpen.Visibility = System.Windows.Visibility.Visible;
                fgRecent.Visibility = System.Windows.Visibility.Visible;
                lab1_Copy.Visibility = System.Windows.Visibility.Visible;
            }

        }


        #region 首页面按钮事件
        /// <summary>
        /// Opens a new summary-table window from the example file MakeExampleFile reports, after
        /// checking that file exists. The window is shown before the main window is closed.
        /// </summary>
        private void btnNewGc_Click(object sender, RoutedEventArgs e) //新建总表
        {
            QdChildWin win = new QdChildWin();
            win.opWin = QdChildWin.OpWin.newGcWin;
            if (File.Exists(win.MakeExampleFile()) == false)
            {
                System.Windows.MessageBox.Show("指定的文件：" + QdUtils.GetTemplatePath("templates\\总表.gczhb") + "不存在。", "作业提示");
                return;
            }
            win.opInOut = OpenOrNewWin.OpNew;
            win.FilePath = win.MakeExampleFile();
            win._filePath = win.MakeExampleFile();
            win.Show();
            win.Title = "清单总表";   //设置标题
            // Publishes the new window's path through the shared TextSelectMrg singleton so other
            // code can read the current file.
            TextSelectMrg.GetInstance().stringVal = win.FilePath;
            QdMainWin._CuMainWin.Close();
        }

        /// <summary>
        /// Tests opHomeDel on a freshly constructed window, so the branch taken depends on
        /// QdChildWin's initial value. In the OpenAuth branch the window is configured but not
        /// shown here; otherwise it is shown with the example file.
        /// </summary>
        private void btnNewXm_Click(object sender, RoutedEventArgs e)   //新建工程
        {
            QdChildWin win = new QdChildWin();
            win.opWin = QdChildWin.OpWin.newGcWin;
            if (File.Exists(win.MakeExampleFile()) == false)
            {
                System.Windows.MessageBox.Show("指定的文件：" + QdUtils.GetTemplatePath("templates\\默认模板.qdgc") + "不存在。", "作业提示");
                return;
            }
            win.opInOut = OpenOrNewWin.OpNew;
            if (win.opHomeDel == OpHomeDel.OpenAuth)//授权请折录师
            {
                win.opHomeDel = OpHomeDel.OpenAuth;
                win.OriginFile = System.AppDomain.CurrentDomain.BaseDirectory + "templates/默认定额/每平方米折录师.GCZHB";
                win.ifCycle = 1;    //是否循环处理，计算书工具里做相关操作时需要循环
                win.allCycle = 4;
                win.cycleNum = 0;
                win.ifCalculateZyj(true);
                // Clearing first leaves exactly the two template paths queued, in this order. Both
                // are relative paths.
                win.FilesToOpen.Clear();
                win.FilesToOpen.Add("templates/默认定额/每平方米折录师.GCZHB");
                win.FilesToOpen.Add("templates/默认指标/每平方米折录师-水利（2）.SZGCZB");
                // opHomeDel is put back to Normal once the cycle settings and file queue are in
                // place.
                win.opHomeDel = OpHomeDel.Normal;
                win.opInOut = OpenOrNewWin.OpNew;
            }
            else
            {
                win.FilePath = win.MakeExampleFile();
                win.Show();
                win.Title = "新建工程";   //设置标题
            }
            QdMainWin._CuMainWin.Close();
        }

        /// <summary>
        /// Applies the same cycle setup as the OpenAuth branch of btnNewXm_Click, unconditionally.
        /// This handler neither shows the window nor closes any other window.
        /// </summary>
        private void btnJsZb_Click(object sender, RoutedEventArgs e)  //计算指标
        {
            QdChildWin win = new QdChildWin();
            win.opWin = QdChildWin.OpWin.newGcWin;


            win.opHomeDel = OpHomeDel.OpenAuth;
            win.OriginFile = System.AppDomain.CurrentDomain.BaseDirectory + "templates/默认定额/每平方米折录师.GCZHB";
            win.ifCycle = 1;    //是否循环处理，计算书工具里做相关操作时需要循环
            win.allCycle = 4;
            win.cycleNum = 0;
            win.ifCalculateZyj(true);
            win.FilesToOpen.Clear();
            win.FilesToOpen.Add("templates/默认定额/每平方米折录师.GCZHB");
            win.FilesToOpen.Add("templates/默认指标/每平方米折录师-水利（2）.SZGCZB");
            win.opHomeDel = OpHomeDel.Normal;
            win.opInOut = OpenOrNewWin.OpNew;
        }

        /// <summary>
        /// Opens a calculation-book window and closes the start screen.
        /// </summary>
        private void btnNewJssh_Click(object sender, RoutedEventArgs e)   //新建计算书
        {
            GCJSSHWin MainWindow = new GCJSSHWin();
            MainWindow.Show();
            Close();
        }

        /// <summary>
        /// Sets regFlag to 1 before calling RegisterMethod on a new, unshown child window.
        /// </summary>
        private void btnReg_Click(object sender, RoutedEventArgs e)
        {
            QdChildWin childWin = new QdChildWin();
            childWin.regFlag = 1;
            childWin.RegisterMethod();


        }
        /// <summary>
        /// Multi-select open for .szgczb and .qdgc files. Each selected file gets its own
        /// GCJSSHWin.
        /// </summary>
        private void btnOpenBack_Click(object sender, RoutedEventArgs e)  //清单折录-打开
        {

            string routePath = "";
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = "(*.szgczb,*.qdgc)|*.szgczb;*.qdgc";
            dialog.Multiselect = true;

            System.Windows.Forms.DialogResult dr = dialog.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                string[] path = dialog.FileNames;
                foreach (string item in path)
                {
                    // Example: "a.qdgc" and "b.szgczb" build "a.qdgc|b.szgczb|". The Substring
                    // below drops the trailing '|', which needs at least one selected file; an OK
                    // result provides that.
                    routePath += item + "|";
                }

                try
                {
                    routePath = routePath.Substring(0, routePath.Length - 1);
                    this.FilePath = routePath;

                    TextSelectMrg.GetInstance().listStr = dialog.FileNames.ToList();
                    foreach (string ele in TextSelectMrg.GetInstance().listStr)
                    {
                        // stringVal is set to the current file before its window is constructed
                        // and shown. It ends up holding the last selected path.
                        TextSelectMrg.GetInstance().stringVal = ele;
                        GCJSSHWin MainWindow = new GCJSSHWin();
                        MainWindow.opInOut = OpenOrNewWin.OpOpen;
                        MainWindow.Show();
                    }

                    if (QdMainWin._CuMainWin != null)
                    {
                        QdMainWin._CuMainWin.Close();
                    }
                    Close();
                }

                catch (Exception ex)
                {
                    // Any exception while opening the windows is reported as a damaged file;
                    // neither window is closed in that case.
                    System.Windows.MessageBox.Show("文件已损坏，无法打开", "作业提示");
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) //【取消按钮事件】
        {
            // Shuts down the whole application, not just this window.
            System.Windows.Application.Current.Shutdown();
        }

        private void btnOpenBtm_Click(object sender, RoutedEventArgs e)  //清单折录-打开
        {
            string routePath = "";
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            // Filter text is description|pattern pairs, so this gives two choices: the three
            // project extensions together, and .zb on its own.
            dialog.Filter = "(*.szgczb,*.qdgc,*.GCZHB)|*.szgczb;*.qdgc;*.GCZHB|(*.zb)|*.zb";
            dialog.Multiselect = true;
            System.Windows.Forms.DialogResult dr = dialog.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                string[] path = dialog.FileNames;
                foreach (string item in path)
                {
                    routePath += item + "|";
                }

                try
                {
                    routePath = routePath.Substring(0, routePath.Length - 1);
                    this.FilePath = routePath;

                    TextSelectMrg.GetInstance().listStr = dialog.FileNames.ToList();
                    foreach (string ele in TextSelectMrg.GetInstance().listStr)
                    {
                        TextSelectMrg.GetInstance().stringVal = ele;
                        GCJSSHWin MainWindow = new GCJSSHWin();
                        MainWindow.opInOut = OpenOrNewWin.OpOpen;
                        MainWindow.Show();
                    }

                    if (QdMainWin._CuMainWin != null)
                    {
                        QdMainWin._CuMainWin.Close();
                    }
                    Close();
                }

                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("文件已损坏，无法打开", "作业提示");
                }
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e) //【清空按钮事件】
        {
            // The grid and gclist are emptied only when ClearData reports success.
            if (DaoventityMrg.ClearData() == true)
            {
                gclist.Clear();
                fgRecent.ItemsSource = null;
            }
        }

        private void btnDel_Click(object sender, RoutedEventArgs e) //【删除按钮事件】
        {
            // Removes the row at the top of the current selection from the grid. No DaoventityMrg
            // call is made here.
            fgRecent.Rows.RemoveAt(fgRecent.Selection.TopRow);
        }

        private void fgRecent_SelectedItemChanged(object sender, EventArgs e)
        {
            // A negative TopRow means nothing is selected. Rows whose data item is not a GcFile
            // are ignored.
            if (fgRecent.Selection.TopRow < 0) return;
            GcFile gcfile = fgRecent.Rows[fgRecent.Selection.TopRow].DataItem as GcFile;
            if (gcfile == null) return;
            FilePath = gcfile.Location;
        }

        private void fgRecent_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The path is read from the cell two columns right of the selection's left column.
            string routePath = Convert.ToString(fgRecent[fgRecent.Selection.TopRow, fgRecent.Selection.LeftColumn + 2]);
            // Only the last dot-separated piece is used, as the extension. Example:
            // "C:\\a\\proj.pr" gives ["C:\\a\\proj","pr"] and so filetype 9. A path with no dot
            // becomes one element and falls to the else branch. Matching is case-sensitive.
            string[] filePath = routePath.Split(new char[] { '.' });      //获取点前的名称
            int filetype;
            string vercode = ".qdgc";
            if (filePath.Last() == "pr" || filePath.Last() == "hz")
            {
                if (filePath.Last() == "pr")
                {
                    filetype = 9;
                    QdChildWin win = new QdChildWin();
                    win.OpenQdgcByPath(routePath, vercode, filetype);
                    QdMainWin._CuMainWin.Close();
                    Close();

                }
                else if (filePath.Last() == "hz")
                {
                    filetype = 10;
                    QdChildWin win = new QdChildWin();
                    win.OpenQdgcByPath(routePath, vercode, filetype);
                    QdMainWin._CuMainWin.Close();
                    Close();

                }
            }
            else
            {
                // Any other extension opens in a calculation-book window. This window is closed
                // before the file is loaded.
                GCJSSHWin win = new GCJSSHWin();
                Close();
                win.OpenQdgcByFilePath(routePath);
            }

        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)   //【打开按钮事件】
        {
            string routePath = "";
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            // Same flow as the other open handlers, accepting .szgczb, .qdgc and .GCZHB.
            dialog.Filter = "(*.szgczb,*.qdgc,*.GCZHB)|*.szgczb;*.qdgc;*.GCZHB";
            dialog.Multiselect = true;
            System.Windows.Forms.DialogResult dr = dialog.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                string[] path = dialog.FileNames;
                foreach (string item in path)
                {
                    routePath += item + "|";
                }

                try
                {
                    routePath = routePath.Substring(0, routePath.Length - 1);
                    this.FilePath = routePath;

                    TextSelectMrg.GetInstance().listStr = dialog.FileNames.ToList();
                    foreach (string ele in TextSelectMrg.GetInstance().listStr)
                    {
                        TextSelectMrg.GetInstance().stringVal = ele;
                        GCJSSHWin MainWindow = new GCJSSHWin();
                        MainWindow.opInOut = OpenOrNewWin.OpOpen;
                        MainWindow.Show();
                    }

                    if (QdMainWin._CuMainWin != null)
                    {
                        QdMainWin._CuMainWin.Close();
                    }
                    Close();
                }

                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("文件已损坏，无法打开", "作业提示");
                }
            }
        }

        /// <summary>
        /// 删除指定节点
        /// </summary>
        /// <param name="path">具体文件路径</param>
        /// <param name="tagname">查找的节点</param>
        /// <param name="searchconditionAttributename">删除的字段</param>
        /// <param name="searchconditionAttributevalue">删除字段的值</param>
        public void DeleteXmlNode(string path, string tagname, string searchconditionAttributename, string searchconditionAttributevalue)
        {
            XmlDocument xmldocument = new XmlDocument();  //声明XMl文档类
            // With no resolver, the loaded file's external references such as DTDs are not
            // fetched.
            xmldocument.XmlResolver = null;
            xmldocument.Load(path);                       //指定XML的文件位置
            XmlNodeList nodeList = xmldocument.GetElementsByTagName(tagname);     //查找指定的节点名称
            for (int i = 0; i < nodeList.Count; i++)
            {
                foreach (XmlNode item in nodeList[i].ChildNodes)                  //获得该节点的所有子节点
                {
                    if (item.Name == searchconditionAttributename)                //查找子节点的属性
                    {
                        string attributevalue = item.Attributes[searchconditionAttributename].Value;
                        if (attributevalue == searchconditionAttributevalue)     //若属性值与给的值相同，则
                        {
                            nodeList[i].ParentNode.RemoveChild(nodeList[i]);     //删除指定的节点
                        }
                    }
                }
            }
            xmldocument.Save(path);
        }

        #endregion







    }

    #region 类
    /// <summary>
    /// Row type for the recent-files grid. Location is what a selection copies into
    /// HomeWindow.FilePath.
    /// </summary>
    public class GcFile
    {
        private string _Name;
        private string _Location;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
    }
    #endregion




}
