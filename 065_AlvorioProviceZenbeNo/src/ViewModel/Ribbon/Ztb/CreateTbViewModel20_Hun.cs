/*
 * A view model that lets the user pick bid document files and then starts generating XML output
 * for the selected tender item. SelZbFiles, SelZbKzFiles and SelectFilesByKey fill BidFiles or
 * BidControlFiles from a file-browse result, and put in an empty collection when nothing is
 * returned. CreatTbXml checks SelectedTenderItem, the chosen files and xmData, then shows
 * progress. For the 工程量清单 flag it calls ReplaceTbXml and createtbxml on a background thread; every
 * other flag only reverts the progress display. Failures on either thread go through
 * RevertSignProgress and ShowCreateTbError.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using System.IO;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Core.BaseWPF;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common.VInterface;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Print;
using ActiproSoftware.Windows.Controls.Ribbon;
using Alvorio.WPF.ZaoJia.Core.BaseWPF.Assert;
using System.Threading;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Core.VCalculate;
using Alvorio.WPF.ZaoJia.Jssh;
using Microsoft.Win32;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.Provice.ZenbeNo.ViewModel.Ztb;


namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public partial class CreateTbViewModel20_Hun : ModelBase,IDisposable
    {

        /// <summary>
        /// CreatTbXml passes this data's Gcqs_Tbsr, Gbcrs_Tbsr and Dftz_Tbsr values to the first
        /// ReplaceTbXml call, and stops with a warning when it is null.
        /// </summary>
        private XmProject_Data xmData { get; set; }
        public bool CanComPs { get; set; }

        /// <summary>
        /// Returns true whatever the arguments are, and leaves bEditXmxx unchanged.
        /// </summary>
        public bool CheckGcInfo(object obj, int ztbflag, ref bool bEditXmxx)
        {
            return true;
        }

        public Visibility bVisility { get; set; }
        /// <summary>
        /// Generation uses only the first entry's FilePath; a null or empty collection, or a blank
        /// first path, counts as no file chosen.
        /// </summary>
        public ObservableCollection<ZtbFile> BidFiles { get; set; }
        /// <summary>
        /// Needed only when ReviewChecked is true; the first entry's Code and BidCode are joined
        /// into the Tzyqs parameter.
        /// </summary>
        public ObservableCollection<ZtbFile> BidControlFiles { get; set; }

        public bool CanReviewChecked { get; set; }
        public bool ReviewChecked { get; set; }
        public bool CanSelZbFiles { get; set; }
        public bool CanSelZbKzFiles { get; set; }

        public ObservableCollection<CoreGcItem> TenderItems { get; set; }
        /// <summary>
        /// Its Ztb_Flag decides both which checks run up front and which generation branch runs; a
        /// null item stops CreatTbXml at once.
        /// </summary>
        public CoreGcItem SelectedTenderItem { get; set; }

        public string btnName { get; set; }

        public Visibility isShowKz { get; set; }   //控制是否显示主体工程招标书选择框

        public CreateTbViewModel20_Hun()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 选择政府采购招标书和工程清单
        /// </summary>
        public void SelZbFiles()
        {
            #region 招标书选择
            // A null result means nothing was chosen; the old selection is then replaced by an
            // empty collection rather than kept.
            List<string> str_file = FileBrowser.GetLocalFile("所有文件\u0001*.*\u0001*.doc\u0001*.doc");
            if (str_file != null)
            {
                ObservableCollection<ZtbFile> _lstgc = new System.Collections.ObjectModel.ObservableCollection<ZtbFile>();
                foreach (string filename in str_file)
                {
                    _lstgc.Add(new ZtbFile()
                    {
                        FilePath = filename
                    });
                }
                // A new collection is assigned each time instead of clearing and refilling the
                // existing one.
                BidFiles = _lstgc;
            }
            else
            {
                BidFiles = new ObservableCollection<ZtbFile>();
            }

            #endregion
        }


        /// <summary>
        /// Works the same way as SelZbFiles, but fills BidControlFiles.
        /// </summary>
        public void SelZbKzFiles()
        {
            #region 招标书选择
            List<string> str_file = FileBrowser.GetLocalFile("所有文件\u0001*.*\u0001*.doc\u0001*.doc");
            if (str_file != null)
            {
                ObservableCollection<ZtbFile> _lstgc = new System.Collections.ObjectModel.ObservableCollection<ZtbFile>();
                foreach (string filename in str_file)
                {
                    _lstgc.Add(new ZtbFile()
                    {
                        FilePath = filename
                    });
                }
                BidControlFiles = _lstgc;
            }
            else
            {
                BidControlFiles = new ObservableCollection<ZtbFile>();
            }

            #endregion
        }

        public void CompPsView()
        {
        }

        /// <summary>
        /// Picks the file-selection behaviour by key; any key not listed leaves both collections
        /// unchanged.
        /// </summary>
        private void SelectFilesByKey(string key)
        {
            switch (key)
            {
                case "ID_jsjl":
                    #region 招标书选择
                    List<string> str_file = FileBrowser.GetLocalFile("所有文件\u0001*.*\u0001*.doc\u0001*.doc");
                    if (str_file != null)
                    {
                        // WorkFolder under the current directory is created if missing, so
                        // ReadExcelFirstLine is given a folder that exists.
                        string TbjljsrqPath = System.IO.Path.Combine(Environment.CurrentDirectory, "WorkFolder");
                        if (!Directory.Exists(TbjljsrqPath))
                        {
                            Directory.CreateDirectory(TbjljsrqPath);
                        }

                        // Only the first selected file goes to ReadExcelFirstLine, but each
                        // entry's path is rewritten into WorkFolder with its file name kept, e.g.
                        // C:\in\a.xls becomes <current directory>\WorkFolder\a.xls.
                        Jsxy.HelperUtility.ReadExcelFirstLine(str_file[0].ToString(), TbjljsrqPath, false);

                        ObservableCollection<ZtbFile> _lsttbgysclb = new System.Collections.ObjectModel.ObservableCollection<ZtbFile>();
                        foreach (string filename in str_file)
                        {

                            _lsttbgysclb.Add(new ZtbFile()
                            {
                                FilePath = Path.Combine(TbjljsrqPath, Path.GetFileName(filename).ToString())
                            });
                        }
                        BidFiles = _lsttbgysclb;

                    }
                    else
                    {
                        BidFiles = new ObservableCollection<ZtbFile>();
                    }
                    #endregion
                    break;
                // Keeps the original paths, the same as SelZbFiles.
                case "BID_jsgg":
                    #region 招标书选择
                    List<string> str_file1 = FileBrowser.GetLocalFile("所有文件\u0001*.*\u0001*.doc\u0001*.doc");
                    if (str_file1 != null)
                    {
                        ObservableCollection<ZtbFile> list = new ObservableCollection<ZtbFile>();
                        foreach (string filename in str_file1)
                        {
                            list.Add(new ZtbFile()
                            {
                                FilePath = filename
                            });
                        }
                        BidFiles = list;

                    }
                    else
                    {
                        BidFiles = new ObservableCollection<ZtbFile>();
                    }
                    #endregion

                    break;

                // Fills BidControlFiles instead of BidFiles, keeping the original paths.
                case "BID_zbgg_kz":
                    #region 招标书选择
                    List<string> str_file2 = FileBrowser.GetLocalFile("所有文件\u0001*.*\u0001*.doc\u0001*.doc");
                    if (str_file2 != null)
                    {
                        ObservableCollection<ZtbFile> _lsttbgysclb = new ObservableCollection<ZtbFile>();
                        foreach (string filename in str_file2)
                        {
                            _lsttbgysclb.Add(new ZtbFile()
                            {
                                FilePath = filename
                            });
                        }
                        BidControlFiles = _lsttbgysclb;

                    }
                    else
                    {
                        BidControlFiles = new ObservableCollection<ZtbFile>();
                    }
                    #endregion

                    break;

                default:
                    break;
            }

        }
        /// <summary>
        /// 生成接口数据的主控方法
        /// </summary>
        public void CreatTbXml()
        {
            if (SelectedTenderItem == null)
            {
                WeakMessageBox.Instance.ShowMessage<LocalMessage_ZTB>(LocalMessage_ZTB.P_Ztb_Warning_Not_Selected_Project);
                return;
            }


            string txtTbfile = System.IO.Path.Combine(Environment.CurrentDirectory, "WorkFolder");
            // These upfront file and xmData checks run only for these two flags; the 工程量清单 branch
            // makes its own checks inside the worker thread.
            if ((SelectedTenderItem.Ztb_Flag == (int)switch_flag.项目清单_特征) || (SelectedTenderItem.Ztb_Flag == (int)switch_flag.施工图组价表_合作))
            {
                if (BidFiles == null || BidFiles.Count == 0 || string.IsNullOrEmpty(BidFiles[0].FilePath))
                {
                    WeakMessageBox.Instance.ShowMessage(17);
                    return;
                }
                else
                {
                    // When review is on, a main contract file must be chosen as well.
                    if (ReviewChecked && (BidControlFiles == null || BidControlFiles.Count == 0 || string.IsNullOrEmpty(BidControlFiles[0].FilePath)))
                    {
                        WeakMessageBox.Instance.ShowMessage<LocalMessage_ZTB>(LocalMessage_ZTB.P_Ztb_Warning_MainContract);
                        return;
                    }
                }
                if (xmData == null)
                {
                    WeakMessageBox.Instance.ShowMessage<LocalMessage_ZTB>(LocalMessage_ZTB.P_Ztb_Warning_No_Input_Project);
                    return;
                }
            }
            try
            {
                // The wait display is hidden before the progress bar is shown; every failure path
                // below calls RevertSignProgress to undo this.
                WaitHide();
                ProgressBarShow();

                ZtbHelperUtility.Instance.ProgressBarShow = true;

                switch (SelectedTenderItem.Ztb_Flag)
                {
                    case (int)switch_flag.工程量清单:
                        // Abortworks is reset before the thread starts, so a run begins as not
                        // aborted.
                        Model20ProviceHelper.Instance.Abortworks = false;
                        // CreatTbXml returns as soon as the thread starts; exceptions inside the
                        // thread are handled by the inner catch, while the outer catch only covers
                        // the setup on the calling thread.
                        new Thread(delegate ()
                        {
                            try
                            {
                            // Removing "Content" first keeps a value from an earlier run out of
                            // this one.
                            Model20ProviceHelper.Instance.Params.Remove("Content");
                            #region 请标文件
                            // The checks run again on the worker thread; each exit reverts the
                            // progress display before showing its message.
                            if (BidFiles == null || BidFiles.Count == 0 || string.IsNullOrEmpty(BidFiles[0].FilePath))
                            {
                                RevertSignProgress();
                                WeakMessageBox.Instance.ShowMessage(17);
                                return;
                            }

                            if (xmData == null)
                            {
                                RevertSignProgress();
                                WeakMessageBox.Instance.ShowMessage<LocalMessage_ZTB>(LocalMessage_ZTB.P_Ztb_Warning_No_Input_Project);
                                return;
                            }

                            // This check rejects only a null or empty BidControlFiles.
                            if (this.ReviewChecked && (BidControlFiles == null || BidControlFiles.Count == 0))
                            {
                                RevertSignProgress();
                                WeakMessageBox.Instance.ShowMessage<LocalMessage_ZTB>(LocalMessage_ZTB.P_Ztb_Warning_MainContract);
                                return;
                            }
                            // The first call builds "1.xml" from the first bid file in WorkFolder,
                            // with a flat array read as pairs: Action=InsertBefore, then Gcqs,
                            // Gbcrs, Dftz and Tzyqs, where Tzyqs is empty when ReviewChecked is
                            // false. Because of &&, "2.xml" is built only if the first call
                            // returns true.
                            if (ReplaceTbXml(BidFiles[0].FilePath, Path.Combine(Environment.CurrentDirectory, "WorkFolder"), "1.xml", new string[] { "Action", "InsertBefore",
                                "Gcqs",xmData.Gcqs_Tbsr.ToString(),
                                "Gbcrs",xmData.Gbcrs_Tbsr.ToString(),
                                "Dftz",xmData.Dftz_Tbsr.ToString(),
                                "Tzyqs", ReviewChecked ? ( BidControlFiles[0].Code + BidControlFiles[0].BidCode) : ""

                            }) && ReplaceTbXml(BidFiles[0].FilePath, Path.Combine(Environment.CurrentDirectory, "WorkFolder"), "2.xml", new string[] {"Action", "InsertBefore"}))
                            {
                            }
                            #endregion

                            // Runs whatever the two ReplaceTbXml calls return, since the if body
                            // is empty; it gets the WorkFolder path.
                            createtbxml(txtTbfile);
                            }
                            catch (System.Exception ex)
                            {
                                RevertSignProgress();
                                ShowCreateTbError(ex);
                            }
                        }).Start();
                        break;
                    // Every flag other than 工程量清单 ends here and only reverts the progress display.
                    default:
                        RevertSignProgress();
                        break;
                }
            }
            catch (System.Exception e)
            {
                RevertSignProgress();
                ShowCreateTbError(e);
            }

        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseView()
        {

        }

        private void SendProperty(ZaoJia_Property property)
        {
        }

        private void ShowCreateTbError(System.Exception e)
        {
            // KeyNotFoundException and FormatException count as bad input. A null Ztb_Flag is
            // treated as 工程量清单, and a flag equal to 9 selects the empty Gcmb warning instead of
            // the project list input error.
            if (e is global::System.Collections.Generic.KeyNotFoundException || e is global::System.FormatException)
            {
                if ((SelectedTenderItem.Ztb_Flag.HasValue ? SelectedTenderItem.Ztb_Flag.Value : (int)switch_flag.工程量清单) == 9)
                {
                    WeakMessageBox.Instance.ShowMessage<LocalMessage_ZTB>(LocalMessage_ZTB.P_Ztb_Warning_Empty_Gcmb);
                }
                else
                {
                    WeakMessageBox.Instance.ShowMessage<LocalMessage_ZTB>(LocalMessage_ZTB.P_Ztb_Warning_ProjectList_Input_Error);
                }
            }
            else
            {
                // Any other exception type gets the generic unknown-error message.
                WeakMessageBox.Instance.ShowMessage<LocalMessage>(LocalMessage.P_Comm_Msg_UnKnow);
            }
        }
    }
}
