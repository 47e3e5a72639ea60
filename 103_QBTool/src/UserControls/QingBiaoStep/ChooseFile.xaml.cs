/*
 * A WPF wizard step in which the user picks a tender file, a bid file and an optional file holding
 * the control price, then moves on to the next step. The constructor looks up the QingBiaoInfo
 * entry for the city in the global list, and the suffixes on that entry build the filters of each
 * file dialog through GetFileSuffixToFilter. Each select and delete handler pair switches its own
 * three buttons, stores the full path in a property and shows only the file name. btnNext_Click
 * checks the tender and bid paths, may split an HB or QD tender file into a derived document, then
 * hides this grid on the parent page and hands every value to a new ChooseFunVer.
 */
using Microsoft.Win32;
using Alvorio.QB;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoEntity;
using Alvorio.QB.QingBiaoModel;
using QBTool.Common;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace QBTool.UserControls.QingBiaoStep
{
    /// <summary>
    /// ChooseFile.xaml 的交互逻辑
    /// </summary>
    public partial class ChooseFile : UserControl
    {
        /// <summary>
        /// Set once by the constructor. _cityCode only chooses qbInfo, while the area code and both
        /// project type values are passed on to ChooseFunVer.
        /// </summary>
        public string _areaCode = "";
        public string _cityCode = "";
        public string _projectType = "";
        public string _projectTypeName = "";

        /// <summary>
        /// Its suffix properties drive all three dialog filters, so the handlers read it after the
        /// constructor has run, whichever branch the constructor took.
        /// </summary>
        public QingBiaoInfo qbInfo = new QingBiaoInfo();
        /// <summary>
        /// The parent page whose step images and grids are switched when moving forward or back.
        /// </summary>
        QBMain _pageMain;
        /// <summary>
        /// 招标文件
        /// </summary>
        public string strZBFPath
        {
            // Null until a file is chosen and an empty string after a delete. btnNext_Click treats
            // both the same way through IsNullOrEmpty.
            set;
            get;
        }
        /// <summary>
        /// 投标文件
        /// </summary>
        public string strTBFPath
        {
            set;
            get;
        }

        /// <summary>
        /// Optional: btnNext_Click passes it on without checking it, so it can arrive as null,
        /// empty or a real path.
        /// </summary>
        public string strKzjFPath
        {
            set;
            get;
        }
        public ChooseFile(QBMain parent, string cityCode, string areaCode, string projectType, string projectTypeName)
        {
            InitializeComponent();
            _pageMain = parent;
            this._cityCode = cityCode;
            this._areaCode = areaCode;
            this._projectType = projectType;
            this._projectTypeName = projectTypeName;

            // If the list is empty, qbInfo keeps the empty instance from its field initializer. If
            // no entry matches the city code, qbInfo is set to a new empty instance. Either way the
            // control is still created.
            if (GlobalQingBiao.gInfo.listQingBiaoInfo.Count <= 0)
            {
                new MessageTip("您还未选择清标类型", "请点击青标步骤一设置清标类型。", "OK", 3).ShowDialog();
                return;
            }
            // Only CityCode is compared. If several entries share the city, FirstOrDefault keeps
            // the first in list order.
            this.qbInfo = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode == this._cityCode).FirstOrDefault();
            if (this.qbInfo == null)
            {

                this.qbInfo = new QingBiaoInfo();
                new MessageTip("尚未设置清标类型", "请点击青标步骤一设置清标类型。", "OK", 3).ShowDialog();
                return;
            }
        }

        /// <summary>
        /// 选择投标方文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelecTB_Click(object sender, RoutedEventArgs e)
        {
            // Both suffix lists are joined into one comma list, for example "tb" and "docx" give
            // "tb,docx", which becomes "*tb,*docx,". If both are empty the input is ",", which
            // splits to two empty strings, is reduced to one and returns "".
            string strFilter = GetFileSuffixToFilter(this.qbInfo.TBSuffix + ","+this.qbInfo.UnencryptedTBFileSuffix);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;        //该值确定是否可以选择多个文件
            openFileDialog.Title = "请选择投标文件";
            openFileDialog.Filter = "投标文件(" + strFilter + ")|" + strFilter;
            // ShowDialog returns a nullable bool, which is cast to bool here.
            bool result = (bool)openFileDialog.ShowDialog();
            if (result == true)
            {
                // The selected state hides the select button and shows the selected and delete
                // buttons. btnDelTB_Click reverses exactly these three.
                this.btnSelecTB.Visibility = Visibility.Hidden;
                this.btnSelecedTB.Visibility = Visibility.Visible;
                this.strTBFPath = openFileDialog.FileName;
                this.btnDelTB.Visibility = Visibility.Visible;
                this.txtTBFName.Text = System.IO.Path.GetFileName(this.strTBFPath);
                this.tbToolTip.Content = System.IO.Path.GetFileName(this.strTBFPath);
            }

        }

        /// <summary>
        /// 取消选择投标方文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelTB_Click(object sender, RoutedEventArgs e)
        {
            this.btnSelecTB.Visibility = Visibility.Visible;
            this.btnSelecedTB.Visibility = Visibility.Hidden;
            this.btnDelTB.Visibility = Visibility.Hidden;
            // The path is reset to an empty string rather than null, which btnNext_Click also
            // counts as no selection.
            this.strTBFPath = "";
            this.txtTBFName.Text = "未选择任何投标方文件";
            this.tbToolTip.Content = "未选择任何投标方文件";
        }

        /// <summary>
        /// 选择招标方文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelecZB_Click(object sender, RoutedEventArgs e)
        {
            // Each fragment that is not empty ends in a comma, so the three can be joined
            // directly, and an empty fragment adds nothing.
            string strFilter = GetFileSuffixToFilter(this.qbInfo.ZBSuffix) + GetFileSuffixToFilter(",hndzbw") + GetFileSuffixToFilter(this.qbInfo.ZBFileSuffix);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;        //该值确定是否可以选择多个文件
            openFileDialog.Title = "请选择招标文件";
            openFileDialog.Filter = "招标文件(" + strFilter + ")|" + strFilter;
            bool result = (bool)openFileDialog.ShowDialog();
            if (result == true)
            {
                this.btnSelecZB.Visibility = Visibility.Hidden;
                this.btnSelecedZB.Visibility = Visibility.Visible;
                this.strZBFPath = openFileDialog.FileName;
                this.btnDelZB.Visibility = Visibility.Visible;
                this.txtZBFName.Text = System.IO.Path.GetFileName(this.strZBFPath);
                this.zbToolTip.Content = System.IO.Path.GetFileName(this.strZBFPath);
            }
        }

        /// <summary>
        /// 取消选择招标方文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelZB_Click(object sender, RoutedEventArgs e)
        {
            this.btnSelecZB.Visibility = Visibility.Visible;
            this.btnSelecedZB.Visibility = Visibility.Hidden;
            this.btnDelZB.Visibility = Visibility.Hidden;
            this.strZBFPath = "";
            this.txtZBFName.Text = "未选择任何招标方文件";
            this.zbToolTip.Content = "未选择任何招标方文件";
        }

        #region 选择控标价方文件


        /// <summary>
        /// 选择包含控标价的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelecKZJ_Click(object sender, RoutedEventArgs e)
        {
            // Only KZJSuffix is used here, with no second suffix list as the bid dialog has.
            string strFilter = GetFileSuffixToFilter(this.qbInfo.KZJSuffix);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;        //该值确定是否可以选择多个文件
            openFileDialog.Title = "请选择包含控标价的投标文件";
            openFileDialog.Filter = "包含控标价的文件(" + strFilter + ")|" + strFilter;
            bool result = (bool)openFileDialog.ShowDialog();
            if (result == true)
            {
                this.btnSelecKZJ.Visibility = Visibility.Hidden;
                this.btnSelecedKZJ.Visibility = Visibility.Visible;
                this.strKzjFPath = openFileDialog.FileName;
                this.btnDelKZJ.Visibility = Visibility.Visible;
                this.txtKZJFName.Text = System.IO.Path.GetFileName(this.strKzjFPath);
                this.kzjToolTip.Content = System.IO.Path.GetFileName(this.strKzjFPath);
            }

        }

        /// <summary>
        /// 取消选择包含控标价的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelKZJ_Click(object sender, RoutedEventArgs e)
        {
            this.btnSelecKZJ.Visibility = Visibility.Visible;
            this.btnSelecedKZJ.Visibility = Visibility.Hidden;
            this.btnDelKZJ.Visibility = Visibility.Hidden;
            this.strKzjFPath = "";
            this.txtKZJFName.Text = "未选择任何包含控标价的文件";
            this.kzjToolTip.Content = "未选择任何包含控标价的文件";
        }

        #endregion

        /// <summary>
        /// Splits a comma list, removes duplicates in first-seen order, puts "*" before each entry
        /// and adds a trailing comma, for example "pdf,doc,pdf" gives "*pdf,*doc,". Null or empty
        /// input gives "". The result is used both as the shown description and as the pattern
        /// list.
        /// </summary>
        private string GetFileSuffixToFilter(string strSuffix)
        {
            if (!string.IsNullOrEmpty(strSuffix))
            {
                List<string> listSuffix = new List<string>();
                // Union with an empty list is what removes repeated suffixes while keeping their
                // order.
                listSuffix = listSuffix.Union(strSuffix.Split(new char[] { ',' })).ToList();
                // A single empty entry comes from input made only of commas. It is treated like no
                // suffix at all so that a lone "*" is not produced.
                if (listSuffix.Count == 1 && listSuffix.Single() == "")
                {
                    return "";
                }
                else
                {
                    // The trailing comma lets callers join several results directly, as
                    // btnSelecZB_Click does.
                    return string.Join(",", listSuffix.Select(cs => "*" + cs)) + ",";
                }
            }
            else
            {
                return "";
            }
        }

        #region 上一步骤和下一步骤
        /// <summary>
        /// 进入下一步骤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Both the tender and the bid file must still exist on disk at this moment, not only
            // have been chosen. The control-price file is not checked.
            if (string.IsNullOrEmpty(this.strZBFPath) || !System.IO.File.Exists(this.strZBFPath))
            {
                new MessageTip("提示", "请选择招标方的文件", "OK", 2).ShowDialog();
                return;
            }

            if (string.IsNullOrEmpty(this.strTBFPath) || !System.IO.File.Exists(this.strTBFPath))
            {
                new MessageTip("提示", "请选择您投标的文件", "OK", 2).ShowDialog();
                return;
            }
          
            // strDoc starts as the tender path and is only replaced when the file is split below.
            // Both values go to ChooseFunVer.
            string strDoc=this.strZBFPath;
            try {
                // Looks at the last two characters of the path in upper case, for example "a.qd"
                // gives "QD". Any exception here, including one from the split, is caught below.
                string strFileEndWith2 = strDoc.Substring(strDoc.Length - 2, 2).ToUpper();
                if (strFileEndWith2 == "HB" || strFileEndWith2 == "QD")
                {
                    // The split returns a document path, and its folder then sets two shared paths
                    // on GlobalQingBiao.gPro. For other suffixes those globals are left as they
                    // were.
                    strDoc = new SplitZTBFileUtil().GetZBQDFile(this.strZBFPath);

                    //重新指定pb4,docx
                    GlobalQingBiao.gPro.PBZBFilePath = System.IO.Path.GetDirectoryName(strDoc) + "\\pb4zb.pb4";
                    GlobalQingBiao.gPro.AnBiaoFormatPath = System.IO.Path.GetDirectoryName(strDoc) + "\\后缀为HB等文件格式.docx";
                }
            }
            catch (Exception exanbiao)
            {                
                // On failure the user is told, details are logged, and the wizard stays on this
                // step with nothing changed on the page.
                new MessageTip("提示", "拆分招标文件出现异常,请重试", "OK", 2).ShowDialog();
                Log.Write2LogFiles("拆分ZTB文件时出现异常：" + exanbiao.Message + Environment.NewLine + exanbiao.StackTrace);
                return;
            }

            // Switches the step indicator from 2 to 3 and replaces this grid with the ChooseFunVer
            // grid.
            _pageMain.imgQBStep3.Visibility = System.Windows.Visibility.Visible;
            _pageMain.imgQBStep2.Visibility = System.Windows.Visibility.Hidden;
            _pageMain.grid_ChooseFunVer.Visibility = Visibility.Visible;
            _pageMain.grid_ChooseFile.Visibility = System.Windows.Visibility.Hidden;
            // A new ChooseFunVer is built and added on every successful click. Children already in
            // the grid are not removed here.
            ChooseFunVer p = new ChooseFunVer(_pageMain, strTBFPath, strZBFPath, strDoc, this._areaCode, this.strKzjFPath, this._projectType, this._projectTypeName);
            _pageMain.grid_ChooseFunVer.Children.Add(p);
        }

        /// <summary>
        /// 返回上一步骤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPre_Click(object sender, RoutedEventArgs e)
        {
            // Only the visibility is switched, so this control and its chosen paths stay as they
            // were and are still there if the user comes forward again.
            _pageMain.imgQBStep1.Visibility = System.Windows.Visibility.Visible;
            _pageMain.imgQBStep2.Visibility = System.Windows.Visibility.Hidden;
            _pageMain.grid_ChooseArea.Visibility = System.Windows.Visibility.Visible;
            _pageMain.grid_ChooseFile.Visibility = System.Windows.Visibility.Hidden;
        }

        #endregion
    }
}
