/*
 * Lets the user run a set of rule checks on Word documents through a Python backend, optionally
 * reformat the documents first, and export them into a chosen folder. When the control loads, it
 * builds one anbiaoCheckPoint row per rule on the UI thread and then starts CheckFormat on a
 * background thread. That thread calls the backend, marks the rows it reports as failed, and marks
 * the rest as done. UI updates from the background thread are posted through the Dispatcher. The
 * shared errorCount and the fileName map decide whether export is offered and where the files go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Threading;
using QBTool.Bizlogic.QingBiaoModel;
using System.IO;

using Newtonsoft.Json;
using QBTool.Bizlogic.QingBiaoCommon;
using QBTool.Common;




using System.Diagnostics;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Diagnostics.Eventing.Reader;
using Alvorio.KF11b.Bizlogic.Util;
using QBTool.ZTBIntelligentEvaluation;
namespace QBTool.UserControls.anbiaoUC
{
    /// <summary>
    /// anbiaoCheckResult.xaml 的交互逻辑
    /// </summary>
    public partial class anbiaoCheckResult : UserControl
    {
        public const string FitTag = "OK";

        /// <summary>
        /// Sets up the file-name map and counters before InitializeComponent, so they exist before
        /// the Loaded handler reads them.
        /// </summary>
        public anbiaoCheckResult()
        {
            fileName = new Dictionary<string,string>();
            errorCount = 0;
            IsNeedFormat = false;
            InitializeComponent();
        }


        /// <summary>
        /// Runs on the UI thread. The check-point list is therefore built synchronously by
        /// InitUserControls(0) before the background check thread starts and begins looking up rows
        /// by tag.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Registers the Aspose.Words license from the machine setting before any document work
            // in this control.
            Aspose.Words.License lic = new Aspose.Words.License();
            lic.SetLicense(Aspose.Words.MachineSetting.LicensePath);
            // Only the optimise button can appear at load, and only when isFormat is set. The
            // export button stays hidden until Set_View shows it after a clean check.
            if (isFormat)
            {
                btnYouHua.Visibility = System.Windows.Visibility.Visible;
                btnExectFile.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnYouHua.Visibility = System.Windows.Visibility.Collapsed;
                btnExectFile.Visibility = System.Windows.Visibility.Collapsed;
            }

            InitUserControls(0);

            // Keys are file names without extension, and values start as the full input paths. Two
            // inputs with the same stem, for example a\x.docx and b\x.doc, make Add throw, because
            // keys must be unique.
            foreach (string str in filePath)
            {
                fileName.Add(System.IO.Path.GetFileNameWithoutExtension(str),str);
            }


            // Background thread, so the backend calls do not block the UI. IsBackground lets the
            // process exit while a check is still running.
            Thread threadInit = new Thread(new ThreadStart(CheckFormat));
            threadInit.IsBackground = true;
            threadInit.Start();
        }

        /// <summary>
        /// Sent as anbiaoFormatPath in every backend request this control makes.
        /// </summary>
        public string anbiaoFormatPath { get; set; }

        /// <summary>
        /// Input document paths. After a successful optimise pass they are replaced with the paths
        /// returned by the backend.
        /// </summary>
        public string[] filePath { get; set; }

        /// <summary>
        /// Decides at load time whether the optimise button is shown at all.
        /// </summary>
        public bool isFormat { get; set; }

        /// <summary>
        /// Maps a file name stem to the path that will be exported. CheckFormat updates it after
        /// optimisation, and BtnExectFile_Click copies from it.
        /// </summary>
        public Dictionary<string,string> fileName;

        /// <summary>
        /// Number of check points marked failed in the current run. SetDefaultView(1) resets it to
        /// 0, and Set_View uses 0 to decide whether export is allowed.
        /// </summary>
        public int errorCount;

        /// <summary>
        /// Set by BtnYouHua_Click so that the next CheckFormat run reformats every file before
        /// checking. It is false on the first run started from Window_Loaded.
        /// </summary>
        public bool IsNeedFormat;

        /// <summary>
        /// Runs on a worker thread. It optionally reformats the files, then asks the backend for
        /// results, marks failed rows, and finally marks every row still pending. If fetching
        /// results fails, it returns before the finish label and final marking, so the view stays
        /// in its running state.
        /// </summary>
        public void CheckFormat()
        {
            if (IsNeedFormat)
            {
                SetFormatView();

                try {

                    // Collects the new paths in input order, so filePath keeps its order after
                    // being replaced.
                    List<string> list = new List<string>();
                    foreach (string str in filePath)
                    {
                        string filePath_new = YHWordFormat(str);
                        list.Add(filePath_new);
                        // Updates the entry by stem and then any entry whose value still equals
                        // the old path. For C:\in\a.doc returning C:\out\a.docx, key "a" becomes
                        // C:\out\a.docx.
                        if (fileName.ContainsKey(System.IO.Path.GetFileNameWithoutExtension(str)))
                        {
                            fileName[System.IO.Path.GetFileNameWithoutExtension(str)] = filePath_new;  
                        }
                        if (fileName.ContainsValue(str))
                        {
                            List<string> keys = new List<string>(fileName.Keys);
                            for(int i = 0;i < fileName.Count;i++)
                            {
                                if(fileName[keys[i]].Equals(str))
                                {
                                    fileName[keys[i]] = filePath_new;
                                }
                            }
                        }
                    }
                    // Only reached if every file was reformatted. If any call throws, filePath
                    // keeps the original paths and the check below runs on them.
                    filePath = list.ToArray();
                    
                }
                catch(Exception ex)
                {
                    Log.Write2LogFiles("优化word失败:" + ex.Message + Environment.NewLine + ex.StackTrace);
                    ShowMessageForm("优化word失败,请关闭文件后重试!");
                }

        
            }


            // Posts "开始检测" to the label and collapses both buttons while the check runs.
            SetlblFinish(false);

            try
            {
                Dictionary<string, string> list = GetCheckListResult();
                foreach (string key in list.Keys)
                {
                    // Only entries whose value is "NONE" are treated as failures. Any other value
                    // leaves that row pending for SetFinalCheckList.
                    if (list[key] == "NONE")
                    {
                        SetCheckResult(key, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取检测结果失败:" + ex.Message + Environment.NewLine + ex.StackTrace);
                ShowMessageForm("获取检测结果失败!请在检查后台Python服务是否启动!");
                return;
            }

            // SetCheckResult and SetFinalCheckList both reach the UI through
            // Dispatcher.BeginInvoke at the same priority. Queued calls run in order, so failures
            // are recorded before the remaining rows are marked.
            SetFinalCheckList();
            SetlblFinish(true);
        }

        public delegate void SetFinalCheckListDelegate();
        /// <summary>
        /// Gives image 2 to every row whose picTag is still "DOING", meaning rows not reported as
        /// failed. Rows with a null Tag are skipped. When called off the UI thread it re-posts
        /// itself to the Dispatcher.
        /// </summary>
        public void SetFinalCheckList()
        {
            try
            {
                if (CheckPointList.CheckAccess())
                {
                    foreach (anbiaoCheckPoint checklist in CheckPointList.Items)
                    {
                        if (checklist.Tag != null)
                        {
                            if (checklist.picTag.Equals("DOING"))
                            {
                                checklist.SetImage(2);
                            }
                        }
                    }
                }
                else
                {
                    SetFinalCheckListDelegate c = new SetFinalCheckListDelegate(SetFinalCheckList);
                    this.Dispatcher.BeginInvoke(c);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reruns the whole check with reformatting. InitUserControls(1) runs synchronously here on
        /// the UI thread, so errorCount and the row states are reset before the worker starts.
        /// </summary>
        private void BtnYouHua_Click(object sender, RoutedEventArgs e)
        {
            InitUserControls(1);
            IsNeedFormat = true;
            Thread threadInit = new Thread(new ThreadStart(CheckFormat));
            threadInit.IsBackground = true;
            threadInit.Start();
            
        }

        


        /// <summary>
        /// Copies the current files into a folder the user picks, then opens it in Explorer. Any
        /// exception, for example a target file still open elsewhere, is logged and reported as an
        /// export failure.
        /// </summary>
        private void BtnExectFile_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            try
            {
                // With no errors the user must first accept the disclaimer. Cancelling ends the
                // export before the folder dialog opens.
                if (errorCount == 0)
                {
                    bool? res = new Common.ConfirmTip("提示", "本程序无法完全校验数据的真实性，并且不保证无误，请确保校对工作已完成，符合要求的成果数据才能使用本程序！", "确定 ", 0).ShowDialog();
                    if (res != true)
                    {
                        return;
                    }
                }

                System.Windows.Forms.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    string filelocation;
                    // With errors the files go straight into the chosen folder. Without errors
                    // they go into a "无错文件" subfolder, which is created if it does not exist.
                    if (errorCount > 0)
                    {
                        filelocation = folderBrowserDialog.SelectedPath;
                    }
                    else
                    {
                        filelocation = folderBrowserDialog.SelectedPath + "\\无错文件";
                        if (!System.IO.Directory.Exists(filelocation))
                        {
                            System.IO.Directory.CreateDirectory(filelocation);
                        }
                    }

                    // Overwrite is detected by output name only: stem + ".docx". For key "a" and
                    // folder D:\out, it tests D:\out\a.docx.
                    bool isReplace = false;
                    foreach(KeyValuePair<string,string> kv in fileName)
                    {
                        string filename = filelocation + "\\" + kv.Key + ".docx";
                        if (System.IO.File.Exists(filename))
                        {
                            isReplace = true;
                        }
                    }

                    if (isReplace)
                    {
                        bool? res;
                        if (errorCount == 0)
                        {
                            res = new ConfirmTip("覆盖确认", "选择的目录下有同名文件存在，是否继续覆盖？", "覆盖", 0).ShowDialog();
                            if (res != true)
                            {
                                return;
                            }
                        }
                        if (errorCount > 0)
                        {
                            res = new Common.ConfirmTip("覆盖确认", "选择的目录下有文件存在，继续覆盖会导致该目录下原本的内容丢失。", "继续导出", 0).ShowDialog();
                            if (res != true)
                            {
                                return;
                            }
                        }

                    }

                    // Every file is renamed to its stem with a .docx extension, whatever its
                    // source extension, and existing files are overwritten.
                    foreach (KeyValuePair<string, string> kv in fileName)
                    {
                        System.IO.File.Copy(kv.Value, filelocation + "\\" + kv.Key + ".docx", true);
                    }
                    new Common.MessageTip("导出提示", "经过格式检查的文件已导出到" + filelocation + "文件夹下！", "确定", 1).ShowDialog();
                    // Opens the export folder in Explorer. The path is quoted so folders with
                    // spaces arrive as one argument.
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo("explorer.exe");
                    processStartInfo.Arguments = "\"" + filelocation + "\"";
                    process.StartInfo = processStartInfo;
                    process.Start();

                }

            }catch(Exception ex)
            {
                new Common.MessageTip("导出提示", "导出出现异常，请关闭占用的文件后、重试！", "确定", 3).ShowDialog();
                Log.Write2LogFiles("出现异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return;

            }
        }

        
        /// <summary>
        /// Asks the backend method get_dataFile_requirementCount for the number of check points in
        /// the current area and format. The result is returned unchanged as a string for display.
        /// </summary>
        public string GetCheckListCount()
        {
            ReflectionFunction rf = new ReflectionFunction();
            ProjectJson j = new ProjectJson();

            j.MethodName = "get_dataFile_requirementCount";
            j.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode;
            j.anbiaoFormatPath = anbiaoFormatPath;
            string jsonstr = JsonConvert.SerializeObject(j);
            string res = rf.GetInvokeMethod("anbiaotousu", "anbiaotoujianmain_server.py", jsonstr);
            return res;
        }

        /// <summary>
        /// Gets the check points from the backend. SetDefaultView uses each key as a row's tag and
        /// each value as its display name.
        /// </summary>
        public Dictionary<string, string> GetCheckList()
        {
            ReflectionFunction rf = new ReflectionFunction();
            ProjectJson j = new ProjectJson();

            j.MethodName = "getRequirementNameandTag";
            j.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode;
            j.anbiaoFormatPath = anbiaoFormatPath;
            string jsonstr = JsonConvert.SerializeObject(j);
            Dictionary<string, string> res = rf.GetInvokeMethod_List("anbiaotousu", "anbiaotoujianmain_server.py", jsonstr);
            return res;
        }

        /// <summary>
        /// Gets the requirement details that are passed whole to every anbiaoCheckPoint row.
        /// </summary>
        public Dictionary<string, string> GetCheckListRequirement()
        {
            ReflectionFunction rf = new ReflectionFunction();
            ProjectJson j = new ProjectJson();

            j.MethodName = "AB_type_view_detail";
            j.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode;
            j.anbiaoFormatPath = anbiaoFormatPath;
            string jsonstr = JsonConvert.SerializeObject(j);
            Dictionary<string, string> res = rf.GetInvokeMethod_List("anbiaotousu", "anbiaotoujianmain_server.py", jsonstr);
            return res;
        }

        /// <summary>
        /// Runs the actual check on the current filePath array. GetInvokeMethod_List returns a
        /// dictionary keyed by check-point tag, which CheckFormat scans for "NONE" values.
        /// </summary>
        public Dictionary<string,string> GetCheckListResult()
        {
            ReflectionFunction rf = new ReflectionFunction();
            ProjectJson j = new ProjectJson();

            j.MethodName = "anbiaoMechanismCheck";
            j.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode;
            j.filePath = filePath;
            j.anbiaoFormatPath = anbiaoFormatPath;
            string jsonstr = JsonConvert.SerializeObject(j);
            Dictionary<string,string> res = rf.GetInvokeMethod_List("anbiaotousu", "anbiaotoujianmain_server.py", jsonstr);
            return res;
        }

        /// <summary>
        /// Asks the backend to reformat one Word file and returns the path it reports. CheckFormat
        /// stores that path in place of the input.
        /// </summary>
        public string YHWordFormat(string file)
        {
            ReflectionFunction rf = new ReflectionFunction();
            ProjectJson j = new ProjectJson();

            j.MethodName = "anbiaoWordFormat";
            j.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode;
            j.file = file;
            j.anbiaoFormatPath = anbiaoFormatPath;
            string jsonstr = JsonConvert.SerializeObject(j);
            string res = rf.GetInvokeMethod("anbiaotousu", "anbiaotoujianmain_server.py", jsonstr);
            return res;
        }

        public delegate void SetTxtDelegate(string lbl, bool isFit);
        /// <summary>
        /// Finds every row whose Tag text equals checkName and sets its image. On failure it counts
        /// the row only while its picTag is "DOING" and then switches picTag to "ERROR", so the
        /// same row is counted at most once per run.
        /// </summary>
        public void SetCheckResult(string checkName, bool isFit = false)
        {
            try
            {
                if (CheckPointList.CheckAccess())
                {
                    foreach (anbiaoCheckPoint listItem in CheckPointList.Items)
                    {
                        if (listItem.Tag != null && listItem.Tag.ToString() == checkName)
                        {
                            if (isFit)//ok
                            {
                                listItem.SetImage(2);
                            }
                            else
                            {
                                listItem.SetImage(1);
                                if (listItem.picTag.Equals("DOING"))
                                {
                                    listItem.picTag = "ERROR";
                                    this.errorCount++;
                                    lblCheckErrorCount.Content = this.errorCount.ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    SetTxtDelegate dcall = new SetTxtDelegate(SetCheckResult);
                    // Posts asynchronously, so a worker thread does not wait for the UI to update.
                    this.Dispatcher.BeginInvoke(dcall, checkName, isFit);
                }
            }
            catch
            {

            }
        }

        public delegate void SetFinishDelegate(bool isFinish);

        /// <summary>
        /// Sets the running or finished text on the status label, then updates buttons and panels
        /// through Set_View.
        /// </summary>
        public void SetlblFinish(bool isFinish)
        {
            try
            {
                if (lblCheckLoad.CheckAccess())
                {
                    if (isFinish)
                    {
                        lblCheckLoad.Content = "检测结束";
                    }
                    else
                    {
                        lblCheckLoad.Content = "开始检测";
                    }
                }
                else
                {
                    SetFinishDelegate d = new SetFinishDelegate(SetlblFinish);
                    this.Dispatcher.BeginInvoke(d, isFinish);
                }
                Set_View(isFinish);

            }
            catch
            {

            }
        }

        public delegate void SetFormatDelegate();
        /// <summary>
        /// Shows the "optimising Word" text while files are reformatted and hides both buttons.
        /// </summary>
        public void SetFormatView()
        {
            try
            {
                if (lblCheckLoad.CheckAccess())
                {
                    lblCheckLoad.Content = "正在优化Word...";
                    lblCheckLoadNotice.Content = "正在优化Word...\r\n请耐心等待!\r\n请勿关闭窗口!";
                }
                else
                {
                    SetFormatDelegate d = new SetFormatDelegate(SetFormatView);
                    this.Dispatcher.BeginInvoke(d);
                }
                Set_View(false);
            }
            catch
            {

            }
            
        }

        /// <summary>
        /// Controls button and result-panel visibility. When not finished it only collapses both
        /// buttons. When finished it shows the error panel with the count if errorCount &gt; 0,
        /// otherwise the success panel.
        /// </summary>
        private void Set_View(bool isFinished)
        {
            if (isFinished)
            {
                // Export is offered only when nothing failed. The optimise button shown here is
                // collapsed again further down when there are no errors.
                btnYouHua.Visibility = System.Windows.Visibility.Visible;
                if (errorCount == 0)
                {
                    btnExectFile.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    btnExectFile.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                btnExectFile.Visibility = System.Windows.Visibility.Collapsed;
                btnYouHua.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (isFinished)
            {
                if (errorCount > 0)//检测出问题
                {

                    picCheckResultError.Visibility = System.Windows.Visibility.Visible;
                    picCheckResultRight.Visibility = System.Windows.Visibility.Collapsed;
                    picCheckResultSearching.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckErrorNotice.Visibility = System.Windows.Visibility.Visible;
                    lblCheckError.Visibility = System.Windows.Visibility.Visible;
                    lblCheckErrorCount.Visibility = System.Windows.Visibility.Visible;
                    lblCheckErrorCount.Content = this.errorCount.ToString();
                    lblCheckLoad.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckLoadNotice.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckRight.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckRightNotice.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {

                    picCheckResultError.Visibility = System.Windows.Visibility.Collapsed;
                    picCheckResultRight.Visibility = System.Windows.Visibility.Visible;
                    picCheckResultSearching.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckErrorNotice.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckError.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckErrorCount.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckLoad.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckLoadNotice.Visibility = System.Windows.Visibility.Collapsed;
                    lblCheckRight.Visibility = System.Windows.Visibility.Visible;
                    lblCheckRightNotice.Visibility = System.Windows.Visibility.Visible;
                    btnYouHua.Visibility = Visibility.Collapsed;
                }
            }
        }

        public delegate void SetMessageFormDelegate(string msg);
        /// <summary>
        /// Uses Dispatcher.Invoke rather than BeginInvoke, so a worker thread calling this waits
        /// until the user closes the dialog before it continues or returns.
        /// </summary>
        public void ShowMessageForm(string msg)
        {
            try
            {
                if (this.CheckAccess())
                {
                    new QBTool.Common.MessageTip("提示", msg, "确定", 2).ShowDialog();
                }
                else
                {
                    SetMessageFormDelegate d = new SetMessageFormDelegate(ShowMessageForm);
                    this.Dispatcher.Invoke(d, msg);
                }
            }
            catch
            {

            }
        }

        

        public delegate void InitUserControlsCallBack(int state);
        /// <summary>
        /// Calls the backend for the check-point count every time, before branching. State 0 builds
        /// the row list. State 1 resets the counters and rows for a rerun. Any other state changes
        /// nothing further.
        /// </summary>
        public void SetDefaultView(int state)
        {
            string checkCount = GetCheckListCount();//检测点

            if (state == 0)
            {
                this.CheckPointCount.Content = checkCount;//检测条数

                this.picCheckResultSearching.Visibility = System.Windows.Visibility.Visible;

                this.picCheckResultRight.Visibility = System.Windows.Visibility.Collapsed;
                this.picCheckResultError.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckError.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckErrorCount.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckErrorNotice.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckRight.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckRightNotice.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckLoad.Visibility = System.Windows.Visibility.Visible;
                this.lblCheckLoad.Content = "开始检测";
                this.lblCheckLoadNotice.Visibility = System.Windows.Visibility.Visible;
                this.lblCheckLoadNotice.Content = "正在加载评标办法检测点...\r\n总检测点为：" + checkCount + "条\r\n检测过程中请勿关闭窗口!";


                //获取检测点的name和tag
                Dictionary<string, string> list = GetCheckList();
                //获取检测要求
                Dictionary<string, string> listRequirement = GetCheckListRequirement();
                foreach (KeyValuePair<string, string> kv in list)
                {

                    // Each row gets the same requirements dictionary. Its tag is the key
                    // SetCheckResult later matches against.
                    anbiaoCheckPoint anbiao = new anbiaoCheckPoint(listRequirement);
                    anbiao.CheckName = kv.Value;
                    anbiao.CheckTag = kv.Key;
                    anbiao.Init();
                    CheckPointList.Items.Add(anbiao);//生成list
                }

            }
            else if (state == 1)
            {
                // Must be cleared before the rerun, or failures from the previous run would still
                // hide the export button.
                errorCount = 0;
                this.CheckPointCount.Content = checkCount;//检测条数

                this.picCheckResultSearching.Visibility = System.Windows.Visibility.Visible;

                this.picCheckResultRight.Visibility = System.Windows.Visibility.Collapsed;
                this.picCheckResultError.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckError.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckErrorCount.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckErrorNotice.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckRight.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckRightNotice.Visibility = System.Windows.Visibility.Collapsed;
                this.lblCheckLoad.Visibility = System.Windows.Visibility.Visible;
                this.lblCheckLoad.Content = "正在优化Word...";
                this.lblCheckLoadNotice.Visibility = System.Windows.Visibility.Visible;
                this.lblCheckLoadNotice.Content = "正在优化Word...\r\n总张数为：" + checkCount + "张\r\n请耐心等待!\r\n请勿关闭窗口!";


                foreach (anbiaoCheckPoint anbiao in CheckPointList.Items)
                {
                    // Passed and failed items go back to DOING and can be counted again. NONE items just
                    // get their image reset.
                    if (anbiao.picTag.ToString().Equals("OK") || anbiao.picTag.ToString().Equals("ERROR"))
                    {
                        anbiao.picTag = "DOING";
                        anbiao.SetImage(0);
                    }
                    else if (anbiao.picTag.ToString().Equals("NONE"))
                    {
                        // NONE rows keep their picTag, so SetCheckResult will not count them again
                        // on the rerun.
                        anbiao.SetImage(0);
                    }
                }

            }
            

            
        }

        /// <summary>
        /// Runs SetDefaultView immediately on the UI thread. From any other thread it posts the
        /// call with the same state.
        /// </summary>
        private void InitUserControls(int state)
        {
            if (this.CheckAccess())
            {
                SetDefaultView(state);
            }
            else
            {
                InitUserControlsCallBack dataCall = new InitUserControlsCallBack(InitUserControls);
                this.Dispatcher.BeginInvoke(dataCall, state);
            }
        }

        /// <summary>
        /// Changes the export button's text colour on hover. Btn_MouseLeave sets the resting colour
        /// back.
        /// </summary>
        private void Btn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnExectFile.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF2119F0"));
        }

        private void Btn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnExectFile.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF4A999C"));
        }





    }
}
