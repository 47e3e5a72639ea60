/*
 * Runs a format check on a set of Word documents, shows one row per check item, and lets the user
 * either optimize the files or copy them to a chosen folder. On load it registers the document
 * library license, builds the item list on the UI thread, maps each file's base name to its path,
 * and starts CheckFormat on a background thread. CheckFormat can first ask the logic layer to
 * optimize every file, then fetches the results and marks the failing items. The status setters
 * re-post themselves to the dispatcher when called off the UI thread. The worker and the click
 * handlers share errorCount, fileName and filePath.
 */
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using QBTool.Common;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace QBTool.UserControls.anbiaoUC
{
    /// <summary>
    /// anbiaoCheckResult.xaml 的交互逻辑
    /// </summary>
    public partial class anbiaoCheckResult : UserControl
    {
        /// <summary>
        /// CheckFormat passes the result entries whose value differs from this tag to SetCheckResult.
        /// </summary>
        public const string FitTag = "OK";
        /// <summary>
        /// Sent unchanged in every request built by the JSON helper methods below.
        /// </summary>
        public string anbiaoFormatPath { get; set; }
        /// <summary>
        /// Input documents; UserControl_Loaded reads it, so it must be set before the control
        /// loads, otherwise the null access is caught and the error tip is shown. After an
        /// optimization run it holds the optimized files' paths, and GetCheckListResult sends
        /// whatever it holds.
        /// </summary>
        public string[] filePath { get; set; }
        public bool isFormat { get; set; }
        /// <summary>
        /// Maps a base name without extension to the current path of that document; export writes
        /// each entry as key + ".docx". Two inputs with the same base name make Add throw in
        /// UserControl_Loaded, which shows the error tip and never starts the check.
        /// </summary>
        public Dictionary<string, string> fileName;
        /// <summary>
        /// Counts items that moved from "default" to "error" in SetCheckResult; it decides which
        /// buttons and result panel show and whether export asks for confirmation.
        /// SetDefaultView(1) resets it to 0 before a re-check.
        /// </summary>
        public int errorCount = 0;

        /// <summary>
        /// False on the first run, so CheckFormat only checks; btnYouHua_Click sets it to true so
        /// the next run optimizes first, and nothing shown sets it back.
        /// </summary>
        public bool IsNeedFormat = false;

        //控件初始化函数
        public delegate void InitUserControlsCallBack(int state);

        //状态设置函数
        public delegate void  SetTxtDelegate(string lbl, bool isFit);

        /// <summary>
        /// These signatures match the setters below so that each setter can re-post itself through
        /// the dispatcher with the same arguments.
        /// </summary>
        public delegate void SetFinishDelegate(bool isFinish);
        public delegate void SetFormatDelegate();
        public delegate void SetMessageFormDelegate(string msg);
        public delegate void SetFinalCheckListDelegate();

        #region 原始的USERCONTROL
        public anbiaoCheckResult()
        {
            InitializeComponent();
            // Created here so that UserControl_Loaded can fill it before the worker thread reads
            // or updates it.
            fileName = new Dictionary<string, string>();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The license is registered on every load, before any document work starts on the
                // worker thread.
                Aspose.Words.License licence = new Aspose.Words.License();
                licence.SetLicense("QBTool.Words.lic");

                // Both buttons stay hidden until SetControlsVisiable(true) runs at the end of a
                // check.
                btnYouHua.Visibility = Visibility.Collapsed;
                btnExectFile.Visibility = Visibility.Collapsed;

                //锚点清单界面设置为初始状态
                InitUserControls(0);

                // Keys are names without extension, so "a.docx" and "a.doc" in one list would
                // collide on the key "a".
                for (int i = 0; i < filePath.Length; i++)
                {
                    fileName.Add(Path.GetFileNameWithoutExtension(filePath[i]), filePath[i]);
                }

                //获得检查项结果
                Thread thread = new Thread(CheckFormat);
                // A background thread does not keep the process alive if the window closes
                // mid-check.
                thread.IsBackground = true;
                thread.Start();
            }
            catch (System.Exception ex)
            {
                // Covers failures in the license, the initial view (which calls the logic layer)
                // and the name map; the check thread is not started in that case.
                new MessageTip("错误提示！", "锚点检查时出现问题，请联系技术人员进行检查！", "消息提示", 3).ShowDialog();
                Log.Write2LogFiles("初始化检查报告界面时出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #region 检查文档格式并获得检查项结果

        /// <summary>
        /// 检查文档格式并获得检查项结果
        /// </summary>
        public void CheckFormat()
        {
            // Optimization runs before checking, so the check sees the optimized files.
            if (IsNeedFormat)
            {
                //优化文档格式
                SetFormatView();

                try
                {
                    // Collects the new paths in input order so that filePath can be swapped in one
                    // step after the loop.
                    List<String> newFileList = new List<String>();
                    foreach (string file in filePath)
                    {
                        // Returns the path of the optimized copy as a string; CheckFormat then
                        // treats that path as the current file.
                        string newFile = YHWordFormat(file);

                        newFileList.Add(newFile);

                        // Updates the entry whose key is this file's base name, which covers the
                        // first run, when keys were built from these same paths.
                        if (fileName.ContainsKey(Path.GetFileNameWithoutExtension(file)))
                        {
                            fileName[Path.GetFileNameWithoutExtension(file)] = newFile;
                        }

                        // Also catches entries whose key differs from this file's base name; for
                        // example, on a second optimization the input is the previous run's
                        // output, whose name may not be a key, but its path is still a value.
                        if (fileName.ContainsValue(file))
                        {
                            // A snapshot of the keys lets values be replaced while looping without
                            // using the live key collection.
                            List<string> keys = new List<string>(fileName.Keys);
                            for (int i = 0; i < fileName.Count; i++)
                            {
                                if (fileName[keys[i]].Equals(file))
                                {
                                    fileName[keys[i]] = newFile;
                                }
                            }
                        }
                    }
                    // Only reached if every file was optimized; a failure part way leaves filePath
                    // as it was, while entries already updated in fileName keep their new paths.
                    filePath = newFileList.ToArray();
                }
                catch (System.Exception ex)
                {
                    Log.Write2LogFiles("格式优化出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    // After this message the method still goes on to check whatever filePath
                    // holds.
                    ShowMessageForm("优化格式时出现问题，请联系技术人员进行检查！");
                }
            }

            //格式优化之后，在checkedListBox上获得检查列表
            SetlblFinish(false);
            try
            {
                // Keys are check tags that SetCheckResult matches against each item's Tag; each
                // value is FitTag or some other result.
                Dictionary<string, string> errorList = GetCheckListResult();

                //将结果列表检查项对应设置失败
                foreach (string key in errorList.Keys)
                {
                    if (errorList[key] != FitTag)
                    {
                        // Each call only queues work on the dispatcher when made from this worker,
                        // so all failure marks are queued before SetFinalCheckList is queued.
                        SetCheckResult(key);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Write2LogFiles("检查着录项时出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                ShowMessageForm("检查着录项时出现问题，请联系技术人员进行检查！");
                // On a failed check the final pass and the finish state are skipped, so the label
                // stays at its in-progress text.
                return;
            }
            SetFinalCheckList();
            SetlblFinish(true);
        }

        /// <summary>
        /// Marks every tagged item that was not flagged "error" as passed; it depends on
        /// SetCheckResult having run first, so that only the items left unmarked count as passes.
        /// </summary>
        public void SetFinalCheckList()
        {
            try
            {
                // Off the UI thread it re-posts itself; a BeginInvoke at the same priority runs
                // after the SetCheckResult calls queued earlier, which keeps the error marks ahead
                // of this pass.
                if (CheckPointList.CheckAccess())
                {
                    foreach (anbiaoCheckPoint checkpoint in CheckPointList.Items)
                    {
                        if (checkpoint.Tag != null)
                        {
                            // picTag is compared as a string, so an item whose picTag is "success"
                            // is also set to the passed image.
                            if (!checkpoint.picTag.Equals("error"))
                            {
                                checkpoint.SetImage(2);
                            }
                        }
                    }
                }
                else
                {
                    SetFinalCheckListDelegate setFinalCheckListDelegate = new SetFinalCheckListDelegate(SetFinalCheckList);
                    CheckPointList.Dispatcher.BeginInvoke(setFinalCheckListDelegate);
                }
            }
            catch
            {

            }
        }

        #endregion

        #region 优化文档，检查失败后触发

        /// <summary>
        /// 优化文档，检查失败后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnYouHua_Click(object sender, RoutedEventArgs e)
        {
            //点击优化文档之后，隐藏优化文档按钮，并提示优化进度
            InitUserControls(1);
            // InitUserControls(1) runs on the UI thread here, so the items and errorCount are
            // reset before the worker starts and re-counts failures.
            IsNeedFormat = true;
            Thread thread = new Thread(CheckFormat);
            thread.IsBackground = true;
            thread.Start();

        }
        #endregion

        #region 导出锚点文件，检查通过后触发

        /// <summary>
        /// 导出锚点文件，检查通过后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExectFile_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            try
            {
                // With failures present the user must confirm before choosing a folder; any answer
                // other than true cancels the export.
                if (errorCount > 0)
                {
                    var brush = new ConfirmTip("结果提示!", "文档没有验证通过，是否继续保存文件？", "消息提示", 0, null).ShowDialog();
                    if (brush != true)
                    {
                        return;
                    }
                }

                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string folderPath;

                    // Failed results go straight into the chosen folder; passed results go into a
                    // "锚点文件" subfolder, which is created if needed.
                    if (errorCount > 0)
                    {
                        folderPath = folderBrowserDialog.SelectedPath;
                    }
                    else
                    {
                        folderPath = folderBrowserDialog.SelectedPath + "\\锚点文件";
                        if (!Directory.Exists(folderPath))
                        {
                            Directory.CreateDirectory(folderPath);
                        }
                    }

                    // True if any target file already exists; the prompt that follows asks once
                    // for the whole set rather than per file.
                    bool IsFileExict = false;

                    foreach (var item in fileName)
                    {
                        string filePath = folderPath + "\\" + item.Key + ".docx";
                        if(File.Exists(filePath))
                        {
                            IsFileExict = true;
                        }
                    }


                    #region 第一个判断文件是否存在的提示框是确定

                    // The overwrite prompt appears only on a clean result; with failures a second
                    // "continue export?" prompt is shown instead, so the user confirms twice in
                    // that path.
                    if (IsFileExict)
                    {
                        if (errorCount == 0)
                        {
                            var brush = new ConfirmTip("提示信息!", "在此目录下已经存在要导出的文件，若选择继续操作，原文件将被覆盖！是否继续操作？", "消息提示", 0, null).ShowDialog();
                            if (brush != true)
                            {
                                return;
                            }
                        }
                        if (errorCount > 0)
                        {
                            var brush = new ConfirmTip("结果提示!", "保存失败！结果文件没有验证通过，文档可能不完整！是否继续导出？", "消息提示", 0, null).ShowDialog();
                            if (brush != true)
                            {
                                return;
                            }
                        }
                    }

                    #endregion

                    //将检查成功的文件，另存到锚点文件夹中
                    foreach (var file in fileName)
                    {
                        // Overwrite is true, so existing targets are replaced once the prompts
                        // above have been passed; each source is the current path from fileName,
                        // which is the optimized copy if optimization ran.
                        File.Copy(file.Value, folderPath + "\\" + file.Key +".docx", true);
                    }

                    #region 保存成功的提示框是确认按钮

                    var result = new MessageTip("结果提示!", "文件锚点已经保存成功，是否打开锚点文件？", "消息提示", 1).ShowDialog();
                    {
                        System.Diagnostics.Process prc = new System.Diagnostics.Process();
                        prc.StartInfo.FileName = "explorer.exe";
                        // The folder path is wrapped in quotes so that explorer receives paths
                        // containing spaces as a single argument.
                        prc.StartInfo.Arguments = "\"" + folderPath + "\"";
                        prc.Start();
                    }
                    #endregion
                }
                else
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                new MessageTip("错误提示！", "导出锚点文件时出现问题，请联系技术人员进行检查！", "消息提示", 3).ShowDialog();
                // Any copy or folder failure lands here, and files already copied stay in the
                // target folder.
                Log.Write2LogFiles("导出锚点文件时出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #region 调用JSON接口，获得检查项列表、要求、检查结果

        /// <summary>
        /// 获得检查项列表
        /// </summary>
        /// <returns></returns>
        public string GetCheckListCount()
        {
            // The requests below all follow one pattern: fill an AnBiaoJson with a MethodName plus
            // the area codes from GlobalQingBiao.gDate.BphBjInfo and anbiaoFormatPath, serialize
            // it with Newtonsoft.Json, and pass the string to ReflectionFunction with a class and
            // method name. This one returns a plain string that is shown as the item count.
            string jsonResult;
            ReflectionFunction reflection = new ReflectionFunction();
            AnBiaoJson anbiao = new AnBiaoJson();
            anbiao.MethodName = "GetAnBiaoFormatCheckListCount"; //功能名称
            anbiao.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode; //获得当前文档的区域信息
            anbiao.DQArea = GlobalQingBiao.gDate.BphBjInfo.DQArea; //获得当前文档的区域信息
            anbiao.anbiaoFormatPath = this.anbiaoFormatPath;
            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(anbiao);

            jsonResult = reflection.GetInvokeMethod("QBTool.Bizlogic.QingBiaoCommon.FormatCheckClass", "GetInvokeMethodResault", jsonString);

            return jsonResult;
        }

        /// <summary>
        /// 获得检查项列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCheckList()
        {
            // The dictionary returned here supplies the rows: SetDefaultView uses each key as an
            // item's CheckTag and each value as its CheckName.
            ReflectionFunction reflection = new ReflectionFunction();
            AnBiaoJson anbiao = new AnBiaoJson();
            anbiao.MethodName = "GetAnBiaoFormatCheckList"; //功能名称
            anbiao.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode; //获得当前文档的区域信息
            anbiao.DQArea = GlobalQingBiao.gDate.BphBjInfo.DQArea; //获得当前文档的区域信息
            anbiao.anbiaoFormatPath = this.anbiaoFormatPath;
            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(anbiao);

            Dictionary<string, string> checklist = reflection.GetInvokeMethod_List("QBTool.Bizlogic.QingBiaoCommon.FormatCheckClass", "GetInvokeMethod_list", jsonString);
            return checklist;
        }

        /// <summary>
        /// 获得检查项要求
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCheckListRequirement()
        {
            // Same call target and entry point as GetCheckList; only MethodName differs, and the
            // result is passed whole to every check item.
            ReflectionFunction reflection = new ReflectionFunction();
            AnBiaoJson anbiao = new AnBiaoJson();
            anbiao.MethodName = "GetAnBiaoFormatCheckRequirement"; //功能名称
            anbiao.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode; //获得当前文档的区域信息
            anbiao.DQArea = GlobalQingBiao.gDate.BphBjInfo.DQArea; //获得当前文档的区域信息
            anbiao.anbiaoFormatPath = this.anbiaoFormatPath;
            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(anbiao);

            Dictionary<string, string> checklist = reflection.GetInvokeMethod_List("QBTool.Bizlogic.QingBiaoCommon.FormatCheckClass", "GetInvokeMethod_list", jsonString);
            return checklist;
        }

        /// <summary>
        /// 获得检查结果列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCheckListResult()
        {
            // The only request that carries filePath, so it checks the current files, which are
            // the optimized ones after a successful optimization run.
            ReflectionFunction reflection = new ReflectionFunction();
            AnBiaoJson anbiao = new AnBiaoJson();
            anbiao.MethodName = "CheckAnBiaoFormat"; //功能名称
            anbiao.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode; //获得当前文档的区域信息
            anbiao.DQArea = GlobalQingBiao.gDate.BphBjInfo.DQArea; //获得当前文档的区域信息
            anbiao.filePath = this.filePath;
            anbiao.anbiaoFormatPath = this.anbiaoFormatPath;
            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(anbiao);

            Dictionary<string, string> checklist = reflection.GetInvokeMethod_List("QBTool.Bizlogic.QingBiaoCommon.FormatCheckClass", "DoInvokeMainMethod", jsonString);
            return checklist;
        }

        /// <summary>
        /// 调用接口优化文件格式
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public string YHWordFormat(string file)
        {
            // Sends a single file in the file field and returns the string from GetInvokeMethod,
            // which CheckFormat uses as that file's new path.
            string jsonResult;
            ReflectionFunction reflection = new ReflectionFunction();
            AnBiaoJson anbiao = new AnBiaoJson();
            anbiao.MethodName = "YHAnBiaoWordFormat";//功能名称
            anbiao.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode; //获得当前文档的区域信息
            anbiao.DQArea = GlobalQingBiao.gDate.BphBjInfo.DQArea; //获得当前文档的区域信息
            anbiao.file = file;
            anbiao.anbiaoFormatPath = this.anbiaoFormatPath;
            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(anbiao);

            jsonResult = reflection.GetInvokeMethod("QBTool.Bizlogic.QingBiaoCommon.FormatCheckClass", "GetInvokeMethodResault", jsonString);
            return jsonResult;
        }
        #endregion

        #region 辅助函数，对控件状态进行修改
        /// <summary>
        /// 设置锚点检查是否符合要求
        /// </summary>
        /// <param name="checkName"></param>
        /// <param name="isFit"></param>
        public void SetCheckResult(string checkName, bool isFit = false)
        {
            // CheckFormat calls this with isFit left false, only for failing entries; an item
            // matches when its Tag string equals checkName exactly.
            try
            {
                if (CheckPointList.CheckAccess())
                {
                    foreach (anbiaoCheckPoint checkpoint in CheckPointList.Items)
                    {
                        if (checkpoint.Tag != null && checkpoint.Tag.ToString() == checkName)
                        {
                            if (isFit)
                            {
                                checkpoint.SetImage(2);
                            }
                            else
                            {
                                checkpoint.SetImage(1);
                                // Only the first failure of an item increments errorCount, so an
                                // item reported twice is counted once; SetDefaultView(1) puts it
                                // back to "default" so a later run can count it again.
                                if (checkpoint.picTag.Equals("default"))
                                {
                                    checkpoint.picTag = "error";
                                    errorCount++;
                                    lblCheckErrorCount.Content = errorCount.ToString();
                                }
                            }

                        }
                    }
                }
                else
                {
                    SetTxtDelegate setTxtDelegate = new SetTxtDelegate(SetCheckResult);
                    // BeginInvoke queues the call and returns at once, so the worker does not wait
                    // for the item to update.
                    this.Dispatcher.BeginInvoke(setTxtDelegate, checkName, isFit);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 设置完成状态
        /// </summary>
        /// <param name="lbl"></param>
        public void SetlblFinish(bool isFinish)
        {
            // Sets "检测中..." at the start of a check and "检测完成" at the end; either way it then
            // switches the buttons and result panel through SetControlsVisiable.
            try
            {
                if (lblCheckLoad.CheckAccess())
                {
                    if (isFinish)
                    {
                        lblCheckLoad.Content = "检测完成";
                    }
                    else
                    {
                        lblCheckLoad.Content = "检测中...";
                    }
                }
                else
                {
                    SetFinishDelegate setLblDelegate = new SetFinishDelegate(SetlblFinish);
                    this.Dispatcher.BeginInvoke(setLblDelegate, isFinish);
                }

                SetControlsVisiable(isFinish);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 设置优化界面显示
        /// </summary>
        public void SetFormatView()
        {
            try
            {
                if (lblCheckLoad.CheckAccess())
                {
                    // The notice tells the user the window will minimize during optimization and
                    // come back when done.
                    lblCheckLoad.Content = "文档优化中...";
                    lblCheckLoadNotice.Content = "窗口将会最小化，优化完成后将重新调出";
                }
                else
                {
                    SetFormatDelegate setFormatDelegate = new SetFormatDelegate(SetFormatView);
                    this.Dispatcher.BeginInvoke(setFormatDelegate);
                }

                SetControlsVisiable(false);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 根据要求隐藏或显示按钮
        /// </summary>
        /// <param name="a"></param>
        private void SetControlsVisiable(bool a)
        {
            // True means the check is finished: export is shown, and optimize is shown only while
            // errors remain; false hides both while work is running.
            if (a)
            {
                btnExectFile.Visibility = Visibility.Visible;
                btnYouHua.Visibility = errorCount == 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                btnExectFile.Visibility = Visibility.Collapsed;
                btnYouHua.Visibility = Visibility.Collapsed;
            }

            if (a)
            {
                // errorCount picks the panel: above zero shows the error image, label and count;
                // zero shows the success image and labels and hides the optimize button again.
                if (errorCount > 0)
                {
                    picCheckResultError.Visibility = Visibility.Visible;
                    picCheckResultRight.Visibility = Visibility.Collapsed;
                    picCheckResultSearching.Visibility = Visibility.Collapsed;

                    lblCheckErrorNotice.Visibility = Visibility.Visible;
                    lblCheckError.Visibility = Visibility.Visible;
                    lblCheckErrorCount.Visibility = Visibility.Visible;
                    lblCheckErrorCount.Content = errorCount.ToString();

                    lblCheckLoad.Visibility = Visibility.Collapsed;
                    lblCheckLoadNotice.Visibility = Visibility.Collapsed;
                    lblCheckRight.Visibility = Visibility.Collapsed;
                    lblCheckRightNotice.Visibility = Visibility.Collapsed;
                }
                else
                {
                    picCheckResultError.Visibility = Visibility.Collapsed;
                    picCheckResultRight.Visibility = Visibility.Visible;
                    picCheckResultSearching.Visibility = Visibility.Collapsed;

                    lblCheckErrorNotice.Visibility = Visibility.Collapsed;
                    lblCheckError.Visibility = Visibility.Collapsed;
                    lblCheckErrorCount.Visibility = Visibility.Collapsed;

                    lblCheckLoad.Visibility = Visibility.Collapsed;
                    lblCheckLoadNotice.Visibility = Visibility.Collapsed;
                    lblCheckRight.Visibility = Visibility.Visible;
                    lblCheckRightNotice.Visibility = Visibility.Visible;

                    btnYouHua.Visibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// 弹出消息框
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMessageForm(String msg)
        {
            try
            {
                // A blocking dialog is shown here on the UI thread.
                if (this.CheckAccess())
                {
                    new MessageTip("错误信息", msg, "消息提示", 2).ShowDialog();
                }
                else
                {
                    SetMessageFormDelegate setMessageFormDelegate = new SetMessageFormDelegate(ShowMessageForm);
                    // Invoke, unlike the other setters' BeginInvoke, makes the worker wait until
                    // the user closes the dialog before CheckFormat continues.
                    this.Dispatcher.Invoke(setMessageFormDelegate, msg);
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// 设置DataGrid
        /// </summary>
        /// <param name="state"></param>
        public void SetDefaultView(int state)
        {
            // State 0 builds the view from scratch: it calls the logic layer three times on the UI
            // thread, then adds one check item per checklist entry. State 1 resets the existing
            // items for a re-check; any other value does nothing.
            if (state == 0)
            {
                Dictionary<string, string> checklistRequirement = GetCheckListRequirement();
                Dictionary<string, string> checklist = GetCheckList();
                string checkListCount = GetCheckListCount();

                CheckPointCount.Content = checkListCount;

                picCheckResultSearching.Visibility = Visibility.Visible;
                picCheckResultRight.Visibility = Visibility.Collapsed;
                picCheckResultError.Visibility = Visibility.Collapsed;
                lblCheckError.Visibility = Visibility.Collapsed;
                lblCheckErrorCount.Visibility = Visibility.Collapsed;
                lblCheckErrorNotice.Visibility = Visibility.Collapsed;
                lblCheckRight.Visibility = Visibility.Collapsed;
                lblCheckRightNotice.Visibility = Visibility.Collapsed;

                lblCheckLoad.Visibility = Visibility.Visible;
                lblCheckLoad.Content = "正在检测";
                lblCheckLoadNotice.Visibility = Visibility.Visible;
                lblCheckLoadNotice.Content = "本次格式检查项共" + checkListCount + "项";

                foreach (var item in checklist)
                {
                    // Each item gets the whole requirement dictionary, its key as CheckTag and its
                    // value as display name; Init is called after the fields are set, before the
                    // item is added to the list.
                    anbiaoCheckPoint myCheckPoint = new anbiaoCheckPoint(checklistRequirement);
                    myCheckPoint.CheckName = item.Value;
                    myCheckPoint.CheckTag = item.Key;
                    myCheckPoint.Init();
                    CheckPointList.Items.Add(myCheckPoint);
                }
            }
            else if (state == 1)
            {
                string checkListCount = GetCheckListCount();
                // Reset so the re-check counts from zero; for example, three failures before
                // optimization leave a count of 3, and if one item fails again afterward the count
                // shows 1.
                errorCount = 0;
                CheckPointCount.Content = checkListCount;

                picCheckResultSearching.Visibility = Visibility.Visible;
                picCheckResultRight.Visibility = Visibility.Collapsed;
                picCheckResultError.Visibility = Visibility.Collapsed;
                lblCheckError.Visibility = Visibility.Collapsed;
                lblCheckErrorCount.Visibility = Visibility.Collapsed;
                lblCheckErrorNotice.Visibility = Visibility.Collapsed;
                lblCheckRight.Visibility = Visibility.Collapsed;
                lblCheckRightNotice.Visibility = Visibility.Collapsed;

                lblCheckLoad.Visibility = Visibility.Visible;
                lblCheckLoad.Content = "锚点首次检测";
                lblCheckLoadNotice.Visibility = Visibility.Visible;
                lblCheckLoadNotice.Content = "本次格式检查项共" + checkListCount + "项";

                foreach (anbiaoCheckPoint checkpoint in CheckPointList.Items)
                {
                    // Error items go back to "default" so SetCheckResult can count them again;
                    // success items only get the neutral image and keep their picTag.
                    if (checkpoint.picTag.ToString().Equals("error"))
                    {
                        checkpoint.picTag = "default";
                        checkpoint.SetImage(0);
                    }
                    else if (checkpoint.picTag.ToString().Equals("success"))
                    {
                        checkpoint.SetImage(0);
                    }
                }
            }
        }
        
        /// <summary>
        /// 设置默认Datagrid，默认控件
        /// </summary>
        /// <param name="a"></param>
        private void InitUserControls(int a)
        {
            // Off the UI thread the view setup is re-posted through the dispatcher with the same
            // state argument, since it creates and changes controls.
            if (this.CheckAccess())
            {
                SetDefaultView(a);
            }
            else
            {
                InitUserControlsCallBack initUserControlsCallBack = new InitUserControlsCallBack(InitUserControls);
                this.Dispatcher.BeginInvoke(initUserControlsCallBack, a);
            }
        }
        /// <summary>
        /// 鼠标移动到导出锚点文件时按钮颜色变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExectFile_MouseEnter(object sender, MouseEventArgs e)
        {
            // The highlight brush is parsed from the hex string each time the pointer enters;
            // MouseLeave restores the grey.
            btnExectFile.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff3d00"));
        }

        private void btnExectFile_MouseLeave(object sender, MouseEventArgs e)
        {
            btnExectFile.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#A3A3A3"));
        }
        #endregion
    }
}
