/*
 * Runs the bid-listing check for one project and shows its progress. The input file paths, area
 * code, project type and a QdFunctions handle are set in the constructor, and Calculate later
 * starts the run. StartNewQingBiao asks NewQbCommon.IsNewQb, using the area code, whether to build
 * a NewQBListCheck or an OldQBListCheck. It records that choice on the shared GlobalQingBiao.gPro
 * and gives the checker the parent's two text boxes and this control's progress bar and labels.
 * The checker's ReturnInfo ends up in result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using QBTool.Bizlogic.QingBiaoModel;
using QBTool.Bizlogic.QingBiaoBizlogic;
using Alvorio.KF11b.Bizlogic.Util;
using System.ComponentModel.Design;
using QdHandle;
using QBTool.Common;
using QBTool.Bizlogic;
using Alvorio.KF11b.Bizlogic;
using QBTool.ZTBIntelligentEvaluation.Common;
using QBTool.Bizlogic.QingBiaoCommon;
namespace QBTool.UserControls.QingBiaoStep
{
    /// <summary>
    /// QBProgress.xaml 的交互逻辑
    /// </summary>
    /// 申请清标进度绘制类
    public partial class QBProgress : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Owning window. Its grids and text boxes are used by the button handler and by
        /// StartNewQingBiao.
        /// </summary>
        private QBMain parent;
        //文件转换插件
        public FormControlShow formControlShow = new FormControlShow();
        public string _kzjFilePath;
        public string _tbFilePath;
        public string _zbFilePath;
        public string _zbQdFilePath;
        public string _areaCode;
        public string _projectType;
        /// <summary>
        /// Starts as an empty ReturnInfo until Calculate replaces it.
        /// </summary>
        public ReturnInfo result = new ReturnInfo();
        /// <summary>
        /// Only the new-style checker receives this handle.
        /// </summary>
        public QdHandle.QdFunctions _funs;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent"></param>
        public QBProgress(QBMain parent, string tbFilePath, string zbFilePath, string zbQdFilePath, string areaCode, string kzjFilePath, string projectType, QdHandle.QdFunctions funs)
        {
            InitializeComponent();
            this.parent = parent;
            this._kzjFilePath = kzjFilePath;
            this._tbFilePath = tbFilePath;
            this._zbFilePath = zbFilePath;
            this._zbQdFilePath = zbQdFilePath;
            this._areaCode = areaCode;
            this._projectType = projectType;
            this._funs = funs;
        }

        /// <summary>
        /// 返回结果按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnBtn_Click(object sender, RoutedEventArgs e)
        {
            // Shows the result grid and collapses this progress grid, which switches the parent
            // back to the result view.
            parent.grid_QBResult.Visibility = Visibility.Visible;
            parent.grid_QBProgress.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// 开始清标
        /// </summary>
        public void Calculate()
        {
            // Runs on the caller's thread and overwrites any earlier result.
            result = StartNewQingBiao();
        }
        /// <summary>
        /// 开始执行清标
        /// </summary>
        public ReturnInfo StartNewQingBiao()
        {
            try
            {
                bool isNewQb = NewQbCommon.IsNewQb(_areaCode);
                if(isNewQb== true)//新清标
                {
                    // The global flag is set before the checker is built.
                    GlobalQingBiao.gPro.IsNewQb = true;
                    NewQBListCheck qbCheck = new NewQBListCheck(parent.txtQBB, parent.txtXDB, progressBar, lblProgressInfo, lblBFB, _zbFilePath, _zbQdFilePath, _tbFilePath, _kzjFilePath, _areaCode, _funs, _projectType);
                    return qbCheck.StartQingBiao();
                }
                else
                {
                    GlobalQingBiao.gPro.IsNewQb = false;
                    // Same inputs as the new checker, except for the QdFunctions handle.
                    OldQBListCheck qbCheck = new OldQBListCheck(parent.txtQBB, parent.txtXDB, progressBar, lblProgressInfo, lblBFB, _zbFilePath, _zbQdFilePath, _tbFilePath, _kzjFilePath, _areaCode, _projectType);
                    return qbCheck.StartQingBiao();
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their stack trace and never rethrown. The caller gets
                // a ReturnInfo with isSucess set to false instead.
                Log.Write2LogFiles("QingBiaoStart.ExecuteQingBiao()方法报错！" + ex.Message + Environment.NewLine + ex.StackTrace);
                ReturnInfo rft = new ReturnInfo();
                rft.isSucess = false;
                rft.msg = "执行清标出错，请联系开发人员！";
                return rft;
            }
        }
    }
}
