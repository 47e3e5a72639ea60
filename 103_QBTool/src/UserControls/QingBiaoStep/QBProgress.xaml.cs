/*
 * Shows a loading video while a bid-list checking run is carried out, and returns the run's
 * ReturnInfo. The constructor stores the file paths, area code and project type, and Calculate
 * hands them to StartNewQingBiao. StartNewQingBiao uses the area code to choose NewQBListCheck or
 * OldQBListCheck and records that choice in GlobalQingBiao.gPro. The chosen checker receives text
 * boxes from the parent QBMain and this control's progress bar and labels.
 */
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QBTool.UserControls.QingBiaoStep
{
    /// <summary>
    /// QBProgress.xaml 的交互逻辑
    /// </summary>
    public partial class QBProgress : UserControl
    {
        private QBMain _mQb;
        public FormControlShow formControlShow;
        public string _kzjFilePath;
        public string _tbFilePath;
        public string _zbFilePath;
        public string _zbQdFilePath;
        public string _areaCode;
        public string _projectType;
        public ReturnInfo result;

        public QBProgress(QBMain parent, string tbFilePath, string zbFilePath, string zbQdFilePath, string areaCode, string kzjFilePath, string projectType)
        {
            // Both public fields are filled before InitializeComponent, so a caller that reads
            // result before Calculate runs sees an empty ReturnInfo rather than null.
            formControlShow = new FormControlShow();
            result = new ReturnInfo();
            InitializeComponent();
            // The path is built from the application's base directory, so the video file must ship
            // in that folder beside the executable.
            this.VideoPlayer.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"Asstes\加载动画.mp4");
            this._mQb = parent;
            this._kzjFilePath = kzjFilePath;
            this._tbFilePath = tbFilePath;
            this._zbFilePath = zbFilePath;
            this._zbQdFilePath = zbQdFilePath;
            this._areaCode = areaCode;
            this._projectType = projectType;
        }

        public void Calculate()
        {
            // The outcome is kept in the public result field as well as being available from
            // StartNewQingBiao, so callers can read it after Calculate returns.
            result= StartNewQingBiao();
        }

        //开始清标
        public ReturnInfo StartNewQingBiao()
        {

            try
            {
                bool isNewQb = NewQbCommon.IsNewQb(_areaCode);
                if (isNewQb)
                {
                    // The global flag is set before the checker is built, so any code that reads
                    // gPro.IsNewQb during the run sees the current mode.
                    GlobalQingBiao.gPro.IsNewQb = true;
                    NewQBListCheck newQbListCheck = new NewQBListCheck(_mQb.txtQBB, _mQb.txtXDB, progressBar,
                      lblProgressInfo, PercentLabel, _zbFilePath, _zbQdFilePath, _tbFilePath, _kzjFilePath,
                      _areaCode, _projectType, "Demo");
                    return newQbListCheck.StartQingBiao();
                }
                else
                {
                    GlobalQingBiao.gPro.IsNewQb = false;
                    OldQBListCheck oldQbListCheck = new OldQBListCheck(this._mQb.txtQBB, _mQb.txtXDB, progressBar,
                        lblProgressInfo, PercentLabel, _zbFilePath, _zbQdFilePath, _tbFilePath, _kzjFilePath,
                        _areaCode, _projectType, "");
                    return oldQbListCheck.StartQingBiao();
                }
               
            }
            catch (Exception ex)
            {
                // Any exception from the choice or the run is logged with its stack trace, and the
                // caller gets a ReturnInfo with isSuccess set to false.
                Log.Write2LogFiles("开始清标出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                ReturnInfo res = new ReturnInfo();
                res.isSuccess = false;
                res.msg = "新清标程序出错，转老程序执行";
                return res;
            }
        }

        /// <summary>
        /// Jump to the beginning of a video
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RestartVideo(object sender, RoutedEventArgs e)
        {
            //媒体文件播放到最后，把播放进度重新设为0
            ((MediaElement)sender).Position = TimeSpan.FromMilliseconds(1);
        }
    }
}
