/*
 * Lets the user pick a region and a project type as the first step of the flow, then hands both to
 * the file-choosing step. The constructor binds province-level entries from the global dictionary
 * to cmbArea and preselects one using the choice saved in Config/UISet.ini. UpdateWLocationUI
 * fills panelAreas with sub-area radio buttons, and GetProjectTypeJson fills panelPrjType with
 * project-type radio buttons. initAreaCode and initProjectType drive the preselection until the
 * user changes the city or the sub-area. btnNext_Click reads the checked buttons through
 * GetSelectedItem, writes the global state, saves or clears the remembered choice and adds a
 * ChooseFile control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using QBTool.Bizlogic.QingBiaoModel;
using Alvorio.KF11b.Bizlogic.Util;
using QBTool.Common;
using Newtonsoft.Json;
using QBTool.Bizlogic.QingBiaoHelper;

namespace QBTool.UserControls.QingBiaoStep
{
    /// <summary>
    /// ChooseArea.xaml 的交互逻辑
    /// </summary>
    public partial class ChooseArea : UserControl
    {
        /// <summary>
        /// Parent window whose step images and grids btnNext_Click toggles, and into which the
        /// ChooseFile control is added.
        /// </summary>
        QBMain at;
        /// <summary>
        /// Set to the chosen city's AreaCode in UpdateWLocationUI, then replaced in btnNext_Click
        /// by the checked sub-area's Tag when one is checked.
        /// </summary>
        public string areaCode = "";
        public string projectType = "";
        /// <summary>
        /// Full city code saved from the last run. Its first two characters find the province
        /// entry, and the whole value preselects the matching sub-area button.
        /// </summary>
        public string initAreaCode = "";
        public string initProjectType = "";
        public string projectTypeName = "";
        /// <summary>
        /// ini文件路径
        /// </summary>
        public string uisetPath = "";
        /// <summary>
        /// 是否记住上一次的选择
        /// </summary>
        public bool isRemeberSelArea = false;

        /// <summary>
        /// 当前选中信息
        /// </summary>
        public QBTool.Bizlogic.QingBiaoEntity.QingBiaoInfo selectArea;
        public ChooseArea(QBMain parent)
        {
            InitializeComponent();
            at = parent;
            // Province-level entries are those whose CityCode ends in "0000". They are sorted by
            // code, so lstCity[0] has the smallest one. If the list is empty nothing is bound,
            // selectArea stays null and btnNext shows a prompt.
            var lstCity = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode != null && x.CityCode.EndsWith("0000")).OrderBy(o => o.CityCode).ToList();
            if (lstCity.Count > 0)
            {
                uisetPath = AppDomain.CurrentDomain.BaseDirectory + "Config/UISet.ini";
                initAreaCode = RWIniHelper.ReadValue("InitArea", "AreaCode", uisetPath);
                initProjectType = RWIniHelper.ReadValue("InitProject", "ProjectType", uisetPath);
                cmbArea.ItemsSource = lstCity;
                if (string.IsNullOrEmpty(initAreaCode))
                {
                    cmbArea.SelectedItem = lstCity[0];
                    // GetProjectTypeJson clears and rebuilds panelPrjType on every call, so the
                    // panel built here is rebuilt again when UpdateWLocationUI preselects a
                    // sub-area.
                    GetProjectTypeJson(lstCity[0]);
                    UpdateWLocationUI();
                }
                else
                {
                    // The saved code is mapped to its province entry by its first two digits; for
                    // example, "441200" looks for "440000".
                    var selectItem = lstCity.Where(x => x.CityCode == initAreaCode.Substring(0, 2) + "0000").FirstOrDefault();
                    if (selectItem != null)
                    {
                        cmbArea.SelectedItem = selectItem;
                        GetProjectTypeJson(selectItem);

                        UpdateWLocationUI();
                    }
                    else
                    {
                        // When the saved province is not in the dictionary, no city is selected
                        // and both panels stay empty.
                        new MessageTip("智能填表字典数据缺失", "信息提示", MessageTip.MessageButton.OK, MessageTip.MessageImg.MsgError).ShowDialog();
                    }
                }

            }
        }

        /// <summary>
        /// 选择地区改变时重置选中的子地区和项目类型
        /// </summary>
        private void cmbArea_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A first selection has no removed items, so selecting a city in the constructor keeps
            // the saved codes. Only a change from one city to another resets them.
            if (e.RemovedItems.Count > 0)
            {
                // Clearing the saved codes makes the new city's first sub-area and type "A" the
                // defaults.
                initAreaCode = "";
                initProjectType = "";
                UpdateWLocationUI();
            }
        }
        /// <summary>
        /// 更新位置栏区域和项目类型UI
        /// </summary>
        void UpdateWLocationUI()
        {
            try
            {
                if (cmbArea.SelectedItem == null)
                {
                    return;
                }
                panelAreas.Children.Clear();
                selectArea = cmbArea.SelectedItem as QBTool.Bizlogic.QingBiaoEntity.QingBiaoInfo;
                // The city-level AreaCode goes into global state before any sub-area is chosen.
                areaCode = selectArea.AreaCode; //填充时候的地区代码选择地区代码
                GlobalQingBiao.gDate.BphBjInfo.areaCode = areaCode;
                // Sub-areas share the city's first two digits but are not the city itself; for
                // city "440000", entry "441200" qualifies. The list is not sorted, so lstArea[0]
                // is first in dictionary order.
                var lstArea = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode != null && x.CityCode != selectArea.CityCode && x.CityCode.StartsWith(selectArea.CityCode.Substring(0, 2))).ToList();
                if (lstArea.Count > 0)
                {
                    foreach (var item in lstArea)
                    {
                        RadioButton rb = new RadioButton();
                        rb.Content = item.AreaName;
                        rb.Uid = item.CityCode;
                        rb.Tag = item.AreaCode;
                        rb.Cursor = Cursors.Hand;
                        // A button is checked when it matches the saved code, or when no code is
                        // saved and it is the first entry. A saved code that matches no entry
                        // leaves all of them unchecked.
                        if ((!string.IsNullOrEmpty(initAreaCode) && initAreaCode == item.CityCode) ||
                            (string.IsNullOrEmpty(initAreaCode) && item.CityCode == lstArea[0].CityCode))
                        {
                            rb.IsChecked = true;
                            var selectInfo = lstArea.Where(x => x.CityCode == item.CityCode).FirstOrDefault();
                            ShowProjectTypeUI(selectInfo);
                        }
                        // The handler is attached after IsChecked is set, so preselecting a button
                        // does not fire rbLocationChecked.
                        rb.Checked += new RoutedEventHandler(rbLocationChecked);
                        panelAreas.Children.Add(rb);
                    }
                }
                else
                {
                    // A city without sub-areas takes its project types from its own entry.
                    GetProjectTypeJson(selectArea);
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("选择地区刷新UI发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageTip("异常", "提示", MessageTip.MessageButton.OK, MessageTip.MessageImg.MsgError).ShowDialog();
            }
        }
        /// <summary>
        /// 选择地区点击
        /// </summary>
        private void rbLocationChecked(object sender, RoutedEventArgs e)
        {
            // Picking a sub-area drops the saved project type, so "A" becomes the preselected
            // type.
            initProjectType = "";

            var selectRB = sender as RadioButton;
            // The button's Uid holds the CityCode, and it is looked up in the full dictionary.
            var selectInfo = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode == selectRB.Uid.ToString()).FirstOrDefault();
            ShowProjectTypeUI(selectInfo);
        }
        /// <summary>
        /// 显示项目类型UI
        /// </summary>
        /// <param name="qingBiaoInfo"></param>
        void ShowProjectTypeUI(QBTool.Bizlogic.QingBiaoEntity.QingBiaoInfo qingBiaoInfo)
        {
            if (qingBiaoInfo != null)
            {
                GetProjectTypeJson(qingBiaoInfo);
            }
            else
            {
                new MessageTip("智能填表字典数据缺失", "信息提示", MessageTip.MessageButton.OK, MessageTip.MessageImg.MsgError).ShowDialog();
            }
        }
        /// <summary>
        /// 获取项目类型Json
        /// </summary>
        void GetProjectTypeJson(QBTool.Bizlogic.QingBiaoEntity.QingBiaoInfo selectInfo)
        {
            try
            {
                //加载项目类型UI
                panelPrjType.Children.Clear();
                string projectTypeJson = "";
                // An entry may carry its project-type JSON itself; when that is empty, the helper
                // is asked by AreaCode.
                if (string.IsNullOrEmpty(Convert.ToString(selectInfo.ProjectType)))
                {
                    projectTypeJson = QingBiaoCommonHelper.GetSupportProjectTypeJson(selectInfo.AreaCode);
                }
                else
                {
                    projectTypeJson = Convert.ToString(selectInfo.ProjectType);
                }

                // With no JSON from either source, a single type with key "A" is used. Newtonsoft
                // accepts this single-quoted form.
                projectTypeJson = string.IsNullOrEmpty(projectTypeJson) ? "[{'Key':'A','Value':'建设工程'}]" : projectTypeJson;
                var lstPrjType = JsonConvert.DeserializeObject<List<ProjectType>>(projectTypeJson);

                foreach (var item in lstPrjType)
                {
                    RadioButton rb = new RadioButton();
                    rb.Content = item.Value;
                    rb.Cursor = Cursors.Hand;
                    // The saved key is checked, or key "A" when nothing is saved. If the saved key
                    // is not listed, nothing is checked and btnNext_Click falls back to "A".
                    if ((!string.IsNullOrEmpty(initProjectType) && initProjectType == item.Key) ||
                        (string.IsNullOrEmpty(initProjectType) && item.Key == "A"))
                    {
                        rb.IsChecked = true;
                    }
                    rb.Tag = item.Key;
                    panelPrjType.Children.Add(rb);
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取项目类型Json发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageTip("异常", "提示", MessageTip.MessageButton.OK, MessageTip.MessageImg.MsgError).ShowDialog();
            }
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (selectArea == null)
            {
                new MessageTip("请先选择地区", "信息提示", MessageTip.MessageButton.OK, MessageTip.MessageImg.MsgError).ShowDialog();
                return;
            }
            // The step images and grids are switched before the selection is read.
            at.imgQBStep1.Visibility = Visibility.Hidden;
            at.imgQBStep2.Visibility = Visibility.Visible;
            at.grid_ChooseArea.Visibility = Visibility.Hidden;
            at.grid_ChooseFile.Visibility = Visibility.Visible;
            //获取区域、项目类型、地区代码

            var lstI = GetSelectedItem(panelAreas);
            // lstI is [Tag, Content, Uid]. For sub-areas that means AreaCode, name and CityCode.
            // With no sub-area checked, the city's own AreaCode and CityCode are kept.
            areaCode = lstI != null && lstI.Count > 2 && !string.IsNullOrEmpty(lstI[0]) ? lstI[0] : areaCode;
            var cityCode = lstI != null && lstI.Count > 2 && !string.IsNullOrEmpty(lstI[2]) ? lstI[2] : selectArea.CityCode;
            // Project-type buttons have their Key in Tag and their name in Content. Their Uid is
            // never set.
            lstI = GetSelectedItem(panelPrjType);
            // When no type is checked, projectType becomes "A" and projectTypeName becomes "".
            projectType = lstI != null && lstI.Count > 2 && !string.IsNullOrEmpty(lstI[0]) ? lstI[0] : "A";
            projectTypeName = lstI != null && lstI.Count > 2 && !string.IsNullOrEmpty(lstI[1]) ? lstI[1] : "";

            GlobalQingBiao.gDate.BphBjInfo.projectType = projectType;  //项目类型
            GlobalQingBiao.gDate.BphBjInfo.DQArea = areaCode;   //地区Code
            //保存默认配置
            if (Convert.ToBoolean(chkRemArea.IsChecked))
            {
                // The saved cityCode is the value the constructor reads back as initAreaCode.
                RWIniHelper.WriteValue("InitArea", "AreaCode", cityCode, uisetPath);
                RWIniHelper.WriteValue("InitProject", "ProjectType", projectType, uisetPath);
            }
            else
            {
                // Clearing both keys makes the next run start on the first city.
                RWIniHelper.WriteValue("InitArea", "AreaCode", "", uisetPath);
                RWIniHelper.WriteValue("InitProject", "ProjectType", "", uisetPath);
            }
            // Each click adds a new ChooseFile to grid_ChooseFile.
            ChooseFile uc = new ChooseFile(at, cityCode, areaCode, projectType, projectTypeName);
            at.grid_ChooseFile.Children.Add(uc);
        }
        /// <summary>
        /// 获取区域、项目类型，地区代码选中信息
        /// </summary>
        List<string> GetSelectedItem(WrapPanel panel)
        {
            // Every child of the panel is cast to RadioButton, and the first checked one is
            // returned.
            foreach (RadioButton item in panel.Children)
            {
                if (item.IsChecked == true)
                {
                    return new List<string>() { item.Tag.ToString(), item.Content.ToString(), item.Uid.ToString() };
                }
            }
            // Returns null when no button is checked, which makes the callers use their defaults.
            return null;
        }
    }
}
