/*
 * Turns a selected tender file into either restored project data or a regenerated file on disk.
 * recXmlToCurGc opens the file through ZTBHelper, then hands two sheet lists and a DwexInfo to
 * DataCacheHelper so the current project node is refilled. The two recZbToFileFromXml methods
 * first try a local BidCompiler; if none is created or it fails, they convert the file with
 * OfficeConvert into ZbConstant.RV_NAME\zbName, zip it and write the output through
 * DecryptFileWithName. GetZbFromAlvorioOne follows the same convert, zip and write path for an
 * explicit file, then signs the result when project data is found. Errors go through ShowMsgError,
 * which marshals to the window's dispatcher when the calling thread is not STA.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Interop;
using System.Collections.Generic;
using System.Windows.Controls;
using Interface;
using Alvorio.WPF.ZaoJia;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.AssemblyResolver;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.ViewModel.Views.Ztb;
using Alvorio.WPF.ZaoJia.View.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.Model.GCTree;
using Alvorio.WPF.ZaoJia.View.Command;
namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    using Project = Alvorio.WPF.ZaoJia.ViewModel.Views.Ztb.Project;
    public partial class ReceiveZbViewModel_Hun : Alvorio.WPF.ZaoJia.Model.ModelBase, IDisposable
    {
        public ReceiveZbViewModel_Hun(int _ztbflag)
        {
        }
        public bool CanIsChkSG { get; set; } = true;
        public string ValueSgwj { get; set; }
        public bool canSelZb { get; set; } = true;
        public event EventHandler OpenProject;
        /// <summary>
        /// Read by recXmlToCurGc and both recZbToFileFromXml methods, which return silently when it
        /// is null; GetZbFromAlvorioOne only uses it to look up project data for signing.
        /// </summary>
        public ZaoJia_Property curDwgcData { get; set; }
        public void InitCurData(XmProject_Data _curXm, ZaoJia_Property _curDwgc)
        {
           
        }
        public string title { get; set; }
        public string BiaoDTS { get; set; }
        public string selBtnName { get; set; }
        public ObservableCollection<ZtbTree> LstSelZB { get; set; }
        /// <summary>
        /// recXmlToCurGc and both recZbToFileFromXml methods read FileName from this selection, and
        /// each returns without a message when it is null or its name is blank.
        /// </summary>
        public ZtbTree SelZbFile { get; set; }
        public void btnSelZB()
        {
        }

        public void CloseView()
        {
        }

        public void BtnOk()
        {

            
        }

        public void BtnCheck(Window view)
        {

        }

        protected bool LoadFromXml(Window view,string strPath)
        {
             return true;
        }

        /// <summary>
        /// When false, recXmlToCurGc still initializes the helper and calls ClearGcData, but skips
        /// SetCurGcFromZtbData_ZenbeNo.
        /// </summary>
        public bool IsToCurGc { get; set; } = true;

        public bool CanIsToCurGc { get; set; } = true;

        /// <summary>
        /// 是否勾选甘肃 全废弃明细
        /// </summary>
        public bool IsQfyMs { get; set; } = true;

        /// <summary>
        /// 将招标文件数据还原到工程界面
        /// </summary>
        protected void recXmlToCurGc(Window view)
        {
            // Both guards return silently without any message, so the user gets no feedback when
            // no current property or no selected file is set.
            if (curDwgcData == null)
                return;

            if (SelZbFile == null || string.IsNullOrWhiteSpace(SelZbFile.FileName))
                return;
            string path = SelZbFile.FileName;

            DwgcTreeModel curSelGc = null;

            using (ZTBHelper helper = new ZTBHelper(new ReadExcelFromERP()))
            {
                helper.MachineCode = Project.SafeCode;

                // A file that InitData rejects stops here, before ClearGcData runs, so a bad file
                // never reaches the clear and restore steps.
                if (!helper.InitData(path))
                {
                    ShowMsgError(view, "招标文件初始化失败！");
                    return;
                }

                // First sheet list handed to SetCurGcFromZtbData_ZenbeNo. Adding or removing an
                // entry changes which sheets that call receives in this argument.
                List<int> xlist = new List<int>
                {
                    (int) Sheet.封面,
                    (int) Sheet.签字,
                    (int) Sheet.招标公告,
                    (int) Sheet.有关名词解释,
                    (int) Sheet.投标书及投标书附表,
                    (int) Sheet.投标保函格式,
                    (int) Sheet.法定代表人身份证明书,
                    (int) Sheet.法定代表人授权委托证明书,
                    (int) Sheet.资格审查资料,
                    (int) Sheet.诚信合同信用考核,
                    (int) Sheet.招标文件答疑澄清与修改函,
                    (int) Sheet.技标文件,
                    (int) Sheet.技标文件附表1人员资格背景信息,
                    (int) Sheet.技标文件附表2拟投入本工程的主要人员,
                    (int) Sheet.技标文件附表3拟投入人员简历表,
                    (int) Sheet.技标文件附表4人员简历表,
                    (int) Sheet.技标文件附表5劳动合同证明,
                    (int) Sheet.技标文件附表7投标文件修改勘误表,
                    (int) Sheet.施工组织设计,
                    (int) Sheet.开标一览表,
                    (int) Sheet.投标价格表,
                    (int) Sheet.投标价格表封面,
                    (int) Sheet.分包计划表,
                    (int) Sheet.施工组织设计修改勘误表,
                    (int) Sheet.开标一览表落款
                };

                #region 需要恢复gc下表

                // Passed as the listrec argument of SetCurGcFromZtbData_ZenbeNo; it holds 12
                // entries, separate from the sheets in xlist.
                List<int> listrec = new List<int>
                {
                    (int) Sheet.开标一览表明细表GCDWHZ,
                    (int) Sheet.投标价格表预算单价,
                    (int) Sheet.工程量清单单项汇总表GCDWHZ,
                    (int) Sheet.招标公告_GC,
                    (int) Sheet.工程量清单报价校核表,
                    (int) Sheet.招标公告表投标人,
                    (int) Sheet.投标价格表分类汇总表承包人,
                    (int) Sheet.投标人报价单位,
                    (int) Sheet.投标价格表承包人,
                    (int) Sheet.单价表1,
                    (int) Sheet.单价表2,
                    (int) Sheet.单价表3
                };

                #endregion

                DataCacheHelper ch = new DataCacheHelper();
                // ClearGcData is called on this node's Pro before the IsToCurGc check, so it runs
                // whether or not the restore follows.
                curSelGc = ch.GetCurGcTreeNode();
                ClearGcData(curSelGc.Pro);

                // ProTypePrj is resolved from the current property's ProTypePrj together with the
                // project data held in Project.CurDataCache.
                DwexInfo info = new DwexInfo {ProTypePrj = ProTypeInfo.getProTypePrj(curDwgcData.ProTypePrj, Project.CurDataCache.GetXmData())};

                if (IsToCurGc)
                {
                    // The restore receives the file path, both sheet lists and the DwexInfo, with
                    // an empty string as the last argument.
                    ch.SetCurGcFromZtbData_ZenbeNo(path, xlist, listrec, info, "");
                }
            }
        }

        /// <summary>
        /// Regenerates the selected tender file on disk. If the target directory exists, a local
        /// BidCompiler is tried first; success shows a message and opens Explorer with the file
        /// selected. Otherwise, or if the compiler is missing or CreateBid returns false, the file
        /// goes through OfficeConvert, is zipped, and tarFile is written from the zip stream by
        /// DecryptFileWithName, after which the target folder is opened.
        /// </summary>
        public void recZbToFileFromXml(Window view,string xmGuid = "", string savePath = "", string tbr = "")
        {
            List<string> listFileGuid;
            if (SelZbFile != null && !string.IsNullOrWhiteSpace(SelZbFile.FileName))
            {
                listFileGuid = getFileGuidList();
                if (curDwgcData == null)
                    return;

                if (string.IsNullOrWhiteSpace(SelZbFile.FileName))
                    return;

                // The target directory falls back to Project.TempDirPath when getSavePath yields a
                // blank path and TempDirPath itself is not blank; otherwise it stays as returned.
                string tarPath = getSavePath(view, savePath);

                if (string.IsNullOrWhiteSpace(tarPath) && !string.IsNullOrWhiteSpace(Project.TempDirPath))
                    tarPath = Project.TempDirPath;

                string path = SelZbFile.FileName;

                string filename;
                // GetZbFileName returns the base name used for the RV_NAME subpath and the zip,
                // and sets filename, which is joined onto tarPath to form the output file.
                string zbName = GetZbFileName(path, out filename);
                string srcPath = Path.Combine(ZbConstant.RV_NAME, zbName);
                string tarFile = Path.Combine(tarPath, filename);

                // Starts as an empty array so the compiler receives an empty GUID list rather than
                // null when getFileGuidList returns null.
                string[] filearry = new string[] { };

                if (listFileGuid != null)
                {
                    filearry = listFileGuid.ToArray();
                }

                string[] paths = new string[]
                {
                    srcPath,
                };

                using (ZTBHelper helper = new ZTBHelper(new ReadExcelFromERP()))
                {
                    helper.MachineCode = Project.SafeCode;

                    if (!helper.InitData(path))
                    {
                        ShowMsgError(view, "招标文件初始化失败！");
                        return;
                    }

                    // A blank zbName skips both generation routes, so the method ends with nothing
                    // written and no message.
                    if (!string.IsNullOrWhiteSpace(zbName))
                    {
                        // The BidCompiler route is tried only when tarPath already exists as a
                        // directory; otherwise control goes straight to the OfficeConvert route
                        // below.
                        if (Directory.Exists(tarPath))
                        {
                            Process proc = null;
                            if (!string.IsNullOrEmpty(tarFile))
                            {
                                // Forward slashes are turned into backslashes and tarPath is
                                // recomputed as everything before the last one, e.g.
                                // "D:/out/a.zbs" becomes "D:\out\a.zbs" with tarPath "D:\out".
                                tarFile = tarFile.Replace("/", "\\");
                                tarPath = tarFile.Substring(
                                    0,
                                    tarFile.LastIndexOf("\\", StringComparison.Ordinal));
                                // Explorer's "/select," argument opens the folder with the file
                                // highlighted; the process is only prepared here and is started
                                // after CreateBid succeeds.
                                proc = new Process();
                                string cmdText = string.Format("/select,\"{0}\"", tarFile);
                                proc.StartInfo.FileName = "Explorer.exe";
                                proc.StartInfo.Arguments = cmdText;
                            }
                            // A null compiler or a false CreateBid result both fall through to the
                            // conversion route instead of returning.
                            BidCompiler ut = BidCompilerFactory.Create(CreateType.Local);
                            if (ut != null)
                            {
                                ut.FilesGuid = filearry;
                                ut.XmGuid = xmGuid;
                                ut.Tbr = tbr;

                                if (ut.CreateBid(path, paths, tarFile))
                                {
                                    MessageBox.Show("“" + filename + "”生成成功！");
                                    if (proc != null)
                                        proc.Start();

                                    return;
                                }
                            }
                        }
                        // The conversion writes to ZbConstant.RV_NAME\zbName, the same relative
                        // location already placed in paths for the compiler, and passes
                        // ZtbBeforeSaveCallback as the save callback.
                        OfficeConvert convert = new OfficeConvert();
                        convert.LoadFromDwexTemp(SelZbFile.FileName, ZbConstant.RV_NAME + "\\" + zbName,
                            false, ZtbBeforeSaveCallback);

                        // The zip name is relative, so the FileStream opened below resolves it
                        // against the process's current working directory.
                        string zipFile = zbName + ".zip";
                        if (!ZIPHelper.ZipByPath(zipFile, tarPath + "\\" + zbName))
                        {
                            // Cancel returns with no output written; only OK leads to the retry.
                            MessageBoxResult selectR;
                            selectR = System.Windows.MessageBox.Show("文件已存在，是否覆盖？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);

                            if (selectR != MessageBoxResult.OK)
                            {
                                return;
                            }

                            // The retry zips into the temp directory. The stream opened below
                            // then reads the zip from the temp directory.
                            string zipTemp = Path.Combine(Project.TempDirPath, zbName + ".zip");
                            ZIPHelper.ZipByPath(zipTemp, tarPath + "\\" + zbName);
                            zipFile = zipTemp;
                        }

                        // The zip is opened read/write and DecryptFileWithName writes tarFile
                        // using this stream and the selected file's path.
                        using (FileStream ms = new FileStream(zipFile, FileMode.Open, FileAccess.ReadWrite))
                        {
                            EncryptionLib.EncryptionFileNZ.DecryptFileWithName(tarFile, ms, SelZbFile.FileName);
                        }

                        // Checks the directory part of the output, which may have been recomputed
                        // from tarFile above, not the written file itself.
                        if (!Directory.Exists(tarPath))
                        {
                            MessageBox.Show("生成招标文件失败！");
                            return;
                        }

                        // Starting a process on a directory path opens that folder in the shell.
                        Process.Start(tarPath);
                    }
                }
            }
        }

        /// <summary>
        /// Body matches recZbToFileFromXml step for step, including both routes and the zip retry,
        /// so a change to one must be repeated here to keep them alike.
        /// </summary>
        public void recZbToFileFromXml_19JJ(Window view,string xmGuid = "", string savePath = "", string tbr = "")
        {
            List<string> listFileGuid;
            if (SelZbFile != null && !string.IsNullOrWhiteSpace(SelZbFile.FileName))
            {
                listFileGuid = getFileGuidList();
                if (curDwgcData == null)
                    return;

                if (string.IsNullOrWhiteSpace(SelZbFile.FileName))
                    return;

                string tarPath = getSavePath(view, savePath);

                if (string.IsNullOrWhiteSpace(tarPath) && !string.IsNullOrWhiteSpace(Project.TempDirPath))
                    tarPath = Project.TempDirPath;

                string path = SelZbFile.FileName;

                string filename;
                string zbName = GetZbFileName(path, out filename);
                string srcPath = Path.Combine(ZbConstant.RV_NAME, zbName);
                string tarFile = Path.Combine(tarPath, filename);

                string[] filearry = new string[] { };

                if (listFileGuid != null)
                {
                    filearry = listFileGuid.ToArray();
                }

                string[] paths = new string[]
                {
                    srcPath,
                };

                using (ZTBHelper helper = new ZTBHelper(new ReadExcelFromERP()))
                {
                    helper.MachineCode = Project.SafeCode;

                    if (!helper.InitData(path))
                    {
                        ShowMsgError(view, "招标文件初始化失败！");
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(zbName))
                    {
                        if (Directory.Exists(tarPath))
                        {
                            Process proc = null;
                            if (!string.IsNullOrEmpty(tarFile))
                            {
                                tarFile = tarFile.Replace("/", "\\");
                                tarPath = tarFile.Substring(
                                    0,
                                    tarFile.LastIndexOf("\\", StringComparison.Ordinal));
                                proc = new Process();
                                string cmdText = string.Format("/select,\"{0}\"", tarFile);
                                proc.StartInfo.FileName = "Explorer.exe";
                                proc.StartInfo.Arguments = cmdText;
                            }
                            BidCompiler ut = BidCompilerFactory.Create(CreateType.Local);
                            if (ut != null)
                            {
                                ut.FilesGuid = filearry;
                                ut.XmGuid = xmGuid;
                                ut.Tbr = tbr;

                                if (ut.CreateBid(path, paths, tarFile))
                                {
                                    MessageBox.Show("“" + filename + "”生成成功！");
                                    if (proc != null)
                                        proc.Start();

                                    return;
                                }
                            }
                        }
                        OfficeConvert convert = new OfficeConvert();
                        convert.LoadFromDwexTemp(SelZbFile.FileName, ZbConstant.RV_NAME + "\\" + zbName,
                            false, ZtbBeforeSaveCallback);

                        string zipFile = zbName + ".zip";
                        if (!ZIPHelper.ZipByPath(zipFile, tarPath + "\\" + zbName))
                        {
                            MessageBoxResult selectR;
                            selectR = System.Windows.MessageBox.Show("文件已存在，是否覆盖？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);

                            if (selectR != MessageBoxResult.OK)
                            {
                                return;
                            }

                            string zipTemp = Path.Combine(Project.TempDirPath, zbName + ".zip");

                            ZIPHelper.ZipByPath(zipTemp, tarPath + "\\" + zbName);
                            zipFile = zipTemp;
                        }

                        using (FileStream ms = new FileStream(zipFile, FileMode.Open, FileAccess.ReadWrite))
                        {
                            EncryptionLib.EncryptionFileNZ.DecryptFileWithName(tarFile, ms, SelZbFile.FileName);
                        }

                        if (!Directory.Exists(tarPath))
                        {
                            MessageBox.Show("生成招标文件失败！");
                            return;
                        }

                        Process.Start(tarPath);
                    }
                }
            }
        }
        /// <summary>
        /// Works from an explicit zbPath instead of SelZbFile. A blank xmGuid shows an error; a
        /// blank or missing zbPath returns silently. The output is written as savePath\zbName.zbs,
        /// signed when project data is found, and then opened in the shell.
        /// </summary>
        public void GetZbFromAlvorioOne(Window view, string zbPath, string xmGuid, string savePath, string tbr)
        {
            if (string.IsNullOrEmpty(xmGuid))
            {
                ShowMsgError(view, "获取项目信息出错");
                return;
            }

            if (!string.IsNullOrEmpty(zbPath))
            {
                if (File.Exists(zbPath))
                {
                    OfficeConvert convert = new OfficeConvert();

                    // Despite its name this holds a directory; the output file is built as
                    // tarFile\zbName.zbs below.
                    string tarFile = getSavePath(view, savePath);
                    // A blank TempDirPath ends the method silently before any conversion, even
                    // when a save path was returned.
                    if (string.IsNullOrWhiteSpace(Project.TempDirPath))
                        return;

                    // The base name drops directory and extension, so a path ending in bid1 with
                    // any extension gives "bid1" and an output of tarFile\bid1.zbs.
                    string zbName = Path.GetFileNameWithoutExtension(zbPath);

                    if (!string.IsNullOrWhiteSpace(zbName))
                    {
                        convert.LoadFromDwexTemp(zbPath, ZbConstant.RV_NAME + "\\" + zbName, false,
                            ZtbBeforeSaveCallback);

                        // Here a failed zip is reported as a locked file. Processing still
                        // continues with the zip retried in the temp directory.
                        string zipFile = zbName + ".zip";
                        if (!ZIPHelper.ZipByPath(zipFile, tarFile + "\\" + zbName))
                        {
                            ShowMsgError(view, "请先关闭被占用的文件！");

                            string zipTemp = Path.Combine(Project.TempDirPath, zbName + ".zip");

                            ZIPHelper.ZipByPath(zipTemp, tarFile + "\\" + zbName);
                            zipFile = zipTemp;
                        }

                        using (FileStream ms = new FileStream(zipFile, FileMode.Open, FileAccess.ReadWrite))
                        {
                            EncryptionLib.EncryptionFileNZ.DecryptFileWithName(tarFile + "\\" + zbName + ".zbs", ms, zbPath);
                        }

                        // Success is judged by the .zbs file existing, whereas recZbToFileFromXml
                        // only checks that the target directory exists.
                        if (!File.Exists(tarFile + "\\" + zbName + ".zbs"))
                        {
                            ShowMsgError(view, "生成招标文件失败！");
                            return;
                        }

                        // Signing is given the tarFile\zbName path without the .zbs extension,
                        // together with the project's Guid.
                        CompilerHelper helper = new CompilerHelper();

                        XmProject_Data xm = curDwgcData == null ? null : GetXmData(curDwgcData.ProjectGuid);

                        // Signing is skipped silently when no project data is found for
                        // curDwgcData's ProjectGuid. It is also skipped when curDwgcData is
                        // null.
                        if (xm != null)
                            helper.BidSignFile(tarFile + "\\" + zbName, xm.Guid, "", null);

                        // Opens tarFile\zbName through the shell once writing and optional signing
                        // are done.
                        Process.Start(tarFile + "\\" + zbName);
                    }

                }
            }
        }

        /// <summary>
        /// MessageBox.Show runs directly when the calling thread is STA; any other thread invokes
        /// it synchronously on the window's dispatcher.
        /// </summary>
        private void ShowMsgError(Window view, string strMsg)
        {
            Action action = () => MessageBox.Show(view, strMsg);
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
                action();
            else
                view.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Same thread check as ShowMsgError, applied to closing the given window.
        /// </summary>
        private void CloseWindow(Window view)
        {
            Action action = view.Close;
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
                action();
            else
                view.Dispatcher.Invoke(action);
        }

        private XmProject_Data curXmData { get; set; }

        private XmProject_Data GetXmData(string projectGuid)
        {
            return null;
        }
        private XmProject_Data FindXmData(string projectGuid)
        {
            return null;
        }
        protected void ClearDwgcData(ZaoJia_Property dwgc)
        {
            

        }

        /// <summary>
        /// recXmlToCurGc calls this private wrapper, which forwards the property to the protected
        /// ClearDwgcData.
        /// </summary>
        private void ClearGcData(ZaoJia_Property dwgc)
        {
            ClearDwgcData(dwgc);
        }
        public void Dispose()
        {

        }
    }
}
